/*
 * Draws each game screen and moves and arms the player ships: there is a bullet-firing routine for
 * each of four players, gamepad ship physics with inertia and screen wrap, keyboard steering for
 * player5 and player6, and one draw routine per menu, transition and game state. Draw brackets all
 * screen drawing between one spriteBatch.Begin and End, so every helper below that calls
 * spriteBatch must run only from inside Draw. The movement methods and many draw positions share
 * the screenSizerTLpos and screenSizerBRpos corners as the playfield bounds. The transition draws
 * read transitionPhase to decide when the background swaps from the old screen to the new one.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for the game.
    /// </summary>
    public partial class SpaceShooterGame : Game
    {
        #region npc shooting
        /// <summary>
        /// Scans player 4's bullet pool for the first slot that is neither alive nor still
        /// reloading and launches it from the ship, returning at once so each call fires at most
        /// one bullet; when no slot is free nothing happens and no sound plays.
        /// </summary>
        private void p4DeathBulletFire()
        {
            for (int i = 0; i < maxDeathBullet; i++)
            {
                // A slot must be dead and reloaded to be reused; clearing reloaded below keeps it
                // from being picked again until something sets it back.
                if (!p4DeathBullet[i].alive && p4DeathBullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser1");
                    p4DeathBullet[i].position = p4position;
                    p4DeathBullet[i].alive = true;
                    // Starts this slot's own countdown from its reloadTime.
                    p4DeathBullet[i].toReloaded = p4DeathBullet[i].reloadTime;
                    p4DeathBullet[i].reloaded = false;
                    p4DeathBullet[i].rotation = player4.rotation;
                    // Heading becomes velocity with Sin on X and Cos on Y, so rotation 0 gives (0,
                    // bulletSpeed) and rotation Pi/2 gives (bulletSpeed, about 0).
                    p4DeathBullet[i].velocity = new Vector2((float)Math.Sin(p4DeathBullet[i].rotation) * bulletSpeed, (float)Math.Cos(p4DeathBullet[i].rotation) * bulletSpeed);

                    // Leaving here stops the loop from launching every free slot in the same call.
                    return;
                }
            }

        }
        /// <summary>
        /// Same pool logic as p4DeathBulletFire, using player 3's bullets, position and rotation.
        /// </summary>
        private void p3DeathBulletFire()
        {
            for (int i = 0; i < maxDeathBullet; i++)
            {
                if (!p3DeathBullet[i].alive && p3DeathBullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser1");
                    p3DeathBullet[i].position = p3position;
                    p3DeathBullet[i].alive = true;
                    p3DeathBullet[i].toReloaded = p3DeathBullet[i].reloadTime;
                    p3DeathBullet[i].reloaded = false;
                    p3DeathBullet[i].rotation = player3.rotation;
                    p3DeathBullet[i].velocity = new Vector2((float)Math.Sin(p3DeathBullet[i].rotation) * bulletSpeed, (float)Math.Cos(p3DeathBullet[i].rotation) * bulletSpeed);

                    return;
                }
            }

        }
        /// <summary>
        /// Same pool logic as p4DeathBulletFire, using player 2's bullets, position and rotation.
        /// </summary>
        private void p2DeathBulletFire()
        {
            for (int i = 0; i < maxDeathBullet; i++)
            {
                if (!p2DeathBullet[i].alive && p2DeathBullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser1");
                    p2DeathBullet[i].position = p2position;
                    p2DeathBullet[i].alive = true;
                    p2DeathBullet[i].toReloaded = p2DeathBullet[i].reloadTime;
                    p2DeathBullet[i].reloaded = false;
                    p2DeathBullet[i].rotation = player2.rotation;
                    p2DeathBullet[i].velocity = new Vector2((float)Math.Sin(p2DeathBullet[i].rotation) * bulletSpeed, (float)Math.Cos(p2DeathBullet[i].rotation) * bulletSpeed);

                    return;
                }
            }

        }
        /// <summary>
        /// Same pool logic as p4DeathBulletFire, using player 1's bullets, position and rotation.
        /// </summary>
        private void p1DeathBulletFire()
        {
            for (int i = 0; i < maxDeathBullet; i++)
            {
                if (!p1DeathBullet[i].alive && p1DeathBullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser1");
                    p1DeathBullet[i].position = p1position;
                    p1DeathBullet[i].alive = true;
                    p1DeathBullet[i].toReloaded = p1DeathBullet[i].reloadTime;
                    p1DeathBullet[i].reloaded = false;
                    p1DeathBullet[i].rotation = player1.rotation;
                    p1DeathBullet[i].velocity = new Vector2((float)Math.Sin(p1DeathBullet[i].rotation) * bulletSpeed, (float)Math.Cos(p1DeathBullet[i].rotation) * bulletSpeed);

                    return;
                }
            }

        }
        #endregion

        #region physics on ship movement
        /// <summary>
        /// Turns the ship from the left stick, eases its stored velocity toward a target set by the
        /// left trigger or by boost, then moves the given position and wraps it across the
        /// playfield edges; the caller must store the returned position, since the Vector2 argument
        /// is a copy.
        /// </summary>
        private Vector2 shipRotation(GameObject player, PlayerIndex n, Vector2 shipPosition)
        {

            // The width and height terms simplify to screenSizerBRpos.X and screenSizerBRpos.Y, so
            // Width and Height hold the right and bottom edge coordinates and are compared as
            // edges below.
            Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - (screenSizerTLpos.X) + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - (screenSizerTLpos.Y) + screenSizerTLpos.Y));
            Vector2 vel = new Vector2(0.0f, 0.0f);

            // Larger rotationSpeed means slower turning: with the stick fully right (1.0) and
            // rotationSpeed 20, rotation grows by 0.05 radians per call.
            player.rotation += (GamePad.GetState(n).ThumbSticks.Left.X / player.rotationSpeed);
            // C# remainder keeps the sign of the left operand, so rotation stays strictly between
            // -2Pi and 2Pi rather than in 0..2Pi.
            player.rotation %= (float)(2 * Math.PI);
            // Boost ignores the trigger and aims for forwardSpeed plus boostSpeed at full
            // strength.
            if (player.boostOn)
            {
                vel.X = (float)Math.Cos((player.rotation) + MathHelper.PiOver2) * (player.forwardSpeed + player.boostSpeed);
                vel.Y = (float)Math.Sin((player.rotation) + MathHelper.PiOver2) * (player.forwardSpeed + player.boostSpeed);
            }
            else
            {
                // Cos and Sin of rotation plus Pi/2 equal -Sin and Cos of rotation; because the
                // position is later reduced by velocity, the ship moves along (Sin, -Cos), the
                // same heading the keyboard code uses.
                vel.X = (float)Math.Cos((player.rotation) + MathHelper.PiOver2) * GamePad.GetState(n).Triggers.Left * player.forwardSpeed;
                vel.Y = (float)Math.Sin((player.rotation) + MathHelper.PiOver2) * GamePad.GetState(n).Triggers.Left * player.forwardSpeed;
            }

            // Both speeds are cut to whole numbers, so small differences under 1 do not trigger
            // the drag below.
            int currentVel = (int)Math.Sqrt(Math.Pow(player.velocity.X, 2) + Math.Pow(player.velocity.Y, 2));
            int intendedDir = (int)Math.Sqrt(Math.Pow(vel.X, 2) + Math.Pow(vel.Y, 2));

            // Drag of 1 percent per call applies only when the ship is moving faster than it is
            // being asked to, such as after releasing the trigger.
            if (currentVel > intendedDir)
            {
                player.velocity.X += -(player.velocity.X) * .01f;
                player.velocity.Y += -(player.velocity.Y) * .01f;
            }
            // Each axis steps toward its target by 2 percent of the target's size; with target Y
            // of 4 and velocity Y of 0, it takes 50 calls to reach 4, and an axis whose target is
            // 0 gets no step and only slows through drag.
            if (player.velocity.X < vel.X)
            {
                player.velocity.X += (Math.Abs(vel.X)) * .02f;
            }
            else if (player.velocity.X > vel.X)
            {
                player.velocity.X -= (Math.Abs(vel.X)) * .02f;
            }

            if (player.velocity.Y < vel.Y)
            {
                player.velocity.Y += (Math.Abs(vel.Y)) * .02f;
            }
            else if (player.velocity.Y > vel.Y)
            {
                player.velocity.Y -= (Math.Abs(vel.Y)) * .02f;
            }

            // Subtracting velocity means rotation 0 with the trigger held gives target velocity Y
            // positive, so the ship moves up the screen.
            shipPosition.X -= player.velocity.X;
            shipPosition.Y -= player.velocity.Y;

            // Leaving past the right or bottom edge jumps to the left or top edge and vice versa,
            // so ships wrap instead of stopping.
            if (shipPosition.X > screenSizer.Width)
            {
                shipPosition.X = screenSizer.X;
            }
            else if (shipPosition.X < screenSizer.X)
            {
                shipPosition.X = screenSizer.Width;
            }

            if (shipPosition.Y > screenSizer.Height)
            {
                shipPosition.Y = screenSizer.Y;
            }
            else if (shipPosition.Y < screenSizer.Y)
            {
                shipPosition.Y = screenSizer.Height;
            }
            return shipPosition;
        }
        #endregion
        #region keyboard ship controllers
        /// <summary>
        /// Keyboard steering with no inertia: the arrow keys drive player5 once at least one
        /// keyboard has joined, and W, A, S, D drive player6 only when exactly two have joined; any
        /// other player gets the position back unchanged.
        /// </summary>
        private Vector2 kbShipRotation(GameObject player, PlayerIndex n, Vector2 shipPosition)
        {
            Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - (screenSizerTLpos.X) + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - (screenSizerTLpos.Y) + screenSizerTLpos.Y));
            // Matches the argument against the player5 field, so one call moves only the ship it
            // is given.
            if (keyBoardJoined >= 1 && player == player5)
            {
                if (keyboard.IsKeyDown(Keys.Left))
                {
                    // Each call turns the ship by a fixed 0.06 radians, so turn rate depends on
                    // how often this is called.
                    player.rotation -= 0.06f;
                }
                else if (keyboard.IsKeyDown(Keys.Right))
                {
                    player.rotation += 0.06f;
                }

                player.rotation %= (float)(2 * Math.PI);
                if (keyboard.IsKeyDown(Keys.Up))
                {
                    // Moving adds forwardSpeed along (Sin, -Cos) of the heading directly to the
                    // position, so the ship stops as soon as the key is released.
                    shipPosition.X += ((float)Math.Sin(player.rotation)) * player.forwardSpeed;
                    shipPosition.Y -= ((float)Math.Cos(player.rotation)) * player.forwardSpeed;
                }

                // Wrapping here uses >= and <= on X and >= on the bottom edge but strict < on the
                // top edge, so a ship exactly on the top edge stays put.
                if (shipPosition.X >= screenSizer.Width)
                {
                    shipPosition.X = screenSizer.X;
                }
                else if (shipPosition.X <= screenSizer.X)
                {
                    shipPosition.X = screenSizer.Width;
                }

                if (shipPosition.Y >= screenSizer.Height)
                {
                    shipPosition.Y = screenSizer.Y;
                }
                else if (shipPosition.Y < screenSizer.Y)
                {
                    shipPosition.Y = screenSizer.Height;
                }

            }

            // Same steps as the player5 block, with A and D to turn and W to move.
            if (keyBoardJoined == 2 && player == player6)
            {
                if (keyboard.IsKeyDown(Keys.A))
                {
                    player.rotation -= 0.06f;
                }
                else if (keyboard.IsKeyDown(Keys.D))
                {
                    player.rotation += 0.06f;
                }
                player.rotation %= (float)(2 * Math.PI);
                if (keyboard.IsKeyDown(Keys.W))
                {
                    shipPosition.X += ((float)Math.Sin(player.rotation)) * player.forwardSpeed;
                    shipPosition.Y -= ((float)Math.Cos(player.rotation)) * player.forwardSpeed;
                }
                if (shipPosition.X >= screenSizer.Width)
                {
                    shipPosition.X = screenSizer.X;
                }
                else if (shipPosition.X <= screenSizer.X)
                {
                    shipPosition.X = screenSizer.Width;
                }

                if (shipPosition.Y >= screenSizer.Height)
                {
                    shipPosition.Y = screenSizer.Y;
                }
                else if (shipPosition.Y < screenSizer.Y)
                {
                    shipPosition.Y = screenSizer.Height;
                }
            }
            return shipPosition;
        }
        #endregion

        #region Draw screens

        /// <summary>
        /// Clears to black, opens the sprite batch, lets the current state's helper draw, then
        /// closes the batch; a state with no case here shows only the black clear.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // Straight (non-premultiplied) alpha with the default deferred sort: sprites stack in
            // call order, so later draws (haze, overlay text) appear on top.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Each case hands the whole frame to one helper; overlay screens such as pause and
            // reconnect draw the game or menu underneath themselves.
            switch (state)
            {
                case Gamestate.TitleScreen:

                    TSDraw();
                    break;

                case Gamestate.TStoMM:

                    TStoMMDraw();
                    break;

                case Gamestate.MainMenuScreen:

                    MMDraw();
                    break;

                case Gamestate.MMtoOS:

                    MMtoOSDraw();
                    break;

                case Gamestate.MPGameScreen:

                    MPDraw();
                    break;

                case Gamestate.OptionsScreen:

                    OSDraw();
                    break;

                case Gamestate.ControlsScreen:

                    CSDraw();
                    break;

                case Gamestate.CStoOS:

                    CStoOSDraw();
                    break;

                case Gamestate.OStoCS:

                    OStoCSDraw();
                    break;

                case Gamestate.OStoMM:

                    OStoMMDraw();
                    break;

                case Gamestate.ScoreScreen:

                    SSDraw();
                    break;

                case Gamestate.PauseScreen:

                    PSDraw();
                    break;

                case Gamestate.ExitGameScreen:

                    EGDraw();
                    break;

                case Gamestate.EGtoMM:

                    EGtoMMDraw();
                    break;

                case Gamestate.MMtoEG:

                    MMtoEGDraw();
                    break;

                case Gamestate.Reconnect:

                    ReconDraw();

                    break;
                case Gamestate.EquipmentSelect:
                    ESDraw();
                    break;
                case Gamestate.ControlsBeforeGame:
                    CBFDraw();
                    break;

            }

            // End must follow every draw call of the frame, since the deferred sprite batch
            // submits its sprites only here.
            spriteBatch.End();

            base.Draw(gameTime);
        }
        #endregion
        #region Controls before game
        /// <summary>
        /// Pre-game controls screen: background, the controls text with a shadow, then the prompt
        /// to start.
        /// </summary>
        private void CBFDraw()
        {
            spriteBatch.Draw(CBFScreen, new Vector2(0.0f, 0.0f), Color.White);

            Vector2 controlsTitlePos = new Vector2(screenSizerTLpos.X + 215, screenSizerTLpos.Y + 135);

            // Two black copies at (+1,-1) and (+2,-2) from the start position, then the white copy
            // at (+3,-3), leave the black copies down and to the left of the white text as a drop
            // shadow; from screenSizerTLpos plus (215, 135) the white text lands at plus (218,
            // 132).
            for (int i = 0; i < 2; i++)
            {
                controlsTitlePos.X += 1f;
                controlsTitlePos.Y -= 1f;
                spriteBatch.DrawString(CSFont, "      Movement Controls: \nLeft Stick   --- Turn Ship\nLeft Trigger --- Accelerate\n\n" +
            "         Equipment Controls:\nLeft Bumper   --- Use Equipment\n\n        Combat Controls:\nRight Trigger   --- Fire Weapon" +
            "\nRight Bumper   --- Cycle Weapons\nA   --- Use Power Weapon\n\n            Upgrades:\nX   --- Upgrade Weapon(max bullets) Level 4 Limit" +
            "\nY   --- Upgrade Armor(max health) Level 20 Limit\nB   --- Upgrade Engine(max speed) Level 4 Limit\n\n", controlsTitlePos, Color.Black);
            }
            controlsTitlePos.X += 1f;
            controlsTitlePos.Y -= 1f;
            spriteBatch.DrawString(CSFont, "      Movement Controls: \nLeft Stick   --- Turn Ship\nLeft Trigger --- Accelerate\n\n" +
           "         Equipment Controls:\nLeft Bumper   --- Use Equipment\n\n        Combat Controls:\nRight Trigger   --- Fire Weapon" +
           "\nRight Bumper   --- Cycle Weapons\nA   --- Use Power Weapon\n\n            Upgrades:\nX   --- Upgrade Weapon(max bullets) Level 4 Limit" +
           "\nY   --- Upgrade Armor(max health) Level 20 Limit\nB   --- Upgrade Engine(max speed) Level 4 Limit\n\n", controlsTitlePos, Color.White);

            spriteBatch.DrawString(menuFont, "Press A to Start Game", new Vector2(screenSizerTLpos.X + 100, screenSizerTLpos.Y + 50), Color.Yellow);


        }
        #endregion

        #region Equipment Select
        /// <summary>
        /// Equipment selection screen: prompts only the first joined player, in order 1 to 4, who
        /// has not yet chosen equipment, and draws nothing per player once all joined players have
        /// chosen.
        /// </summary>
        private void ESDraw()
        {
            spriteBatch.Draw(CBFScreen, new Vector2(0.0f, 0.0f), Color.White);
            spriteBatch.Draw(gameDescriptionBox, new Vector2(screenSizerTLpos.X + 90, screenSizerTLpos.Y + 90), null, Color.White, 0f, new Vector2(0, 0), new Vector2(2.25f, 2f), SpriteEffects.None, 0.0f);
            // Game types 1, 2, 3, 6 and 7 add team-change instructions and team text, and the same
            // set is checked for each player below.
            if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
            {
                spriteBatch.DrawString(LevelFont, "LB to Change Equipment\nLT and RT to Change Teams\nPress A to Continue", new Vector2(screenSizerTLpos.X + 130, screenSizerTLpos.Y + 120), Color.Yellow, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.DrawString(LevelFont, "LB to Change Equipment\nPress A to Continue", new Vector2(screenSizerTLpos.X + 130, screenSizerTLpos.Y + 120), Color.Yellow, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
            }


            // Player k is prompted only when newPlayer exceeds k; for example with newPlayer 3,
            // player 1 is prompted first and, once player 1 has chosen, player 2.
            if (newPlayer > 1 && !player1.chosenEquipment)
            {

                if (newPlayer > 1)
                {
                    // LBOption is used 1-based here, so the value 1 shows the first entry of
                    // equipmentStr.
                    spriteBatch.DrawString(LevelFont, "LB > " + equipmentStr[player1.LBOption - 1] + "\n" + player1.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 350), Color.LightGreen, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        // In team modes a second label with the team number, in the team's colour,
                        // sits 50 pixels above the plain label.
                        spriteBatch.DrawString(LevelFont, "Team "+ p1Team+"\nLB > " + equipmentStr[player1.LBOption - 1] + "\n" + player1.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 400), p1TeamColor, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    }
                }
            }
            else if (newPlayer > 2 && !player2.chosenEquipment && player1.chosenEquipment)
            {
                if (newPlayer > 2)
                {
                    spriteBatch.DrawString(LevelFont, "LB > " + equipmentStr[player2.LBOption - 1] + "\n" + player2.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 350), Color.DarkBlue, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        spriteBatch.DrawString(LevelFont, "Team "+p2Team+"\nLB > " + equipmentStr[player2.LBOption - 1] + "\n" + player2.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 400), p2TeamColor, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    }
                }
            }
            else if (newPlayer > 3 && !player3.chosenEquipment && player1.chosenEquipment && player2.chosenEquipment)
            {
                if (newPlayer > 3)
                {
                    spriteBatch.DrawString(LevelFont, "LB > " + equipmentStr[player3.LBOption - 1] + "\n" + player3.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 350), Color.Firebrick, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        spriteBatch.DrawString(LevelFont, "Team "+p3Team+"\nLB > " + equipmentStr[player3.LBOption - 1] + "\n" + player3.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 400), p3TeamColor, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    }
                }
            }
            else if (newPlayer > 4 && !player4.chosenEquipment && player1.chosenEquipment && player2.chosenEquipment && player3.chosenEquipment)
            {
                if (newPlayer > 4)
                {
                    spriteBatch.DrawString(LevelFont, "LB > " + equipmentStr[player4.LBOption - 1] + "\n" + player4.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 350), Color.Yellow, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                    {
                        spriteBatch.DrawString(LevelFont, "Team "+p4Team+"\nLB > " + equipmentStr[player4.LBOption - 1] + "\n" + player4.name, new Vector2(screenSizerTLpos.X + 200, screenSizerBRpos.Y - 400), p4TeamColor, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                    }
                }

            }
        }
        #endregion

        #region Transitions
        /// <summary>
        /// Shows the options background until transitionPhase reaches 3 and the controls background
        /// from then on, with the flare drawn on top.
        /// </summary>
        private void OStoCSDraw()
        {
            if (transitionPhase < 3)
                spriteBatch.Draw(OSbackground, new Vector2(0.0f, 0.0f), Color.White);
            else
                spriteBatch.Draw(CSbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }

        /// <summary>
        /// Reverse of OStoCSDraw: controls background until phase 3, options background after.
        /// </summary>
        private void CStoOSDraw()
        {
            if (transitionPhase < 3)
                spriteBatch.Draw(CSbackground, new Vector2(0.0f, 0.0f), Color.White);
            else
                spriteBatch.Draw(OSbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }

        #endregion
        #region Controls Screen
        /// <summary>
        /// Controls screen: background, a Back label tied to the flare position, the shadowed
        /// controls text, then the flare last so it sits on top.
        /// </summary>
        private void CSDraw()
        {

            Vector2 controlsTitlePos = new Vector2(screenSizerTLpos.X + 15, screenSizerTLpos.Y + 35);


            spriteBatch.Draw(CSbackground, new Vector2(0.0f, 0.0f), Color.White);
            // Three black copies 2, 4 and 6 pixels below the white one form a short dark trail
            // under Back, and all four move with menuFlarePos.
            spriteBatch.DrawString(menuFont, "Back", new Vector2(menuFlarePos.X - 150, menuFlarePos.Y + 26), Color.Black);
            spriteBatch.DrawString(menuFont, "Back", new Vector2(menuFlarePos.X - 150, menuFlarePos.Y + 24), Color.Black);
            spriteBatch.DrawString(menuFont, "Back", new Vector2(menuFlarePos.X - 150, menuFlarePos.Y + 22), Color.Black);
            spriteBatch.DrawString(menuFont, "Back", new Vector2(menuFlarePos.X - 150, menuFlarePos.Y + 20), Color.White);
            // Same shadow offsets as CBFDraw, starting from screenSizerTLpos plus (15, 35).
            for (int i = 0; i < 2; i++)
            {
                controlsTitlePos.X += 1f;
                controlsTitlePos.Y -= 1f;
                spriteBatch.DrawString(CSFont, "      Movement Controls: \nLeft Stick   --- Turn Ship\nLeft Trigger --- Accelerate\n\n" +
            "         Equipment Controls:\nLeft Bumper   --- Use Equipment\n\n        Combat Controls:\nRight Trigger   --- Fire Weapon" +
            "\nRight Bumper   --- Cycle Weapons\nA   --- Use Power Weapon\n\n            Upgrades:\nX   --- Upgrade Weapon(max bullets) Level 4 Limit" +
            "\nY   --- Upgrade Armor(max health) Level 20 Limit\nB   --- Upgrade Engine(max speed) Level 4 Limit\n\n", controlsTitlePos, Color.Black);
            }
            controlsTitlePos.X += 1f;
            controlsTitlePos.Y -= 1f;
            spriteBatch.DrawString(CSFont, "      Movement Controls: \nLeft Stick   --- Turn Ship\nLeft Trigger --- Accelerate\n\n" +
           "         Equipment Controls:\nLeft Bumper   --- Use Equipment\n\n        Combat Controls:\nRight Trigger   --- Fire Weapon" +
           "\nRight Bumper   --- Cycle Weapons\nA   --- Use Power Weapon\n\n            Upgrades:\nX   --- Upgrade Weapon(max bullets) Level 4 Limit" +
           "\nY   --- Upgrade Armor(max health) Level 20 Limit\nB   --- Upgrade Engine(max speed) Level 4 Limit\n\n", controlsTitlePos, Color.White);
            menuFlareDraw();

        }
        #endregion

        #region EGtoMMDraw
        /*EG - exit menu,MM - main menu, MMtoEgDraw is from main menu to exit and vice-versa*/
        private void MMtoEGDraw()
        {
            // Main menu background until transitionPhase reaches 3, exit screen background after,
            // with the flare on top.
            if (transitionPhase < 3)
                spriteBatch.Draw(MMbackground, new Vector2(0.0f, 0.0f), Color.White);
            else
                spriteBatch.Draw(EGbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }

        private void EGtoMMDraw()
        {
            // Exit screen background until phase 3, main menu background after.
            if (transitionPhase < 3)
                spriteBatch.Draw(EGbackground, new Vector2(0.0f, 0.0f), Color.White);
            else
                spriteBatch.Draw(MMbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }
        #endregion

        #region reconnect screen

        /// <summary>
        /// Redraws the screen named by returnToState, dims it with the haze texture and overlays
        /// the request to reconnect the controller in pToReconnect; other returnToState values
        /// leave only the haze and text over black.
        /// </summary>
        private void ReconDraw()
        {
            if (returnToState == Gamestate.MainMenuScreen)
                MMDraw();
            else if (returnToState == Gamestate.OptionsScreen)
                OSDraw();
            else if(returnToState == Gamestate.MPGameScreen)
                MPDraw();
            else if(returnToState== Gamestate.PauseScreen)
                PSDraw();
            //screen fade
            spriteBatch.Draw(gameHaze, new Vector2(0.0f, 0.0f), Color.White);
            // The message is placed from the title-safe area's width and height only, at half its
            // width minus 100 and half its height.
            spriteBatch.DrawString(winnerFont, "Please Reconnect\nController " + pToReconnect,
                new Vector2((graphics.GraphicsDevice.Viewport.TitleSafeArea.Width / 2) - 100,
                graphics.GraphicsDevice.Viewport.TitleSafeArea.Height / 2), reconColor);

        }
        #endregion
        #region OStoMMDraw
        /*OS - options screen, MM - main menu, OStoMMDraw is from options to main menu and vice-versa*/
        private void OStoMMDraw()
        {
            // Options background until transitionPhase reaches 3, main menu background after.
            if (transitionPhase < 3)
                spriteBatch.Draw(OSbackground, new Vector2(0.0f, 0.0f), Color.White);
            else
                spriteBatch.Draw(MMbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }
        #endregion

        #region MMtoOSDraw
        /*MM - main menu, OS - options menu, MMtoOSDraw is from main menu to options and vice-versa*/
        private void MMtoOSDraw()
        {
            // Here the swap happens one phase later than in the other menu transitions, at
            // transitionPhase 4.
            if (transitionPhase < 4)
                spriteBatch.Draw(MMbackground, new Vector2(0.0f, 0.0f), Color.White);
            else
                spriteBatch.Draw(OSbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }
        #endregion

        #region TStoMMDraw
        //TS - title screen, MM - main menu, TStoMM is from title screen to main menu
        private void TStoMMDraw()
        {
            // Only phases 1 and 2 draw a background; any other phase shows just the flare over the
            // black clear.
            if (transitionPhase == 1)
                spriteBatch.Draw(TSbackground, new Vector2(0.0f, 0.0f), Color.White);
            else if (transitionPhase == 2)
                spriteBatch.Draw(MMbackground, new Vector2(0.0f, 0.0f), Color.White);

            menuFlareDraw();
        }
        #endregion

        #region PS pause screen
        /// <summary>
        /// Pause screen: draws the running game, darkens it, then shows the pause title,
        /// instructions and the shadowed controls text.
        /// </summary>
        private void PSDraw()
        {
            // The controls text starts 3 pixels inside the title-safe left edge at a fixed height
            // of 120.
            Vector2 controlsTitlePos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, 120);

            // Drawing the game first puts every later sprite on top of it, since the batch keeps
            // call order.
            MPDraw();
            //i used gamehaze as a placeholder
            spriteBatch.Draw(gameHaze, new Vector2(0.0f, 0.0f), Color.White);
            // With non-premultiplied blending each extra haze layer blends over the last, so three
            // layers darken the game more than one.
            spriteBatch.Draw(gameHaze, new Vector2(0.0f, 0.0f), Color.White);
            spriteBatch.Draw(gameHaze, new Vector2(0.0f, 0.0f), Color.White);
            // The pause text is placed relative to topSSscores rather than the playfield corners.
            spriteBatch.DrawString(menuFont, "Paused", new Vector2(topSSscores.X + 400, topSSscores.Y + 50), Color.Orange);
            spriteBatch.DrawString(pauseFont,
                "Press Start to return to game \nor Back to go to the main menu",
                new Vector2((topSSscores.X + 280), topSSscores.Y + 150), Color.Yellow);

            // Same shadow offsets as CBFDraw, starting from the title-safe left edge.
            for (int i = 0; i < 2; i++)
            {
                controlsTitlePos.X += 1f;
                controlsTitlePos.Y -= 1f;
                spriteBatch.DrawString(CSFont, "      Movement Controls: \nLeft Stick   --- Turn Ship\nLeft Trigger --- Accelerate\n\n" +
            "         Equipment Controls:\nLeft Bumper   --- Use Equipment\n\n        Combat Controls:\nRight Trigger   --- Fire Weapon" +
            "\nRight Bumper   --- Cycle Weapons\nA   --- Use Power Weapon\n\n            Upgrades:\nX   --- Upgrade Weapon(max bullets) Level 4 Limit" +
            "\nY   --- Upgrade Armor(max health) Level 20 Limit\nB   --- Upgrade Engine(max speed) Level 4 Limit\n\n", new Vector2(controlsTitlePos.X, controlsTitlePos.Y), Color.Black);
            }
            controlsTitlePos.X += 1f;
            controlsTitlePos.Y -= 1f;
            spriteBatch.DrawString(CSFont, "      Movement Controls: \nLeft Stick   --- Turn Ship\nLeft Trigger --- Accelerate\n\n" +
           "         Equipment Controls:\nLeft Bumper   --- Use Equipment\n\n        Combat Controls:\nRight Trigger   --- Fire Weapon" +
           "\nRight Bumper   --- Cycle Weapons\nA   --- Use Power Weapon\n\n            Upgrades:\nX   --- Upgrade Weapon(max bullets) Level 4 Limit" +
           "\nY   --- Upgrade Armor(max health) Level 20 Limit\nB   --- Upgrade Engine(max speed) Level 4 Limit\n\n", new Vector2(controlsTitlePos.X, controlsTitlePos.Y), Color.White);
        }
        #endregion
    }
}
