/*
 * Advances one frame of a multiplayer match, reading and writing many fields shared with the rest
 * of the partial SpaceShooterGame class. It first syncs which of the four gamepad players are
 * active, starts the map's music, and hands control to the Reconnect state if an active pad drops.
 * Next it moves shared hazards (rock particles, pickups, asteroids), folds player scores into team
 * totals, reads each pad for pause, steering and firing, and ticks invincibility, boost, jump,
 * sparks, explosions and trails. Blocks keyed by gameType then run each mode's rules, and the
 * method ends with the score-limit check and the countdown to the score screen.
 */
#region Using Statements
using System;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Game
    {
        /// <summary>
        /// Runs once per frame while a match is on screen. The order of blocks matters because
        /// later code reads values written earlier in the same call: player rectangles and
        /// positions are rebuilt before the mode blocks test flags, cargo and stars against them.
        /// Setting state to Reconnect, PauseScreen or ScoreScreen does not return early, so the
        /// rest of the frame still runs after such a switch.
        /// </summary>
        private void MPUpdate(GameTime gameTime)
        {
            //check if player is signed in
            if (newPlayer > 1)
            {
                // newPlayer is one more than the number of active pad players, so newPlayer > 1
                // means player 1 is in. For example, newPlayer == 3 makes players 1 and 2 alive
                // and players 3 and 4 not alive. alive is recomputed here every frame from this
                // count.
                player1.alive = true;
                // When playerSignedIn reports false for the pad, the sign-in guide is opened. The
                // Guide.IsVisible test stops the guide being requested again on every frame while
                // it is already showing. ShowSignIn(4, false) offers up to four sign-in panes and
                // does not require online profiles.
                if (!playerSignedIn(pOne))//if player 1 has been activated but signed out
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(4, false);

                // The name is refreshed every frame from the profile on that pad, so a sign-in
                // made through the guide shows up on the next frame.
                player1.name = gamertag(pOne);

            }
            else
                player1.alive = false;

            // Same activation and sign-in handling for player 2, who counts as active once
            // newPlayer is at least 3.
            if (newPlayer > 2)
            {
                player2.alive = true;
                // Player 2's sign-in check opens the same four-pane guide, so any signed-out
                // active pad reaches the same screen.
                if (!playerSignedIn(pTwo))//if player 2 has been activated but signed out
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(4, false);

                player2.name = gamertag(pTwo);
            }
            else
                player2.alive = false;

            // Player 3 is active once newPlayer is at least 4, and is handled the same way as
            // players 1 and 2.
            if (newPlayer > 3)
            {
                player3.alive = true;
                if (!playerSignedIn(pThree))//if player 3 has been activated but signed out
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(4, false);

                player3.name = gamertag(pThree);
            }
            else
                player3.alive = false;

            // Player 4 is active only at newPlayer 5, the largest count that the team sums below
            // read.
            if (newPlayer > 4)
            {
                player4.alive = true;
                if (!playerSignedIn(pFour))//if player 4 has been activated but signed out
                    if (!Guide.IsVisible)
                        Guide.ShowSignIn(4, false);

                player4.name = gamertag(pFour);
            }
            else
                player4.alive = false;


            #region Music

            // On the first match frame with music on, the menu song is stopped at once and
            // menuSong is replaced by a fresh cue. A stopped XACT cue cannot be started again, so
            // the menu needs a new one; clearing menuSongPlaying lets the menu code start it
            // later.
            if (menuSongPlaying && musicOn)
            {
                //stop menu song
                menuSong.Stop(AudioStopOptions.Immediate);
                 menuSong = soundBank.GetCue("SpaceSong5");
                 menuSongPlaying = false;
            }

            // The match song starts only once: backSongPlaying stays true after the first play,
            // and nothing in this method clears it. The map picks the song in pairs: maps 0 and 3
            // share one cue, maps 1 and 4 a second and maps 2 and 5 a third.
            if (musicOn && !backSongPlaying)
            {
                //play normal background music
                if (mapSelected == 0 || mapSelected == 3)
                {
                    gameSong = soundBank.GetCue("SpaceSong2");
                }
                else if (mapSelected == 1 || mapSelected == 4)
                {
                    gameSong = soundBank.GetCue("SpaceSong1");
                }
                else if (mapSelected == 2 || mapSelected == 5)
                {
                    gameSong = soundBank.GetCue("SpaceSong6");
                }

                // gameSong is only reassigned for mapSelected 0 to 5; for any other value the cue
                // already held in gameSong is the one played.
                gameSong.Play();
                backSongPlaying = true;

            }
            #endregion




            #region disconnect controller support
            // Each active pad is polled for a connection. A lost pad records which index to wait
            // for and the state to return to, then switches to Reconnect. If several pads drop in
            // the same frame, each check overwrites pToReconnect, so the highest-numbered lost pad
            // is the one stored.
            if (newPlayer > 1)
            {
                if (!GamePad.GetState(pOne).IsConnected)
                {
                    // pToReconnect and returnToState are the handoff to the Reconnect state,
                    // telling it which pad must come back and that play resumes in the match
                    // screen.
                    pToReconnect = pOne;
                    returnToState = Gamestate.MPGameScreen;
                    state = Gamestate.Reconnect;
                }
            }

            // Player 2's pad is checked only while newPlayer marks player 2 active, so an unused
            // pad being unplugged has no effect.
            if (newPlayer > 2)
            {
                if (!GamePad.GetState(pTwo).IsConnected)
                {
                    pToReconnect = pTwo;
                    returnToState = Gamestate.MPGameScreen;
                    state = Gamestate.Reconnect;
                }
            }

            if (newPlayer > 3)
            {
                if (!GamePad.GetState(pThree).IsConnected)
                {
                    pToReconnect = pThree;
                    returnToState = Gamestate.MPGameScreen;
                    state = Gamestate.Reconnect;
                }
            }

            if (newPlayer > 4)
            {
                if (!GamePad.GetState(pFour).IsConnected)
                {
                    pToReconnect = pFour;
                    returnToState = Gamestate.MPGameScreen;
                    state = Gamestate.Reconnect;
                }
            }
            #endregion

            #region rockParticle stuff
            // Rock particles drift and spin every frame while alive is nonzero. Positions wrap at
            // the viewport edges so a particle leaving one side reappears on the opposite side.
            foreach (RockParticles rP in rockParticle)
            {
                if (rP.alive != 0)
                {
                    // Velocity and rotation speed are added once per frame, so both are in pixels
                    // and radians per frame rather than per second.
                    rP.position += rP.velocity;
                    rP.rotation += rP.rotationSpeed;

                    //spawn off the screen
                    if (rP.position.X > graphics.GraphicsDevice.Viewport.Width)
                    {
                        // X is tested against the right edge before the left, so a particle past
                        // the right edge is set to 0 and the left-edge test that follows does not
                        // fire for it in the same frame.
                        rP.position.X = 0;
                    }
                    if (rP.position.X < 0)
                    {
                        rP.position.X = graphics.GraphicsDevice.Viewport.Width;
                    }
                    // Y wraps the same way as X, bottom edge first, then top.
                    if (rP.position.Y > graphics.GraphicsDevice.Viewport.Height)
                    {
                        rP.position.Y = 0;
                    }
                    if (rP.position.Y < 0)
                    {
                        rP.position.Y = graphics.GraphicsDevice.Viewport.Height;
                    }
                }
            }
            #endregion


            #region pickup stuff
            // pickUpTimer counts frames between pickup spawns. At 0 it is reloaded with 700 to
            // 1299 frames, since the upper bound of rand.Next is exclusive, and one pickup type is
            // chosen.
            if (pickUpTimer == 0)
            {
                pickUpTimer = rand.Next(700, 1300);
                // rand.Next(1, 6) returns 1 to 5, so exactly one of the five branches below runs
                // on each spawn.
                int pickUpChoice = rand.Next(1, 6);

                //Minepickup
                if (pickUpChoice == 1)
                {
                    // A chosen pickup is revived at a random point inside the screenSizer bounds
                    // and its texture frame reset to the first column. A pickup that is already
                    // alive is moved to the new spot rather than duplicated.
                    MinePickUp.alive = true;
                    // The float corners are truncated to int, and the exclusive upper bound keeps
                    // X from reaching screenSizerBRpos.X itself.
                    MinePickUp.position.X = rand.Next((int)screenSizerTLpos.X, (int)screenSizerBRpos.X);
                    MinePickUp.position.Y = rand.Next((int)screenSizerTLpos.Y, (int)screenSizerBRpos.Y);
                    MinePickUp.textureRect.X = 0;
                }

                //LightningPickUp
                if (pickUpChoice == 2)
                {
                    // The lightning pickup uses the same placement and frame reset as the mine
                    // pickup.
                    LightningPickUp.alive = true;
                    LightningPickUp.position.X = rand.Next((int)screenSizerTLpos.X, (int)screenSizerBRpos.X);
                    LightningPickUp.position.Y = rand.Next((int)screenSizerTLpos.Y, (int)screenSizerBRpos.Y);
                    LightningPickUp.textureRect.X = 0;
                }

                //RadialPickUp
                if (pickUpChoice == 3)
                {
                    // The radial pickup is revived the same way, at its own random point.
                    RadialPickUp.alive = true;
                    RadialPickUp.position.X = rand.Next((int)screenSizerTLpos.X, (int)screenSizerBRpos.X);
                    RadialPickUp.position.Y = rand.Next((int)screenSizerTLpos.Y, (int)screenSizerBRpos.Y);
                    RadialPickUp.textureRect.X = 0;
                }

                //SpreadShotPickup
                if (pickUpChoice == 4)
                {
                    // The spread-shot pickup is revived the same way.
                    SpreadShotPickUp.alive = true;
                    SpreadShotPickUp.position.X = rand.Next((int)screenSizerTLpos.X, (int)screenSizerBRpos.X);
                    SpreadShotPickUp.position.Y = rand.Next((int)screenSizerTLpos.Y, (int)screenSizerBRpos.Y);
                    SpreadShotPickUp.textureRect.X = 0;
                }

                //DeadBulletPickUp
                if (pickUpChoice == 5)
                {
                    // The death-bullet pickup is the fifth choice and is revived the same way.
                    DeathBulletPickUp.alive = true;
                    DeathBulletPickUp.position.X = rand.Next((int)screenSizerTLpos.X, (int)screenSizerBRpos.X);
                    DeathBulletPickUp.position.Y = rand.Next((int)screenSizerTLpos.Y, (int)screenSizerBRpos.Y);
                    DeathBulletPickUp.textureRect.X = 0;
                }
            }
            else
                pickUpTimer--;
            // PickUpUpdate runs every frame, spawn or not, so pickups already on the field keep
            // being processed while the timer counts down.
            PickUpUpdate();
            #endregion


            #region asteroid stuff
            // Asteroids use their own timer. At 0 it is reloaded with 450 to 899 frames, and
            // rockChoice of 1, 2 or 3 picks the small, medium or big pool. At most one asteroid is
            // revived per spawn.
            if (rockTimer == 0)
            {
                rockTimer = rand.Next(450, 900);
                int rockChoice = rand.Next(1, 4);

                //Determines which direction asteroid will travel and causes it to pop up on the other side of the screen
                //Helps asteroids appear from all directions
                #region AsteroidSmall
                if (rockChoice == 1)
                {
                    // The pool is scanned for the first dead asteroid, which is revived and then
                    // the scan stops with break. If every asteroid in the pool is alive, nothing
                    // spawns this time.
                    foreach (AsteroidSmall aS in asteroidSmall)
                    {
                        if (!aS.alive)//if the asteroid is not alive, make it alive and run through randomization stuff
                        {
                            // (int)(NextDouble() + .2) truncates to 1 only when NextDouble is at
                            // least 0.8, and to 0 otherwise. So speed is 0 about four times in
                            // five and 1 or 2 the rest of the time.
                            aS.speed = rand.Next(1, 3) * (int)(rand.NextDouble() + .2);

                            //don't want to give the asteroid 0 velocity
                            do
                            { aS.velocity.X = rand.Next(-1, 2) * (float)rand.NextDouble() * rand.Next(1, 5); }
                            while (aS.velocity.X == 0);
                            // Each velocity component is rerolled until it is nonzero.
                            // rand.Next(-1, 2) gives -1, 0 or 1, and a 0 would zero the whole
                            // product. The result is a sign times a 0-to-1 fraction times 1 to 4,
                            // so each component is nonzero and smaller than 4 in size.
                            do
                            { aS.velocity.Y = rand.Next(-1, 2) * (float)rand.NextDouble() * rand.Next(1, 5); }
                            while (aS.velocity.Y == 0);

                            // asChoice of 1 to 4 picks the entry edge: right, top, left or bottom.
                            // The asteroid is placed on that border at a random point along it.
                            int asChoice = rand.Next(1, 5);
                            // alive is set before the position so the revived slot is taken even
                            // if the edge placement below changes.
                            aS.alive = true;
                            if (asChoice == 1)//if asteroid is on right side of screen
                            {
                                // On the right edge X equals the viewport width exactly, which is
                                // just outside the drawable columns 0 to width minus 1.
                                aS.position = new Vector2(graphics.GraphicsDevice.Viewport.Width, rand.Next(0, graphics.GraphicsDevice.Viewport.Height));
                            }
                            else if (asChoice == 2)//top of screen
                            {
                                aS.position = new Vector2(rand.Next(0, graphics.GraphicsDevice.Viewport.Width), 0);
                            }
                            else if (asChoice == 3)//left
                            {
                                aS.position = new Vector2(0, rand.Next(0, graphics.GraphicsDevice.Viewport.Height));
                            }
                            else//bottom
                            {
                                // On the bottom edge Y equals the viewport height, which is just
                                // below the last row.
                                aS.position = new Vector2(rand.Next(0, graphics.GraphicsDevice.Viewport.Width), graphics.GraphicsDevice.Viewport.Height);
                            }

                            // break ends the pool scan so that only one small asteroid spawns per
                            // timer expiry.
                            break;
                        }
                    }
                }
                #endregion

                #region AsteroidMedium
                // Medium asteroids spawn with the same speed formula, the same velocity ranges and
                // the same edge choice as small ones, taken from the asteroidMedium pool.
                if (rockChoice == 2)
                {
                    foreach (AsteroidMedium aM in asteroidMedium)
                    {
                        if (!aM.alive)
                        {
                            // As for small asteroids, speed is 0 unless NextDouble lands at 0.8 or
                            // above.
                            aM.speed = rand.Next(1, 3) * (int)(rand.NextDouble() + .2);

                            //don't want to give the asteroid 0 velocity
                            do
                            { aM.velocity.X = rand.Next(-1, 2) * (float)rand.NextDouble() * rand.Next(1, 5); }
                            while (aM.velocity.X == 0);
                            // The Y component is rerolled until nonzero in the same way as X.
                            do
                            { aM.velocity.Y = rand.Next(-1, 2) * (float)rand.NextDouble() * rand.Next(1, 5); }
                            while (aM.velocity.Y == 0);

                            int asChoice = rand.Next(1, 5);
                            aM.alive = true;
                            if (asChoice == 1)//if asteroid is on right side of screen
                            {
                                aM.position = new Vector2(graphics.GraphicsDevice.Viewport.Width, rand.Next(0, graphics.GraphicsDevice.Viewport.Height));
                            }
                            else if (asChoice == 2)//top of screen
                            {
                                aM.position = new Vector2(rand.Next(0, graphics.GraphicsDevice.Viewport.Width), 0);
                            }
                            else if (asChoice == 3)//left
                            {
                                aM.position = new Vector2(0, rand.Next(0, graphics.GraphicsDevice.Viewport.Height));
                            }
                            else//bottom
                            {
                                aM.position = new Vector2(rand.Next(0, graphics.GraphicsDevice.Viewport.Width), graphics.GraphicsDevice.Viewport.Height);
                            }

                            break;
                        }
                    }
                }
                #endregion

                #region AsteroidBig
                // Big asteroids follow the same steps, but the magnitude factor is rand.Next(1,
                // 4), so each velocity component stays below 3 in size instead of below 4.
                if (rockChoice == 3)
                {
                    foreach (AsteroidBig aB in asteroidBig)
                    {
                        if (!aB.alive)
                        {
                            aB.speed = rand.Next(1, 3) * (int)(rand.NextDouble() + .2);

                            //don't want to give the asteroid zero velocity
                            do
                            { aB.velocity.X = rand.Next(-1, 2) * (float)rand.NextDouble() * rand.Next(1, 4); }
                            while (aB.velocity.X == 0);
                            // The Y component uses the same smaller 1-to-3 magnitude factor as X
                            // for big asteroids.
                            do
                            { aB.velocity.Y = rand.Next(-1, 2) * (float)rand.NextDouble() * rand.Next(1, 4); }
                            while (aB.velocity.Y == 0);

                            int asChoice = rand.Next(1, 5);
                            aB.alive = true;
                            if (asChoice == 1)//if asteroid is on right side of screen
                            {
                                aB.position = new Vector2(graphics.GraphicsDevice.Viewport.Width, rand.Next(0, graphics.GraphicsDevice.Viewport.Height));
                            }
                            else if (asChoice == 2)//top of screen
                            {
                                aB.position = new Vector2(rand.Next(0, graphics.GraphicsDevice.Viewport.Width), 0);
                            }
                            else if (asChoice == 3)//left
                            {
                                aB.position = new Vector2(0, rand.Next(0, graphics.GraphicsDevice.Viewport.Height));
                            }
                            else//bottom
                            {
                                aB.position = new Vector2(rand.Next(0, graphics.GraphicsDevice.Viewport.Width), graphics.GraphicsDevice.Viewport.Height);
                            }

                            // Only one big asteroid is revived per spawn.
                            break;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // The timer counts down only on frames that did not spawn. Reaching 0 triggers the
                // next spawn on the following frame.
                rockTimer--;
            }

            // AsteroidUpdate and AsteroidDebrisUpdate run every frame whether or not a spawn
            // happened, so existing asteroids keep moving.
            AsteroidUpdate();
            AsteroidDebrisUpdate();
            #endregion


            #region techbase and coloredland stuff

            // Team modes 1, 2, 4, 6 and 7 copy each player's individual score into a per-team
            // slot, then sum the slots into team1Score and team2Score. gameType 3 and 8 are not in
            // this list, so their team totals are only changed by their own mode blocks and keep
            // what those blocks add.
            if (gameType == 1 || gameType == 2 || gameType == 4 || gameType == 6 || gameType == 7)
            {
                //compare players with their team scores
                if (newPlayer > 1)
                {
                    // Only the slot for the player's current team is overwritten. The player's
                    // slot for the other team is not cleared here, and a team value other than 1
                    // or 2 writes neither slot.
                    if (p1Team == 1)
                        team1Score1 = score1;
                    else if (p1Team == 2)
                        team2Score1 = score1;
                }

                // Player 2's score goes into its team slot only while player 2 is active.
                if (newPlayer > 2)
                {
                    if (p2Team == 1)
                        team1Score2 = score2;
                    else if (p2Team == 2)
                        team2Score2 = score2;
                }

                if (newPlayer > 3)
                {
                    if (p3Team == 1)
                        team1Score3 = score3;
                    else if (p3Team == 2)
                        team2Score3 = score3;
                }

                if (newPlayer > 4)
                {
                    if (p4Team == 1)
                        team1Score4 = score4;
                    else if (p4Team == 2)
                        team2Score4 = score4;
                }

                // keyBoardJoined counts keyboard players: 1 adds player 5 and 2 adds both 5 and 6.
                if (keyBoardJoined >= 1)
                {
                    if (p5Team == 1)
                        team1Score5 = score5;
                    else if (p5Team == 2)
                        team2Score5 = score5;
                }

                if (keyBoardJoined == 2)
                {
                    if (p6Team == 1)
                        team1Score6 = score6;
                    else if (p6Team == 2)
                        team2Score6 = score6;
                }

                

                //Get the team scores to enter the winning screen
                if (newPlayer == 2)
                {
                    // The sums cover only active pad players. newPlayer == 2 means one pad player,
                    // so only the player 1 slots count.
                    team1Score = team1Score1;
                    team2Score = team2Score1;
                }
                else if (newPlayer == 3)
                {
                    // With newPlayer == 3, players 1 and 2 are added. For example, player 1 on
                    // team 1 with 4 points and player 2 on team 2 with 3 points gives team1Score 4
                    // and team2Score 3.
                    team1Score = team1Score1 + team1Score2;
                    team2Score = team2Score1 + team2Score2;
                }
                else if (newPlayer == 4)
                {
                    team1Score = team1Score1 + team1Score2 + team1Score3;
                    team2Score = team2Score1 + team2Score2 + team2Score3;
                }
                else if (newPlayer == 5)
                {
                    // newPlayer == 5 covers all four pad players.
                    team1Score = team1Score1 + team1Score2 + team1Score3 + team1Score4;
                    team2Score = team2Score1 + team2Score2 + team2Score3 + team2Score4;
                }
                else
                {
                    // Any other count, such as 1 with no pad players, starts both totals from 0
                    // before the keyboard scores are added.
                    team1Score = 0;
                    team2Score = 0;
                }

                // Keyboard scores are added after the pad totals. Unlike the slot copy above, a
                // keyboard player whose team is anything other than 1 is counted for team 2.
                if (keyBoardJoined >= 1)
                {
                    if (p5Team == 1)
                        team1Score += team1Score5;
                    else
                        team2Score += team2Score5;
                }

                // Player 6 is added only when both keyboard players have joined.
                if (keyBoardJoined == 2)
                {
                    if (p6Team == 1)
                        team1Score += team1Score6;
                    else
                        team2Score += team2Score6;
                }

            }

            #endregion

            #region player fire

            // Player 1's input block compares the current pad state with prevGamePad1, so buttons
            // that should act once fire only on the frame they go from up to down. prevGamePad1 is
            // updated near the end of the method.
            if (newPlayer > 1)
            {
                #region ship one firing and rotation
                // The pad is read once per frame here, and every test in this block uses that same
                // snapshot.
                gamePad1 = GamePad.GetState(pOne);

                // Start pressed this frame, down now and up last frame, opens the pause screen.
                if (gamePad1.IsButtonDown(Buttons.Start) && prevGamePad1.IsButtonUp(Buttons.Start))
                {
                    // The saved state is refreshed here so the Start press that opened the pause
                    // is not seen as a fresh press when play resumes.
                    prevGamePad1 = GamePad.GetState(pOne);
                    state = Gamestate.PauseScreen;
                }



                // All steering, firing and low-health checks are skipped once gameOver is set, so
                // ships stop responding during the end-of-match countdown.
                if (!gameOver)//Allows movement until game is over
                {
                    // shipRotation receives the player, its pad index and its current position,
                    // and its return value replaces p1position. The assignment is needed because
                    // Vector2 is a value type.
                    p1position = shipRotation(player1, pOne, p1position);

                    // Fires bullets
                    if (player1.weapon != 1 && gamePad1.IsButtonDown(Buttons.RightTrigger) && prevGamePad1.IsButtonUp(Buttons.RightTrigger))
                    {
                        // Weapons 0 and 2 fire once per trigger press, only on the frame the right
                        // trigger goes from up to down. weapon 0 uses the standard shot and weapon
                        // 2 the big gun; any other value except 1 fires nothing here.
                        if (player1.weapon == 0)
                            p1shipFire();
                        else if (player1.weapon == 2)
                            p1BiggunFire();
                    }
                    else if (player1.weapon == 1 && gamePad1.IsButtonDown(Buttons.RightTrigger))
                    {
                        // Weapon 1 keeps firing while the trigger is held. p1canShoot counts down
                        // on each held frame, a shot fires when it equals 1, and then it reloads
                        // from p1MinigunRecharge. With a recharge of 5 the count after a shot goes
                        // 5, 4, 3, 2, 1, so shots come every five held frames. The count is kept
                        // when the trigger is released.
                        if (p1canShoot == 1)
                        {
                            p1MinigunFire();
                            p1canShoot = p1MinigunRecharge;
                        }
                        else
                            p1canShoot--;
                    }

                    // Special weapons are handed to FirePowerWeapons with the current and previous
                    // pad states, so it can detect presses the same way, and with player 1's
                    // shield flag.
                    FirePowerWeapons(player1, gamePad1, prevGamePad1, p1ShieldOn);

                    //AlmostDead checker
                    if (player1.health < 50)
                    {
                        // Below 50 health the ship is flagged almost dead and AlmostDead runs for
                        // it every frame. At 50 or more the flag is cleared.
                        player1.almostDead = true;
                        AlmostDead(player1);
                    }
                    else
                        player1.almostDead = false;
                    
                }
                #endregion
            }

            // Player 2 goes through the same input steps as player 1, reading pad pTwo.
            if (newPlayer > 2)
            {
                #region ShipTwo firing and rotation
                gamePad2 = GamePad.GetState(pTwo);

                if (gamePad2.IsButtonDown(Buttons.Start) && prevGamePad2.IsButtonUp(Buttons.Start))
                {
                    // Pausing from pad 2 refreshes the saved states of pads 1 and 2. Pad 3
                    // refreshes pads 1 to 3 and pad 4 refreshes pads 1 to 4, while pad 1 refreshes
                    // only its own.
                    prevGamePad1 = GamePad.GetState(pOne);
                    prevGamePad2 = GamePad.GetState(pTwo);
                    state = Gamestate.PauseScreen;
                }

                if (!gameOver)//allows movement until game is over
                {
                    // Player 2's new position must be stored back for the same value-type reason
                    // as player 1's.
                    p2position = shipRotation(player2, pTwo, p2position);

                    // Fires bullets
                    if (player2.weapon != 1 && gamePad2.IsButtonDown(Buttons.RightTrigger) && prevGamePad2.IsButtonUp(Buttons.RightTrigger))
                    {
                        // Player 2 has the same weapon rules: 0 and 2 fire once per press, and 1
                        // fires repeatedly through p2canShoot.
                        if (player2.weapon == 0)
                            p2shipFire();
                        else if (player2.weapon == 2)
                            p2BiggunFire();
                    }
                    else if (player2.weapon == 1 && gamePad2.IsButtonDown(Buttons.RightTrigger))
                    {
                        // p2canShoot and p2MinigunRecharge are player 2's own copies, so each
                        // ship's automatic fire keeps its own rhythm.
                        if (p2canShoot == 1)
                        {
                            p2MinigunFire();
                            p2canShoot = p2MinigunRecharge;
                        }
                        else
                            p2canShoot--;
                    }

                    FirePowerWeapons(player2, gamePad2, prevGamePad2, p2ShieldOn);

                    //AlmostDead checker
                    if (player2.health < 50)
                    {
                        player2.almostDead = true;
                        AlmostDead(player2);
                    }
                    else
                        player2.almostDead = false;

                }

                // The hit rectangle is centred on the ship using the sprite's size. While
                // invincible or after game over it is moved to -1400, -1400, well outside the
                // viewport, so the rectangle tests in this method no longer meet it.
                if (!gameOver && player2.invincible == 0)
                {
                    // The rectangle is the sprite's width and height with its top-left corner half
                    // a sprite up and left of the position. A 64 by 64 sprite at (300, 200), for
                    // example, gives a rectangle starting at (268, 168).
                    player2Rect = new Rectangle((int)p2position.X - player2.sprite.Width / 2, (int)p2position.Y - player2.sprite.Height / 2, player2.sprite.Width, player2.sprite.Height);
                }
                else//if game is over keep players off screen
                {
                    player2Rect = new Rectangle(-1400, -1400, player2.sprite.Width, player2.sprite.Height);
                }

                #endregion
            }

            if (newPlayer > 3)
            {
                #region ShipThree firing and rotation
                // Player 3's block repeats player 2's, reading pad pThree.
                gamePad3 = GamePad.GetState(pThree);

                if (gamePad3.IsButtonDown(Buttons.Start) && prevGamePad3.IsButtonUp(Buttons.Start))
                {
                    // The Start handler for player 3 refreshes the saved states of pads 1 to 3
                    // before pausing.
                    prevGamePad1 = GamePad.GetState(pOne);
                    prevGamePad2 = GamePad.GetState(pTwo);
                    prevGamePad3 = GamePad.GetState(pThree);
                    state = Gamestate.PauseScreen;
                }

                if (!gameOver)//allows movement until game is over
                {
                    p3position = shipRotation(player3, pThree, p3position);

                    // Fires bullets
                    if (player3.weapon != 1 && gamePad3.IsButtonDown(Buttons.RightTrigger) && prevGamePad3.IsButtonUp(Buttons.RightTrigger))
                    {
                        if (player3.weapon == 0)
                            p3shipFire();
                        else if (player3.weapon == 2)
                            p3BiggunFire();
                    }
                    else if (player3.weapon == 1 && gamePad3.IsButtonDown(Buttons.RightTrigger))
                    {
                        if (p3canShoot == 1)
                        {
                            p3MinigunFire();
                            p3canShoot = p3MinigunRecharge;
                        }
                        else
                            p3canShoot--;
                    }

                    FirePowerWeapons(player3, gamePad3, prevGamePad3, p3ShieldOn);

                    //AlmostDead checker
                    if (player3.health < 50)
                    {
                        player3.almostDead = true;
                        AlmostDead(player3);
                    }
                    else
                        player3.almostDead = false;
                }

                // Player 3's rectangle follows the same rule: centred when the ship can be hit,
                // parked off screen otherwise.
                if (!gameOver && player3.invincible == 0)
                    player3Rect = new Rectangle((int)p3position.X - player3.sprite.Width / 2, (int)p3position.Y - player3.sprite.Height / 2, player3.sprite.Width, player3.sprite.Height);
                else//turn player off screen if they are dead or game is over in that case
                    player3Rect = new Rectangle(-1400, -1400, player3.sprite.Width, player3.sprite.Height);


                #endregion
            }

            if (newPlayer > 4)
            {
                #region ShipFour firing and rotation
                // Player 4's block repeats the same steps, reading pad pFour.
                gamePad4 = GamePad.GetState(pFour);

                if (gamePad4.IsButtonDown(Buttons.Start) && prevGamePad4.IsButtonUp(Buttons.Start))
                {
                    // Pausing from pad 4 refreshes all four saved pad states.
                    prevGamePad1 = GamePad.GetState(pOne);
                    prevGamePad2 = GamePad.GetState(pTwo);
                    prevGamePad3 = GamePad.GetState(pThree);
                    prevGamePad4 = GamePad.GetState(pFour);
                    state = Gamestate.PauseScreen;
                }

                if (!gameOver)
                {
                    p4position = shipRotation(player4, pFour, p4position);

                    // Fires bullets
                    if (player4.weapon != 1 && gamePad4.IsButtonDown(Buttons.RightTrigger) && prevGamePad4.IsButtonUp(Buttons.RightTrigger))
                    {
                        if (player4.weapon == 0)
                            p4shipFire();
                        else if (player4.weapon == 2)
                            p4BiggunFire();
                    }
                    else if(player4.weapon == 1 && gamePad4.IsButtonDown(Buttons.RightTrigger))
                    {
                        if (p4canShoot == 1)
                        {
                            p4MinigunFire();
                            p4canShoot = p4MinigunRecharge;
                        }
                        else
                            p4canShoot--;
                    }

                    FirePowerWeapons(player4, gamePad4, prevGamePad4, p4ShieldOn);

                    //AlmostDead checker
                    if (player4.health < 50)
                    {
                        player4.almostDead = true;
                        AlmostDead(player4);
                    }
                    else
                        player4.almostDead = false;
                }

                // Player 4's rectangle is centred while play continues and the ship is not
                // invincible, and parked off screen otherwise.
                if ((newPlayer > 4 && !gameOver && player4.invincible == 0))
                    player4Rect = new Rectangle((int)p4position.X - player4.sprite.Width / 2, (int)p4position.Y - player4.sprite.Height / 2, player4.sprite.Width, player4.sprite.Height);
                else//turn player off screen if he/she is dead or game is over in that case
                    player4Rect = new Rectangle(-1400, -1400, player4.sprite.Width, player4.sprite.Height);


                #endregion
            }


            #region Upgrade stuff

            // allPlayersUpgrade runs only until the match ends.
            if (!gameOver)
                allPlayersUpgrade();

            // Player 1's rectangle is rebuilt here, after allPlayersUpgrade, instead of inside its
            // input block. It is parked off screen when player 1 is inactive, invincible or the
            // game is over.
            if (newPlayer > 1 && !gameOver && player1.invincible == 0)
                player1Rect = new Rectangle((int)p1position.X - player1.sprite.Width / 2, (int)p1position.Y - player1.sprite.Height / 2, player1.sprite.Width, player1.sprite.Height);
            else
                player1Rect = new Rectangle(-1400, -1400, player1.sprite.Width, player1.sprite.Height);
            #endregion

            #region invincible

            // invincible counts down one per frame. While it runs, the ship alternates between the
            // invisible and normal textures in bands of ten frames, which makes it flicker. At 95
            // the greater-than-90 branch shows the normal ship and at 85 the invisible one. Values
            // of 110 and above skip the first test and show the normal ship.
            if (player1.invincible > 0)
            {
                // The decrement comes before the band tests, so the value that reaches 0 on this
                // frame shows the invisible texture once, and the next frame takes the else
                // branch.
                player1.invincible--;
                //This is where the ship will flicker to convey invincibility
                if (player1.invincible > 100 && player1.invincible < 110)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip1");
                else if (player1.invincible > 90)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship1b");
                else if (player1.invincible > 80)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip1");
                else if (player1.invincible > 70)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship1b");
                else if (player1.invincible > 60)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip1");
                else if (player1.invincible > 50)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship1b");
                else if (player1.invincible > 40)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip1");
                else if (player1.invincible > 30)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship1b");
                else if (player1.invincible > 20)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip1");
                else if (player1.invincible > 10)
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship1b");
                else
                    player1.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip1");
            }
            else
                player1.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship1b");

            // Player 2 uses the same flicker bands with its own textures. This block and those for
            // players 3 and 4 run whether or not that player is active.
            if (player2.invincible > 0)
            {
                // Content.Load is called every frame, but ContentManager returns its cached asset
                // after the first load, so this swaps texture references rather than reading files
                // each frame.
                player2.invincible--;
                //This is where the ship will flicker to convey invincibility
                if (player2.invincible > 100 && player2.invincible < 110)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip2");
                else if (player2.invincible > 90)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship2b");
                else if (player2.invincible > 80)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip2");
                else if (player2.invincible > 70)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship2b");
                else if (player2.invincible > 60)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip2");
                else if (player2.invincible > 50)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship2b");
                else if (player2.invincible > 40)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip2");
                else if (player2.invincible > 30)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship2b");
                else if (player2.invincible > 20)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip2");
                else if (player2.invincible > 10)
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship2b");
                else
                    player2.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip2");
            }
            else
                player2.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship2b");

            // Player 3's flicker uses the same ten-frame bands as player 1.
            if (player3.invincible > 0)
            {
                player3.invincible--;
                //This is where the ship will flicker to convey invincibility
                if (player3.invincible > 100 && player3.invincible < 110)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip3");
                else if (player3.invincible > 90)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship3b");
                else if (player3.invincible > 80)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip3");
                else if (player3.invincible > 70)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship3b");
                else if (player3.invincible > 60)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip3");
                else if (player3.invincible > 50)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship3b");
                else if (player3.invincible > 40)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip3");
                else if (player3.invincible > 30)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship3b");
                else if (player3.invincible > 20)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip3");
                else if (player3.invincible > 10)
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship3b");
                else
                    player3.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip3");
            }
            else
                player3.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship3b");

            // Player 4's flicker uses the same ten-frame bands as player 1.
            if (player4.invincible > 0)
            {
                player4.invincible--;
                //This is where the ship will flicker to convey invincibility
                if (player4.invincible > 100 && player4.invincible < 110)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip4");
                else if (player4.invincible > 90)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship4b");
                else if (player4.invincible > 80)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip4");
                else if (player4.invincible > 70)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship4b");
                else if (player4.invincible > 60)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip4");
                else if (player4.invincible > 50)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship4b");
                else if (player4.invincible > 40)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip4");
                else if (player4.invincible > 30)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship4b");
                else if (player4.invincible > 20)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip4");
                else if (player4.invincible > 10)
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship4b");
                else
                    player4.sprite = Content.Load<Texture2D>(@"Sprites\InvisibleSpaceShip4");
            }
            else
                player4.sprite = Content.Load<Texture2D>(@"Sprites\Spaceship4b");

            
            #endregion
            // The current pad states are saved as previous only after every press test above, and
            // only for active pads. Saving earlier would hide this frame's presses; skipping the
            // save would make one press count on every later frame.
            if (newPlayer > 1)
                prevGamePad1 = gamePad1;
            if (newPlayer > 2)
                prevGamePad2 = gamePad2;
            if (newPlayer > 3)
                prevGamePad3 = gamePad3;
            if (newPlayer > 4)
                prevGamePad4 = gamePad4;


            #region bullet stuff
            // Projectile updates for all four players run while the match lasts, including for
            // inactive players, and are not advanced once gameOver is set.
            if (!gameOver)
            {
                // Standard shots are updated first for each player, then each further weapon type
                // in turn for all four.
                p1bulletUpdate();
                p2BulletUpdate();
                p3BulletUpdate();
                p4BulletUpdate();

                // Automatic-fire shots spawned in the input blocks above are moved here in the
                // same frame.
                p1MinigunUpdate();
                p2MinigunUpdate();
                p3MinigunUpdate();
                p4MinigunUpdate();

                // Big-gun shots are updated for all four players.
                p1BiggunUpdate();
                p2BiggunUpdate();
                p3BiggunUpdate();
                p4BiggunUpdate();

                // Radial weapons are updated for all four players.
                p1RadialUpdate();
                p2RadialUpdate();
                p3RadialUpdate();
                p4RadialUpdate();

                // Spread shots are updated for all four players.
                p1SpreadShotUpdate();
                p2SpreadShotUpdate();
                p3SpreadShotUpdate();
                p4SpreadShotUpdate();

                // Death bullets are updated for all four players.
                p1DeathBulletUpdate();
                p2DeathBulletUpdate();
                p3DeathBulletUpdate();
                p4DeathBulletUpdate();

                // Mines are updated here; their explosion animation is driven separately further
                // down.
                p1MineUpdate();
                p2MineUpdate();
                p3MineUpdate();
                p4MineUpdate();

                // Lightning is updated only for a player whose superWeapon is 3.
                if (player1.superWeapon == 3)
                    p1LightningUpdate();

                if (player2.superWeapon == 3)
                    p2LightningUpdate();

                if (player3.superWeapon == 3)
                    p3LightningUpdate();

                if (player4.superWeapon == 3)
                    p4LightningUpdate();

            }
            #endregion

            #region boost stuff
            // boostTimer cycles from 100 down to 0 and back to 100, one step per frame, for all
            // four ships regardless of input.
            if (player1.boostTimer > 0)
                player1.boostTimer--;
            else
                player1.boostTimer = 100;

            // Player 2's boost timer runs the same 100-to-0 cycle.
            if (player2.boostTimer > 0)
                player2.boostTimer--;
            else
                player2.boostTimer = 100;

            if (player3.boostTimer > 0)
                player3.boostTimer--;
            else
                player3.boostTimer = 100;

            if (player4.boostTimer > 0)
                player4.boostTimer--;
            else
                player4.boostTimer = 100;

            // boostRect.X picks one of three columns from the timer: above 66 gives 0, 34 to 66
            // gives 10, and 0 to 33 gives 20. For example, a timer of 50 gives X = 10.
            if (player1.boostTimer > 66)
                player1.boostRect.X = 0;
            else if (player1.boostTimer > 33)
                player1.boostRect.X = 10;
            else
                player1.boostRect.X = 20;

            // The same three-column rule applies to players 2, 3 and 4.
            if (player2.boostTimer > 66)
                player2.boostRect.X = 0;
            else if (player2.boostTimer > 33)
                player2.boostRect.X = 10;
            else
                player2.boostRect.X = 20;

            if (player3.boostTimer > 66)
                player3.boostRect.X = 0;
            else if (player3.boostTimer > 33)
                player3.boostRect.X = 10;
            else
                player3.boostRect.X = 20;

            if (player4.boostTimer > 66)
                player4.boostRect.X = 0;
            else if (player4.boostTimer > 33)
                player4.boostRect.X = 10;
            else
                player4.boostRect.X = 20;

            #endregion


            #region jump stuff
            #region jumpChecker
            // jumpRecharge is skipped only when jumpPercent is exactly 400; any other value is
            // passed to it every frame.
            if (player1.jumpPercent != 400)
                jumpRecharge(player1);
            if (player2.jumpPercent != 400)
                jumpRecharge(player2);
            if (player3.jumpPercent != 400)
                jumpRecharge(player3);
            if (player4.jumpPercent != 400)
                jumpRecharge(player4);

            #endregion

            #endregion


            #region player sparks

            // While p1AllSparksDead reports false, player 1's sparks are advanced. Once it reports
            // true, player 1's alive flag is set again from whether player 1 is active.
            if (!p1AllSparksDead())
            {
                // The spark update runs before explosions and trails in the frame's effect order.
                p1SparksUpdate();
            }
            else
            {
                // The active test here matches the one at the top of the method, so an active
                // player leaves this block alive.
                if (newPlayer > 1)
                    player1.alive = true;
                else
                    player1.alive = false;
            }

            // Player 2's sparks and alive flag follow the same rule, with player 2 active at
            // newPlayer 3 or more.
            if (!p2AllSparksDead())
            {
                p2SparksUpdate();
            }
            else
            {
                if (newPlayer > 2)
                    player2.alive = true;
                else
                    player2.alive = false;
            }

            // Player 3's sparks follow the same rule.
            if (!p3AllSparksDead())
            {
                p3SparksUpdate();
            }
            else
            {
                if (newPlayer > 3)
                    player3.alive = true;
                else
                    player3.alive = false;
            }

            // Player 4's sparks follow the same rule, active only at newPlayer 5.
            if (!p4AllSparksDead())
            {
                p4SparksUpdate();
            }
            else
            {
                if (newPlayer > 4)
                    player4.alive = true;
                else
                    player4.alive = false;
            }

            // Player 5's sparks are advanced, but player 5's alive flag is not changed in this
            // method.
            if (!p5AllSparksDead())
            {
                p5SparksUpdate();
            }

            // Alien spark sets are indexed 0 to 44 here, and each set with living sparks is
            // advanced.
            for (int count = 0; count < 45; count++)
            {
                if (!alienAllSparksDead(count))
                {
                    alienSparksUpdate(count);
                }
            }
            #endregion


            #region Esplosions
            // Each ship's explosion animates while its draw counter is nonzero.
            if (p1DrawExplosion != 0)
            {
                p1ExplosionUpdate();
            }
            if (p2DrawExplosion != 0)
            {
                p2ExplosionUpdate();
            }
            if (p3DrawExplosion != 0)
            {
                p3ExplosionUpdate();
            }
            if (p4DrawExplosion != 0)
            {
                p4ExplosionUpdate();
            }

            // A mine plays its explosion sound on the frame its drawExplosion equals 1, and its
            // explosion animates for any nonzero value, so the sound starts once while the
            // animation runs on.
            foreach (Mines m in p1Mine)
            {
                if (m.drawExplosion == 1)
                    soundBank.PlayCue("ExplosionSnd1b");

                if (m.drawExplosion != 0)
                    p1DrawMineExplosion(m);
            }

            // Mines of players 2, 3 and 4 are handled the same way from their own pools.
            foreach (Mines m in p2Mine)
            {
                if (m.drawExplosion == 1)
                    soundBank.PlayCue("ExplosionSnd1b");

                if (m.drawExplosion != 0)
                    p2DrawMineExplosion(m);
            }

            foreach (Mines m in p3Mine)
            {
                if (m.drawExplosion == 1)
                    soundBank.PlayCue("ExplosionSnd1b");

                if (m.drawExplosion != 0)
                    p3DrawMineExplosion(m);
            }

            foreach (Mines m in p4Mine)
            {
                if (m.drawExplosion == 1)
                    soundBank.PlayCue("ExplosionSnd1b");

                if (m.drawExplosion != 0)
                    p4DrawMineExplosion(m);
            }

            // Swarm explosions have one slot per swarm alien, indexed by the alien's pool slot.
            for (int count = 0; count < maxAlienSwarm; count++)
            {
                if (drawSwarmExplosion[count] != 0)
                    alienSwarmExplosionUpdate(count);
            }

            // Alien explosion slots span maxAlien * 3 entries, matching the death indices used
            // further down: weak aliens use their slot, medium their slot plus maxAlien, and
            // strong their slot plus 2 * maxAlien.
            for (int count = 0; count < maxAlien * 3; count++)
            {
                if (drawAlienExplosion[count] != 0)
                    alienExplosionUpdate(count);
            }

            // Asteroid explosions use maxAsteroid * 3 slots, which suggests one range per asteroid
            // size.
            for (int count = 0; count < maxAsteroid * 3; count++)
            {
                if (drawAsteroidExplosion[count] != 0)
                    asteroidExplosionUpdate(count);
            }

            #endregion

            // The XACT audio engine needs Update once per frame to keep cues playing and to let
            // finished ones end.
            audioEngine.Update();


            #region trail stuff
            // Engine trails for all four ships update every frame, including during the game-over
            // countdown.
            p1TrailerUpdate();
            p2TrailerUpdate();
            p3TrailerUpdate();
            p4TrailerUpdate();
            #endregion
            #endregion

            #region gameType specific updates

            #region Colored Land

            // Colored Land (gameType 2) turns the central circle at 0.01 radians per frame and
            // both team circles at 0.02.
            if (gameType == 2)
            {
                mainCircleRot += .01f;
                t1CircRot += .02f;
                t2CircRot += .02f;
                // The modulo keeps each rotation in the 0 to 2π range, so the float does not keep
                // growing and lose precision over a long match.
                mainCircleRot %= 2 * (float)Math.PI;
                t1CircRot %= 2 * (float)Math.PI;
                t2CircRot %= 2 * (float)Math.PI;


                #region diamondRotationTexRectDeterminer

                // pictureCounter drives an eight-frame sprite strip. Each band of 10 counts picks
                // the next 220-pixel column for the main circle and the next 122-pixel column for
                // the team circles. At 80 it resets to 0 on a frame that does not change the frame
                // shown, so one cycle lasts 81 frames.
                if (pictureCounter < 80)
                {
                    if (pictureCounter < 10)
                    {
                        // The three rectangles advance together, so both team circles always show
                        // the same frame.
                        circleTexRect = new Rectangle(0, 0, 220, 220);
                        t1CircTexRect = new Rectangle(0, 0, 122, 122);
                        t2CircTexRect = new Rectangle(0, 0, 122, 122);
                    }
                    else if (pictureCounter < 20)
                    {
                        circleTexRect = new Rectangle(220, 0, 220, 220);
                        t1CircTexRect = new Rectangle(122, 0, 122, 122);
                        t2CircTexRect = new Rectangle(122, 0, 122, 122);
                    }
                    else if (pictureCounter < 30)
                    {
                        circleTexRect = new Rectangle(440, 0, 220, 220);
                        t1CircTexRect = new Rectangle(244, 0, 122, 122);
                        t2CircTexRect = new Rectangle(244, 0, 122, 122);
                    }
                    else if (pictureCounter < 40)
                    {
                        circleTexRect = new Rectangle(660, 0, 220, 220);
                        t1CircTexRect = new Rectangle(366, 0, 122, 122);
                        t2CircTexRect = new Rectangle(366, 0, 122, 122);
                    }
                    else if(pictureCounter < 50)
                    {
                        circleTexRect = new Rectangle(880, 0, 220, 220);
                        t1CircTexRect = new Rectangle(488, 0, 122, 122);
                        t2CircTexRect = new Rectangle(488, 0, 122, 122);
                    }
                    else if (pictureCounter < 60)
                    {
                        circleTexRect = new Rectangle(1100, 0, 220, 220);
                        t1CircTexRect = new Rectangle(610, 0, 122, 122);
                        t2CircTexRect = new Rectangle(610, 0, 122, 122);
                    }
                    else if (pictureCounter < 70)
                    {
                        circleTexRect = new Rectangle(1320, 0, 220, 220);
                        t1CircTexRect = new Rectangle(732, 0, 122, 122);
                        t2CircTexRect = new Rectangle(732, 0, 122, 122);
                    }
                    else
                    {
                        circleTexRect = new Rectangle(1540, 0, 220, 220);
                        t1CircTexRect = new Rectangle(854, 0, 122, 122);
                        t2CircTexRect = new Rectangle(854, 0, 122, 122);
                    }
                    // The counter is shared with the other modes, each of which wraps it at its
                    // own limit.
                    pictureCounter++;
                }
                else
                {
                    pictureCounter = 0;
                }

                #endregion

                #region flagScoring

                // pictureCounter never exceeds 80 in this mode, so % 100 == 0 holds only when it
                // is 0. Cargo is loaded or delivered once per 81-frame cycle.
                if (pictureCounter % 100 == 0)
                {
                    // A ship fully inside the main circle loads one cargo, up to 15, with a pickup
                    // sound. Rectangle.Contains requires the whole ship rectangle to be inside,
                    // not just an overlap, and a parked off-screen rectangle is never inside.
                    if (mainRect.Contains(player1Rect) && p1Cargo < 15)
                    {
                        soundBank.GetCue("PickUpSound").Play();
                        // The limit of 15 is checked before the increment, so a ship holding 14
                        // can take one more and one holding 15 gets nothing.
                        p1Cargo++;
                    }
                    else if ((p1Team == 1 && t1CircleRect.Contains(player1Rect)) ||
                        (p1Team == 2 && t2CircleRect.Contains(player1Rect)))
                    {
                        // A ship inside its own team's circle unloads one cargo into its score per
                        // cycle. The else means loading wins if the main circle and a team circle
                        // both contain the ship.
                        if (p1Cargo > 0)
                        {
                            soundBank.GetCue("ScoreSound").Play();
                            p1Cargo--;
                            // score1 feeds team1Score or team2Score through the team-sum block on
                            // the next frame.
                            score1++;
                        }
                    }

                    // Player 2 loads and delivers cargo by the same rules, using player2Rect.
                    if (mainRect.Contains(player2Rect) && p2Cargo < 15)
                    {
                        soundBank.GetCue("PickUpSound").Play();
                        p2Cargo++;
                    }
                    else if ((p2Team == 1 && t1CircleRect.Contains(player2Rect)) ||
                        (p2Team == 2 && t2CircleRect.Contains(player2Rect)))
                    {
                        if (p2Cargo > 0)
                        {
                            soundBank.GetCue("ScoreSound").Play();
                            p2Cargo--;
                            score2++;
                        }
                    }

                    if (mainRect.Contains(player3Rect) && p3Cargo < 15)
                    {
                        soundBank.GetCue("PickUpSound").Play();
                        p3Cargo++;
                    }
                    else if ((p3Team == 1 && t1CircleRect.Contains(player3Rect)) ||
                        (p3Team == 2 && t2CircleRect.Contains(player3Rect)))
                    {
                        if (p3Cargo > 0)
                        {
                            soundBank.GetCue("ScoreSound").Play();
                            p3Cargo--;
                            score3++;
                        }
                    }

                    if (mainRect.Contains(player4Rect) && p4Cargo < 15)
                    {
                        soundBank.GetCue("PickUpSound").Play();
                        p4Cargo++;
                    }
                    else if ((p4Team == 1 && t1CircleRect.Contains(player4Rect)) ||
                        (p4Team == 2 && t2CircleRect.Contains(player4Rect)))
                    {
                        if (p4Cargo > 0)
                        {
                            soundBank.GetCue("ScoreSound").Play();
                            p4Cargo--;
                            score4++;
                        }
                    }

                    // Keyboard players 5 and 6 follow the same rules through player5Rect and
                    // player6Rect, which are not built in this method.
                    if (mainRect.Contains(player5Rect) && p5Cargo < 15)
                    {
                        soundBank.GetCue("PickUpSound").Play();
                        p5Cargo++;
                    }
                    else if ((p5Team == 1 && t1CircleRect.Contains(player5Rect)) ||
                        (p5Team == 2 && t2CircleRect.Contains(player5Rect)))
                    {
                        if (p5Cargo > 0)
                        {
                            soundBank.GetCue("ScoreSound").Play();
                            p5Cargo--;
                            score5++;
                        }
                    }

                    if (mainRect.Contains(player6Rect) && p6Cargo < 15)
                    {
                        soundBank.GetCue("PickUpSound").Play();
                        p6Cargo++;
                    }
                    else if ((p6Team == 1 && t1CircleRect.Contains(player6Rect)) ||
                        (p6Team == 2 && t2CircleRect.Contains(player6Rect)))
                    {
                        if (p6Cargo > 0)
                        {
                            soundBank.GetCue("ScoreSound").Play();
                            p6Cargo--;
                            score6++;
                        }
                    }
                }

                #endregion
            }

            #endregion

            #region Star Game

            // Star modes 5 and 6 place the star on its carrier, players 1 to 6, or at
            // starStartPosition while currentCarrier is 0 or any other value.
            if (gameType == 5 || gameType == 6)
            {
                // drawStar is set every frame here, so switching to another mode clears it in the
                // else branch below.
                drawStar = true;


                #region flag rotation and texRectDeterminer
                //determines the location of the star
                if (currentCarrier == 1)
                    starPosition = p1position;
                else if (currentCarrier == 2)
                    starPosition = p2position;
                else if (currentCarrier == 3)
                    starPosition = p3position;
                else if (currentCarrier == 4)
                    starPosition = p4position;
                else if (currentCarrier == 5)
                    starPosition = p5position;
                else if (currentCarrier == 6)
                    starPosition = p6position;
                else
                    starPosition = starStartPosition;

                
                // The star animation is a three-frame strip of 600-pixel columns, advanced every
                // 10 counts. The counter resets after 30, so one cycle lasts 31 frames.
                if (pictureCounter < 30)
                {
                    if (pictureCounter < 10)
                    {
                        starRect = new Rectangle(0, 0, 600, 600);
                    }
                    else if (pictureCounter < 20)
                    {
                        starRect = new Rectangle(600, 0, 600, 600);
                    }
                    else
                    {
                        starRect = new Rectangle(1200, 0, 600, 600);
                    }
                    // The increment happens only below 30, and the reset frame leaves the star
                    // frame unchanged.
                    pictureCounter++;
                }
                else
                {
                    pictureCounter = 0;
                }


                #endregion

                #region star scoring

                // The counter is at most 30 here, so % 60 == 0 holds only when it is 0. The
                // carrier gains one point per 31-frame cycle until the match ends.
                if (pictureCounter % 60 == 0 && !gameOver)
                {
                    if (currentCarrier == 1)
                        score1++;
                    else if (currentCarrier == 2)
                        score2++;
                    else if (currentCarrier == 3)
                        score3++;
                    else if (currentCarrier == 4)
                        score4++;
                    else if (currentCarrier == 5)
                        score5++;
                    else if (currentCarrier == 6)
                        score6++;
                }

                #endregion

                #region Star Touching Ship and getting picked up

                if (currentCarrier == 0)
                {
                    // A free star is picked up by the first ship, in order 1 to 6, whose rectangle
                    // overlaps the 6 by 6 box centred on it. Invincible ships are parked off
                    // screen and cannot pick it up.
                    Rectangle starHitRect = new Rectangle((int)starPosition.X - 3, (int)starPosition.Y - 3, 6, 6);
                    if (starHitRect.Intersects(player1Rect))
                        currentCarrier = 1;
                    else if (starHitRect.Intersects(player2Rect))
                        currentCarrier = 2;
                    else if (starHitRect.Intersects(player3Rect))
                        currentCarrier = 3;
                    else if (starHitRect.Intersects(player4Rect))
                        currentCarrier = 4;
                    else if (starHitRect.Intersects(player5Rect))
                        currentCarrier = 5;
                    else if (starHitRect.Intersects(player6Rect))
                        currentCarrier = 6;
                }

                #region particleSetup

                // Star sparks are recycled without pause. A spark whose timeLeft reached 0 is
                // revived at the star with a new velocity and 15 to 29 frames of life; otherwise
                // it moves and counts down.
                foreach (Sparks s in starSpark)
                {
                    // Checking timeLeft before alive lets a spark that ran out be revived in the
                    // same frame, so the cloud keeps a steady size.
                    if (s.timeLeft == 0)
                        s.alive = false;

                    if (!s.alive)
                    {
                        s.alive = true;
                        s.position = starPosition;
                        // Each component is a 0-to-1 fraction times -1, 0 or 1 times 2π, so it
                        // lies between about -6.28 and 6.28 pixels per frame and is 0 whenever the
                        // middle factor is 0.
                        s.velocity.X = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.velocity.Y = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.timeLeft = rand.Next(15, 30);
                    }
                    else
                    {
                        // Living sparks move by their velocity and lose one frame of life.
                        s.position += s.velocity;
                        s.timeLeft--;
                    }
                }

                #endregion

                #endregion
            }
            else if(gameType != 5 && gameType != 6)
            {
                // Star drawing is turned off for every mode other than 5 and 6.
                drawStar = false;
            }


            #endregion

            #region CTF

            // Single-flag capture mode (gameType 3). One flag starts at the centre of the
            // title-safe area. A ship that carries it to its own team's base scores and leaves it
            // parked there, and the other team can then take it after a capture wait.
            if (gameType == 3)
            {
                #region particleSetup

                // The flag's sparks are recycled the same way as the star's, spawning at
                // t1FlagPosition.
                foreach (Sparks s in t1FlagSpark)
                {
                    if (s.timeLeft == 0)
                        s.alive = false;

                    if (!s.alive)
                    {
                        s.alive = true;
                        s.position = t1FlagPosition;
                        s.velocity.X = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.velocity.Y = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.timeLeft = rand.Next(15, 30);
                    }
                    else
                    {
                        s.position += s.velocity;
                        s.timeLeft--;
                    }
                }

                #endregion

                // Only the first flag is shown in this mode.
                drawFlag1 = true;

                // While nobody holds the flag it is reset to the title-safe centre every frame.
                if (t1FlagCarrier == 0)
                    t1FlagPosition = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.Y);

                // The flag box is 40 by 40 (1000 / 25) with its corner offset 20 (1000 / 50), so
                // it is centred on the flag. The base boxes are 20 by 20 (500 / 25) with offset
                // 10. All three are rebuilt every frame.
                flag1Rect = new Rectangle((int)t1FlagPosition.X - (1000 / 50), (int)t1FlagPosition.Y - (1000 / 50), 1000 / 25, 1000 / 25);
                t1BaseRect = new Rectangle((int)t1BasePosition.X - (500 / 50), (int)t1BasePosition.Y - (500 / 50), 500 / 25, 500 / 25);
                t2BaseRect = new Rectangle((int)t2BasePosition.X - (500 / 50), (int)t2BasePosition.Y - (500 / 50), 500 / 25, 500 / 25);

                #region silver flag

                // Any ship of either team may grab a free flag. Each overlapping ship overwrites
                // the carrier, so when several touch it in one frame the highest-numbered one ends
                // up holding it, and the capture sound plays once for each of them.
                if (t1FlagCarrier == 0)
                {
                    if (flag1Rect.Intersects(player1Rect))
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 1;
                    }
                    if (flag1Rect.Intersects(player2Rect))
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 2;
                    }
                    if (flag1Rect.Intersects(player3Rect))
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 3;
                    }
                    if (flag1Rect.Intersects(player4Rect))
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 4;
                    }
                    if (flag1Rect.Intersects(player5Rect))
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 5;
                    }
                    if (flag1Rect.Intersects(player6Rect))
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 6;
                    }
                }

                #region capture times

                // A ship's capture timer is reset to 70 on every frame it is not touching the
                // flag, so a ship must stay on a parked flag for the countdown to run.
                if (!flag1Rect.Intersects(player1Rect))
                    p1CaptureTime = 70;
                if (!flag1Rect.Intersects(player2Rect))
                    p2CaptureTime = 70;
                if (!flag1Rect.Intersects(player3Rect))
                    p3CaptureTime = 70;
                if (!flag1Rect.Intersects(player4Rect))
                    p4CaptureTime = 70;
                if (!flag1Rect.Intersects(player5Rect))
                    p5CaptureTime = 70;
                if (!flag1Rect.Intersects(player6Rect))
                    p6CaptureTime = 70;

                #endregion

                #region pos update

                // A carried flag follows its carrier. Carrier codes 10 and 20 mean the flag rests
                // at team 1's or team 2's base and match none of these tests.
                if (t1FlagCarrier == 1)
                    t1FlagPosition = p1position;
                else if (t1FlagCarrier == 2)
                    t1FlagPosition = p2position;
                else if (t1FlagCarrier == 3)
                    t1FlagPosition = p3position;
                else if (t1FlagCarrier == 4)
                    t1FlagPosition = p4position;
                else if (t1FlagCarrier == 5)
                    t1FlagPosition = p5position;
                else if (t1FlagCarrier == 6)
                    t1FlagPosition = p6position;

                #endregion

                #region diamondRotationTexRectDeterminer

                // The flag's spin uses three 300-pixel frames on the same 31-frame counter cycle
                // as the star.
                if (pictureCounter < 30)
                {
                    if (pictureCounter < 10)
                    {
                        t1FlagTexRect = new Rectangle(0, 0, 300, 300);
                    }
                    else if (pictureCounter < 20)
                    {
                        t1FlagTexRect = new Rectangle(300, 0, 300, 300);
                    }
                    else
                    {
                        t1FlagTexRect = new Rectangle(600, 0, 300, 300);
                    }
                    pictureCounter++;
                }
                else
                {
                    // The reset frame leaves the current frame unchanged.
                    pictureCounter = 0;
                }

                #endregion

                #region flag 1 scoring

                // Once per 31-frame cycle, when the counter is 0, a flag resting at a base gives
                // that team one point. gameType 3 is not in the team-sum list, so these points
                // build up in team1Score and team2Score and are what the score limit checks.
                if (pictureCounter % 80 == 0 && !gameOver)
                {
                    switch (t1FlagCarrier)
                    {
                        // Code 10 means the flag is parked at team 1's base.
                        case (10):
                            team1Score++;
                            break;

                        // Code 20 means the flag is parked at team 2's base. A carried or free
                        // flag adds nothing to either team.
                        case (20):
                            team2Score++;
                            break;
                    }
                }
                #endregion

                #region touching bases/capturing and returning flags

                // For carriers 1 to 6, bringing the flag into one's own team's base adds a point
                // to that player's score and parks the flag there as code 10 or 20. Touching the
                // other team's base does nothing.
                if ((t1FlagCarrier >= 1 && t1FlagCarrier <= 6))
                {
                    switch (t1FlagCarrier)
                    {
                        #region P1

                        case (1):
                            // A team 1 carrier on team 1's base parks the flag as 10; a team 2
                            // carrier on team 2's base parks it as 20.
                            if (flag1Rect.Intersects(t1BaseRect) && p1Team == 1)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score1++;
                                t1FlagCarrier = 10;
                            }
                            else if (flag1Rect.Intersects(t2BaseRect) && p1Team == 2)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score1++;
                                t1FlagCarrier = 20;
                            }

                            break;

                        #endregion

                        #region P2
                        // Player 2 scores a delivery under the same rule, using p2Team.
                        case (2):
                            if (flag1Rect.Intersects(t1BaseRect) && p2Team == 1)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score2++;
                                t1FlagCarrier = 10;
                            }
                            else if (flag1Rect.Intersects(t2BaseRect) && p2Team == 2)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score2++;
                                t1FlagCarrier = 20;
                            }

                            break;
                        #endregion

                        #region P3

                        case (3):
                            if (flag1Rect.Intersects(t1BaseRect) && p3Team == 1)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score3++;
                                t1FlagCarrier = 10;
                            }
                            else if (flag1Rect.Intersects(t2BaseRect) && p3Team == 2)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score3++;
                                t1FlagCarrier = 20;
                            }

                            break;
                        #endregion

                        #region P4

                        case (4):
                            if (flag1Rect.Intersects(t1BaseRect) && p4Team == 1)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score4++;
                                t1FlagCarrier = 10;
                            }
                            else if (flag1Rect.Intersects(t2BaseRect) && p4Team == 2)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score4++;
                                t1FlagCarrier = 20;
                            }

                            break;

                        #endregion

                        #region P5
                        // Keyboard player 5 delivers under the same rule, using p5Team.
                        case (5):
                            if (flag1Rect.Intersects(t1BaseRect) && p5Team == 1)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score5++;
                                t1FlagCarrier = 10;
                            }
                            else if (flag1Rect.Intersects(t2BaseRect) && p5Team == 2)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score5++;
                                t1FlagCarrier = 20;
                            }

                            break;

                        #endregion

                        #region P6
                        // Keyboard player 6 delivers under the same rule, using p6Team.
                        case (6):
                            if (flag1Rect.Intersects(t1BaseRect) && p6Team == 1)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score6++;
                                t1FlagCarrier = 10;
                            }
                            else if (flag1Rect.Intersects(t2BaseRect) && p6Team == 2)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score6++;
                                t1FlagCarrier = 20;
                            }

                            break;

                        #endregion
                    }
                }
                else if (t1FlagCarrier == 10)
                {
                    // A flag parked at team 1's base is pinned to that base. Each ship not on team
                    // 1 that touches it counts its own timer down one per frame. From 70 that
                    // takes 71 frames of contact: 70 frames down to 0, then the take on the next
                    // frame.
                    t1FlagPosition.X = t1BasePosition.X;
                    t1FlagPosition.Y = t1BasePosition.Y;

                    //P1 redcapture
                    if (flag1Rect.Intersects(player1Rect) && p1Team != 1)
                    {
                        // The timer is tested before it is decremented, which is where the extra
                        // frame in the 71-frame count comes from.
                        if (p1CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 1;

                            // A take resets all six timers to 70. This also stops a later ship in
                            // the same block from taking the flag this frame, because its timer is
                            // now full again.
                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            // Only the touching ship's timer is decremented; the others were reset
                            // to 70 above for not touching.
                            p1CaptureTime--;
                        }
                    }

                    //P2 redcapture
                    if (flag1Rect.Intersects(player2Rect) && p2Team != 1)
                    {
                        // Player 2's steal from team 1's base follows the same countdown.
                        if (p2CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 2;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p2CaptureTime--;
                        }
                    }

                    //P3 redcapture
                    if (flag1Rect.Intersects(player3Rect) && p3Team != 1)
                    {
                        if (p3CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 3;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p3CaptureTime--;
                        }
                    }

                    //P4 redcapture
                    if (flag1Rect.Intersects(player4Rect) && p4Team != 1)
                    {
                        if (p4CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 4;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p4CaptureTime--;
                        }
                    }

                    //P5 redcapture
                    if (flag1Rect.Intersects(player5Rect) && p5Team != 1)
                    {
                        if (p5CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 5;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p5CaptureTime--;
                        }
                    }

                    //P6 redcapture
                    if (flag1Rect.Intersects(player6Rect) && p6Team != 1)
                    {
                        if (p6CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 6;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p6CaptureTime--;
                        }
                    }
                }
                else if (t1FlagCarrier == 20)
                {
                    // A flag parked at team 2's base is pinned there and can be taken by ships not
                    // on team 2, with the same 70-count wait.
                    t1FlagPosition.X = t2BasePosition.X;
                    t1FlagPosition.Y = t2BasePosition.Y;

                    //P1 redcapture
                    if (flag1Rect.Intersects(player1Rect) && p1Team != 2)
                    {
                        // Player 1's steal from team 2's base uses the same countdown as a steal
                        // from team 1's base.
                        if (p1CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 1;

                            // As above, a take restarts every ship's wait at 70.
                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;

                        }
                        else
                        {
                            p1CaptureTime--;
                        }
                    }

                    //P2 redcapture
                    if (flag1Rect.Intersects(player2Rect) && p2Team != 2)
                    {
                        if (p2CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 2;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p2CaptureTime--;
                        }
                    }

                    //P3 redcapture
                    if (flag1Rect.Intersects(player3Rect) && p3Team != 2)
                    {
                        if (p3CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 3;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p3CaptureTime--;
                        }
                    }

                    //P4 redcapture
                    if (flag1Rect.Intersects(player4Rect) && p4Team != 2)
                    {
                        if (p4CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 4;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p4CaptureTime--;
                        }
                    }

                    //P5 redcapture
                    if (flag1Rect.Intersects(player5Rect) && p5Team != 2)
                    {
                        if (p5CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 5;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p5CaptureTime--;
                        }
                    }

                    //P6 redcapture
                    if (flag1Rect.Intersects(player6Rect) && p6Team != 2)
                    {
                        if (p6CaptureTime <= 0)
                        {
                            soundBank.GetCue("CaptureSound").Play();
                            t1FlagCarrier = 6;

                            p1CaptureTime = 70;
                            p2CaptureTime = 70;
                            p3CaptureTime = 70;
                            p4CaptureTime = 70;
                            p5CaptureTime = 70;
                            p6CaptureTime = 70;
                        }
                        else
                        {
                            p6CaptureTime--;
                        }
                    }
                }
                #endregion

                #endregion

            }
            #endregion


            #region canon

            // Co-op alien modes: gameType 4 with players only, and gameType 8, which adds a planet
            // to defend. The level threshold grows with the square of the next level: at level 1
            // it is 2² × 100 + 100 = 500 in gameType 4 and 2² × 70 + 100 = 380 in gameType 8.
            if (gameType == 4 || gameType == 8)
            {
                if (gameType == 4)
                    scoreToNextLevel = ((int)Math.Pow(level + 1, 2)) * 100 + 100;
                else
                    scoreToNextLevel = ((int)Math.Pow(level + 1, 2)) * 70 + 100;

                // Running out of lives ends the match here. The game-over check at the end of the
                // method tests livesLeft <= 0 as well.
                if (livesLeft == 0)
                    gameOver = true;

                // Planet health is clamped at 0 so a big hit cannot leave it negative.
                if (planetHealth <= 0)
                {
                    planetHealth = 0;
                    gameOver = true;
                }


                #region idleAlienTimers

                // In these modes the counter runs 1 to 59 and then back to 0, a 60-frame cycle, so
                // the % 60 test below holds once per cycle.
                if (pictureCounter < 59)
                {
                    pictureCounter++;
                }
                else
                {
                    pictureCounter = 0;
                }


                // In gameType 8 the team score rises by 10 each 60-frame cycle while the match
                // lasts. gameType 8 is not in the team-sum list, so these points build up instead
                // of being overwritten.
                if (pictureCounter % 60 == 0 && !gameOver && gameType == 8)
                {
                    team1Score += 10;
                }

                // During a level transition only the transition countdown runs. After it ends,
                // alienStartTimer counts down in seconds of elapsed game time, and that delay
                // holds back spawning, steering and firing below.
                if (levelTransition > 0)
                    levelTransition--;
                else
                {
                    #region alienSpawnTimer1

                    // alienStartTimer is a float in seconds, so it can step past 0 to a small
                    // negative value; the tests below use <= 0 for that reason.
                    if (alienStartTimer > 0)
                        alienStartTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                    #endregion
                }

                #region pickUpdraws

                // The banner counters for an added life or a healed planet each count down one per
                // frame to 0.
                if (lifeAddedDraw > 0)
                    lifeAddedDraw--;

                if (planetHealedDraw > 0)
                    planetHealedDraw--;

                #endregion

                #region newLevel

                // Reaching the threshold starts a transition, raises the level and sets a
                // 10-second delay before aliens act again. team1Score is not reduced, so the
                // growing threshold is what paces the next level.
                if (team1Score >= scoreToNextLevel)
                {
                    
                    levelTransition = maxLevelTransition;

                    level++;
                    alienStartTimer = 10;

                    // Every third level grants a life. In gameType 8 it also heals the planet by
                    // 75, capped at 255: 150 becomes 225, while 200 goes straight to 255.
                    if (level % 3 == 0)
                    {
                        if (level != 0)
                        {
                            lifeAddedDraw = lifeAddedDrawMax;
                            livesLeft++;
                        }

                        if (gameType == 8 && level != 0)
                        {
                            planetHealedDraw = maxPlanetHealedDraw;

                            // The cap is applied by testing against 180 first: any value above 180
                            // would pass 255 after adding 75, so it is set to 255 instead.
                            if (planetHealth <= 180)
                                planetHealth += 75;
                            else
                                planetHealth = 255;
                        }
                    }
                }

                #endregion

                #endregion


                #region newAlienTimer

                // alienSwarmTimer counts down each frame and stops at 0.
                if (alienSwarmTimer > 0)
                    alienSwarmTimer--;


                // At 0, and only once the start delay is over, a group of up to five swarm aliens
                // spawns from one random side.
                if (alienSwarmTimer == 0 && alienStartTimer <= 0f)
                {
                    // The interval shrinks as level and difficulty rise. At level 1 with
                    // levelOfDifficulty 0 the range is (3000 − 16) / 4 + 100 − 1 + 5 = 850 up to
                    // (5500 − 16) / 4 + 104 = 1475 frames, exclusive. level must be nonzero here,
                    // or the integer division throws.
                    alienSwarmTimer = rand.Next((3000 - 4 * (4 + levelOfDifficulty)) / (4 * level) + 100 - level + 5, (5500 - 4 * (4 + levelOfDifficulty)) / (4 * level) + 100 - level + 5);

                    // direction 1 to 4 places the whole group just beyond the right, top, left or
                    // bottom edge of the viewport.
                    int direction = rand.Next(1, 5);//who knows where he'll come from

                    int aliensCreated = 0;

                    // Free slots are filled in order until five aliens are made or the pool ends.
                    // Aliens that are alive are skipped, not replaced.
                    for (int count = 0; (count < maxAlienSwarm && aliensCreated < 5); count++)
                    {
                        if (!alienSwarm[count].alive)
                        {
                            aliensCreated++;
                            if (gameType == 4)
                            {
                                // rand.Next(1, newPlayer) returns 1 to newPlayer − 1, one of the
                                // active pad players; with one pad (newPlayer 2) it is always 1.
                                alienSwarm[count].targetChoice = rand.Next(1, newPlayer);//1,2,3,or 4, for targeting players
                            }
                            else if (gameType == 8)
                            {
                                // This range also yields 0 and negative values, which the steering
                                // code treats as targeting the planet. With newPlayer 3, values
                                // run from −5 to 2, so 6 of the 8 possible choices aim at the
                                // planet.
                                alienSwarm[count].targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                            }
                            alienSwarm[count].alive = true;
                            if (direction == 1)
                            {
                                // Each alien is placed 64 to 199 pixels beyond the chosen edge, at
                                // a random point along it, so members of a group arrive spread
                                // out.
                                alienSwarm[count].position.X = graphics.GraphicsDevice.Viewport.Width + rand.Next(64, 200);
                                alienSwarm[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                            }
                            else if (direction == 2)
                            {
                                alienSwarm[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                alienSwarm[count].position.Y = graphics.GraphicsDevice.Viewport.Y - rand.Next(64, 200);
                            }
                            else if (direction == 3)
                            {
                                alienSwarm[count].position.X = graphics.GraphicsDevice.Viewport.X - rand.Next(64, 200);
                                alienSwarm[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                            }
                            else
                            {
                                alienSwarm[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                alienSwarm[count].position.Y = graphics.GraphicsDevice.Viewport.Height + rand.Next(64, 200);
                            }
                        }
                    }
                }

                // Two timers drive single alien spawns, and both count only after the start delay.
                // alienSpawnTimer forces a spawn when it reaches 0. alienSpawnTimer2 adds extra
                // spawns only while few aliens are alive.
                if (alienSpawnTimer > 0 && alienStartTimer <= 0f)
                    alienSpawnTimer--;

                if (alienSpawnTimer2 > 0 && alienStartTimer <= 0f)
                    alienSpawnTimer2--;

                // The extra spawn needs fewer living aliens than level + (levelOfDifficulty +
                // newPlayer) * 5 / (3 + (4 − newPlayer)), or fewer than 6. At level 2, difficulty
                // 1 and newPlayer 3 that cap is 2 + 20 / 4 = 7.
                if ((alienSpawnTimer <= 0 ||
                    (alienSpawnTimer2 <= 0 && (numAliensAlive() < level + (levelOfDifficulty + newPlayer) * 5 / (3 + (4 - newPlayer)) || numAliensAlive() < 6))) && alienStartTimer <= 0f)
                {
                    // Only the timer that expired is reloaded, and alienSpawnTimer wins if both
                    // reached 0. Its range shrinks with level: difficulty 0 at level 2 gives 750 /
                    // 5 + 100 = 250 up to 1050 / 5 + 100 = 310, exclusive.
                    if (alienSpawnTimer <= 0)
                    {
                        if (levelOfDifficulty == 0)
                            alienSpawnTimer = rand.Next(750 / (2 * (level) + 1) + 100, 1050 / (2 * (level) + 1) + 100);
                        else if (levelOfDifficulty == 1)
                            alienSpawnTimer = rand.Next(600 / (4 * (level) + 1) + 100, 850 / (4 * (level) + 1) + 100);
                        else
                            alienSpawnTimer = rand.Next(450 / (6 * (level) + 1) + 100, 750 / (6 * (level) + 1) + 100);
                    }
                    else if (alienSpawnTimer2 <= 0)
                    {
                        // The second timer reloads to a fixed range per difficulty: 200 to 399,
                        // 125 to 324, or 50 to 249 frames.
                        if (levelOfDifficulty == 0)
                            alienSpawnTimer2 = rand.Next(200, 400);
                        else if (levelOfDifficulty == 1)
                            alienSpawnTimer2 = rand.Next(125, 325);
                        else
                            alienSpawnTimer2 = rand.Next(50, 250);

                    }


                    int direction = rand.Next(1, 5);//who knows where he'll come from
                    // An alien is added only while fewer than level * 4 + 2 * levelOfDifficulty +
                    // 1 are alive, and fewer than 45. At level 2, difficulty 1 that cap is 11.
                    if (numAliensAlive() < (level * 4 + 2 * levelOfDifficulty + 1) && numAliensAlive() < 45)
                    {
                        // alienChoice 1, 2 or 3 picks a weak, medium or strong alien. It goes into
                        // the first free slot of that pool with the same side placement and
                        // targeting as swarm aliens; if that pool is full, nothing spawns this
                        // time.
                        alienChoice = rand.Next(1, 4);
                        if (alienChoice == 1)
                        {
                            for (int count = 0; count < maxAlien; count++)
                            {
                                if (!alienWeak[count].alive)
                                {
                                    if (gameType == 4)
                                    {
                                        alienWeak[count].targetChoice = rand.Next(1, newPlayer);//1,2,3,or 4, for targeting players
                                    }
                                    else if (gameType == 8)
                                    {
                                        alienWeak[count].targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                    }
                                    alienWeak[count].alive = true;
                                    if (direction == 1)
                                    {
                                        alienWeak[count].position.X = graphics.GraphicsDevice.Viewport.Width + rand.Next(64, 200);
                                        alienWeak[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                                    }
                                    else if (direction == 2)
                                    {
                                        alienWeak[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                        alienWeak[count].position.Y = graphics.GraphicsDevice.Viewport.Y - rand.Next(64, 200);
                                    }
                                    else if (direction == 3)
                                    {
                                        alienWeak[count].position.X = graphics.GraphicsDevice.Viewport.X - rand.Next(64, 200);
                                        alienWeak[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                                    }
                                    else
                                    {
                                        alienWeak[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                        alienWeak[count].position.Y = graphics.GraphicsDevice.Viewport.Height + rand.Next(64, 200);
                                    }

                                    // break stops after one alien, so each spawn event adds a
                                    // single non-swarm alien.
                                    break;
                                }
                            }
                        }
                        else if (alienChoice == 2)
                        {

                            // Medium aliens are revived the same way from the medium pool.
                            for (int count = 0; count < maxAlien; count++)
                            {
                                if (!alienMedium[count].alive)
                                {
                                    if (gameType == 4)
                                    {
                                        alienMedium[count].targetChoice = rand.Next(1, newPlayer);//1,2,3,or 4, for targeting players
                                    }
                                    else if (gameType == 8)
                                    {
                                        alienMedium[count].targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                    }
                                    alienMedium[count].alive = true;
                                    if (direction == 1)
                                    {
                                        alienMedium[count].position.X = graphics.GraphicsDevice.Viewport.Width + rand.Next(64, 200);
                                        alienMedium[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                                    }
                                    else if (direction == 2)
                                    {
                                        alienMedium[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                        alienMedium[count].position.Y = graphics.GraphicsDevice.Viewport.Y - rand.Next(64, 200);
                                    }
                                    else if (direction == 3)
                                    {
                                        alienMedium[count].position.X = graphics.GraphicsDevice.Viewport.X - rand.Next(64, 200);
                                        alienMedium[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                                    }
                                    else
                                    {
                                        alienMedium[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                        alienMedium[count].position.Y = graphics.GraphicsDevice.Viewport.Height + rand.Next(64, 200);
                                    }

                                    break;
                                }
                            }
                        }
                        else if (alienChoice == 3)
                        {
                            // Strong aliens are revived the same way from the strong pool.
                            for (int count = 0; count < maxAlien; count++)
                            {
                                if (!alienStrong[count].alive)
                                {
                                    if (gameType == 4)
                                    {
                                        alienStrong[count].targetChoice = rand.Next(1, newPlayer);//1,2,3,or 4, for targeting players
                                    }
                                    else if (gameType == 8)
                                    {
                                        alienStrong[count].targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                    }
                                    alienStrong[count].alive = true;
                                    if (direction == 1)
                                    {
                                        alienStrong[count].position.X = graphics.GraphicsDevice.Viewport.Width + rand.Next(64, 200);
                                        alienStrong[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                                    }
                                    else if (direction == 2)
                                    {
                                        alienStrong[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                        alienStrong[count].position.Y = graphics.GraphicsDevice.Viewport.Y - rand.Next(64, 200);
                                    }
                                    else if (direction == 3)
                                    {
                                        alienStrong[count].position.X = graphics.GraphicsDevice.Viewport.X - rand.Next(64, 200);
                                        alienStrong[count].position.Y = rand.Next(graphics.GraphicsDevice.Viewport.Y, graphics.GraphicsDevice.Viewport.Height);
                                    }
                                    else
                                    {
                                        alienStrong[count].position.X = rand.Next(graphics.GraphicsDevice.Viewport.X, graphics.GraphicsDevice.Viewport.Width);
                                        alienStrong[count].position.Y = graphics.GraphicsDevice.Viewport.Height + rand.Next(64, 200);
                                    }

                                    break;
                                }
                            }
                        }
                       
                    }
                }

                #endregion

                #region Alien Update
                // Swarm hit boxes are 32 by 32, centred on each living swarm alien. Dead aliens
                // keep their last rectangle.
                for (int count = 0; count < maxAlienSwarm; count++)
                {
                    if (alienSwarm[count].alive)
                        alienSwarmRect[count] = new Rectangle((int)alienSwarm[count].position.X - 16, (int)alienSwarm[count].position.Y - 16, 32, 32);
                }

                for (int count = 0; count < maxAlienSwarm; count ++)
                {
                    // At most one dead swarm alien is handled per frame. The first one with health
                    // at or below 0 is restored to full health, marked dead, passed with its slot
                    // index to alienSwarmDeathHere for its explosion, and its steering state
                    // cleared. Any others wait for later frames.
                    if (alienSwarm[count].health <= 0)
                    {
                        alienSwarm[count].health = alienSwarm[count].maxHealth;
                        alienSwarm[count].alive = false;
                        alienSwarmDeathHere(alienSwarm[count].position, count);
                        alienSwarm[count].hasTarget = false;
                        alienSwarm[count].move = 0;
                        alienSwarm[count].angleNeedsToIncrease = 0;
                        // Because health is restored on death, a freed slot does not show up again
                        // in this scan on the next frame.
                        break;
                    }
                }
                
                // The loop variable reuses the pool's name, so inside the loop alienSwarm means
                // the current element, used as an AlienWeak.
                foreach (AlienWeak alienSwarm in alienSwarm)
                {
                    if (alienSwarm.alive)
                    {
                        // A living alien found at 0 health ends the whole loop with break, so
                        // swarm aliens after it are not moved this frame.
                        if (alienSwarm.health <= 0)
                        {
                            alienSwarm.angleNeedsToIncrease = 0;
                            alienSwarm.alive = false;
                            alienSwarm.hasTarget = false;
                            break;
                        }
                        // After the start delay aliens steer toward targets. Before it, the else
                        // branch lets them fly straight and retires any that leave the play area.
                        if (alienStartTimer <= 0)
                        {
                            // Distances to the planet and to all six players are computed every
                            // frame and truncated to whole pixels, then compared with
                            // distanceFromTarget.
                            int distance0 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - planetPosition.X), 2) + Math.Pow((alienSwarm.position.Y - planetPosition.Y), 2));
                            int distance1 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - p1position.X), 2) + Math.Pow((alienSwarm.position.Y - p1position.Y), 2));
                            int distance2 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - p2position.X), 2) + Math.Pow((alienSwarm.position.Y - p2position.Y), 2));
                            int distance3 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - p3position.X), 2) + Math.Pow((alienSwarm.position.Y - p3position.Y), 2));
                            int distance4 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - p4position.X), 2) + Math.Pow((alienSwarm.position.Y - p4position.Y), 2));
                            int distance5 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - p5position.X), 2) + Math.Pow((alienSwarm.position.Y - p5position.Y), 2));
                            int distance6 = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - p6position.X), 2) + Math.Pow((alienSwarm.position.Y - p6position.Y), 2));

                            #region movement

                            //Move Towards Target
                            if (alienSwarm.move == 2)
                            {
                                // Approach phase (move 2). Once the turn is finished
                                // (timeCanDecrease 1), timeToTurn counts down from 180. At 15 or
                                // below the alien switches to move 3 and starts a new turn, so an
                                // approach lasts about 165 frames after the turn.
                                if (alienSwarm.timeCanDecrease == 1 && alienSwarm.timeToTurn > 15)
                                    alienSwarm.timeToTurn--;
                                else if (alienSwarm.timeCanDecrease == 1 && alienSwarm.timeToTurn <= 15)
                                {
                                    alienSwarm.move = 3;
                                    alienSwarm.angleNeedsToIncrease = 0;
                                }

                                // A targetChoice of 0 or below aims at the planet and 1 to 4 at
                                // that pad player. Any other value, including 5 and 6, falls back
                                // to player 1 here.
                                if (alienSwarm.targetChoice <= 0)
                                {
                                    alienSwarm.target = planetPosition;
                                }
                                else
                                {
                                    if (alienSwarm.targetChoice == 1)
                                        alienSwarm.target = p1position;
                                    else if (alienSwarm.targetChoice == 2)
                                        alienSwarm.target = p2position;
                                    else if (alienSwarm.targetChoice == 3)
                                        alienSwarm.target = p3position;
                                    else if (alienSwarm.targetChoice == 4)
                                        alienSwarm.target = p4position;
                                    else
                                        alienSwarm.target = p1position;
                                }

                                int distanceCheck = (int)Math.Sqrt(Math.Pow((alienSwarm.position.X - alienSwarm.target.X), 2) + Math.Pow((alienSwarm.position.Y - alienSwarm.target.Y), 2));
                                alienSwarm.intermediateAngle1 = 0;

                                // The heading is the arctangent of dy / dx, plus π when the target
                                // is to the left, which covers about −π/2 to 3π/2. If dx or dy is
                                // exactly 0, none of the four cases match and the previous heading
                                // is kept.
                                if (alienSwarm.target.X > alienSwarm.position.X && alienSwarm.target.Y > alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle2 = Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                else if (alienSwarm.target.X > alienSwarm.position.X && alienSwarm.target.Y < alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle2 = Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                else if (alienSwarm.target.X < alienSwarm.position.X && alienSwarm.target.Y > alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle2 = Math.PI + Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                else if (alienSwarm.target.X < alienSwarm.position.X && alienSwarm.target.Y < alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle2 = Math.PI + Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));

                                //Incrementing alien rotation for sake of accuracy
                                if (alienSwarm.angleNeedsToIncrease == 0)
                                {
                                    // The turn direction is chosen only when angleNeedsToIncrease
                                    // is 0. The angle then steps 0.25 radians per frame until it
                                    // passes the heading. Turning from 0 toward 1.0 takes four
                                    // steps (0.25, 0.5, 0.75, 1.0), and on the fifth frame the
                                    // countdown flag is set.
                                    alienSwarm.timeCanDecrease = 0;
                                    if (alienSwarm.intermediateAngle2 > alienSwarm.angle)
                                        alienSwarm.angleNeedsToIncrease = 1;
                                    else if (alienSwarm.intermediateAngle2 < alienSwarm.angle)
                                        alienSwarm.angleNeedsToIncrease = -1;
                                }

                                if (alienSwarm.angleNeedsToIncrease == 1)
                                {
                                    if (alienSwarm.intermediateAngle2 > alienSwarm.angle)
                                        alienSwarm.angle += .25;
                                    else if (alienSwarm.timeCanDecrease == 0)
                                        alienSwarm.timeCanDecrease = 1;

                                }
                                else if (alienSwarm.angleNeedsToIncrease == -1)
                                {
                                    // Turning the other way mirrors this, and the step can
                                    // overshoot the heading by up to 0.25 radians before the turn
                                    // counts as done.
                                    if (alienSwarm.intermediateAngle2 < alienSwarm.angle)
                                        alienSwarm.angle -= .25;
                                    else
                                        alienSwarm.timeCanDecrease = 1;
                                }

                                // rotation follows the stepped angle, so the sprite turns
                                // gradually rather than snapping to the target.
                                alienSwarm.rotation = (float)alienSwarm.angle;
                            }
                            //Move away from target
                            else if (alienSwarm.move == 3)
                            {
                                //decide the angle to run the alien the opposite way

                                if (alienSwarm.targetChoice <= 0)
                                {
                                    // Retreat phase (move 3) looks up the same target as the
                                    // approach phase.
                                    alienSwarm.target = planetPosition;
                                }
                                else
                                {
                                    if (alienSwarm.targetChoice == 1)
                                        alienSwarm.target = p1position;
                                    else if (alienSwarm.targetChoice == 2)
                                        alienSwarm.target = p2position;
                                    else if (alienSwarm.targetChoice == 3)
                                        alienSwarm.target = p3position;
                                    else if (alienSwarm.targetChoice == 4)
                                        alienSwarm.target = p4position;
                                    else
                                        alienSwarm.target = p1position;
                                }

                                // The retreat heading goes into intermediateAngle1 using the same
                                // arctangent cases as the approach, and intermediateAngle2 is
                                // cleared.
                                alienSwarm.intermediateAngle2 = 0;

                                if (alienSwarm.target.X > alienSwarm.position.X && alienSwarm.target.Y > alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle1 = Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                else if (alienSwarm.target.X > alienSwarm.position.X && alienSwarm.target.Y < alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle1 = Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                else if (alienSwarm.target.X < alienSwarm.position.X && alienSwarm.target.Y > alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle1 = Math.PI + Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                else if (alienSwarm.target.X < alienSwarm.position.X && alienSwarm.target.Y < alienSwarm.position.Y)
                                    alienSwarm.intermediateAngle1 = Math.PI + Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));

                                //Incrementing alien rotation for sake of accuracy
                                if (alienSwarm.angleNeedsToIncrease == 0)
                                {
                                    // A fresh turn starts here with the same 0.25-radian steps,
                                    // because the phase switch cleared angleNeedsToIncrease.
                                    alienSwarm.timeCanDecrease = 0;
                                    if (alienSwarm.intermediateAngle1 > alienSwarm.angle)
                                        alienSwarm.angleNeedsToIncrease = 1;
                                    else if (alienSwarm.intermediateAngle1 < alienSwarm.angle)
                                        alienSwarm.angleNeedsToIncrease = -1;
                                }

                                if (alienSwarm.angleNeedsToIncrease == 1)
                                {
                                    if (alienSwarm.intermediateAngle1 > alienSwarm.angle)
                                        alienSwarm.angle += .25;
                                    else if (alienSwarm.timeCanDecrease == 0)
                                        alienSwarm.timeCanDecrease = 1;

                                }
                                else if (alienSwarm.angleNeedsToIncrease == -1)
                                {
                                    if (alienSwarm.intermediateAngle1 < alienSwarm.angle)
                                        alienSwarm.angle -= .25;
                                    else if (alienSwarm.timeCanDecrease == 0)
                                        alienSwarm.timeCanDecrease = 1;
                                }

                                // After the turn, timeToTurn counts back up to 165 and the alien
                                // returns to approach. Starting from 15, that takes 150 frames.
                                if (alienSwarm.timeCanDecrease == 1 && alienSwarm.timeToTurn < 165)
                                    alienSwarm.timeToTurn++;
                                else if (alienSwarm.timeCanDecrease == 1 && alienSwarm.timeToTurn >= 165)
                                {
                                    alienSwarm.move = 2;
                                    alienSwarm.angleNeedsToIncrease = 0;
                                }

                            }

                            else if (((alienSwarm.targetChoice <= 0 && distance0 > alienSwarm.distanceFromTarget) ||
                                ((alienSwarm.targetChoice == 1 && distance1 > alienSwarm.distanceFromTarget) ||
                                (alienSwarm.targetChoice == 2 && distance2 > alienSwarm.distanceFromTarget) ||
                                (alienSwarm.targetChoice == 3 && distance3 > alienSwarm.distanceFromTarget) ||
                                (alienSwarm.targetChoice == 4 && distance4 > alienSwarm.distanceFromTarget) ||
                                (alienSwarm.targetChoice == 5 && distance5 > alienSwarm.distanceFromTarget) ||
                                (alienSwarm.targetChoice == 6 && distance6 > alienSwarm.distanceFromTarget)
                                )) && alienSwarm.move == 0)
                            {
                                //if alien doesn't have a target, give it one.  Then go towards that target.
                                if (alienSwarm.move == 0)
                                {
                                    // This branch runs for an alien in move 0 that is farther than
                                    // distanceFromTarget from its chosen target. A first-time
                                    // alien draws a target with the same ranges as at spawn, and
                                    // hasTarget keeps that choice afterwards.
                                    if (!alienSwarm.hasTarget)
                                    {
                                        if (gameType == 4)
                                            alienSwarm.targetChoice = rand.Next(1, newPlayer); //1,2,3,or 4, for targeting players
                                        else if (gameType == 8)
                                            alienSwarm.targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                        alienSwarm.hasTarget = true;
                                    }

                                    // The target position is refreshed only while targetChoice is
                                    // below newPlayer; otherwise the previous position stays.
                                    if (alienSwarm.targetChoice < newPlayer)
                                    {
                                        if (alienSwarm.targetChoice <= 0)
                                        {
                                            alienSwarm.target = planetPosition;
                                        }
                                        else
                                        {
                                            if (alienSwarm.targetChoice == 1)
                                                alienSwarm.target = p1position;
                                            else if (alienSwarm.targetChoice == 2)
                                                alienSwarm.target = p2position;
                                            else if (alienSwarm.targetChoice == 3)
                                                alienSwarm.target = p3position;
                                            else if (alienSwarm.targetChoice == 4)
                                                alienSwarm.target = p4position;
                                            else
                                                alienSwarm.target = p1position;

                                        }
                                    }

                                    // The alien points straight at the target with no gradual
                                    // turn, and velocity is set from that heading.
                                    if (alienSwarm.target.X > alienSwarm.position.X && alienSwarm.target.Y > alienSwarm.position.Y)
                                        alienSwarm.angle = Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                    else if (alienSwarm.target.X > alienSwarm.position.X && alienSwarm.target.Y < alienSwarm.position.Y)
                                        alienSwarm.angle = Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                    else if (alienSwarm.target.X < alienSwarm.position.X && alienSwarm.target.Y > alienSwarm.position.Y)
                                        alienSwarm.angle = Math.PI + Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));
                                    else if (alienSwarm.target.X < alienSwarm.position.X && alienSwarm.target.Y < alienSwarm.position.Y)
                                        alienSwarm.angle = Math.PI + Math.Atan((alienSwarm.target.Y - alienSwarm.position.Y) / (alienSwarm.target.X - alienSwarm.position.X));

                                    alienSwarm.rotation = (float)alienSwarm.angle;
                                    alienSwarm.velocity.X = (float)Math.Cos(alienSwarm.angle) * alienSwarm.speed;
                                    alienSwarm.velocity.Y = (float)Math.Sin(alienSwarm.angle) * alienSwarm.speed;
                                }

                                // move 2 starts the approach phase with 180 frames on its timer.
                                alienSwarm.move = 2;   //Sets moveToTarget

                                alienSwarm.timeToTurn = 180;

                            }

                            // EnemySwarmFire receives the alien and its stored target position.
                            if (alienStartTimer <= 0f)
                                EnemySwarmFire(alienSwarm, alienSwarm.target);

                           
                            // Velocity is rebuilt from the heading and speed every frame, so the
                            // 0.25-radian turn steps above take effect at once.
                            alienSwarm.velocity.X = (float)Math.Cos(alienSwarm.angle) * alienSwarm.speed;
                            alienSwarm.velocity.Y = (float)Math.Sin(alienSwarm.angle) * alienSwarm.speed;
                            alienSwarm.rotation = (float)alienSwarm.angle;
                            // After moving, crossing a screenSizer bound wraps the alien to the
                            // opposite edge rather than removing it.
                            alienSwarm.position += alienSwarm.velocity;

                            //alienSwarm gets travel on opposite side of screen instead
                            if (alienSwarm.position.X < screenSizerTLpos.X)
                                alienSwarm.position.X = screenSizerBRpos.X;
                            else if (alienSwarm.position.X > screenSizerBRpos.X)
                                alienSwarm.position.X = screenSizerTLpos.X;

                            if (alienSwarm.position.Y < screenSizerTLpos.Y)
                                alienSwarm.position.Y = screenSizerBRpos.Y;
                            else if (alienSwarm.position.Y > screenSizerBRpos.Y)
                                alienSwarm.position.Y = screenSizerTLpos.Y;

                            #endregion

                        }
                        else
                        {
                            // Before the start delay ends, the alien keeps flying along its
                            // heading. Reaching the left or top bound, or passing the right or
                            // bottom bound, restores full health and frees the slot without an
                            // explosion.
                            alienSwarm.velocity.X = (float)Math.Cos(alienSwarm.angle) * alienSwarm.speed;
                            alienSwarm.velocity.Y = (float)Math.Sin(alienSwarm.angle) * alienSwarm.speed;
                            alienSwarm.position += alienSwarm.velocity;

                            //Alien gets killed if not in game screen
                            if (alienSwarm.position.X <= screenSizerTLpos.X || alienSwarm.position.X > screenSizerBRpos.X ||
                                    alienSwarm.position.Y <= screenSizerTLpos.Y || alienSwarm.position.Y > screenSizerBRpos.Y)
                            {
                                alienSwarm.health = alienSwarm.maxHealth;
                                alienSwarm.alive = false;
                                alienSwarm.hasTarget = false;
                                alienSwarm.move = 0;
                                alienSwarm.angleNeedsToIncrease = 0;
                            }
                        }
                    }
                }
                #endregion

                // Weak, medium and strong hit boxes are 40, 52 and 62 pixels square, centred on
                // each living alien. The loop runs up to maxAlienRect, so all three pools and
                // their rectangle arrays must have at least that many entries.
                for (int count = 0; count < maxAlienRect; count++)//75
                {
                    if (alienWeak[count].alive)
                        alienWeakRect[count] = new Rectangle((int)alienWeak[count].position.X - 20, (int)alienWeak[count].position.Y - 20, 40, 40);

                    if (alienMedium[count].alive)
                        alienMediumRect[count] = new Rectangle((int)alienMedium[count].position.X - 26, (int)alienMedium[count].position.Y - 26, 52, 52);

                    if (alienStrong[count].alive)
                        alienStrongRect[count] = new Rectangle((int)alienStrong[count].position.X - 31, (int)alienStrong[count].position.Y - 31, 62, 62);
                }


                //Deteremines if alien is dead.
                for (int count = 0; count < maxAlien; count++)
                {
                    // As for the swarm, at most one dead weak alien per frame is reset and handed
                    // to alienDeathHere. Its explosion index is the slot itself, in the first
                    // third of the explosion range.
                    if (alienWeak[count].health <= 0)//add this rect if he dies
                    {
                        alienWeak[count].health = alienWeak[count].maxHealth;
                        alienWeak[count].alive = false;
                        alienDeathHere(alienWeak[count].position, count);//adds rect to explosion list
                        break;
                    }
                }

                #region weakUpdate
                // Each living weak alien animates, steers and fires. A living alien found at 0
                // health ends the loop with break, leaving later aliens unmoved this frame.
                foreach (AlienWeak alienWeak in alienWeak)
                {
                    if (alienWeak.alive)
                    {
                        if (alienWeak.health <= 0)
                        {
                            alienWeak.alive = false;
                            alienWeak.hasTarget = false;
                            break;
                        }

                        //increase alien animation counter
                        if (alienWeak.textureTimer < 102)
                            alienWeak.textureTimer++;
                        else
                            alienWeak.textureTimer = 0;
                        // textureTimer runs 0 to 102 and wraps. (textureTimer % 100) / 17,
                        // floored, gives frames 0 to 5 for 0 to 99, each shown for 17 counts, and
                        // 100 to 102 show frame 0. At 40, j = 2, so X is two sixths of the sprite
                        // width.
                        int j = (int)Math.Floor((double)(alienWeak.textureTimer % 100) / 17);//iterate through frames via numbers
                        alienWeak.textureRect.X = j * alienWeak.sprite.Width / 6;

                        // After the start delay, weak aliens head for their target while farther
                        // than distanceFromTarget, then wander near it.
                        if (alienStartTimer <= 0)
                        {
                            //These are for alien, make him go away from target if alien too close to target.
                            int distance0 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - planetPosition.X), 2) + Math.Pow((alienWeak.position.Y - planetPosition.Y), 2));
                            int distance1 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - p1position.X), 2) + Math.Pow((alienWeak.position.Y - p1position.Y), 2));
                            int distance2 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - p2position.X), 2) + Math.Pow((alienWeak.position.Y - p2position.Y), 2));
                            int distance3 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - p3position.X), 2) + Math.Pow((alienWeak.position.Y - p3position.Y), 2));
                            int distance4 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - p4position.X), 2) + Math.Pow((alienWeak.position.Y - p4position.Y), 2));
                            int distance5 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - p5position.X), 2) + Math.Pow((alienWeak.position.Y - p5position.Y), 2));
                            int distance6 = (int)Math.Sqrt(Math.Pow((alienWeak.position.X - p6position.X), 2) + Math.Pow((alienWeak.position.Y - p6position.Y), 2));

                            // The approach test uses the distance to whichever of the planet or
                            // players 1 to 6 the alien's targetChoice names.
                            if ((alienWeak.targetChoice <= 0 && distance0 > alienWeak.distanceFromTarget) ||
                                ((alienWeak.targetChoice == 1 && distance1 > alienWeak.distanceFromTarget) ||
                                (alienWeak.targetChoice == 2 && distance2 > alienWeak.distanceFromTarget) ||
                                (alienWeak.targetChoice == 3 && distance3 > alienWeak.distanceFromTarget) ||
                                (alienWeak.targetChoice == 4 && distance4 > alienWeak.distanceFromTarget) ||
                                (alienWeak.targetChoice == 5 && distance5 > alienWeak.distanceFromTarget) ||
                                (alienWeak.targetChoice == 6 && distance6 > alienWeak.distanceFromTarget)
                                ))
                            {
                                // move is set to 0 at the start of each approach frame, so the
                                // heading and velocity are recomputed every frame while the alien
                                // is far away.
                                alienWeak.move = 0;
                                //if alien doesn't have a target, give it one.  Then go towards that target.
                                if (alienWeak.move == 0)
                                {
                                    if (!alienWeak.hasTarget)
                                    {
                                        if (gameType == 4)
                                            alienWeak.targetChoice = rand.Next(1, newPlayer); //1,2,3,or 4, for targeting players
                                        else if (gameType == 8)
                                            alienWeak.targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                        alienWeak.hasTarget = true;
                                    }

                                    // The target is updated only while targetChoice is below
                                    // newPlayer; otherwise the previous position is kept.
                                    if (alienWeak.targetChoice < newPlayer)
                                    {
                                        if (alienWeak.targetChoice <= 0)
                                        {
                                            alienWeak.target = planetPosition;
                                        }
                                        else
                                        {
                                            if (alienWeak.targetChoice == 1)
                                                alienWeak.target = p1position;
                                            else if (alienWeak.targetChoice == 2)
                                                alienWeak.target = p2position;
                                            else if (alienWeak.targetChoice == 3)
                                                alienWeak.target = p3position;
                                            else if (alienWeak.targetChoice == 4)
                                                alienWeak.target = p4position;
                                            else
                                                alienWeak.target = p1position;

                                        }
                                    }


                                    if (alienWeak.target.X > alienWeak.position.X && alienWeak.target.Y > alienWeak.position.Y)
                                        alienWeak.angle = Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));
                                    else if (alienWeak.target.X > alienWeak.position.X && alienWeak.target.Y < alienWeak.position.Y)
                                        alienWeak.angle = Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));
                                    else if (alienWeak.target.X < alienWeak.position.X && alienWeak.target.Y > alienWeak.position.Y)
                                        alienWeak.angle = Math.PI + Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));
                                    else if (alienWeak.target.X < alienWeak.position.X && alienWeak.target.Y < alienWeak.position.Y)
                                        alienWeak.angle = Math.PI + Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));

                                    // The velocity points straight at the target at full speed.
                                    alienWeak.velocity.X = (float)Math.Cos(alienWeak.angle) * alienWeak.speed;
                                    alienWeak.velocity.Y = (float)Math.Sin(alienWeak.angle) * alienWeak.speed;
                                    // When the target is more than half the play area away on an
                                    // axis, that component is reversed so the alien goes the short
                                    // way through the screen wrap. On a 1280-wide area, a target
                                    // 700 pixels to the right makes the alien head left.
                                    if (Math.Abs(alienWeak.target.X - alienWeak.position.X) > .5f * (screenSizerBRpos.X - screenSizerTLpos.X))
                                        alienWeak.velocity.X *= -1;

                                    if (Math.Abs(alienWeak.target.Y - alienWeak.position.Y) > .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y))
                                        alienWeak.velocity.Y *= -1;
                                }
                                
                                // move 1 marks approach so the position update below applies.
                                alienWeak.move = 1;   //Sets moveToTarget
                            }
                            else
                            {
                                // Within range, a wander velocity is picked once (move 2) and kept
                                // until the alien falls out of range and approaches again.
                                if (alienWeak.move != 2)
                                {
                                    if (alienWeak.target.X > alienWeak.position.X && alienWeak.target.Y > alienWeak.position.Y)
                                        alienWeak.angle = Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));
                                    else if (alienWeak.target.X > alienWeak.position.X && alienWeak.target.Y < alienWeak.position.Y)
                                        alienWeak.angle = Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));
                                    else if (alienWeak.target.X < alienWeak.position.X && alienWeak.target.Y > alienWeak.position.Y)
                                        alienWeak.angle = Math.PI + Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));
                                    else if (alienWeak.target.X < alienWeak.position.X && alienWeak.target.Y < alienWeak.position.Y)
                                        alienWeak.angle = Math.PI + Math.Atan((alienWeak.target.Y - alienWeak.position.Y) / (alienWeak.target.X - alienWeak.position.X));

                                    // randAngle is −1, 0 or 1 times 0.2π times a random fraction,
                                    // so the wander heading is off the target heading by up to 36
                                    // degrees.
                                    float randAngle = (float)(rand.Next(-1, 2) * .2f * rand.NextDouble() * Math.PI);//angle he will get thrown towards if he's not going straight for the target
                                    alienWeak.move = 2;
                                    // The wander speed is a random fraction of full speed, so a
                                    // wandering alien moves slower than an approaching one.
                                    alienWeak.velocity.X = (float)Math.Cos(alienWeak.angle + randAngle) * (float)rand.NextDouble() * alienWeak.speed;
                                    alienWeak.velocity.Y = (float)Math.Sin(alienWeak.angle + randAngle) * (float)rand.NextDouble() * alienWeak.speed;
                                    if (Math.Abs(alienWeak.target.X - alienWeak.position.X) > .5f * (screenSizerBRpos.X - screenSizerTLpos.X))
                                        alienWeak.velocity.X *= -1;

                                    if (Math.Abs(alienWeak.target.Y - alienWeak.position.Y) > .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y))
                                        alienWeak.velocity.Y *= -1;

                                }
                            }

                            // Shots are aimed at the current position of the chosen target, not
                            // the stored target. targetChoice 5 or 6 aims at the keyboard players,
                            // and values above 6 fire nothing.
                            if (alienStartTimer <= 0f)
                            {
                                if (alienWeak.targetChoice <= 0)
                                {
                                    EnemyWeakFire(alienWeak, planetPosition);
                                }
                                else
                                {
                                    if (alienWeak.targetChoice == 1)
                                        EnemyWeakFire(alienWeak, p1position);
                                    else if (alienWeak.targetChoice == 2)
                                        EnemyWeakFire(alienWeak, p2position);
                                    else if (alienWeak.targetChoice == 3)
                                        EnemyWeakFire(alienWeak, p3position);
                                    else if (alienWeak.targetChoice == 4)
                                        EnemyWeakFire(alienWeak, p4position);
                                    else if (alienWeak.targetChoice == 5)
                                        EnemyWeakFire(alienWeak, p5position);
                                    else if (alienWeak.targetChoice == 6)
                                        EnemyWeakFire(alienWeak, p6position);
                                }
                            }

                            //fucking negatives moving him in the wrong way, here's why this is here
                            if (alienWeak.move == 1 || alienWeak.move == 2)
                                alienWeak.position += alienWeak.velocity;

                            //alienWeak gets travel on opposite side of screen instead
                            if (alienWeak.position.X < screenSizerTLpos.X)
                                alienWeak.position.X = screenSizerBRpos.X;
                            else if (alienWeak.position.X > screenSizerBRpos.X)
                                alienWeak.position.X = screenSizerTLpos.X;
                            // Vertical wrap uses the same bounds as horizontal, moving the alien
                            // from one edge to the other.
                            if (alienWeak.position.Y < screenSizerTLpos.Y)
                                alienWeak.position.Y = screenSizerBRpos.Y;
                            else if (alienWeak.position.Y > screenSizerBRpos.Y)
                                alienWeak.position.Y = screenSizerTLpos.Y;

                        }
                        else
                        {

                            if (Math.Abs(alienWeak.velocity.X) <= 1f)
                                alienWeak.velocity.X *= 1.5f;
                            if (Math.Abs(alienWeak.velocity.Y) <= 1f)
                                alienWeak.velocity.Y *= 1.5f;
                            // Before the start delay ends, velocity is taken from the heading and
                            // speed every frame.
                            alienWeak.velocity.X = (float)Math.Cos(alienWeak.angle) * alienWeak.speed;
                            alienWeak.velocity.Y = (float)Math.Sin(alienWeak.angle) * alienWeak.speed;


                            //If they get too far off they turn back
                            if ((alienWeak.position.X >= .5f * (screenSizerBRpos.X - screenSizerTLpos.X) && alienWeak.velocity.X < 0) ||
                                ((alienWeak.position.X < .5f * (screenSizerBRpos.X - screenSizerTLpos.X) && alienWeak.velocity.X > 0)))
                            {
                                // A component heading away from the centre line is reversed and
                                // applied once right away, turning the alien back toward the
                                // middle of the play area.
                                alienWeak.velocity.X *= -1;
                                alienWeak.position.X += alienWeak.velocity.X;
                            }
                            if ((alienWeak.position.Y >= .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y) && alienWeak.velocity.Y < 0) ||
                                ((alienWeak.position.Y < .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y) && alienWeak.velocity.Y > 0)))
                            {
                                alienWeak.velocity.Y *= -1;
                                alienWeak.position.Y += alienWeak.velocity.Y;
                            }

                            // The full velocity is then added, so an axis that was just reversed
                            // moves twice this frame.
                            alienWeak.position += alienWeak.velocity;

                            //Alien gets killed if not in game screen
                            if (alienWeak.position.X < screenSizerTLpos.X || alienWeak.position.X > screenSizerBRpos.X ||
                                    alienWeak.position.Y < screenSizerTLpos.Y || alienWeak.position.Y > screenSizerBRpos.Y)
                            {
                                // Leaving the bounds before the delay ends restores full health
                                // and frees the slot without an explosion.
                                alienWeak.health = alienWeak.maxHealth;
                                alienWeak.alive = false;
                            }


                        }
                    }
                }
                #endregion

                #region mediumUpdate

                //Deteremines if alien is dead.
                for (int count = 0; count < maxAlien; count++)
                {
                    // Medium deaths use explosion index count + maxAlien, the middle third of the
                    // explosion range.
                    if (alienMedium[count].health <= 0)//add this rect if he dies
                    {
                        alienMedium[count].health = alienMedium[count].maxHealth;
                        alienMedium[count].alive = false;
                        alienDeathHere(alienMedium[count].position, (count + maxAlien));//adds rect to explosion list
                        break;
                    }
                }

                // Medium aliens go through the same animation, approach, wander and firing steps
                // as weak ones.
                foreach (AlienMedium alienMedium in alienMedium)
                {
                    if (alienMedium.alive)
                    {
                        if (alienMedium.health <= 0)
                        {
                            alienMedium.alive = false;
                            alienMedium.hasTarget = false;
                            break;
                        }

                        //increase alien animation counter
                        if (alienMedium.textureTimer < 102)
                            alienMedium.textureTimer++;
                        else
                            alienMedium.textureTimer = 0;
                        // The six-frame animation runs on the same 17-count frames as the weak
                        // alien.
                        int j = (int)Math.Floor((double)(alienMedium.textureTimer % 100) / 17);//iterate through frames via numbers
                        alienMedium.textureRect.X = j * alienMedium.sprite.Width / 6;

                        // After the start delay medium aliens steer toward their targets. Before
                        // it, they fly along their heading and are freed on leaving the bounds.
                        if (alienStartTimer <= 0)
                        {
                            //These are for alien, make him go away from target if alien too close to target.
                            int distance0 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - planetPosition.X), 2) + Math.Pow((alienMedium.position.Y - planetPosition.Y), 2));
                            int distance1 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - p1position.X), 2) + Math.Pow((alienMedium.position.Y - p1position.Y), 2));
                            int distance2 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - p2position.X), 2) + Math.Pow((alienMedium.position.Y - p2position.Y), 2));
                            int distance3 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - p3position.X), 2) + Math.Pow((alienMedium.position.Y - p3position.Y), 2));
                            int distance4 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - p4position.X), 2) + Math.Pow((alienMedium.position.Y - p4position.Y), 2));
                            int distance5 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - p5position.X), 2) + Math.Pow((alienMedium.position.Y - p5position.Y), 2));
                            int distance6 = (int)Math.Sqrt(Math.Pow((alienMedium.position.X - p6position.X), 2) + Math.Pow((alienMedium.position.Y - p6position.Y), 2));

                            if ((alienMedium.targetChoice <= 0 && distance0 > alienMedium.distanceFromTarget) ||
                                ((alienMedium.targetChoice == 1 && distance1 > alienMedium.distanceFromTarget) ||
                                (alienMedium.targetChoice == 2 && distance2 > alienMedium.distanceFromTarget) ||
                                (alienMedium.targetChoice == 3 && distance3 > alienMedium.distanceFromTarget) ||
                                (alienMedium.targetChoice == 4 && distance4 > alienMedium.distanceFromTarget) ||
                                (alienMedium.targetChoice == 5 && distance5 > alienMedium.distanceFromTarget) ||
                                (alienMedium.targetChoice == 6 && distance6 > alienMedium.distanceFromTarget)
                                ))
                            {
                                // As for weak aliens, move is cleared so the approach recomputes
                                // every frame while far away.
                                alienMedium.move = 0;
                                //if alien doesn't have a target, give it one.  Then go towards that target.
                                if (alienMedium.move == 0)
                                {
                                    if (!alienMedium.hasTarget)
                                    {
                                        if (gameType == 4)
                                            alienMedium.targetChoice = rand.Next(1, newPlayer); //1,2,3,or 4, for targeting players
                                        else if (gameType == 8)
                                            alienMedium.targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                        alienMedium.hasTarget = true;
                                    }

                                    if (alienMedium.targetChoice < newPlayer)
                                    {
                                        if (alienMedium.targetChoice <= 0)
                                        {
                                            alienMedium.target = planetPosition;
                                        }
                                        else
                                        {
                                            if (alienMedium.targetChoice == 1)
                                                alienMedium.target = p1position;
                                            else if (alienMedium.targetChoice == 2)
                                                alienMedium.target = p2position;
                                            else if (alienMedium.targetChoice == 3)
                                                alienMedium.target = p3position;
                                            else if (alienMedium.targetChoice == 4)
                                                alienMedium.target = p4position;
                                            else
                                                alienMedium.target = p1position;

                                        }
                                    }
                                    else
                                    {
                                        // A targetChoice at or above newPlayer sends medium aliens
                                        // after the keyboard players: newPlayer + 1 aims at player
                                        // 5 and any other such value at player 6.
                                        if (alienMedium.targetChoice == newPlayer + 1)
                                            alienMedium.target = p5position;
                                        else
                                            alienMedium.target = p6position;
                                    }


                                    if (alienMedium.target.X > alienMedium.position.X && alienMedium.target.Y > alienMedium.position.Y)
                                        alienMedium.angle = Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));
                                    else if (alienMedium.target.X > alienMedium.position.X && alienMedium.target.Y < alienMedium.position.Y)
                                        alienMedium.angle = Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));
                                    else if (alienMedium.target.X < alienMedium.position.X && alienMedium.target.Y > alienMedium.position.Y)
                                        alienMedium.angle = Math.PI + Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));
                                    else if (alienMedium.target.X < alienMedium.position.X && alienMedium.target.Y < alienMedium.position.Y)
                                        alienMedium.angle = Math.PI + Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));

                                    alienMedium.velocity.X = (float)Math.Cos(alienMedium.angle) * alienMedium.speed;
                                    alienMedium.velocity.Y = (float)Math.Sin(alienMedium.angle) * alienMedium.speed;
                                    // The short-way reversal works as for weak aliens, based on
                                    // half the play area's width and height.
                                    if (Math.Abs(alienMedium.target.X - alienMedium.position.X) > .5f * (screenSizerBRpos.X - screenSizerTLpos.X))
                                        alienMedium.velocity.X *= -1;

                                    if (Math.Abs(alienMedium.target.Y - alienMedium.position.Y) > .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y))
                                        alienMedium.velocity.Y *= -1;
                                }
                                alienMedium.move = 1;   //Sets moveToTarget
                            }
                            else
                            {
                                if (alienMedium.move != 2)
                                {
                                    if (alienMedium.target.X > alienMedium.position.X && alienMedium.target.Y > alienMedium.position.Y)
                                        alienMedium.angle = Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));
                                    else if (alienMedium.target.X > alienMedium.position.X && alienMedium.target.Y < alienMedium.position.Y)
                                        alienMedium.angle = Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));
                                    else if (alienMedium.target.X < alienMedium.position.X && alienMedium.target.Y > alienMedium.position.Y)
                                        alienMedium.angle = Math.PI + Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));
                                    else if (alienMedium.target.X < alienMedium.position.X && alienMedium.target.Y < alienMedium.position.Y)
                                        alienMedium.angle = Math.PI + Math.Atan((alienMedium.target.Y - alienMedium.position.Y) / (alienMedium.target.X - alienMedium.position.X));

                                    // The wander offset is up to 36 degrees, as for weak aliens.
                                    float randAngle = (float)(rand.Next(-1, 2) * .2f * rand.NextDouble() * Math.PI);//angle he will get thrown towards
                                    alienMedium.move = 2;
                                    alienMedium.velocity.X = (float)Math.Cos(alienMedium.angle + randAngle) * (float)rand.NextDouble() * alienMedium.speed;
                                    alienMedium.velocity.Y = (float)Math.Sin(alienMedium.angle + randAngle) * (float)rand.NextDouble() * alienMedium.speed;
                                    if (Math.Abs(alienMedium.target.X - alienMedium.position.X) > .5f * (screenSizerBRpos.X - screenSizerTLpos.X))
                                        alienMedium.velocity.X *= -1;

                                    if (Math.Abs(alienMedium.target.Y - alienMedium.position.Y) > .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y))
                                        alienMedium.velocity.Y *= -1;
                                }
                            }

                            // Firing aims at the chosen target's live position through
                            // EnemyMediumFire.
                            if (alienStartTimer <= 0f)
                            {
                                if (alienMedium.targetChoice <= 0)
                                {
                                    EnemyMediumFire(alienMedium, planetPosition);
                                }
                                else
                                {
                                    if (alienMedium.targetChoice == 1)
                                        EnemyMediumFire(alienMedium, p1position);
                                    else if (alienMedium.targetChoice == 2)
                                        EnemyMediumFire(alienMedium, p2position);
                                    else if (alienMedium.targetChoice == 3)
                                        EnemyMediumFire(alienMedium, p3position);
                                    else if (alienMedium.targetChoice == 4)
                                        EnemyMediumFire(alienMedium, p4position);
                                    else if (alienMedium.targetChoice == 5)
                                        EnemyMediumFire(alienMedium, p5position);
                                    else if (alienMedium.targetChoice == 6)
                                        EnemyMediumFire(alienMedium, p6position);
                                }
                            }

                            // The position moves only in approach or wander, move 1 or 2.
                            if (alienMedium.move == 1 || alienMedium.move == 2)
                                alienMedium.position += alienMedium.velocity;

                            //alienMedium gets travel on opposite side of screen instead
                            if (alienMedium.position.X < screenSizerTLpos.X)
                                alienMedium.position.X = screenSizerBRpos.X;
                            else if (alienMedium.position.X > screenSizerBRpos.X)
                                alienMedium.position.X = screenSizerTLpos.X;
                            if (alienMedium.position.Y < screenSizerTLpos.Y)
                                alienMedium.position.Y = screenSizerBRpos.Y;
                            else if (alienMedium.position.Y > screenSizerBRpos.Y)
                                alienMedium.position.Y = screenSizerTLpos.Y;
                        }
                        else
                        {
                            if (Math.Abs(alienMedium.velocity.X) <= 1f)
                                alienMedium.velocity.X *= 1.5f;
                            if (Math.Abs(alienMedium.velocity.Y) <= 1f)
                                alienMedium.velocity.Y *= 1.5f;
                            // Before the delay, velocity is rebuilt from the heading as for weak
                            // aliens.
                            alienMedium.velocity.X = (float)Math.Cos(alienMedium.angle) * alienMedium.speed;
                            alienMedium.velocity.Y = (float)Math.Sin(alienMedium.angle) * alienMedium.speed;

                            //If they get too far off they turn back
                            if ((alienMedium.position.X >= .5f * (screenSizerBRpos.X - screenSizerTLpos.X) && alienMedium.velocity.X < 0) ||
                                ((alienMedium.position.X < .5f * (screenSizerBRpos.X - screenSizerTLpos.X) && alienMedium.velocity.X > 0)))
                            {
                                // The turn back toward the centre line and the immediate extra
                                // step work as for weak aliens.
                                alienMedium.velocity.X *= -1;
                                alienMedium.position.X += alienMedium.velocity.X;
                            }

                            if ((alienMedium.position.Y >= .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y) && alienMedium.velocity.Y < 0) ||
                                ((alienMedium.position.Y < .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y) && alienMedium.velocity.Y > 0)))
                            {
                                alienMedium.velocity.Y *= -1;
                                alienMedium.position.Y += alienMedium.velocity.Y;
                            }

                            alienMedium.position += alienMedium.velocity;

                            //Alien gets killed if not in game screen
                            if (alienMedium.position.X < screenSizerTLpos.X || alienMedium.position.X > screenSizerBRpos.X ||
                                    alienMedium.position.Y < screenSizerTLpos.Y || alienMedium.position.Y > screenSizerBRpos.Y)
                            {
                                // A medium alien leaving the bounds before the delay ends is freed
                                // at full health.
                                alienMedium.health = alienMedium.maxHealth;
                                alienMedium.alive = false;
                            }
                        }

                    }
                }
                #endregion

                #region strongUpdate

                //Deteremines if alien is dead.
                for (int count = 0; count < maxAlien; count++)
                {
                    // Strong deaths use explosion index count + 2 * maxAlien, the last third of
                    // the explosion range.
                    if (alienStrong[count].health <= 0)//add this rect if he dies
                    {
                        alienStrong[count].health = alienStrong[count].maxHealth;
                        alienStrong[count].alive = false;
                        alienDeathHere(alienStrong[count].position, (count + (2 * maxAlien)));//adds rect to explosion list
                        break;
                    }
                }

                // Strong aliens go through the same update steps as medium ones, including the
                // keyboard-player targeting.
                foreach (AlienStrong alienStrong in alienStrong)
                {
                    if (alienStrong.alive)
                    {
                        if (alienStrong.health <= 0)
                        {
                            alienStrong.alive = false;
                            alienStrong.hasTarget = false;
                            break;
                        }

                        //increase alien animation counter
                        if (alienStrong.textureTimer < 102)
                            alienStrong.textureTimer++;
                        else
                            alienStrong.textureTimer = 0;
                        // The six-frame animation uses the same 17-count frames.
                        int j = (int)Math.Floor((double)(alienStrong.textureTimer % 100) / 17);//iterate through frames via numbers
                        alienStrong.textureRect.X = j * alienStrong.sprite.Width / 6;

                        // After the start delay, strong aliens approach, wander and fire like the
                        // other alien types.
                        if (alienStartTimer <= 0)
                        {
                            //These are for alien, make him go away from target if alien too close to target.
                            int distance0 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - planetPosition.X), 2) + Math.Pow((alienStrong.position.Y - planetPosition.Y), 2));
                            int distance1 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - p1position.X), 2) + Math.Pow((alienStrong.position.Y - p1position.Y), 2));
                            int distance2 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - p2position.X), 2) + Math.Pow((alienStrong.position.Y - p2position.Y), 2));
                            int distance3 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - p3position.X), 2) + Math.Pow((alienStrong.position.Y - p3position.Y), 2));
                            int distance4 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - p4position.X), 2) + Math.Pow((alienStrong.position.Y - p4position.Y), 2));
                            int distance5 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - p5position.X), 2) + Math.Pow((alienStrong.position.Y - p5position.Y), 2));
                            int distance6 = (int)Math.Sqrt(Math.Pow((alienStrong.position.X - p6position.X), 2) + Math.Pow((alienStrong.position.Y - p6position.Y), 2));

                            if ((alienStrong.targetChoice <= 0 && distance0 > alienStrong.distanceFromTarget) ||
                                ((alienStrong.targetChoice == 1 && distance1 > alienStrong.distanceFromTarget) ||
                                (alienStrong.targetChoice == 2 && distance2 > alienStrong.distanceFromTarget) ||
                                (alienStrong.targetChoice == 3 && distance3 > alienStrong.distanceFromTarget) ||
                                (alienStrong.targetChoice == 4 && distance4 > alienStrong.distanceFromTarget) ||
                                (alienStrong.targetChoice == 5 && distance5 > alienStrong.distanceFromTarget) ||
                                (alienStrong.targetChoice == 6 && distance6 > alienStrong.distanceFromTarget)
                                ))
                            {
                                // move is cleared each approach frame, so the heading is
                                // recomputed while the alien is far away.
                                alienStrong.move = 0;
                                //if alien doesn't have a target, give it one.  Then go towards that target.
                                if (alienStrong.move == 0)
                                {
                                    if (!alienStrong.hasTarget)
                                    {
                                        if (gameType == 4)
                                            alienStrong.targetChoice = rand.Next(1, newPlayer); //1,2,3,or 4, for targeting players
                                        else if (gameType == 8)
                                            alienStrong.targetChoice = rand.Next(-1 * (newPlayer + 2), newPlayer);//1,2,3,or 4, for targeting players, -2,-1, for targeting planets
                                        alienStrong.hasTarget = true;
                                    }

                                    if (alienStrong.targetChoice < newPlayer)
                                    {
                                        if (alienStrong.targetChoice <= 0)
                                        {
                                            alienStrong.target = planetPosition;
                                        }
                                        else
                                        {
                                            if (alienStrong.targetChoice == 1)
                                                alienStrong.target = p1position;
                                            else if (alienStrong.targetChoice == 2)
                                                alienStrong.target = p2position;
                                            else if (alienStrong.targetChoice == 3)
                                                alienStrong.target = p3position;
                                            else if (alienStrong.targetChoice == 4)
                                                alienStrong.target = p4position;
                                            else
                                                alienStrong.target = p1position;

                                        }
                                    }
                                    else
                                    {
                                        // newPlayer + 1 aims at player 5, and any other value at
                                        // or above newPlayer aims at player 6.
                                        if (alienStrong.targetChoice == newPlayer + 1)
                                        {
                                            alienStrong.target = p5position;
                                        }
                                        else
                                            alienStrong.target = p6position;
                                    }

                                    if (alienStrong.target.X > alienStrong.position.X && alienStrong.target.Y > alienStrong.position.Y)
                                        alienStrong.angle = Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));
                                    else if (alienStrong.target.X > alienStrong.position.X && alienStrong.target.Y < alienStrong.position.Y)
                                        alienStrong.angle = Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));
                                    else if (alienStrong.target.X < alienStrong.position.X && alienStrong.target.Y > alienStrong.position.Y)
                                        alienStrong.angle = Math.PI + Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));
                                    else if (alienStrong.target.X < alienStrong.position.X && alienStrong.target.Y < alienStrong.position.Y)
                                        alienStrong.angle = Math.PI + Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));

                                    // Full-speed velocity toward the target, with the short-way
                                    // reversal applied next.
                                    alienStrong.velocity.X = (float)Math.Cos(alienStrong.angle) * alienStrong.speed;
                                    alienStrong.velocity.Y = (float)Math.Sin(alienStrong.angle) * alienStrong.speed;

                                    if (Math.Abs(alienStrong.target.X - alienStrong.position.X) > .5f * (screenSizerBRpos.X - screenSizerTLpos.X))
                                        alienStrong.velocity.X *= -1;

                                    if (Math.Abs(alienStrong.target.Y - alienStrong.position.Y) > .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y))
                                        alienStrong.velocity.Y *= -1;
                                }
                                alienStrong.move = 1;   //Sets moveToTarget
                            }
                            else
                            {
                                if (alienStrong.move != 2)
                                {
                                    if (alienStrong.target.X > alienStrong.position.X && alienStrong.target.Y > alienStrong.position.Y)
                                        alienStrong.angle = Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));
                                    else if (alienStrong.target.X > alienStrong.position.X && alienStrong.target.Y < alienStrong.position.Y)
                                        alienStrong.angle = Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));
                                    else if (alienStrong.target.X < alienStrong.position.X && alienStrong.target.Y > alienStrong.position.Y)
                                        alienStrong.angle = Math.PI + Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));
                                    else if (alienStrong.target.X < alienStrong.position.X && alienStrong.target.Y < alienStrong.position.Y)
                                        alienStrong.angle = Math.PI + Math.Atan((alienStrong.target.Y - alienStrong.position.Y) / (alienStrong.target.X - alienStrong.position.X));

                                    // The wander offset is up to 36 degrees, as for the other
                                    // alien types.
                                    float randAngle = (float)(rand.Next(-1, 2) * .2f * rand.NextDouble() * Math.PI);//angle he will get thrown towards
                                    alienStrong.move = 2;
                                    alienStrong.velocity.X = (float)Math.Cos(alienStrong.angle + randAngle) * (float)rand.NextDouble() * alienStrong.speed;
                                    alienStrong.velocity.Y = (float)Math.Sin(alienStrong.angle + randAngle) * (float)rand.NextDouble() * alienStrong.speed;
                                    if (Math.Abs(alienStrong.target.X - alienStrong.position.X) > .5f * (screenSizerBRpos.X - screenSizerTLpos.X))
                                        alienStrong.velocity.X *= -1;

                                    if (Math.Abs(alienStrong.target.Y - alienStrong.position.Y) > .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y))
                                        alienStrong.velocity.Y *= -1;
                                }
                            }

                            // EnemyStrongFire aims at the chosen target's live position.
                            if (alienStartTimer <= 0f)
                            {
                                if (alienStrong.targetChoice <= 0)
                                {
                                    EnemyStrongFire(alienStrong, planetPosition);
                                }
                                else
                                {
                                    if (alienStrong.targetChoice == 1)
                                        EnemyStrongFire(alienStrong, p1position);
                                    else if (alienStrong.targetChoice == 2)
                                        EnemyStrongFire(alienStrong, p2position);
                                    else if (alienStrong.targetChoice == 3)
                                        EnemyStrongFire(alienStrong, p3position);
                                    else if (alienStrong.targetChoice == 4)
                                        EnemyStrongFire(alienStrong, p4position);
                                    else if (alienStrong.targetChoice == 5)
                                        EnemyStrongFire(alienStrong, p5position);
                                    else if (alienStrong.targetChoice == 6)
                                        EnemyStrongFire(alienStrong, p6position);
                                }
                            }

                            // The position moves only in approach or wander.
                            if (alienStrong.move == 1 || alienStrong.move == 2)
                                alienStrong.position += alienStrong.velocity;

                            //alienStrong gets travel on opposite side of screen instead
                            if (alienStrong.position.X < screenSizerTLpos.X)
                                alienStrong.position.X = screenSizerBRpos.X;
                            else if (alienStrong.position.X > screenSizerBRpos.X)
                                alienStrong.position.X = screenSizerTLpos.X;
                            if (alienStrong.position.Y < screenSizerTLpos.Y)
                                alienStrong.position.Y = screenSizerBRpos.Y;
                            else if (alienStrong.position.Y > screenSizerBRpos.Y)
                                alienStrong.position.Y = screenSizerTLpos.Y;
                        }
                        else
                        {
                            if (Math.Abs(alienStrong.velocity.X) <= 1f)
                                alienStrong.velocity.X *= 1.5f;
                            if (Math.Abs(alienStrong.velocity.Y) <= 1f)
                                alienStrong.velocity.Y *= 1.5f;
                            alienStrong.velocity.X = (float)Math.Cos(alienStrong.angle) * alienStrong.speed;
                            alienStrong.velocity.Y = (float)Math.Sin(alienStrong.angle) * alienStrong.speed;

                            //If they get too far off they turn back
                            if ((alienStrong.position.X >= .5f * (screenSizerBRpos.X - screenSizerTLpos.X) && alienStrong.velocity.X < 0) ||
                                ((alienStrong.position.X < .5f * (screenSizerBRpos.X - screenSizerTLpos.X) && alienStrong.velocity.X > 0)))
                            {
                                alienStrong.velocity.X *= -1;
                                alienStrong.position.X += alienStrong.velocity.X;
                            }

                            if ((alienStrong.position.Y >= .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y) && alienStrong.velocity.Y < 0) ||
                                ((alienStrong.position.Y < .5f * (screenSizerBRpos.Y - screenSizerTLpos.Y) && alienStrong.velocity.Y > 0)))
                            {
                                alienStrong.velocity.Y *= -1;
                                alienStrong.position.Y += alienStrong.velocity.Y;
                            }

                            // The velocity is added after the turn-back check, as for the other
                            // types.
                            alienStrong.position += alienStrong.velocity;

                            //Alien gets killed if not in game screen
                            if (alienStrong.position.X < screenSizerTLpos.X || alienStrong.position.X > screenSizerBRpos.X ||
                                    alienStrong.position.Y < screenSizerTLpos.Y || alienStrong.position.Y > screenSizerBRpos.Y)
                            {
                                // A strong alien leaving the bounds before the delay ends is freed
                                // at full health.
                                alienStrong.health = alienStrong.maxHealth;
                                alienStrong.alive = false;
                            }
                        }

                    }
                }

                #endregion


                #region AlienBullets

                // Alien projectiles are advanced every frame in the co-op modes, after all aliens
                // have moved and fired.
                enemySwarmBulletUpdate();
                enemyWeakBulletUpdate();
                enemyMediumBulletUpdate();
                enemyStrongBulletUpdate();

                #endregion
            }

            #endregion

            #region ctfEX

            // Two-flag mode (gameType 7). Each team's flag waits at its own start position and can
            // be picked up only by that team's ships. Carrying it to the team's own base scores
            // one point for the carrier and sends the flag back to its start.
            if (gameType == 7)
            {
                #region particleSetup

                // The first flag's sparks are recycled around t1FlagPosition.
                foreach (Sparks s in t1FlagSpark)//add to main
                {
                    if (s.timeLeft == 0)
                        s.alive = false;

                    if (!s.alive)
                    {
                        s.alive = true;
                        s.position = t1FlagPosition;
                        s.velocity.X = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.velocity.Y = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.timeLeft = rand.Next(15, 30);
                    }
                    else
                    {
                        s.position += s.velocity;
                        s.timeLeft--;
                    }
                }

                // The second flag's sparks are recycled the same way around t2FlagPosition.
                foreach (Sparks s in t2FlagSpark)//add to main
                {
                    if (s.timeLeft == 0)
                        s.alive = false;

                    if (!s.alive)
                    {
                        s.alive = true;
                        s.position = t2FlagPosition;
                        s.velocity.X = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.velocity.Y = (float)rand.NextDouble() * rand.Next(-1, 2) * (float)Math.PI * 2;
                        s.timeLeft = rand.Next(15, 30);
                    }
                    else
                    {
                        s.position += s.velocity;
                        s.timeLeft--;
                    }
                }
                #endregion


                #region diamondRotationTexRectDeterminer
                // Both flags share the same three-frame spin on the 31-frame counter cycle.
                if (pictureCounter < 30)
                {
                    if (pictureCounter < 10)
                    {
                        t1FlagTexRect = new Rectangle(0, 0, 300, 300);
                        t2FlagTexRect = new Rectangle(0, 0, 300, 300);
                    }
                    else if (pictureCounter < 20)
                    {
                        t1FlagTexRect = new Rectangle(300, 0, 300, 300);
                        t2FlagTexRect = new Rectangle(300, 0, 300, 300);
                    }
                    else
                    {
                        t1FlagTexRect = new Rectangle(600, 0, 300, 300);
                        t2FlagTexRect = new Rectangle(600, 0, 300, 300);
                    }
                    pictureCounter++;
                }
                else
                {
                    pictureCounter = 0;
                }
                #endregion

                // Both flags are shown in this mode.
                drawFlag1 = true;
                drawFlag2 = true;

                // A flag with no carrier snaps back to its start, both before its box is built and
                // again in the pickup block below.
                if (t1FlagCarrier == 0)
                    t1FlagPosition = t1FlagStartPosition;
                if (t2FlagCarrier == 0)
                    t2FlagPosition = t2FlagStartPosition;

                // Both flag boxes are 40 by 40, centred on the flag's position for this frame.
                flag1Rect = new Rectangle((int)t1FlagPosition.X - (1000 / 50), (int)t1FlagPosition.Y - (1000 / 50), 1000 / 25, 1000 / 25);
                flag2Rect = new Rectangle((int)t2FlagPosition.X - (1000 / 50), (int)t2FlagPosition.Y - (1000 / 50), 1000 / 25, 1000 / 25);

                #region silver flag

                // Only ships of the flag's own team can pick it up. Each overlapping ship
                // overwrites the carrier, so the highest-numbered matching ship wins, and the
                // sound plays once for each ship that overlaps.
                if (t1FlagCarrier == 0)
                {
                    t1FlagPosition = t1FlagStartPosition;
                    if (flag1Rect.Intersects(player1Rect) && p1Team == 1)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 1;
                    }
                    if (flag1Rect.Intersects(player2Rect) && p2Team == 1)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 2;
                    }
                    if (flag1Rect.Intersects(player3Rect) && p3Team == 1)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 3;
                    }
                    if (flag1Rect.Intersects(player4Rect) && p4Team == 1)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 4;
                    }
                    if (flag1Rect.Intersects(player5Rect) && p5Team == 1)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 5;
                    }
                    if (flag1Rect.Intersects(player6Rect) && p6Team == 1)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t1FlagCarrier = 6;
                    }
                }

                // The second flag is picked up only by team 2 ships.
                if (t2FlagCarrier == 0)
                {
                    t2FlagPosition = t2FlagStartPosition;
                    if (flag2Rect.Intersects(player1Rect) && p1Team == 2)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t2FlagCarrier = 1;
                    }
                    if (flag2Rect.Intersects(player2Rect) && p2Team == 2)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t2FlagCarrier = 2;
                    }
                    if (flag2Rect.Intersects(player3Rect) && p3Team == 2)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t2FlagCarrier = 3;
                    }
                    if (flag2Rect.Intersects(player4Rect) && p4Team == 2)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t2FlagCarrier = 4;
                    }
                    if (flag2Rect.Intersects(player5Rect) && p5Team == 2)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t2FlagCarrier = 5;
                    }
                    if (flag2Rect.Intersects(player6Rect) && p6Team == 2)
                    {
                        soundBank.GetCue("CaptureSound").Play();
                        t2FlagCarrier = 6;
                    }
                }

                #region capture times

                // A ship's timer resets to 70 when it is not touching its own team's flag. The
                // timers are reset here but not counted down in this mode's block.
                if (!flag1Rect.Intersects(player1Rect) && p1Team == 1)
                    p1CaptureTime = 70;
                else if (!flag2Rect.Intersects(player1Rect) && p1Team == 2)
                    p1CaptureTime = 70;

                if (!flag1Rect.Intersects(player2Rect) && p2Team == 1)
                    p2CaptureTime = 70;
                else if (!flag2Rect.Intersects(player2Rect) && p2Team == 2)
                    p2CaptureTime = 70;

                if (!flag1Rect.Intersects(player3Rect) && p3Team == 1)
                    p3CaptureTime = 70;
                else if (!flag2Rect.Intersects(player3Rect) && p3Team == 2)
                    p3CaptureTime = 70;

                if (!flag1Rect.Intersects(player4Rect) && p4Team == 1)
                    p4CaptureTime = 70;
                else if (!flag2Rect.Intersects(player4Rect) && p4Team == 2)
                    p4CaptureTime = 70;

                if (!flag1Rect.Intersects(player5Rect) && p5Team == 1)
                    p5CaptureTime = 70;
                else if (!flag2Rect.Intersects(player5Rect) && p5Team == 2)
                    p5CaptureTime = 70;

                if (!flag1Rect.Intersects(player6Rect) && p6Team == 1)
                    p6CaptureTime = 70;
                else if (!flag2Rect.Intersects(player6Rect) && p6Team == 2)
                    p6CaptureTime = 70;

                #endregion

                #region pos update

                // A carried first flag follows its carrier.
                if (t1FlagCarrier == 1)
                    t1FlagPosition = p1position;
                else if (t1FlagCarrier == 2)
                    t1FlagPosition = p2position;
                else if (t1FlagCarrier == 3)
                    t1FlagPosition = p3position;
                else if (t1FlagCarrier == 4)
                    t1FlagPosition = p4position;
                else if (t1FlagCarrier == 5)
                    t1FlagPosition = p5position;
                else if (t1FlagCarrier == 6)
                    t1FlagPosition = p6position;

                // A carried second flag follows its carrier.
                if (t2FlagCarrier == 1)
                    t2FlagPosition = p1position;
                else if (t2FlagCarrier == 2)
                    t2FlagPosition = p2position;
                else if (t2FlagCarrier == 3)
                    t2FlagPosition = p3position;
                else if (t2FlagCarrier == 4)
                    t2FlagPosition = p4position;
                else if (t2FlagCarrier == 5)
                    t2FlagPosition = p5position;
                else if (t2FlagCarrier == 6)
                    t2FlagPosition = p6position;

                #endregion

                // Base boxes are 20 by 20, centred on each base.
                t1BaseRect = new Rectangle((int)t1BasePosition.X - (500 / 50), (int)t1BasePosition.Y - (500 / 50), 500 / 25, 500 / 25);
                t2BaseRect = new Rectangle((int)t2BasePosition.X - (500 / 50), (int)t2BasePosition.Y - (500 / 50), 500 / 25, 500 / 25);

                // A carried team 1 flag that touches team 1's base scores for its carrier and
                // returns to carrier 0, so it snaps back to its start on the next frame. These
                // individual scores reach the team totals through the team-sum block on the next
                // frame.
                if (t1FlagCarrier != 0)
                {
                    switch (t1FlagCarrier)
                    {
                        #region P1

                        case (1):
                            // The flag box was built before this frame's carrier update, so the
                            // delivery test uses the flag's position from before the carrier moved
                            // this frame.
                            if (flag1Rect.Intersects(t1BaseRect) && t1FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score1++;
                                t1FlagCarrier = 0;
                            }
                            break;

                        #endregion

                        #region P2

                        case (2):
                            if (flag1Rect.Intersects(t1BaseRect) && t1FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score2++;
                                t1FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P3

                        case (3):
                            if (flag1Rect.Intersects(t1BaseRect) && t1FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score3++;
                                t1FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P4

                        case (4):
                            if (flag1Rect.Intersects(t1BaseRect) && t1FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score4++;
                                t1FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P5

                        case (5):
                            if (flag1Rect.Intersects(t1BaseRect) && t1FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score5++;
                                t1FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P6

                        case (6):
                            if (flag1Rect.Intersects(t1BaseRect) && t1FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score6++;
                                t1FlagCarrier = 0;
                            }
                            break;
                        #endregion
                    }
                }

                // A carried team 2 flag that touches team 2's base scores for its carrier in the
                // same way.
                if (t2FlagCarrier != 0)
                {
                    switch (t2FlagCarrier)
                    {
                        #region P1

                        case (1):
                            if (flag2Rect.Intersects(t2BaseRect) && t2FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score1++;
                                t2FlagCarrier = 0;
                            }
                            break;

                        #endregion

                        #region P2

                        case (2):
                            if (flag2Rect.Intersects(t2BaseRect) && t2FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score2++;
                                t2FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P3

                        case (3):
                            if (flag2Rect.Intersects(t2BaseRect) && t2FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score3++;
                                t2FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P4

                        case (4):
                            if (flag2Rect.Intersects(t2BaseRect) && t2FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score4++;
                                t2FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P5

                        case (5):
                            if (flag2Rect.Intersects(t2BaseRect) && t2FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score5++;
                                t2FlagCarrier = 0;
                            }
                            break;
                        #endregion

                        #region P6

                        case (6):
                            if (flag2Rect.Intersects(t2BaseRect) && t2FlagCarrier != 0)
                            {
                                soundBank.GetCue("ScoreSound").Play();
                                score6++;
                                t2FlagCarrier = 0;
                            }
                            break;
                        #endregion
                    }
                }

                #endregion
            }
            // Flag drawing is turned off for every mode other than 3 and 7.
            if (gameType != 3 && gameType != 7)
            {
                drawFlag1 = false;
                drawFlag2 = false;
            }

            #endregion


            #region GameOver checker

             //Checks the gametype and the score limit to see if anyone has won
            if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
            {
                // Team modes 1, 2, 3, 6 and 7 end when either team total reaches scoreLimit.
                // Free-for-all modes 0 and 5 end when any single player's score does.
                if (team1Score >= scoreLimit)
                {
                    gameOver = true;
                }
                else if (team2Score >= scoreLimit)
                {
                    gameOver = true;
                }
            }
            else if (gameType == 0 || gameType == 5)
            {
                //determines if a single player has reached the score limit
                if (score1 >= scoreLimit || score2 >= scoreLimit || score3 >= scoreLimit || score4 >= scoreLimit || score5 >= scoreLimit || score6 >= scoreLimit)
                {
                    gameOver = true;
                }
            }
            else if (gameType == 4)
            {
                // gameType 4 ends when lives run out, and gameType 8 also ends when the planet's
                // health is gone. Neither uses scoreLimit.
                if (livesLeft <= 0)//Checks the lives that the players have left
                {
                    gameOver = true;
                }
            }
            else if (gameType == 8)
            {
                if (planetHealth <= 0 || livesLeft <= 0)//Checks the lives that the players have left
                {
                    gameOver = true;
                }
            }
           //determines if the end game screen will occur

            if (gameOver)//What happens when game is over
            {
                // On the first game-over frame with music on, the game-over cue starts and the
                // match song stops, and gameOverSongPlaying stops this from happening twice.
                // backSongPlaying stays true, so the music block at the top does not restart the
                // match song.
                if (backSongPlaying && musicOn && !gameOverSongPlaying)
                {
                    //play game over song
                    gameOverSong = soundBank.GetCue("gameOver");
                    gameOverSong.Play();
                    gameOverSongPlaying = true;

                    //stop background song
                    gameSong.Stop(AudioStopOptions.Immediate);
                }

                // gameTimeLeft counts down one per frame after the match ends, while the rest of
                // this method, including aliens, explosions and trails, keeps running. When it
                // reaches 0, the state switches to the score screen.
                if (gameTimeLeft > 0)
                    gameTimeLeft--;//If the game is over, it'll decrement the time left until it reaches zero

                else
                {
                    state = Gamestate.ScoreScreen;
                }
            }

            #endregion
        }

        #endregion
    }
}
