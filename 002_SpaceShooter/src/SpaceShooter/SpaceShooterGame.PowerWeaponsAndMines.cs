/*
 * Handles one player's power weapons and bumper abilities, advances the smoke and flame effect on
 * a badly damaged ship, and drops and updates the mines of players 3 and 4, all as parts of the
 * game class that share its fields. FirePowerWeapons reads this update's and the previous update's
 * gamepad state for one GameObject. It spends and refills that object's shieldPercent, and calls
 * per-player fire or mine routines picked by comparing the object with player1 to player4. The
 * pNMineSet methods switch on a free slot in a player's mine pool at the ship's position.
 * pNMineUpdate then blinks, wraps and collides each live mine, applying damage, score, cash,
 * carrier changes and respawns. AlmostDead only advances timers and source rectangles and draws
 * nothing itself.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceShooter
{
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        // If player is almost dead, draw the smoke
        private void AlmostDead(GameObject player)
        {
            // The player's smokeAppearTimer sets how often a new puff starts. When it reaches
            // zero, the first idle Smoke in smokeDeath is reused and the timer is reset; otherwise
            // it counts down by one per call. If every puff is still alive, nothing spawns and the
            // timer stays at or below zero, so a spawn is tried again on the next call.
            if (player.smokeAppearTimer <= 0)
            {
                foreach (Smoke dead in player.smokeDeath)
                {
                    if (!dead.alive)
                    {
                        // Each frame of a puff lasts while smokeTimer counts down from 8, and the
                        // animation loop below already takes one off it in this same call.
                        dead.smokeTimer = 8;
                        // Random.Next excludes the upper bound, so the gap until the next puff is
                        // 45 to 79 calls.
                        player.smokeAppearTimer = rand.Next(45, 80);
                        dead.TextRect.X = 0;

                        // The puff is placed 30 pixels up and left of the matching ship's position
                        // field; a GameObject that is none of player1 to player4 keeps whatever
                        // position that Smoke last had.
                        if (player == player1) dead.position = new Vector2(p1position.X - 30, p1position.Y - 30);
                        else if (player == player2) dead.position = new Vector2(p2position.X - 30, p2position.Y - 30);
                        else if (player == player3) dead.position = new Vector2(p3position.X - 30, p3position.Y - 30);
                        else if (player == player4) dead.position = new Vector2(p4position.X - 30, p4position.Y - 30);

                        dead.alive = true;
                        // Only one puff starts per call, even if several are idle.
                        break;
                    }
                }
            }
            else
                player.smokeAppearTimer--;

            // Each live puff holds a frame until its smokeTimer reaches zero, then moves 60 pixels
            // across the strip and restarts the timer at 8. With the decrement on the other calls,
            // a frame lasts about nine calls.
            foreach (Smoke dead in player.smokeDeath)
            {
                if (dead.smokeTimer <= 0 && dead.alive)
                {
                    dead.smokeTimer = 8;

                    // TextRect.X walks 0, 60, 120, 180, 240, and a puff already on the 240 frame
                    // is retired instead of advanced, so a puff shows for about 45 calls.
                    if (dead.TextRect.X < 240)
                        dead.TextRect.X += 60;      // Draw 5 frames of the texture
                    else
                    {
                        dead.TextRect.X = 0;        // Smoke is now dead (dont draw)
                        dead.alive = false;
                    }
                }
                else if (dead.smokeTimer > 0 && dead.alive)
                    dead.smokeTimer--;
            }

            // Draw the flame
            if (player.flameTimer <= 0)
            {
                // The flame loops for as long as this method keeps being called. Each frame holds
                // for a random 7 to 11 calls, since the upper bound is excluded, and
                // flameTextRect.X cycles 0, 40, 80, 120, 160 and then back to 0.
                player.flameTimer = rand.Next(7, 12);

                if (player.flameTextRect.X < 160)
                    player.flameTextRect.X += 40;      // Draw 5 frames of the texture
                else
                    player.flameTextRect.X = 0;
            }
            else
                player.flameTimer--;
        }

        /// <summary>
        /// Takes one player with that player's current pad, previous pad and previous shield state.
        /// A button counts as a fresh press only when it is down in gamePad and up in prevgamePad.
        /// So the death bullet, the mine drop, the emergency respawn and the start of a shield or
        /// boost trigger once per press, while radial, spread, lightning and a running shield or
        /// boost act on every call the button is held. Every cost comes out of shieldPercent, which
        /// refills by one per call near the end.
        /// </summary>
        private void FirePowerWeapons(GameObject player, GamePadState gamePad, GamePadState prevgamePad, bool pShieldOn)
        {

            #region Super firing special shots - Players 1-4

            // A fresh A press with any super weapon and at least 50 shield enters this branch,
            // even for radial, spread or lightning. Because the next block is an else-if, that
            // call fires none of those weapons and skips their cooldown countdown.
            if (player.superWeapon != 0 &&                              // If player is carrying a super power-up
                gamePad.IsButtonDown(Buttons.A) &&                      // Fireing with A
                prevgamePad.IsButtonUp(Buttons.A) &&                    // And previously did not fire
                player.shieldPercent >= 50)                             // Shield percent is greater then 50% (some weakend shot bullets won't be used)
            {
                // The death bullet needs 200 shield, not just the 50 checked above, so with 50 to
                // 199 shield a fresh A press does nothing.
                if (player.superWeapon == (int)superWeapons.deathBullet && player.shieldPercent >= 200)  // Most Powerful, most shield consuming
                {
                    // Players are told apart by reference comparison, and anything that is not
                    // player1 to player3 is treated as player 4 here.
                    if (player == player1) p1DeathBulletFire();
                    else if (player == player2) p2DeathBulletFire();
                    else if (player == player3) p3DeathBulletFire();
                    else p4DeathBulletFire();

                    // Example: 230 shield leaves 30, and the recharge at the end of this method
                    // brings it to 31.
                    player.shieldPercent -= 200;
                }
                else if (player.superWeapon == (int)superWeapons.mineShot)
                {
                    // Drops a mine at the ship's current position if that player's pool has a free
                    // slot.
                    if (player == player1) p1MineSet();
                    else if (player == player2) p2MineSet();
                    else if (player == player3) p3MineSet();
                    else p4MineSet();

                    // The 50 is taken whether or not the MineSet call found a free mine slot.
                    player.shieldPercent -= 50;
                }
            }

            // Player 1-4 weapon controls (Super power-up shots)
            else if (player.superWeapon != 0)                                               // If player has a super weapon - only these weapons are mapped to other buttons
            {
                #region Radial shot
                // Radial fires while A is held, not only on a fresh press. The firing rate is
                // limited by radialCanAttack, which must be back at zero.
                if (player.superWeapon == (int)superWeapons.radialShot &&
                        player.radialCanAttack == 0 &&                                             // Only shoot if player is allowed to shoot
                        gamePad.IsButtonDown(Buttons.A) &&
                        player.shieldPercent >= 40)
                {
                    if (player == player1) p1RadialFire();
                    else if (player == player2) p2RadialFire();
                    else if (player == player3) p3RadialFire();
                    else p4RadialFire();

                    // The cooldown counts down by one per call at the end of this branch, starting
                    // in this same call. Example: with a maximum of 10 it drops to 9 now, reaches
                    // 0 nine calls later, and the next shot can fire on the tenth call.
                    player.radialCanAttack = player.maxRadialSpreadCanAttack;

                    player.shieldPercent -= 40;
                }
                #endregion

                #region Spread shot
                else if (player.superWeapon == (int)superWeapons.spreadShot &&
                    player.spreadShotCanAttack == 0 &&
                    gamePad.IsButtonDown(Buttons.A) &&
                    player.shieldPercent >= 30)
                {
                    // Spread shot follows the radial pattern: A held, its own spreadShotCanAttack
                    // counter at zero and at least 30 shield, costing 30 per shot.
                    if (player == player1) p1SpreadShotFire();
                    else if (player == player2) p2SpreadShotFire();
                    else if (player == player3) p3SpreadShotFire();
                    else p4SpreadShotFire();

                    // Spread uses the same maxRadialSpreadCanAttack length as radial; only the
                    // counter is its own.
                    player.spreadShotCanAttack = player.maxRadialSpreadCanAttack;

                    player.shieldPercent -= 30;
                }
                #endregion

                #region Lightning Thrower
                // This is a separate if, outside the radial and spread chain. The beam runs while
                // A is held and at least 50 shield remains, and costs 5 per call, a net 4 after
                // the recharge at the end. Once shield falls below 50, the else branch stops the
                // beam even with A still held.
                if (player.superWeapon == (int)superWeapons.lightningThrower &&
                     gamePad.IsButtonDown(Buttons.A) &&
                     player.shieldPercent >= 50)
                {
                    // The beam only starts when that thrower's canShoot is set; when it is false,
                    // shooting keeps its old value and no shield is charged.
                    if (player == player1 && p1LightningThrower.canShoot)
                    {
                        p1LightningThrower.shooting = true;
                        player.shieldPercent -= 5;
                    }
                    else if (player == player2 && p2LightningThrower.canShoot)
                    {
                        p2LightningThrower.shooting = true;
                        player.shieldPercent -= 5;
                    }
                    else if (player == player3 && p3LightningThrower.canShoot)
                    {
                        p3LightningThrower.shooting = true;
                        player.shieldPercent -= 5;
                    }
                    else if (player == player4 && p4LightningThrower.canShoot)
                    {
                        p4LightningThrower.shooting = true;
                        player.shieldPercent -= 5;
                    }
                }
                else            // Else not pressing A, stop the beam
                {
                    // Also reached for every super weapon other than the lightning thrower, so the
                    // matching player's beam flag is cleared on each such call.
                    if (player == player1) p1LightningThrower.shooting = false;
                    else if (player == player2) p2LightningThrower.shooting = false;
                    else if (player == player3) p3LightningThrower.shooting = false;
                    else if (player == player4) p4LightningThrower.shooting = false;
                }
                #endregion

                #region Count down player 1-4 spread and radial shot delay
                // Both cooldowns only tick inside this super-weapon branch. On calls that take the
                // fresh-press branch above, or when the player has no super weapon, they keep
                // their value.
                if (player.radialCanAttack > 0)
                    player.radialCanAttack--;           // RadialShotDelayTime

                if (player.spreadShotCanAttack > 0)
                    player.spreadShotCanAttack--;    
                #endregion
            }
            #endregion

            #region Player 1-4 Left Bumper Controls - Emergency Respawn
            // The three bumper blocks below all read the same button, and LBOption decides which
            // one can act. The shield and boost blocks also reset their own state on every call
            // whose LBOption is set to something else.
            if (gamePad.IsButtonDown(Buttons.LeftShoulder) &&           // In this part, player can respawn/use shield/use boost 
                prevgamePad.IsButtonUp(Buttons.LeftShoulder) &&
                player.shieldPercent >= 200 &&
                player.LBOption == (int)BumperOptions.respawn)
            {
                player.shieldPercent -= 200;         // Use a lot of energy, More than 3 seconds worth of shields (since 1 second ~= 40 shields)

                // For players 1-4
                if (player == player1)
                {
                    // Random.Next excludes the upper bound, so each coordinate lands from 5 to the
                    // viewport size minus 6, e.g. 5 to 1274 on a 1280-wide viewport. Only the
                    // position and the spawn circle fields change here.
                    p1position.X = rand.Next(5, graphics.GraphicsDevice.Viewport.Width - 5);     // Change the position of pship to a random position
                    p1position.Y = rand.Next(5, graphics.GraphicsDevice.Viewport.Height - 5);

                    p1SpawnCirclePos = p1position;      // Update the circle position 
                    // The respawn call itself brings this timer to 2, so the first circle frame
                    // shows for a few calls. The spawn circle section at the end then advances one
                    // frame every 5 calls.
                    p1SpawnCircleRectTimer = 3;                     // Start the animation of drawing the circle
                    p1SpawnCircleRect.X = 0;                         // Restart the frame (optional - can draw from anywhere on the texture)
                }
                else if (player == player2)
                {
                    p2position.X = rand.Next(5, graphics.GraphicsDevice.Viewport.Width - 5);     // Change the position of pship to a random position
                    p2position.Y = rand.Next(5, graphics.GraphicsDevice.Viewport.Height - 5);

                    p2SpawnCirclePos = p2position;      // Update the circle position 
                    p2SpawnCircleRectTimer = 3;                     // Start the animation of drawing the circle
                    p2SpawnCircleRect.X = 0;                         // Restart the frame (optional - can draw from anywhere on the texture)
                }
                else if (player == player3)
                {
                    p3position.X = rand.Next(5, graphics.GraphicsDevice.Viewport.Width - 5);     // Change the position of pship to a random position
                    p3position.Y = rand.Next(5, graphics.GraphicsDevice.Viewport.Height - 5);

                    p3SpawnCirclePos = p3position;      // Update the circle position 
                    p3SpawnCircleRectTimer = 3;                     // Start the animation of drawing the circle
                    p3SpawnCircleRect.X = 0;                         // Restart the frame (optional - can draw from anywhere on the texture)
                }
                else if (player == player4)
                {
                    p4position.X = rand.Next(5, graphics.GraphicsDevice.Viewport.Width - 5);     // Change the position of pship to a random position
                    p4position.Y = rand.Next(5, graphics.GraphicsDevice.Viewport.Height - 5);

                    p4SpawnCirclePos = p4position;      // Update the circle position 
                    p4SpawnCircleRectTimer = 3;                     // Start the animation of drawing the circle
                    p4SpawnCircleRect.X = 0;                         // Restart the frame (optional - can draw from anywhere on the texture)
                }
            }
            #endregion

            #region Player 1-4 Left Bumper Controls - Shield

            // The shield starts on a fresh bumper press with more than 100 shield. After that it
            // stays on while the bumper is held, pShieldOn is true and any shield remains. The
            // caller supplies pShieldOn as the previous state; it is a value parameter, so setting
            // it below does not change the caller's variable.
            if (((gamePad.IsButtonDown(Buttons.LeftShoulder) && prevgamePad.IsButtonUp(Buttons.LeftShoulder) && player.shieldPercent > 100) ||            // Prev is up, and now you hold it down, so first instance ignore checking if pShieldOn = true
                 (gamePad.IsButtonDown(Buttons.LeftShoulder) && pShieldOn != false && player.shieldPercent > 0)) &&                                   // Previously on, check if on every loop, and if shield > 0, then turn shield on
                player.LBOption == (int)BumperOptions.shield)
            {
                if (player.LBOption == (int)BumperOptions.shield)
                {
                    pShieldOn = true;
                    // The drain of 4 per call against a recharge of 1 is a net 3, so starting from
                    // 101 the shield lasts about 34 calls while held. Because holding only needs
                    // shield > 0, the value can end slightly negative: 2 becomes -2, then -1 after
                    // the recharge.
                    player.shieldPercent -= 4;     // Shield consume rate per second = Number of updates Per second (40 when VsyncooL) * shieldConsumption
                
                    if (player == player1)
                    {
                        // The collision rectangle is the shield texture's size, centred on the
                        // ship, and is rebuilt each call so it follows the ship.
                        p1ShieldRect = new Rectangle((int)p1position.X - p1Shield.Width / 2, (int)p1position.Y - p1Shield.Height / 2, p1Shield.Width, p1Shield.Height);
                         p1ShieldOn = true;
                    }
                    else if (player == player2)
                    {
                        p2ShieldRect = new Rectangle((int)p2position.X - p2Shield.Width / 2, (int)p2position.Y - p2Shield.Height / 2, p2Shield.Width, p2Shield.Height);
                         p2ShieldOn = true;
                    }
                    else if (player == player3)
                    {
                        p3ShieldRect = new Rectangle((int)p3position.X - p3Shield.Width / 2, (int)p3position.Y - p3Shield.Height / 2, p3Shield.Width, p3Shield.Height);
                        p3ShieldOn = true;
                    }
                    else if (player == player4)
                    {
                        p4ShieldRect = new Rectangle((int)p4position.X - p4Shield.Width / 2, (int)p4position.Y - p4Shield.Height / 2, p4Shield.Width, p4Shield.Height);
                        p4ShieldOn = true;
                    }
                } 
            }
            else                                                            // Shield is off, turn it off
            {
                if (player == player1)
                {
                    p1ShieldOn = false;
                    // When off, the rectangle is parked centred on (-300, -300) so it cannot
                    // overlap anything on screen. Example: a 64-pixel shield gets X = -300 - 32 =
                    // -332.
                    p1ShieldRect = new Rectangle(-300 - p1Shield.Width / 2, -300 - p1Shield.Height / 2, p1Shield.Width, p1Shield.Height);
                }
                else if (player == player2)
                {
                    p2ShieldOn = false;
                    p2ShieldRect = new Rectangle(-300 - p2Shield.Width / 2, -300 - p2Shield.Height / 2, p2Shield.Width, p2Shield.Height);
                }
                else if (player == player3)
                {
                    p3ShieldOn = false;
                    p3ShieldRect = new Rectangle(-300 - p3Shield.Width / 2, -300 - p3Shield.Height / 2, p3Shield.Width, p3Shield.Height);
                }
                else if (player == player4)
                {
                    p4ShieldOn = false;
                    p4ShieldRect = new Rectangle(-300 - p4Shield.Width / 2, -300 - p4Shield.Height / 2, p4Shield.Width, p4Shield.Height);
                }
            }

            #endregion

            #region Player 1-4 Left Bumper Controls - Boost

            // Player 1-4 boost
            if (((gamePad.IsButtonDown(Buttons.LeftShoulder) && prevgamePad.IsButtonUp(Buttons.LeftShoulder) && player.shieldPercent > 48) ||
                 (gamePad.IsButtonDown(Buttons.LeftShoulder) && player.boostOn == true && player.shieldPercent > 0)) && 
                 player.LBOption == (int)BumperOptions.boost)
            {
                // Boost works like the shield. A fresh press needs more than 48 shield, holding
                // keeps it on while any shield remains, and it drains 4 per call, a net 3 after
                // the recharge. boostOn lives on the GameObject, so unlike the shield it carries
                // over between calls without the caller's help.
                player.boostOn = true;
                player.shieldPercent -= 4;     // Shield consume rate per second = Number of updates Per second (40 when VsyncooL) * shieldConsumption
            }
            else
            {
                // Any call without the bumper held, or with a different LBOption, turns boost off.
                player.boostOn = false;
            }

            #endregion

            #region Player 1-4 Shield Refresh/Recharge Rate

            // The recharge comes after every spend above, so each spend is partly offset in the
            // same call. A value already at maxShieldPercent with nothing spent stays there.
            if (player.shieldPercent < maxShieldPercent)
                player.shieldPercent += 1;               // Recharge 1 per update (40 a second when VsyncOn)

            #endregion

            #region Check if the circle is available to be drawn - ends up being expensive(optimisation) but need to instantiate new assets (emergency respawn)
            // This section runs for all four players on every call, whatever player was passed in,
            // so each circle timer ticks once per call of this method. When a timer is at zero, X
            // moves 300 and the timer restarts at 5. After a respawn X goes 0, 300, ... 1500 and
            // then stops. X must stay a multiple of 300 starting from 0, or it never equals 1500
            // and keeps growing.
            if (p1SpawnCircleRectTimer <= 0 && p1SpawnCircleRect.X != 1500)   // Stop drawing after the last of the 5 circles
            {
                p1SpawnCircleRectTimer = 5;
                p1SpawnCircleRect.X += 300;                                  // Update the frame by 300
            }

            if (p2SpawnCircleRectTimer <= 0 && p2SpawnCircleRect.X != 1500)   // Stop drawing after the last of the 5 circles
            {
                p2SpawnCircleRectTimer = 5;
                p2SpawnCircleRect.X += 300;                                  // Update the frame by 300
            }

            if (p3SpawnCircleRectTimer <= 0 && p3SpawnCircleRect.X != 1500)   // Stop drawing after the last of the 5 circles
            {
                p3SpawnCircleRectTimer = 5;
                p3SpawnCircleRect.X += 300;                                  // Update the frame by 300
            }

            if (p4SpawnCircleRectTimer <= 0 && p4SpawnCircleRect.X != 1500)   // Stop drawing after the last of the 5 circles
            {
                p4SpawnCircleRectTimer = 5;
                p4SpawnCircleRect.X += 300;                                  // Update the frame by 300
            }

            // The countdowns come after the advance checks, so a timer just set to 5 already drops
            // to 4 in the same call. That makes each later frame last exactly 5 calls.
            if (p1SpawnCircleRectTimer > 0)
                p1SpawnCircleRectTimer -= 1;        // Count down

            if (p2SpawnCircleRectTimer > 0)
                p2SpawnCircleRectTimer -= 1;        // Count down   

            if (p3SpawnCircleRectTimer > 0)
                p3SpawnCircleRectTimer -= 1;        // Count down

            if (p4SpawnCircleRectTimer > 0)
                p4SpawnCircleRectTimer -= 1;        // Count down
            #endregion
        }

        #region p1MineSet

        /// <summary>
        /// Reuses the first mine in p1Mine that is neither alive nor still showing its explosion,
        /// so drawExplosion must be back at 0 before a slot can be used again. If every slot is
        /// busy, nothing is placed. Vector2 is a struct, so the mine keeps the drop position while
        /// the ship moves on.
        /// </summary>
        private void p1MineSet()
        {
            foreach (Mines mine in p1Mine)
            {
                if (!mine.alive && mine.drawExplosion == 0)
                {
                    mine.alive = true;
                    mine.position = p1position;

                    // Stopping here places at most one mine per call.
                    break;
                }
            }
        }

        #endregion


        #region p2MineSet

        /// <summary>
        /// p2MineSet, p3MineSet and p4MineSet repeat p1MineSet, each with that player's own mine
        /// pool and position.
        /// </summary>
        private void p2MineSet()
        {
            foreach (Mines mine in p2Mine)
            {
                if (!mine.alive && mine.drawExplosion == 0)
                {
                    mine.alive = true;
                    mine.position = p2position;
                     
                    break;
                }
            }
        }

        #endregion

        #region p3MineSet

        private void p3MineSet()
        {
            foreach (Mines mine in p3Mine)
            {
                if (!mine.alive && mine.drawExplosion == 0)
                {
                    mine.alive = true;
                    mine.position = p3position;
                      
                    break;
                }
            }
        }

        #endregion

        #region p4MineSet

        private void p4MineSet()
        {
            foreach (Mines mine in p4Mine)
            {
                if (!mine.alive && mine.drawExplosion == 0)
                {
                    mine.alive = true;
                    mine.position = p4position;
                    
                    break;
                }
            }
        }

        #endregion

        #region p4MineUpdate

        /// <summary>
        /// Updates player 4's live mines once per call. It blinks the texture, wraps the position
        /// inside the play area, then tests a 32-pixel square against aliens, asteroids, the
        /// shields of players 1 to 3 and ships 1, 2, 3, 5 and 6. A hit kills the mine and sets
        /// drawExplosion to 1, and rewards go to score4 and cash4. Player 4's own ship and shield
        /// are never tested here, so its mines cannot hurt it in this method.
        /// </summary>
        private void p4MineUpdate()
        {
            // Width and Height simplify to screenSizerBRpos.X and screenSizerBRpos.Y because the
            // TL terms cancel, so below they act as right and bottom edge coordinates rather than
            // sizes. Example: TL (20, 10) and BR (1260, 710) give X 20 and Width 1260.
            Rectangle viewportSize = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            
            foreach(Mines mine in p4Mine)
            {
                if (mine.alive == true)
                {
                    #region Change mine texture

                    // textureTimer cycles from 0 to 60. The source frame is X 0 while the timer is
                    // 0 to 30 and X 32 while it is 31 to 60, a blink with a 61-call period.
                    if (mine.textureTimer < 60)
                        mine.textureTimer += 1;
                    else
                        mine.textureTimer = 0;

                    if (mine.textureTimer <= 30)
                        mine.textureRect.X = 0;
                    else
                        mine.textureRect.X = 32;

                    #endregion

                    #region Mine wrap around

                    // With the example edges, a mine at X 1260 or more moves to 20, and one at 20
                    // or less moves to 1260. The Y test uses a strict < at the top, so a mine
                    // exactly on the top edge is not moved.
                    if (mine.position.X >= viewportSize.Width)
                    {
                        mine.position.X = viewportSize.X;
                    }
                    else if (mine.position.X <= viewportSize.X)
                    {
                        mine.position.X = viewportSize.Width;
                    }

                    if (mine.position.Y >= viewportSize.Height)
                    {
                        mine.position.Y = viewportSize.Y;
                    }
                    else if (mine.position.Y < viewportSize.Y)
                    {
                        mine.position.Y = viewportSize.Height;
                    }

                    #endregion

                    #region Mine rectangle collision

                    // The hitbox is built after wrapping, so it uses the wrapped coordinates.
                    Rectangle mineRect = new Rectangle((int)mine.position.X - 16, (int)mine.position.Y - 16, 32, 32);      // Update the mine's rectangle
                   
                    // The loops inside do not check mine.alive again between them. In one call the
                    // same mine can damage one swarm alien, one weak, medium or strong alien, and
                    // one asteroid of each size before it is gone.
                    if (mine.alive)
                    {
                        #region Alien Collision
                        
                        // The break after a hit leaves only this swarm loop; the loops after it
                        // still run.
                        for (int i = 0; i < maxAlienSwarmRect; ++i)                          // Aliens - Check all Aliens all four players
                        {
                            if (alienSwarm[i].alive == true)
                            {
                                if (mineRect.Intersects(alienSwarmRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    // This method only takes health away and pays the reward. A
                                    // kill is counted whenever a hit leaves health at or below
                                    // zero, and swarm aliens pay pointsFromWeak plus one cash.
                                    alienSwarm[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score4 += pointsFromWeak;                               // Increment the score for player 4
                                        cash4 += 1;
                                    }

                                    break;
                                }
                            }
                        }

                        // One index walks the weak, medium and strong arrays together, so each of
                        // those arrays and their rectangle arrays needs at least maxAlienRect
                        // entries. The first hit on any of the three types ends the whole loop.
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive == true)                          // Aliens - Check all Aliens all four players
                            {
                                if (mineRect.Intersects(alienWeakRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienWeak[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienWeak[i].health <= 0)
                                    {
                                        score4 += pointsFromWeak;                               // Increment the score for player 4
                                        cash4 += 1;
                                    }

                                    break;
                                }
                            }

                            // Reached only when the weak alien at this index was not hit.
                            if (alienMedium[i].alive == true)                          // Aliens - Check all Aliens all four players
                            {
                                if (mineRect.Intersects(alienMediumRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienMedium[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienMedium[i].health <= 0)
                                    {
                                        // Medium kills pay pointsFromMedium.
                                        score4 += pointsFromMedium;                               // Increment the score for player 4
                                        cash4 += 1;
                                    }

                                    break;
                                }
                            }

                            if (alienStrong[i].alive == true)                          // Aliens - Check all Aliens all four players
                            {
                                if (mineRect.Intersects(alienStrongRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienStrong[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienStrong[i].health <= 0)
                                    {
                                        // Strong kills pay pointsFromStrong.
                                        score4 += pointsFromStrong;                               // Increment the score for player 4
                                        cash4 += 1;
                                    }

                                    break;
                                }
                            }
                        }
                        
                        #endregion
                        
                        #region Asteroid Collision

                        // Asteroids take mineDamage but give no score or cash here, and each of
                        // the three asteroid loops stops at its first live hit. The rectangle is
                        // tested before alive, so a dead asteroid whose rectangle still overlaps
                        // is passed over.
                        foreach (AsteroidSmall asteroid in asteroidSmall)
                        {
                            if (mineRect.Intersects(asteroid.rectangle))
                            {
                                if (asteroid.alive == true)
                                {
                                    asteroid.health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    break;
                                }
                            }
                        }

                        foreach (AsteroidMedium asteroid in asteroidMedium)
                        {
                            if (mineRect.Intersects(asteroid.rectangle))
                            {
                                if (asteroid.alive == true)
                                {
                                    asteroid.health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    break;
                                }
                            }
                        }

                        foreach (AsteroidBig asteroid in asteroidBig)
                        {
                            if (mineRect.Intersects(asteroid.rectangle))
                            {
                                if (asteroid.alive == true)
                                {
                                    asteroid.health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    break;
                                }
                            }
                        }
                        #endregion
                    }


                    // This chain sits outside the if (mine.alive) block, so a mine that has just
                    // hit an alien or asteroid is still tested here. The shields of players 1 to 3
                    // are checked before any ship and absorb the mine for any team. Every branch
                    // ends with break, which leaves the foreach over p4Mine. Once one mine hits a
                    // shield or ship, the mines after it in the pool skip blinking, wrapping and
                    // collision until the next call.
                    if (mineRect.Intersects(p1ShieldRect) && p1ShieldOn == true)       // If intersect with p1's shield, dont destroy player 1
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        break;
                    }
                    else if (mineRect.Intersects(p2ShieldRect) && p2ShieldOn == true)       // If intersect with p2's shield, dont destroy player 2
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        break;
                    }
                    else if (mineRect.Intersects(p3ShieldRect) && p3ShieldOn == true)       // If intersect with p3's shield, dont destroy player 3
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        break;
                    }
                    else if (mineRect.Intersects(player1Rect) && player1.alive == true &&    // Collision with p1ship - reduce the health
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p4Team != p1Team))  
                    {
                        // A ship is hit when it is alive and either gameType is none of the seven
                        // listed modes or p4Team differs from that ship's team. && binds tighter
                        // than ||, so the mode chain is grouped before the team test.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player1.health -= mineDamage;

                        if (player1.health <= 0)             // If player 1 health is 0, then destroy the player 1, respawn the player
                        {
                            // Deathmatch and team deathmatch give player 4 one point per kill. In
                            // the two nuclear meltdown modes, killing the current carrier moves
                            // currentCarrier to 4 and refills player 4's health to maxHealth.
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score4 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 1)    // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            // One cash per ship kill in every mode, including modes that give no
                            // score for it.
                            cash4 += 1;
                            Respawn(player1);

                            // p1DeathHere must run before p1position is overwritten with p1Start,
                            // or it would get the start point instead of where the ship died.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player2Rect) && player2.alive == true &&   // Collision with p2ship - reduce the health
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p4Team != p2Team))
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player2.health -= mineDamage;

                        if (player2.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score4 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 2)      // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player2);

                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player3Rect) && player3.alive == true &&   // Collision with p3ship - reduce the health
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p4Team != p3Team))
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player3.health -= mineDamage;

                        if (player3.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score4 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 3)      // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player3);

                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player5Rect) && player5.alive == true &&   // Collision with p5ship = reduce the health
                        keyBoardJoined >= 1 &&
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p4Team != p5Team))
                    {
                        // Keyboard player 5 only counts when keyBoardJoined is at least 1, while
                        // player 6 below needs keyBoardJoined to be exactly 2.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player5.health -= mineDamage;

                        if (player5.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score4 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 5)      // Nuclear meltdown for player 1 to 4
                            {
                                // The carrier test reaches players 5 and 6 too, so keyboard
                                // players can lose the carrier role to player 4.
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player5);

                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player6Rect) && player6.alive == true &&   // Collision with p6ship = reduce health
                        keyBoardJoined == 2 &&
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p4Team != p6Team))
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player6.health -= mineDamage;

                        if (player6.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score4 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 6)      // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player6);

                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }
                    #endregion
                }

            }
        }
        #endregion

        #region p3MineUpdate

        /// <summary>
        /// Runs the same update as p4MineUpdate on player 3's pool. Here the shields of players 1,
        /// 2 and 4 and ships 1, 2, 4, 5 and 6 are tested, kills go to score3 and cash3, and a
        /// carrier kill passes the role to 3. Player 3's own ship and shield are never tested.
        /// </summary>
        private void p3MineUpdate()
        {
            // As in p4MineUpdate, Width and Height here equal screenSizerBRpos.X and
            // screenSizerBRpos.Y and serve as the right and bottom edges.
            Rectangle viewportSize = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));

            foreach (Mines mine in p3Mine)
            {
                if (mine.alive == true)
                {
                    #region Change mine texture

                    // Same 61-call blink: frame 0 for timer values 0 to 30, frame 32 for the rest.
                    if (mine.textureTimer < 60)
                        mine.textureTimer += 1;
                    else
                        mine.textureTimer = 0;

                    if (mine.textureTimer <= 30)
                        mine.textureRect.X = 0;
                    else
                        mine.textureRect.X = 32;

                    #endregion

                    #region Mine rectangle collision

                    #region Mine wrap around

                    // Wrapping runs before the hitbox is built, so collisions use the wrapped
                    // position. X wraps on >= right and <= left; Y wraps on >= bottom and a strict
                    // < top.
                    if (mine.position.X >= viewportSize.Width)
                    {
                        mine.position.X = viewportSize.X;
                    }
                    else if (mine.position.X <= viewportSize.X)
                    {
                        mine.position.X = viewportSize.Width;
                    }

                    if (mine.position.Y >= viewportSize.Height)
                    {
                        mine.position.Y = viewportSize.Y;
                    }
                    else if (mine.position.Y < viewportSize.Y)
                    {
                        mine.position.Y = viewportSize.Height;
                    }

                    #endregion

                    // 32 by 32 square centred on the mine.
                    Rectangle mineRect = new Rectangle((int)mine.position.X - 16, (int)mine.position.Y - 16, 32, 32);      // Update the mine's rectangle

                    // As for player 4, the loops below do not check mine.alive again, so one mine
                    // can register one hit per loop in a single call.
                    if (mine.alive)
                    {
                        #region Alien Collision

                        // Swarm kills pay pointsFromWeak and one cash to player 3.
                        for (int i = 0; i < maxAlienSwarmRect; ++i)                          // Aliens - Check all Aliens all four players
                        {
                            if (alienSwarm[i].alive == true)
                            {
                                if (mineRect.Intersects(alienSwarmRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienSwarm[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score3 += pointsFromWeak;                               // Increment the score for player 3
                                        cash3 += 1;
                                    }

                                    break;
                                }
                            }
                        }

                        // The weak, medium and strong arrays are indexed together up to
                        // maxAlienRect, and the first hit on any type ends the loop.
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive == true)                          // Aliens - Check all Aliens all four players
                            {
                                if (mineRect.Intersects(alienWeakRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienWeak[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienWeak[i].health <= 0)
                                    {
                                        score3 += pointsFromWeak;                               // Increment the score for player 3
                                        cash3 += 1;
                                    }

                                    break;
                                }
                            }

                            if (alienMedium[i].alive == true)                          // Aliens - Check all Aliens all four players
                            {
                                if (mineRect.Intersects(alienMediumRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienMedium[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienMedium[i].health <= 0)
                                    {
                                        score3 += pointsFromMedium;                               // Increment the score for player 3
                                        cash3 += 1;
                                    }

                                    break;
                                }
                            }

                            if (alienStrong[i].alive == true)                          // Aliens - Check all Aliens all four players
                            {
                                if (mineRect.Intersects(alienStrongRect[i]))                   // If mine hits alien, health decrement the alien
                                {
                                    alienStrong[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    if (alienStrong[i].health <= 0)
                                    {
                                        score3 += pointsFromStrong;                               // Increment the score for player 3
                                        cash3 += 1;
                                    }

                                    break;
                                }
                            }
                        }

                        #endregion

                        #region Asteroid Collision

                        // Asteroid hits only cost the asteroid health, with no reward to player 3.
                        foreach (AsteroidSmall asteroid in asteroidSmall)
                        {
                            if (mineRect.Intersects(asteroid.rectangle))
                            {
                                if (asteroid.alive == true)
                                {
                                    asteroid.health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    break;
                                }
                            }
                        }

                        foreach (AsteroidMedium asteroid in asteroidMedium)
                        {
                            if (mineRect.Intersects(asteroid.rectangle))
                            {
                                if (asteroid.alive == true)
                                {
                                    asteroid.health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    break;
                                }
                            }
                        }

                        foreach (AsteroidBig asteroid in asteroidBig)
                        {
                            if (mineRect.Intersects(asteroid.rectangle))
                            {
                                if (asteroid.alive == true)
                                {
                                    asteroid.health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;

                                    break;
                                }
                            }
                        }
                        #endregion
                    }

                    // Outside the alive block again: the shields of players 1, 2 and 4 absorb the
                    // mine first, and each branch's break ends the pass over p3Mine for this call.
                    if (mineRect.Intersects(p1ShieldRect) && p1ShieldOn == true)       // If intersect with p1's shield, dont destroy player 1
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        break;
                    }
                    else if (mineRect.Intersects(p2ShieldRect) && p2ShieldOn == true)       // If intersect with p2's shield, dont destroy player 2
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        break;
                    }
                    else if (mineRect.Intersects(p4ShieldRect) && p4ShieldOn == true)       // If intersect with p4's shield, dont destroy player 4
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        break;
                    }
                    else if (mineRect.Intersects(player1Rect) && player1.alive == true &&    // Collision with p1ship - reduce the health
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p3Team != p1Team)) 
                    {
                        // A ship is hit when gameType is none of the seven listed modes, or when
                        // p3Team differs from p1Team.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player1.health -= mineDamage;

                        if (player1.health <= 0)             // If player 1 health is 0, then destroy the player 1, respawn the player
                        {
                            // The deathmatch modes give player 3 a point. In the nuclear meltdown
                            // modes, killing player 1 while it carries moves the role to player 3
                            // and restores player 3's health.
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score3 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 1)    // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player1);

                            // p1DeathHere gets the place of death before p1position is reset to
                            // p1Start.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player2Rect) && player2.alive == true &&   // Collision with p2ship - reduce the health
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p3Team != p2Team)) 
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player2.health -= mineDamage;

                        if (player2.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score3 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 2)      // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player2);

                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player4Rect) && player4.alive == true &&   // Collision with p4ship - reduce the health
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p3Team != p4Team)) 
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        // Player 4 is a target here, while in p4MineUpdate player 3 takes this
                        // place.
                        player4.health -= mineDamage;

                        if (player4.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score3 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 4)      // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player4);

                            // Same order as for the other victims: the death position is passed on
                            // before it is replaced by p4Start.
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player5Rect) && player5.alive == true &&   // Collision with p5ship = reduce the health
                        keyBoardJoined >= 1 &&
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p3Team != p5Team)) 
                    {
                        // Keyboard player 5 needs keyBoardJoined of at least 1, and player 6 below
                        // needs exactly 2.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player5.health -= mineDamage;

                        if (player5.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score3 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 5)      // Nuclear meltdown for player 1 to 4
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player5);

                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    else if (mineRect.Intersects(player6Rect) && player6.alive == true &&   // Collision with p6ship = reduce health
                        keyBoardJoined == 2 &&
                        (gameType != (int)GameTypes.teamDeathmatch && gameType != (int)GameTypes.teamSurvival && gameType != (int)GameTypes.theLongWeekend
                        && gameType != (int)GameTypes.fourCarriers && gameType != (int)GameTypes.teamNuclearMeltDown && gameType != (int)GameTypes.teamTheLongWeekend && gameType != (int)GameTypes.teamFourCarriers ||
                        p3Team != p6Team)) 
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player6.health -= mineDamage;

                        if (player6.health <= 0)
                        {
                            if (gameType == (int)GameTypes.deathmatch || gameType == (int)GameTypes.teamDeathmatch)
                            {
                                score3 += 1;                                            // Award a point to the player that kills the enemy
                            }
                            else if ((gameType == (int)GameTypes.nuclearMeltDown || gameType == (int)GameTypes.teamNuclearMeltDown) && currentCarrier == 6)      // Nuclear meltdown for player 1 to 4
                            {
                                // A kill of carrier 6 hands the role to player 3 with full health.
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            // Cash for a ship kill is paid in every mode, including modes that
                            // award no score.
                            cash3 += 1;
                            Respawn(player6);

                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }
                    #endregion
                }
            }
        }
        #endregion
    }
}
