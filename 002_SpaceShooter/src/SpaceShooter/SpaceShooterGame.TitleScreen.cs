/*
 * Runs the title screen for one frame. If music is on, it starts the menu song once, resets the
 * menu defaults and reads all four gamepads. Pads are checked in order One to Four, and the first
 * one holding Start or A takes control. That pad plays a cue, is stored in pOne, seeds gamePad1
 * and prevGamePad1, and moves the game to TStoMM with transitionPhase 1. Every pad's thumbsticks
 * then move the two screen-sizer corners, which are clamped to the band between the title safe
 * area and the viewport edge. Each call ends by advancing the flare animation.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        // Controls Title Screen animations
        private void TSUpdate()
        {
            // menuSongPlaying is set once the cue starts, so the song is fetched and played only
            // on the first frame it is needed, not every frame.
            if (menuSongPlaying == false && musicOn == true)
            {
                menuSong = soundBank.GetCue("SpaceSong5");
                menuSong.Play();
                menuSongPlaying = true;
            }


            // Title screen Update
            // Default selection value
            newPlayer = 1;

            // These defaults are rewritten on every title-screen frame, so the main menu always
            // begins from them. On a press, newPlayer is then bumped from 1 to 2 in the same call.
            MenuSelection = 2;

            // The flare is re-anchored at 640,360 on each frame rather than moving.
            menuFlarePos = new Vector2(640, 360);

            // These MM states are the ones whose thumbsticks move the screen-sizer corners below.
            MMgamePad1 = GamePad.GetState(PlayerIndex.One);
            MMgamePad2 = GamePad.GetState(PlayerIndex.Two);
            MMgamePad3 = GamePad.GetState(PlayerIndex.Three);
            MMgamePad4 = GamePad.GetState(PlayerIndex.Four);
            MMkeyBoard = Keyboard.GetState();

            // Previous Main Menu and TS controller / key states
            prevMMgamePad1 = GamePad.GetState(PlayerIndex.One);
            prevMMgamePad2 = GamePad.GetState(PlayerIndex.Two);
            prevMMgamePad3 = GamePad.GetState(PlayerIndex.Three);
            prevMMgamePad4 = GamePad.GetState(PlayerIndex.Four);
            prevMMkeyBoard = Keyboard.GetState();



            // Checks and acts on any controller input during TS
            if (GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.Start) || GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.A))
            {
                // With the default reset above, this always yields 2 on the frame the title screen
                // is left.
                newPlayer++;

                soundBank.PlayCue("RealLaser4");

                // pOne records which physical pad pressed, so that pad rather than pad One is read
                // afterwards as the controlling player.
                pOne = PlayerIndex.One;

                // Current and previous are read from the same pad at the same moment. The held
                // Start or A therefore appears in both, not as a change between them.
                prevGamePad1 = GamePad.GetState(PlayerIndex.One);
                gamePad1 = GamePad.GetState(PlayerIndex.One);

                transitionPhase = 1;

                // Because the pads are tested with else-if, only the first pressing pad is taken
                // when several press in the same frame.
                state = Gamestate.TStoMM;
            }
            else if (GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.Start) || GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.A))
            {
                newPlayer++;

                soundBank.PlayCue("RealLaser4");

                pOne = PlayerIndex.Two;

                gamePad1 = GamePad.GetState(PlayerIndex.Two);
                prevGamePad1 = GamePad.GetState(PlayerIndex.Two);

                transitionPhase = 1;

                state = Gamestate.TStoMM;
            }
            else if (GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.Start) || GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.A))
            {
                newPlayer++;

                soundBank.PlayCue("RealLaser4");

                pOne = PlayerIndex.Three;
                
                gamePad1 = GamePad.GetState(PlayerIndex.Three);
                prevGamePad1 = GamePad.GetState(PlayerIndex.Three);

                transitionPhase = 1;

                state = Gamestate.TStoMM;
            }
            else if (GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.Start) || GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.A))
            {
                newPlayer++;

                soundBank.PlayCue("RealLaser4");

                pOne = PlayerIndex.Four;

                gamePad1 = GamePad.GetState(PlayerIndex.Four);
                prevGamePad1 = GamePad.GetState(PlayerIndex.Four);

                transitionPhase = 1;

                state = Gamestate.TStoMM;
            }

            // Stick Y is positive when pushed up but screen Y grows downward, so Y is subtracted.
            // A left stick held fully up (Y = 1) on one pad raises the corner by one pixel per
            // frame. Two pads pushing together move it twice as fast.
            screenSizerTLpos.X += MMgamePad1.ThumbSticks.Left.X;
            screenSizerTLpos.Y -= MMgamePad1.ThumbSticks.Left.Y;

            screenSizerTLpos.X += MMgamePad2.ThumbSticks.Left.X;
            screenSizerTLpos.Y -= MMgamePad2.ThumbSticks.Left.Y;

            screenSizerTLpos.X += MMgamePad3.ThumbSticks.Left.X;
            screenSizerTLpos.Y -= MMgamePad3.ThumbSticks.Left.Y;

            screenSizerTLpos.X += MMgamePad4.ThumbSticks.Left.X;
            screenSizerTLpos.Y -= MMgamePad4.ThumbSticks.Left.Y;


            screenSizerBRpos.X += MMgamePad1.ThumbSticks.Right.X;
            screenSizerBRpos.Y -= MMgamePad1.ThumbSticks.Right.Y;

            screenSizerBRpos.X += MMgamePad2.ThumbSticks.Right.X;
            screenSizerBRpos.Y -= MMgamePad2.ThumbSticks.Right.Y;

            screenSizerBRpos.X += MMgamePad3.ThumbSticks.Right.X;
            screenSizerBRpos.Y -= MMgamePad3.ThumbSticks.Right.Y;

            screenSizerBRpos.X += MMgamePad4.ThumbSticks.Right.X;
            screenSizerBRpos.Y -= MMgamePad4.ThumbSticks.Right.Y;

            // The bottom-right corner may only sit between the safe area's edge and the viewport's
            // edge. For a 1280-wide viewport, an X of 1300 is pulled back to 1280.
            if (screenSizerBRpos.X < graphics.GraphicsDevice.Viewport.TitleSafeArea.Right)
                screenSizerBRpos.X = graphics.GraphicsDevice.Viewport.TitleSafeArea.Right;

            else if (screenSizerBRpos.X > graphics.GraphicsDevice.Viewport.Width)
                screenSizerBRpos.X = graphics.GraphicsDevice.Viewport.Width;


            if (screenSizerBRpos.Y < graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom)
                screenSizerBRpos.Y = graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom;

            else if (screenSizerBRpos.Y > graphics.GraphicsDevice.Viewport.Height)
                screenSizerBRpos.Y = graphics.GraphicsDevice.Viewport.Height;


            // The top-left corner is clamped the opposite way: X stays at or left of
            // TitleSafeArea.Left but not beyond Viewport.X.
            if (screenSizerTLpos.X > graphics.GraphicsDevice.Viewport.TitleSafeArea.Left)
                screenSizerTLpos.X = graphics.GraphicsDevice.Viewport.TitleSafeArea.Left;

            else if (screenSizerTLpos.X < graphics.GraphicsDevice.Viewport.X)
                screenSizerTLpos.X = graphics.GraphicsDevice.Viewport.X;


            // Same rule vertically: Y stays at or above TitleSafeArea.Top and no higher than
            // Viewport.Y.
            if (screenSizerTLpos.Y > graphics.GraphicsDevice.Viewport.TitleSafeArea.Top)
                screenSizerTLpos.Y = graphics.GraphicsDevice.Viewport.TitleSafeArea.Top;

            else if (screenSizerTLpos.Y < graphics.GraphicsDevice.Viewport.Y)
                screenSizerTLpos.Y = graphics.GraphicsDevice.Viewport.Y;


            // Update previous States
            prevMMgamePad1 = GamePad.GetState(PlayerIndex.One);
            prevMMgamePad2 = GamePad.GetState(PlayerIndex.Two);
            prevMMgamePad3 = GamePad.GetState(PlayerIndex.Three);
            prevMMgamePad4 = GamePad.GetState(PlayerIndex.Four);
            prevMMkeyBoard = Keyboard.GetState();

            // Updates textures related to Main Menu options
            menuFlareUpdate();
        }

        /// <summary>
        /// Advances the flare's spin and its frame counter, once per title-screen update.
        /// </summary>
        private void menuFlareUpdate()
        {
            // Increments and resets the flare rotation variable
            menuFlareRot += 0.04f;
            // Wraps the angle into 0 to 2π so it never grows without bound. At 0.04 per call, a
            // full turn takes about 157 calls.
            menuFlareRot %= MathHelper.Pi * 2;

            // Increments and resets the flare sprite variable
            if (menuFlareSpriteCounter < 56)
            {
                // Counter values 0 to 55 map onto frames 1 to 8, seven counts per frame. For
                // example, a counter of 20 falls under 21 and gives frame 3.
                if (menuFlareSpriteCounter < 7)
                    menuFlareSprite = 1;
                else if (menuFlareSpriteCounter < 14)
                    menuFlareSprite = 2;
                else if (menuFlareSpriteCounter < 21)
                    menuFlareSprite = 3;
                else if (menuFlareSpriteCounter < 28)
                    menuFlareSprite = 4;
                else if (menuFlareSpriteCounter < 35)
                    menuFlareSprite = 5;
                else if (menuFlareSpriteCounter < 42)
                    menuFlareSprite = 6;
                else if (menuFlareSpriteCounter < 49)
                    menuFlareSprite = 7;
                else 
                    menuFlareSprite = 8;
                

                // At 56 the else branch resets the counter to 0 without changing the sprite. Frame
                // 8 therefore stays on screen for one extra call.
                menuFlareSpriteCounter++;

            }
            else
                menuFlareSpriteCounter = 0;

        }
    }
}
