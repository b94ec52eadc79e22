/*
 * Drives the per-frame logic of the menu and setup screens: Update reads the state field and hands
 * the frame to one handler, and each handler may set state to pick the next frame's handler. Input
 * handlers poll one GamePad per participating player, gated on newPlayer, and keep the previous
 * frame's state in prevGamePad fields so a press counts only on the frame it begins. A
 * disconnected pad sends the game to the Reconnect state, with pToReconnect and returnToState
 * saying which pad is lost and where to go back. Transition handlers move menuFlarePos 10 units
 * per call through numbered transitionPhase steps, snapping to fixed coordinates at each step's
 * end and wrapping across viewport edges, before landing on the target screen. Equipment selection
 * serves players one at a time, then passes through the pre-game controls screen into the
 * multiplayer game.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        protected override void UnloadContent()
        {
        }

        // Allows the game to run logic such as updating the world,
        // checking for collisions, gathering input, and playing audio.
        protected override void Update(GameTime gameTime)
        {
            // Exactly one handler runs per frame, chosen by the current state; when a handler
            // assigns state, the new screen's handler first runs on the next call to Update. A
            // state value not listed here does nothing apart from the base call.
            if (state == Gamestate.TitleScreen)
            {
                TSUpdate();
            }
            else if (state == Gamestate.TStoMM)
            {
                TStoMMUpdate();
            }
            else if (state == Gamestate.MainMenuScreen)
            {
                MMUpdate();
            }
            else if (state == Gamestate.MMtoOS)
            {
                MMtoOSUpdate();
            }
            else if (state == Gamestate.OptionsScreen)
            {
                // The options and exit screens take the controlling player as an argument; the
                // other handlers read shared fields directly.
                OSUpdate(controllingPlayer);
            }
            else if (state == Gamestate.OStoMM)
            {
                OStoMMUpdate();
            }
            else if (state == Gamestate.CStoOS)
            {
                CStoOSUpdate();
            }
            else if (state == Gamestate.OStoCS)
            {
                OStoCSUpdate();
            }
            else if (state == Gamestate.ControlsScreen)
            {
                CSUpdate();
            }
            else if (state == Gamestate.ScoreScreen)
            {
                SSUpdate();
            }
            else if (state == Gamestate.MPGameScreen)
            {
                // Only the game screen handler receives gameTime; the menu transitions below
                // advance by a fixed step per call regardless of elapsed time.
                MPUpdate(gameTime);
            }
            else if (state == Gamestate.PauseScreen)
            {
                PSUpdate();
            }
            else if (state == Gamestate.MMtoEG)
            {
                MMtoEGUpdate();
            }
            else if (state == Gamestate.ExitGameScreen)
            {
                EGUpdate(controllingPlayer);
            }
            else if (state == Gamestate.EGtoMM)
            {
                EGtoMMUpdate();
            }
            else if (state == Gamestate.Reconnect)
            {
                // pToReconnect and returnToState are set by whichever input handler found a
                // disconnected pad, so this state resumes on the screen that handler chose.
                reconnectController(pToReconnect, returnToState);
            }
            else if (state == Gamestate.EquipmentSelect)
            {
                ESUpdate();
            }
            else if (state == Gamestate.ControlsBeforeGame)
            {
                CFBUpdate();
            }

            // Lets the base Game update its registered components after the screen logic.
            base.Update(gameTime);
        }

        /// <summary>
        /// Waits on the pre-game controls screen until any participating player starts a fresh A
        /// press, then enters the multiplayer game. Pad k takes part only when newPlayer is greater
        /// than k, so with newPlayer 3 only pads one and two are polled, checked and compared.
        /// </summary>
        private void CFBUpdate()
        {
            if (newPlayer > 1)
            {
                // These captured states are the ones the press checks below compare against the
                // previous frame.
                gamePad1 = GamePad.GetState(pOne);
            }
            if (newPlayer > 2)
            {
                gamePad2 = GamePad.GetState(pTwo);
            }
            if (newPlayer > 3)
            {
                gamePad3 = GamePad.GetState(pThree);
            }
            if (newPlayer > 4)
            {
                gamePad4 = GamePad.GetState(pFour);
            }


            //Check if gamepads are connected.
            if (newPlayer > 1)
            {
                // Each check calls GetState again instead of using the state read above; when
                // several pads are unplugged, each assignment overwrites pToReconnect, so the
                // highest-numbered lost pad is the one reported.
                if (!GamePad.GetState(pOne).IsConnected)
                {
                    pToReconnect = pOne;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 2)
            {
                if (!GamePad.GetState(pTwo).IsConnected)
                {
                    pToReconnect = pTwo;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 3)
            {
                if (!GamePad.GetState(pThree).IsConnected)
                {
                    pToReconnect = pThree;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 4)
            {
                if (!GamePad.GetState(pFour).IsConnected)
                {
                    pToReconnect = pFour;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }

            if (newPlayer > 1)
            {
                // A start needs A pressed now and released in the previous frame, so an A still
                // held from confirming equipment does not skip this screen.
                if (gamePad1.Buttons.A == ButtonState.Pressed && prevGamePad1.Buttons.A == ButtonState.Released)
                {
                    // Every participating pad's previous state is brought up to date before
                    // switching, so any later comparison against prevGamePad treats this A press
                    // as already held.
                    if (newPlayer > 1)
                        prevGamePad1 = gamePad1;
                    if (newPlayer > 2)
                        prevGamePad2 = gamePad2;
                    if (newPlayer > 3)
                        prevGamePad3 = gamePad3;
                    if (newPlayer > 4)
                        prevGamePad4 = gamePad4;
                    state = Gamestate.MPGameScreen;
                }
            }
            if (newPlayer > 2)
            {
                if (gamePad2.Buttons.A == ButtonState.Pressed && prevGamePad2.Buttons.A == ButtonState.Released)
                {
                    if (newPlayer > 1)
                        prevGamePad1 = gamePad1;
                    if (newPlayer > 2)
                        prevGamePad2 = gamePad2;
                    if (newPlayer > 3)
                        prevGamePad3 = gamePad3;
                    if (newPlayer > 4)
                        prevGamePad4 = gamePad4;
                    state = Gamestate.MPGameScreen;
                }
            }
            if (newPlayer > 3)
            {
                if (gamePad3.Buttons.A == ButtonState.Pressed && prevGamePad3.Buttons.A == ButtonState.Released)
                {
                    if (newPlayer > 1)
                        prevGamePad1 = gamePad1;
                    if (newPlayer > 2)
                        prevGamePad2 = gamePad2;
                    if (newPlayer > 3)
                        prevGamePad3 = gamePad3;
                    if (newPlayer > 4)
                        prevGamePad4 = gamePad4;
                    state = Gamestate.MPGameScreen;
                }
            }
            if (newPlayer > 4)
            {
                if (gamePad4.Buttons.A == ButtonState.Pressed && prevGamePad4.Buttons.A == ButtonState.Released)
                {
                    if (newPlayer > 1)
                        prevGamePad1 = gamePad1;
                    if (newPlayer > 2)
                        prevGamePad2 = gamePad2;
                    if (newPlayer > 3)
                        prevGamePad3 = gamePad3;
                    if (newPlayer > 4)
                        prevGamePad4 = gamePad4;
                    state = Gamestate.MPGameScreen;
                }
            }
            // Storing this frame's states as the previous ones is what lets the next frame's
            // Pressed/Released comparison see only new presses; if it were skipped, prev would
            // stay Released and a held button would trigger on every frame.
            if (newPlayer > 1)
                prevGamePad1 = gamePad1;
            if (newPlayer > 2)
                prevGamePad2 = gamePad2;
            if (newPlayer > 3)
                prevGamePad3 = gamePad3;
            if (newPlayer > 4)
                prevGamePad4 = gamePad4;
        }

        /// <summary>
        /// Lets players pick team and LB option one at a time in order: the else-if chain handles
        /// only the first participating player who has not yet confirmed with A, and player k's
        /// branch requires every lower-numbered player to have confirmed. Once all participating
        /// players have confirmed, control passes to the pre-game controls screen; B from the
        /// active player returns to the main menu.
        /// </summary>
        private void ESUpdate()
        {
            //Get the gamepad states.
            if (newPlayer > 1)
            {
                gamePad1 = Microsoft.Xna.Framework.Input.GamePad.GetState(pOne);
            }
            if (newPlayer > 2)
            {
                gamePad2 = Microsoft.Xna.Framework.Input.GamePad.GetState(pTwo);
            }
            if (newPlayer > 3)
            {
                gamePad3 = Microsoft.Xna.Framework.Input.GamePad.GetState(pThree);
            }
            if (newPlayer > 4)
            {
                gamePad4 = Microsoft.Xna.Framework.Input.GamePad.GetState(pFour);
            }


            //Check if gamepads are connected.
            if (newPlayer > 1)
            {
                // A lost pad sends the game to the Reconnect state, which is told to return to the
                // main menu rather than to this screen.
                if (!GamePad.GetState(pOne).IsConnected)
                {
                    pToReconnect = pOne;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 2)
            {
                if (!GamePad.GetState(pTwo).IsConnected)
                {
                    pToReconnect = pTwo;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 3)
            {
                if (!GamePad.GetState(pThree).IsConnected)
                {
                    pToReconnect = pThree;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 4)
            {
                if (!GamePad.GetState(pFour).IsConnected)
                {
                    pToReconnect = pFour;
                    returnToState = Gamestate.MainMenuScreen;
                    state = Gamestate.Reconnect;
                }
            }

            // While player 1 has not confirmed, this branch is taken and no other player's input
            // is read.
            if (newPlayer > 1 && !player1.chosenEquipment)
            {
                if (gamePad1.IsButtonDown(Buttons.LeftTrigger) && prevGamePad1.IsButtonUp(Buttons.LeftTrigger))
                {
                    // Team choice applies only in game types 1, 2, 3, 6 and 7; in other types the
                    // triggers are ignored. Left trigger joins team 1 with purple, right trigger
                    // team 2 with orange, each on the press's first frame.
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p1Team = 1;
                        p1TeamColor = Color.Purple;
                    }
                }
                if (gamePad1.IsButtonDown(Buttons.RightTrigger) && prevGamePad1.IsButtonUp(Buttons.RightTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p1Team = 2;
                        p1TeamColor = Color.Orange;
                    }
                }
                if (gamePad1.IsButtonDown(Buttons.LeftShoulder) && prevGamePad1.IsButtonUp(Buttons.LeftShoulder))
                {
                    // LB cycles LBOption through 1, 2, 3 and back: 3 wraps to 1, and any value
                    // above 3 also resets to 1.
                    if (player1.LBOption < 3)
                        player1.LBOption++;
                    else player1.LBOption = 1;
                }
                // Game types 4 and 8 put this player on team 1 on every frame of the player's
                // turn, whatever the triggers did; the team colour is left as it was.
                if (gameType == 4 || gameType == 8)
                {
                    p1Team = 1;
                }
                // B leaves for the main menu; this method clears none of the chosenEquipment flags
                // already set on this screen.
                if (gamePad1.Buttons.B == ButtonState.Pressed && prevGamePad1.Buttons.B ==
                    ButtonState.Released)
                {
                    soundBank.PlayCue("BiggunSnd1");
                    state = Gamestate.MainMenuScreen;
                }
                // Confirming with A ends this player's turn; because of the else-if chain, the
                // next player's branch first runs in the following frame.
                if (gamePad1.Buttons.A == ButtonState.Pressed && prevGamePad1.Buttons.A == ButtonState.Released)
                {
                    player1.chosenEquipment = true;
                }
            }
            else if (newPlayer > 2 && !player2.chosenEquipment && player1.chosenEquipment)
            {
                // Player 2 gets the same controls on pad two, reached only after player 1 has
                // confirmed.
                if (gamePad2.IsButtonDown(Buttons.LeftTrigger) && prevGamePad2.IsButtonUp(Buttons.LeftTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p2Team = 1;
                        p2TeamColor = Color.Purple;
                    }
                }
                if (gamePad2.IsButtonDown(Buttons.RightTrigger) && prevGamePad2.IsButtonUp(Buttons.RightTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p2Team = 2;
                        p2TeamColor = Color.Orange;
                    }
                }
                if (gamePad2.IsButtonDown(Buttons.LeftShoulder) && prevGamePad2.IsButtonUp(Buttons.LeftShoulder))
                {
                    if (player2.LBOption < 3)
                        player2.LBOption++;
                    else player2.LBOption = 1;
                }
                if (gameType == 4 || gameType == 8)
                {
                    p2Team = 1;
                }
                if (gamePad2.Buttons.B == ButtonState.Pressed && prevGamePad2.Buttons.B ==
                    ButtonState.Released)
                {
                    soundBank.PlayCue("BiggunSnd1");
                    state = Gamestate.MainMenuScreen;
                }
                if (gamePad2.Buttons.A == ButtonState.Pressed && prevGamePad2.Buttons.A == ButtonState.Released)
                {
                    player2.chosenEquipment = true;
                }
            }
            else if (newPlayer > 3 && !player3.chosenEquipment && player1.chosenEquipment && player2.chosenEquipment)
            {
                // Player 3's turn opens only after players 1 and 2 have both confirmed.
                if (gamePad3.IsButtonDown(Buttons.LeftTrigger) && prevGamePad3.IsButtonUp(Buttons.LeftTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p3Team = 1;
                        p3TeamColor = Color.Purple;
                    }
                }
                if (gamePad3.IsButtonDown(Buttons.RightTrigger) && prevGamePad3.IsButtonUp(Buttons.RightTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p3Team = 2;
                        p3TeamColor = Color.Orange;
                    }
                }
                if (gamePad3.IsButtonDown(Buttons.LeftShoulder) && prevGamePad3.IsButtonUp(Buttons.LeftShoulder))
                {
                    if (player3.LBOption < 3)
                        player3.LBOption++;
                    else player3.LBOption = 1;
                }
                if (gameType == 4 || gameType == 8)
                {
                    p3Team = 1;
                }
                if (gamePad3.Buttons.B == ButtonState.Pressed && prevGamePad3.Buttons.B ==
                    ButtonState.Released)
                {
                    soundBank.PlayCue("BiggunSnd1");
                    state = Gamestate.MainMenuScreen;
                }
                if (gamePad3.Buttons.A == ButtonState.Pressed && prevGamePad3.Buttons.A == ButtonState.Released)
                {
                    player3.chosenEquipment = true;
                }
            }
            else if (newPlayer > 4 && !player4.chosenEquipment && player1.chosenEquipment && player2.chosenEquipment &&
                player3.chosenEquipment)
            {
                // Player 4's turn opens only after the first three players have confirmed.
                if (gamePad4.IsButtonDown(Buttons.LeftTrigger) && prevGamePad4.IsButtonUp(Buttons.LeftTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p4Team = 1;
                        p4TeamColor = Color.Purple;
                    }
                }
                if (gamePad4.IsButtonDown(Buttons.RightTrigger) && prevGamePad4.IsButtonUp(Buttons.RightTrigger))
                {
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        soundBank.PlayCue("RealLaser3");
                        p4Team = 2;
                        p4TeamColor = Color.Orange;
                    }
                }
                if (gamePad4.IsButtonDown(Buttons.LeftShoulder) && prevGamePad4.IsButtonUp(Buttons.LeftShoulder))
                {
                    if (player4.LBOption < 3)
                        player4.LBOption++;
                    else player4.LBOption = 1;
                }
                if (gameType == 4 || gameType == 8)
                {
                    p4Team = 1;
                }
                if (gamePad4.Buttons.B == ButtonState.Pressed && prevGamePad4.Buttons.B ==
                    ButtonState.Released)
                {
                    soundBank.PlayCue("BiggunSnd1");
                    state = Gamestate.MainMenuScreen;
                }
                if (gamePad4.Buttons.A == ButtonState.Pressed && prevGamePad4.Buttons.A == ButtonState.Released)
                {
                    player4.chosenEquipment = true;
                }
            }
            
            // Selection is complete when every participating player has confirmed: newPlayer 2 to
            // 5 require the first one to four players respectively, so newPlayer 4, for example,
            // needs players 1, 2 and 3 to have chosen.
            if ((newPlayer == 2 && player1.chosenEquipment) || (newPlayer == 3 && player1.chosenEquipment && player2.chosenEquipment)
                || (newPlayer == 4 && player1.chosenEquipment && player2.chosenEquipment && player3.chosenEquipment)
                || (newPlayer == 5 && player1.chosenEquipment && player2.chosenEquipment && player3.chosenEquipment && player4.chosenEquipment))
            {
                // Previous states are refreshed before the switch so the A press that confirmed
                // the last player counts as held in CFBUpdate, which then needs a release and a
                // new press before the game starts.
                if (newPlayer > 1)
                    prevGamePad1 = gamePad1;
                if (newPlayer > 2)
                    prevGamePad2 = gamePad2;
                if (newPlayer > 3)
                    prevGamePad3 = gamePad3;
                if (newPlayer > 4)
                    prevGamePad4 = gamePad4;
                state = Gamestate.ControlsBeforeGame;
            }

            // The end-of-frame copy for edge detection runs even when state has just changed.
            if (newPlayer > 1)
                prevGamePad1 = gamePad1;
            if (newPlayer > 2)
                prevGamePad2 = gamePad2;
            if (newPlayer > 3)
                prevGamePad3 = gamePad3;
            if (newPlayer > 4)
                prevGamePad4 = gamePad4;
        }

        /// <summary>
        /// Animates the menu flare from the controls screen back to the options screen in four
        /// phases: left, up off the top edge and in again from the bottom, up to row 344, then left
        /// to (768, 344). transitionPhase stays at 4 on arrival, so the code that starts a later
        /// transition has to set it.
        /// </summary>
        private void CStoOSUpdate()
        {
            if (transitionPhase == 1)
            {
                // Each phase moves 10 units per call and snaps to an exact value once it passes
                // its threshold, absorbing overshoot: starting at X 1063, X steps down to 823,
                // then 813, and the next call snaps it to 814.
                if (menuFlarePos.X > 820)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    menuFlarePos.X = 814;
                    transitionPhase = 2;
                }
            }
            else if (transitionPhase == 2)
            {
                if (menuFlarePos.Y > 0)
                {
                    menuFlarePos.Y -= 10;
                }
                else
                {
                    // Wraps the flare from the top edge to the bottom of the viewport so it keeps
                    // travelling upward into view.
                    menuFlarePos.Y = graphics.GraphicsDevice.Viewport.Height;
                    transitionPhase = 3;
                }
            }
            else if (transitionPhase == 3)
            {
                if (menuFlarePos.Y > 344)
                {
                    menuFlarePos.Y -= 10;
                }
                else
                {
                    menuFlarePos.Y = 344;
                    transitionPhase = 4;
                }
            }
            else if (transitionPhase == 4)
            {
                if (menuFlarePos.X > 770)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    menuFlarePos.X = 768;
                    menuFlarePos.Y = 344;
                    state = Gamestate.OptionsScreen;
                }
            }
        }

        /// <summary>
        /// Animates the flare from the options screen to the controls screen: right, down past the
        /// bottom edge and in again from the top, down to row 139, then right to (1063, 139).
        /// </summary>
        private void OStoCSUpdate()
        {
            if (transitionPhase == 1)
            {
                if (menuFlarePos.X < 810)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    // X is snapped to 814 whether it stopped at 810 or overshot, the same column
                    // the return path uses for its vertical wrap.
                    menuFlarePos.X = 814;
                    transitionPhase = 2;
                }
            }
            else if (transitionPhase == 2)
            {
                if (menuFlarePos.Y < graphics.GraphicsDevice.Viewport.Height)
                {
                    menuFlarePos.Y += 10;
                }
                else
                {
                    menuFlarePos.Y = 0;
                    // Passing the bottom edge restarts the flare at Y 0 so it keeps moving
                    // downward into view.
                    transitionPhase = 3;
                }
            }
            else if (transitionPhase == 3)
            {
                if (menuFlarePos.Y < 140)
                {
                    menuFlarePos.Y += 10;
                }
                else
                {
                    // Snaps to 139 although the loop stops at 140 or above; from Y 0 the flare
                    // reaches 140 and is set back to 139.
                    menuFlarePos.Y = 139;
                    transitionPhase = 4;
                }
            }
            else if (transitionPhase == 4)
            {
                if (menuFlarePos.X < 1060)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    // From X 814 the steps reach 1054, then 1064, and this snap sets 1063.
                    menuFlarePos.X = 1063;
                    state = Gamestate.ControlsScreen;
                }
            }
        }

        /// <summary>
        /// Runs the controls screen: animates the flare, sends any lost pad to Reconnect with the
        /// options screen as the return target, and on A or B from the controlling gamepad starts
        /// the animated return to options.
        /// </summary>
        private void CSUpdate()
        {
            menuFlareUpdate();

            if (newPlayer > 1)
            {
                if (!GamePad.GetState(pOne).IsConnected)
                {
                    pToReconnect = pOne;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 2)
            {
                if (!GamePad.GetState(pTwo).IsConnected)
                {
                    pToReconnect = pTwo;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 3)
            {
                if (!GamePad.GetState(pThree).IsConnected)
                {
                    pToReconnect = pThree;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 4)
            {
                if (!GamePad.GetState(pFour).IsConnected)
                {
                    pToReconnect = pFour;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }

            // Only a gamepad controller is read here. A and B are tested with IsButtonDown, not
            // against a previous state, so holding either button is enough; transitionPhase is set
            // to 1 so CStoOSUpdate starts from its first phase.
            if (!controllingPlayerIsKeyboard)
            {
                if ((GamePad.GetState(controllingPlayer).IsButtonDown(Buttons.A))
                   || ((GamePad.GetState(controllingPlayer).IsButtonDown(Buttons.B))))
                {
                    soundBank.PlayCue("RealLaser2");
                    state = Gamestate.CStoOS;
                    transitionPhase = 1;
                }
            }
        }

        /// <summary>
        /// Animates the flare from the exit prompt back to the main menu: down to row 532, right
        /// off the edge and in again from X 0, right to 328, then up to (328, 339). Unlike the
        /// options transitions it resets transitionPhase to 1 on arrival, and it calls
        /// menuFlareUpdate on every frame after moving the flare.
        /// </summary>
        private void EGtoMMUpdate()
        {
            if (transitionPhase == 1)
            {
                if (menuFlarePos.Y < 530)
                {
                    menuFlarePos.Y += 10;
                }
                else
                {
                    menuFlarePos.Y = 532;
                    transitionPhase = 2;
                }
            }
            else if (transitionPhase == 2)
            {
                if (menuFlarePos.X < graphics.GraphicsDevice.Viewport.Width)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    // Y is set again to 532 with the wrap so the flare re-enters on the same row.
                    menuFlarePos.X = 0;
                    menuFlarePos.Y = 532;
                    transitionPhase = 3;
                }
            }
            else if (transitionPhase == 3)
            {
                if (menuFlarePos.X < 330)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    menuFlarePos.X = 328;
                    transitionPhase = 4;
                }
            }
            else if (transitionPhase == 4)
            {
                // Stops above 345 and snaps to 339: from Y 532 the steps reach 352, then 342, and
                // the next call sets 339.
                if (menuFlarePos.Y > 345)
                {
                    menuFlarePos.Y -= 10;
                }
                else
                {
                    menuFlarePos.Y = 339;
                    // Resetting the phase together with the state change means a transition
                    // entered later without setting transitionPhase starts from its first phase.
                    transitionPhase = 1;
                    state = Gamestate.MainMenuScreen;
                }
            }

            menuFlareUpdate();
        }

        /// <summary>
        /// Animates the flare from the main menu to the exit prompt: down to row 532, left off the
        /// edge and in again from the right side, left to column 640, then up to (640, 360).
        /// </summary>
        private void MMtoEGUpdate()
        {
            float ar = graphics.GraphicsDevice.DisplayMode.AspectRatio;

            if (transitionPhase == 1)
            {
                if (menuFlarePos.Y < 530)
                {
                    menuFlarePos.Y += 10;
                }
                else
                {
                    menuFlarePos.Y = 532;
                    transitionPhase = 2;
                }
            }
            else if (transitionPhase == 2)
            {
                if (menuFlarePos.X > 0)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    // Passing X 0 moves the flare to the viewport's right edge so it keeps moving
                    // left into view.
                    menuFlarePos.X = graphics.GraphicsDevice.Viewport.Width;
                    transitionPhase = 3;
                }
            }
            else if (transitionPhase == 3)
            {
                if (menuFlarePos.X > 640)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    transitionPhase = 4;
                    menuFlarePos.X = 640;
                }
            }
            else if (transitionPhase == 4)
            {
                if (menuFlarePos.Y > 360)
                {
                    menuFlarePos.Y -= 10;
                }
                else
                {
                    menuFlarePos.Y = 360;
                    menuFlarePos.X = 640;
                    // EGUpdate enters EGtoMM without setting transitionPhase, so this reset is
                    // what makes the return path begin at phase 1.
                    transitionPhase = 1;
                    state = Gamestate.ExitGameScreen;
                }
            }

            menuFlareUpdate();
        }

        /// <summary>
        /// Handles the exit prompt each frame: confirm closes the game through Game.Exit, and
        /// cancel starts the animated return to the main menu. The parameter receives the
        /// controllingPlayer field from Update. Buttons and keys are read as held levels, so one
        /// already held on the frame this screen appears is acted on at once.
        /// </summary>
        private void EGUpdate(PlayerIndex controllingPlayer)
        {
            // The pad state is read even for a keyboard controller, but only the gamepad branch
            // uses it.
            cpGamePad = GamePad.GetState(controllingPlayer);

            if (!controllingPlayerIsKeyboard)
            {
                // A is checked before B, so holding both exits the game.
                if (cpGamePad.Buttons.A == ButtonState.Pressed)
                {
                    Exit();
                }
                else if (cpGamePad.Buttons.B == ButtonState.Pressed)
                {
                    state = Gamestate.EGtoMM;
                }
            }
            else
            {
                // For a keyboard controller Enter confirms and Escape cancels, with Enter taking
                // precedence.
                if (Keyboard.GetState().IsKeyDown(Keys.Enter))
                {
                    Exit();
                }
                else if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                {
                    state = Gamestate.EGtoMM;
                }
            }

            // The flare animation keeps running while the prompt waits, including on the frame
            // Exit was requested.
            menuFlareUpdate();
        }

        /// <summary>
        /// Animates the flare from the options screen back to the main menu in five phases: down to
        /// row 448, left off the edge and in again from the right side, left to column 938, up to
        /// row 264, then left to (328, 264). transitionPhase stays at 5 on arrival.
        /// </summary>
        private void OStoMMUpdate()
        {
            if (transitionPhase == 1)
            {
                if (menuFlarePos.Y < 448)
                {
                    menuFlarePos.Y += 10;
                }
                else
                {
                    transitionPhase = 2;
                    menuFlarePos.Y = 448;
                }
            }
            else if (transitionPhase == 2)
            {
                // Once X reaches 0, the flare moves to the viewport's right edge and continues
                // left.
                if (menuFlarePos.X > 0)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    menuFlarePos.X = graphics.GraphicsDevice.Viewport.Width;
                    transitionPhase = 3;
                }
            }
            else if (transitionPhase == 3)
            {
                if (menuFlarePos.X > 938)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    transitionPhase = 4;
                    menuFlarePos.X = 938;
                }
            }
            else if (transitionPhase == 4)
            {
                if (menuFlarePos.Y > 264)
                {
                    menuFlarePos.Y -= 10;
                }
                else
                {
                    menuFlarePos.Y = 264;
                    transitionPhase = 5;
                }
            }
            else if (transitionPhase == 5)
            {
                // From 938 the flare passes 338 and then 328, and the snap at 328 absorbs any
                // overshoot from other starting columns.
                if (menuFlarePos.X > 328)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    menuFlarePos.X = 328;
                    state = Gamestate.MainMenuScreen;
                }
            }

            menuFlareUpdate();
        }

        /// <summary>
        /// Animates the flare from the main menu to the options screen: right to column 938, down
        /// to row 448, right off the edge and in again from X 0, right to 768, then up to (768,
        /// 142).
        /// </summary>
        private void MMtoOSUpdate()
        {
            if (transitionPhase == 1)
            {
                if (menuFlarePos.X < 938)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    menuFlarePos.X = 938;
                    transitionPhase = 2;
                }
            }
            else if (transitionPhase == 2)
            {
                if (menuFlarePos.Y < 448)
                {
                    menuFlarePos.Y += 10;
                }
                else
                {
                    menuFlarePos.Y = 448;
                    transitionPhase = 3;
                }
            }
            else if (transitionPhase == 3)
            {
                // X is compared with the viewport width on every call, so the wrap point follows
                // the current viewport size.
                if (menuFlarePos.X < graphics.GraphicsDevice.Viewport.Width)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    transitionPhase = 4;
                    menuFlarePos.X = 0;
                }
            }
            else if (transitionPhase == 4)
            {
                if (menuFlarePos.X < 768)
                {
                    menuFlarePos.X += 10;
                }
                else
                {
                    menuFlarePos.X = 768;
                    transitionPhase = 5;
                }
            }
            else if (transitionPhase == 5)
            {
                if (menuFlarePos.Y > 142)
                {
                    menuFlarePos.Y -= 10;
                }
                else
                {
                    menuFlarePos.Y = 142;
                    menuFlarePos.X = 768;
                    state = Gamestate.OptionsScreen;
                }
            }

            menuFlareUpdate();
        }

        /// <summary>
        /// Moves from the title screen to the main menu: the flare is pinned to column 640 and
        /// rises off the top, reappears at the bottom, rises to row 264, then slides left to (328,
        /// 264).
        /// </summary>
        private void TStoMMUpdate()
        {
            // resetGame runs on every frame of the first phase, not once, and X is forced to 640
            // each time so the second phase's X == 640 test holds for the vertical climb.
            if (menuFlarePos.Y > 0 && transitionPhase == 1)
            {
                resetGame();
                menuFlarePos.X = 640;
                menuFlarePos.Y -= 10;
            }
            else if (transitionPhase == 1)
            {
                // The first phase ends once Y is 0 or less; Y then restarts at the viewport's
                // bottom edge.
                transitionPhase = 2;
                menuFlarePos.Y = graphics.GraphicsDevice.Viewport.Height;
            }
            else if (transitionPhase == 2)
            {
                // Phase 2 picks its movement from position alone: climb while X is exactly 640 and
                // Y is above 264, then move left once Y is 264 or less. With a viewport 720 high,
                // Y falls 720, 710, ..., 270, 260, and X then runs 640, 630, ..., 340, 330.
                if (menuFlarePos.Y > 264 && menuFlarePos.X == 640)
                {
                    menuFlarePos.Y -= 10;
                }
                else if (menuFlarePos.Y <= 264 && menuFlarePos.X > 335)
                {
                    menuFlarePos.X -= 10;
                }
                else
                {
                    // Snaps both coordinates: Y may have stopped below 264 (260 in the example)
                    // and X at 330, so both are set to (328, 264).
                    menuFlarePos.X = 328;
                    menuFlarePos.Y = 264;
                    state = Gamestate.MainMenuScreen;
                }
            }

            // menuFlareUpdate runs after every phase's movement, including on the frame the state
            // changes.
            menuFlareUpdate();
        }
    }
}
