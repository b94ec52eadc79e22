/*
 * Fires and advances a radial burst weapon. Each fire method launches up to five bullets from one
 * player's MinigunBullet pool, in a ring of directions 72 degrees apart, and p1RadialUpdate moves
 * player one's pool each frame. The two sides meet only through per-bullet fields. Firing needs a
 * bullet that is not alive and is reloaded; it sets the bullet alive and starts its toReloaded
 * countdown. The update counts that down, moves live bullets with screen wraparound, and tests
 * them against aliens, asteroids, raised shields and other players. Hits end the bullet, kills add
 * to score1 and cash1, and an unhit bullet dies when its timeLeft runs low.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs one frame for every bullet in p1Radial. Dead bullets only advance their reload
        /// countdown. Live bullets also move, wrap around the play area, and are tested in order
        /// against swarm aliens, regular aliens, asteroids, the shields of players two to four, and
        /// then players two to six. The first shield or player hit ends the whole method at once.
        /// </summary>
        private void p1RadialUpdate()
        {
            // The width and height terms cancel down to screenSizerBRpos.X and screenSizerBRpos.Y,
            // so Width and Height hold the right and bottom edge coordinates rather than sizes.
            // For example, corners (20,10) and (800,600) give X=20, Y=10, Width=800, Height=600,
            // and the wrap checks below compare positions against those edges.
            Rectangle gameBounds = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));

            
                // Every bullet passes through the reload step, dead or alive, so a bullet that
                // died keeps reloading while it waits to be fired again.
                foreach (MinigunBullet rnstGun in p1Radial)
                {
                    // The countdown is started by p1RadialFire at reloadTime. With a reloadTime of
                    // 10, nine updates bring it from 10 down to 1, and the tenth sets reloaded.
                    // After that it stays at 1, so reloaded is simply set true again each frame
                    // until the next firing.
                    if (rnstGun.toReloaded > 1) //if reloading, reloads over time
                        rnstGun.toReloaded--;
                    else if (rnstGun.toReloaded == 1)//counts down to 1 so bullet wont fire for a frame till it counts down to 1, but instead the bullet is set to reload, this allows the 0 check to be priority
                        rnstGun.reloaded = true; //makes gun readable to fire
                    // Dead bullets skip movement, collision and aging entirely.
                    if (rnstGun.alive) //if its alive it moves
                    {
                        rnstGun.position.X += rnstGun.velocity.X;
                        // Y is subtracted because screen Y grows downward. The fire methods put
                        // cos(rotation) in velocity.Y, so a rotation of 0 gives velocity (0,
                        // speed) and the bullet travels up the screen.
                        rnstGun.position.Y -= rnstGun.velocity.Y;
                        // A bullet that passes the right edge reappears at the left edge X, and
                        // one at or past the left edge reappears at the right edge.
                        if (rnstGun.position.X >= gameBounds.Width) //checks for porthole screen
                        {
                            rnstGun.position.X = gameBounds.X;
                        }
                        else if (rnstGun.position.X <= gameBounds.X)
                        {
                            rnstGun.position.X = gameBounds.Width;
                        }
                        // Vertical wrapping works the same way, from the bottom edge to the top
                        // edge Y and back. The top test is strict, so a bullet sitting exactly on
                        // the top edge is not moved.
                        if (rnstGun.position.Y >= gameBounds.Height)
                        {
                            rnstGun.position.Y = gameBounds.Y;
                        }
                        else if (rnstGun.position.Y < gameBounds.Y)
                        {
                            rnstGun.position.Y = gameBounds.Height;
                        }
                        // The hit box is built after wrapping, so every test this frame uses the
                        // wrapped position, truncated to whole pixels and sized to the bullet
                        // sprite.
                        Rectangle temp = new Rectangle((int)rnstGun.position.X, (int)rnstGun.position.Y, rnstGun.sprite.Width, rnstGun.sprite.Height);
                        if (rnstGun.alive)
                        {
                            // Only live swarm aliens are tested. The loop stops at the first one
                            // overlapped, so a bullet damages at most one swarm alien.
                            for (int i = 0; i < maxAlienSwarmRect; i++) //bullet collide with the swarm
                                if (alienSwarm[i].alive)
                                {
                                    if (temp.Intersects(alienSwarmRect[i]))
                                    {
                                        alienSwarm[i].health -= MinigunDamage;
                                        rnstGun.alive = false;
                                        // Resetting timeLeft to life on every hit means the
                                        // bullet's next firing starts with a full lifetime.
                                        rnstGun.timeLeft = rnstGun.life;
                                        if (alienSwarm[i].health <= 0)
                                        {
                                            // The award is given when the hit leaves health at
                                            // zero or below. A swarm kill earns the same points as
                                            // a weak alien, plus one cash.
                                            score1 += pointsFromWeak;
                                            cash1 += 1;
                                            break;
                                        }
                                        break;
                                    }
                                }
                            // The weak, medium and strong arrays share index i and the bound
                            // maxAlienRect, so each index tests weak, then medium, then strong.
                            // Any hit breaks out of the whole loop, so one bullet damages at most
                            // one regular alien here.
                            for (int i = 0; i < maxAlienRect; i++)//bullet collide with regular aliens
                            {
                                if (alienWeak[i].alive)
                                {
                                    if (temp.Intersects(alienWeakRect[i]))
                                    {
                                        alienWeak[i].health -= MinigunDamage;
                                        rnstGun.alive = false;
                                        rnstGun.timeLeft = rnstGun.life;
                                        if (alienWeak[i].health <= 0)
                                        {
                                            score1 += pointsFromWeak;
                                            cash1 += 1;
                                            break;
                                        }
                                        break;
                                    }
                                }
                                if (alienMedium[i].alive)
                                {
                                    if (temp.Intersects(alienMediumRect[i]))
                                    {
                                        alienMedium[i].health -= MinigunDamage;
                                        rnstGun.alive = false;
                                        rnstGun.timeLeft = rnstGun.life;
                                        if (alienMedium[i].health <= 0)
                                        {
                                            // Each tier scores its own points value, but every
                                            // kill adds exactly one cash.
                                            score1 += pointsFromMedium;
                                            cash1 += 1;
                                            break;
                                        }
                                        break;
                                    }
                                }
                                if (alienStrong[i].alive)
                                {
                                    if (temp.Intersects(alienStrongRect[i]))
                                    {
                                        alienStrong[i].health -= MinigunDamage;
                                        rnstGun.alive = false;
                                        rnstGun.timeLeft = rnstGun.life;
                                        if (alienStrong[i].health <= 0)
                                        {
                                            score1 += pointsFromStrong;
                                            cash1 += 1;
                                            break;
                                        }
                                        break;
                                    }
                                }
                            }
                            // The three asteroid lists are each searched separately and each stops
                            // at its first hit. Asteroids take a flat 10 damage instead of
                            // MinigunDamage, and hitting them earns no score or cash.
                            foreach (AsteroidSmall a in asteroidSmall) //bullet collide with asteroids
                            {
                                // The overlap is tested before the alive flag, so a dead
                                // asteroid's rectangle can overlap the bullet without stopping it.
                                if (temp.Intersects(a.rectangle))
                                    if (a.alive)
                                    {
                                        a.health -= 10;
                                        rnstGun.alive = false;
                                        rnstGun.timeLeft = rnstGun.life;
                                        break;
                                    }
                            }
                            foreach (AsteroidMedium a in asteroidMedium)
                            {
                                if (temp.Intersects(a.rectangle))
                                    if (a.alive)
                                    {
                                        a.health -= 10;
                                        rnstGun.alive = false;
                                        rnstGun.timeLeft = rnstGun.life;
                                        break;
                                    }
                            }
                            foreach (AsteroidBig a in asteroidBig)
                            {
                                if (temp.Intersects(a.rectangle))
                                    if (a.alive)
                                    {
                                        a.health -= 10;
                                        rnstGun.alive = false;
                                        rnstGun.timeLeft = rnstGun.life;
                                        break;
                                    }
                            }
                        }
                        // Only the shields of players two to four are tested, and only while they
                        // are switched on. The if/else chain means a bullet is stopped by at most
                        // one shield or player per frame.
                        if ((temp.Intersects(p2ShieldRect) && p2ShieldOn)) 
                        {//bullet is stopped by a raised shield
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            // The return leaves p1RadialUpdate entirely, so any bullets after this
                            // one in p1Radial are not moved or aged this frame.
                            return;
                        }
                        else if (temp.Intersects(p3ShieldRect) && p3ShieldOn)
                        {
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            return;
                        }
                        else if (temp.Intersects(p4ShieldRect) && p4ShieldOn)
                        {
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            return;
                        }
                        else if (temp.Intersects(player2Rect) && player2.alive && (!(gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) || p1Team != p2Team)) 
                            //collides with player2 but first checks if gametype is versus, then sees if the teams are different
                        {
                            // Reached when the bullet overlaps a live player two and the hit is
                            // allowed. In gameType 1, 2, 3, 4, 6, 7 or 8 it counts only if p1Team
                            // differs from p2Team; in any other gameType every hit counts.
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            player2.health -= MinigunDamage;
                            // Kill handling. It runs only on the hit that takes health to zero or
                            // below, because the player is respawned straight after.
                            if (player2.health <= 0)
                            {
                                // Only gameType 0 and 1 add a point to score1 for a player kill.
                                if (gameType == 0 || gameType == 1)
                                {
                                    score1++;
                                }
                                else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                                {
                                    // In gameType 5 or 6, killing the current carrier passes the
                                    // carrier role to player one and refills player one's health
                                    // to maxHealth.
                                    currentCarrier = 1;
                                    player1.health = player1.maxHealth;
                                }
                                // Cash is awarded for every player kill, whatever the gameType.
                                cash1++;
                                Respawn(player2);
                                // p2DeathHere must run before p2position is overwritten, because
                                // it is handed the position where the player died.
                                p2DeathHere(p2position);
                                p2position = p2Start;
                            }
                            // The method returns whether or not the hit killed, so the remaining
                            // bullets skip this frame, as with the shields.
                            return;
                        }
                        else if (temp.Intersects(player3Rect) && player3.alive && (!(gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) || p1Team != p3Team))
                        {
                            // Player three follows the same rules as player two, using p3Team and
                            // carrier number 3.
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            player3.health -= MinigunDamage;
                            if (player3.health <= 0)
                            {
                                if (gameType == 0 || gameType == 1)
                                {
                                    score1++;
                                }
                                else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                                {
                                    currentCarrier = 1;
                                    player1.health = player1.maxHealth;
                                }
                                cash1++;
                                Respawn(player3);
                                p3DeathHere(p3position);
                                p3position = p3Start;
                            }
                            return;
                        }
                        else if (temp.Intersects(player4Rect) && player4.alive && (!(gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) || p1Team != p4Team))
                        {
                            // Player four follows the same rules, using p4Team and carrier number
                            // 4.
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            player4.health -= MinigunDamage;
                            if (player4.health <= 0)
                            {
                                if (gameType == 0 || gameType == 1)
                                {
                                    score1++;
                                }
                                else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                                {
                                    currentCarrier = 1;
                                    player1.health = player1.maxHealth;
                                }
                                cash1++;
                                Respawn(player4);
                                p4DeathHere(p4position);
                                p4position = p4Start;
                            }
                            return;
                        }
                        else if (temp.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && (!(gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) || p1Team != p5Team))
                        {
                            // Player five can only be hit when keyBoardJoined is at least 1.
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            player5.health -= MinigunDamage;
                            if (player5.health <= 0)
                            {
                                if (gameType == 0 || gameType == 1)
                                {
                                    score1++;
                                }
                                else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                                {
                                    currentCarrier = 1;
                                    player1.health = player1.maxHealth;
                                }
                                cash1++;
                                Respawn(player5);
                                p5DeathHere(p5position);
                                p5position = p5Start;
                            }
                            return;
                        }
                        else if (temp.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && (!(gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) || p1Team != p6Team))
                        {
                            // Player six can only be hit when keyBoardJoined is exactly 2.
                            rnstGun.alive = false;
                            rnstGun.timeLeft = rnstGun.life;
                            player6.health -= MinigunDamage;
                            if (player6.health <= 0)
                            {
                                if (gameType == 0 || gameType == 1)
                                {
                                    score1++;
                                }
                                else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                                {
                                    currentCarrier = 1;
                                    player1.health = player1.maxHealth;
                                }
                                cash1++;
                                Respawn(player6);
                                p6DeathHere(p6position);
                                p6position = p6Start;
                            }
                            return;
                        }
                        else //if bullet doesn't collide, counts down to time
                        {
                            // A bullet ages only on frames where it hit no shield and no player.
                            rnstGun.timeLeft--;
                            // The bullet dies once timeLeft reaches 15, not 0. For example,
                            // starting from 60 it survives 45 updates: the 45th brings it to 15
                            // and kills it, and timeLeft is then set back to life.
                            if (rnstGun.timeLeft - 15 <= 0) //bullet dies once its time runs low
                            {
                                rnstGun.alive = false;
                                rnstGun.timeLeft = rnstGun.life;
                            }
                        }
                    }

                }
            }
        
        /// <summary>
        /// Launches one radial burst for player four from the p4Radial pool, at the player's
        /// position, using the same ring pattern as the other fire methods.
        /// </summary>
        private void p4RadialFire()
        {
            // firedLimit counts the bullets launched so far, and its value also picks the
            // direction of the next bullet.
            int firedLimit = 0;
            // The pool is scanned from index 0 up. It stops after five launches or at the end of
            // the pool. If fewer than five bullets are ready, the burst has fewer bullets and the
            // later directions are the ones left out.
            for (int numGun = 0; numGun < maxRadial && firedLimit < 5; numGun++) //for loop so it doesn't auto call every single bullet
            {
                // A slot is usable only if it is not in flight and its reload countdown in the
                // update has finished.
                if (!p4Radial[numGun].alive && p4Radial[numGun].reloaded)
                {
                    if (firedLimit == 0) //plays sound with the first one allows radials to have no sound time if first bullet is collid
                        soundBank.PlayCue("Minigun1");
                    // Every bullet in the burst starts at the same point, the player's current
                    // position.
                    p4Radial[numGun].position = p4position;
                    p4Radial[numGun].alive = true;
                    // This starts the countdown that the update loop runs down before reloaded is
                    // set again.
                    p4Radial[numGun].toReloaded = p4Radial[numGun].reloadTime;
                    p4Radial[numGun].reloaded = false;
                    // The rotation stored is the player's facing for every bullet in the burst.
                    // The per-bullet spread lives only in velocity.
                    p4Radial[numGun].rotation = player4.rotation;
                    // Bullet k is turned by k times 72 degrees below the player's rotation, and
                    // five steps of 72 make a full 360-degree ring. With rotation 0, bullet 0
                    // moves straight up. Bullet 1 uses -72 degrees: sin is about -0.951 and cos
                    // about 0.309, so it moves left and slightly up, given how the update applies
                    // Y.
                    if (firedLimit == 0)
                        p4Radial[numGun].velocity = new Vector2((float)(Math.Sin(p4Radial[numGun].rotation) * minigunSpeed), (float)(Math.Cos(p4Radial[numGun].rotation) * minigunSpeed));
                    else if (firedLimit == 1)
                        p4Radial[numGun].velocity = new Vector2((float)((Math.Sin(p4Radial[numGun].rotation - MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p4Radial[numGun].rotation - MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 2)
                        p4Radial[numGun].velocity = new Vector2((float)((Math.Sin(p4Radial[numGun].rotation - 2 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p4Radial[numGun].rotation - 2 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 3)
                        p4Radial[numGun].velocity = new Vector2((float)((Math.Sin(p4Radial[numGun].rotation - 3 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p4Radial[numGun].rotation - 3 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 4)
                        p4Radial[numGun].velocity = new Vector2((float)((Math.Sin(p4Radial[numGun].rotation - 4 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p4Radial[numGun].rotation - 4 * MathHelper.ToRadians(72)) * minigunSpeed));
                    // Incremented only when a bullet actually launches, so skipped slots do not
                    // use up a direction.
                    firedLimit++;
                }
            }
        }
        /// <summary>
        /// Same burst as p4RadialFire, drawing from p3Radial and starting at p3position with
        /// player3's rotation.
        /// </summary>
        private void p3RadialFire()
        {
            int firedLimit = 0;
            for (int numGun = 0; numGun < maxRadial && firedLimit < 5; numGun++)
            {
                if (!p3Radial[numGun].alive && p3Radial[numGun].reloaded)
                {
                    if (firedLimit == 0)
                        soundBank.PlayCue("Minigun1");
                    p3Radial[numGun].position = p3position;
                    p3Radial[numGun].alive = true;
                    p3Radial[numGun].toReloaded = p3Radial[numGun].reloadTime;
                    p3Radial[numGun].reloaded = false;
                    p3Radial[numGun].rotation = player3.rotation;
                    if (firedLimit == 0)
                        p3Radial[numGun].velocity = new Vector2((float)(Math.Sin(p3Radial[numGun].rotation) * minigunSpeed), (float)(Math.Cos(p3Radial[numGun].rotation) * minigunSpeed));
                    else if (firedLimit == 1)
                        p3Radial[numGun].velocity = new Vector2((float)((Math.Sin(p3Radial[numGun].rotation - MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p3Radial[numGun].rotation - MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 2)
                        p3Radial[numGun].velocity = new Vector2((float)((Math.Sin(p3Radial[numGun].rotation - 2 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p3Radial[numGun].rotation - 2 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 3)
                        p3Radial[numGun].velocity = new Vector2((float)((Math.Sin(p3Radial[numGun].rotation - 3 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p3Radial[numGun].rotation - 3 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 4)
                        p3Radial[numGun].velocity = new Vector2((float)((Math.Sin(p3Radial[numGun].rotation - 4 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p3Radial[numGun].rotation - 4 * MathHelper.ToRadians(72)) * minigunSpeed));
                    firedLimit++;
                }
            }
        }
        /// <summary>
        /// Same burst as p4RadialFire, drawing from p2Radial and starting at p2position with
        /// player2's rotation.
        /// </summary>
        private void p2RadialFire()
        {
            int firedLimit = 0;
            for (int numGun = 0; numGun < maxRadial && firedLimit < 5; numGun++)
            {
                if (!p2Radial[numGun].alive && p2Radial[numGun].reloaded)
                {
                    if (firedLimit == 0)
                        soundBank.PlayCue("Minigun1");
                    p2Radial[numGun].position = p2position;
                    p2Radial[numGun].alive = true;
                    p2Radial[numGun].toReloaded = p2Radial[numGun].reloadTime;
                    p2Radial[numGun].reloaded = false;
                    p2Radial[numGun].rotation = player2.rotation;
                    if (firedLimit == 0)
                        p2Radial[numGun].velocity = new Vector2((float)(Math.Sin(p2Radial[numGun].rotation) * minigunSpeed), (float)(Math.Cos(p2Radial[numGun].rotation) * minigunSpeed));
                    else if (firedLimit == 1)
                        p2Radial[numGun].velocity = new Vector2((float)((Math.Sin(p2Radial[numGun].rotation - MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p2Radial[numGun].rotation - MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 2)
                        p2Radial[numGun].velocity = new Vector2((float)((Math.Sin(p2Radial[numGun].rotation - 2 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p2Radial[numGun].rotation - 2 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 3)
                        p2Radial[numGun].velocity = new Vector2((float)((Math.Sin(p2Radial[numGun].rotation - 3 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p2Radial[numGun].rotation - 3 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 4)
                        p2Radial[numGun].velocity = new Vector2((float)((Math.Sin(p2Radial[numGun].rotation - 4 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p2Radial[numGun].rotation - 4 * MathHelper.ToRadians(72)) * minigunSpeed));
                    firedLimit++;
                }
            }
        }
        /// <summary>
        /// Same burst drawing from p1Radial, the pool that p1RadialUpdate moves and reloads. A slot
        /// is only ready again after that update has run its toReloaded countdown.
        /// </summary>
        private void p1RadialFire()
        {
            int firedLimit = 0;
            for (int numGun = 0; numGun < maxRadial && firedLimit < 5; numGun++)
            {
                if (!p1Radial[numGun].alive && p1Radial[numGun].reloaded)
                {
                    if (firedLimit == 0)
                        soundBank.PlayCue("Minigun1");
                    // The bullet starts at player one's position, which is also where player one's
                    // burst is centred.
                    p1Radial[numGun].position = p1position;
                    p1Radial[numGun].alive = true;
                    p1Radial[numGun].toReloaded = p1Radial[numGun].reloadTime;
                    p1Radial[numGun].reloaded = false;
                    p1Radial[numGun].rotation = player1.rotation;
                    if (firedLimit == 0)
                        p1Radial[numGun].velocity = new Vector2((float)(Math.Sin(p1Radial[numGun].rotation) * minigunSpeed), (float)(Math.Cos(p1Radial[numGun].rotation) * minigunSpeed));
                    else if (firedLimit == 1)
                        p1Radial[numGun].velocity = new Vector2((float)((Math.Sin(p1Radial[numGun].rotation - MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p1Radial[numGun].rotation - MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 2)
                        p1Radial[numGun].velocity = new Vector2((float)((Math.Sin(p1Radial[numGun].rotation - 2 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p1Radial[numGun].rotation - 2 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 3)
                        p1Radial[numGun].velocity = new Vector2((float)((Math.Sin(p1Radial[numGun].rotation - 3 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p1Radial[numGun].rotation - 3 * MathHelper.ToRadians(72)) * minigunSpeed));
                    else if (firedLimit == 4)
                        p1Radial[numGun].velocity = new Vector2((float)((Math.Sin(p1Radial[numGun].rotation - 4 * MathHelper.ToRadians(72))) * minigunSpeed), (float)(Math.Cos(p1Radial[numGun].rotation - 4 * MathHelper.ToRadians(72)) * minigunSpeed));
                    firedLimit++;
                }
            }
        }
    }
}
