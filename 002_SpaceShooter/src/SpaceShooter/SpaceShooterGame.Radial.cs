using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceShooter
{
    public partial class SpaceShooterGame : Game
    {
        /// <summary>
        /// This function resets all the dead bullets to alive, their new location, and starts the reload timer
        /// </summary>
        void p1SpreadShotFire()
        {
            int count = 0;
            // At most three shots fire per call. The loop stops once count reaches 3. If fewer
            // than three slots are both dead and reloaded, only that many shots fire, and none
            // fire if no slot qualifies.
            for (int i = 0; i < maxSpreadShot && count < 3; i++)
            {
                // A slot is reused only when it is dead and its reload has finished. A bullet that
                // has just died still waits for its own toReloaded countdown before it can fire
                // again.
                if (!p1SpreadShot[i].alive && p1SpreadShot[i].reloaded)
                {
                    //Play once
                    if(count == 0)
                        soundBank.PlayCue("Minigun1");
                    //Set spawn location
                    p1SpreadShot[i].position = p1position;

                    //make it active
                    p1SpreadShot[i].alive = true;
                    //start reload
                    p1SpreadShot[i].toReloaded = p1SpreadShot[i].reloadTime;
                    //set it to unloaded
                    p1SpreadShot[i].reloaded = false;
                    //Find appropriate velocities for 3 spreads using the ship rotation + the angle thats constant
                    p1SpreadShot[i].rotation = player1.rotation;
                    // The three shots leave at the ship's rotation and at 0.1π radians (18
                    // degrees) either side of it. Sin feeds X and Cos feeds Y, so at rotation 0
                    // the first shot gets velocity (0, minigunSpeed). The update subtracts Y, so
                    // that shot travels up the screen.
                    if(count == 0)
                        p1SpreadShot[i].velocity = new Vector2((float)Math.Sin(p1SpreadShot[i].rotation) * minigunSpeed, (float)Math.Cos(p1SpreadShot[i].rotation) * minigunSpeed);
                    else if (count == 1)
                        p1SpreadShot[i].velocity = new Vector2((float)Math.Sin(p1SpreadShot[i].rotation - .1 *Math.PI) * minigunSpeed, (float)Math.Cos(p1SpreadShot[i].rotation -.1 * Math.PI) * minigunSpeed);
                    else if (count == 2)
                        p1SpreadShot[i].velocity = new Vector2((float)Math.Sin(p1SpreadShot[i].rotation + .1  * Math.PI) * minigunSpeed, (float)Math.Cos(p1SpreadShot[i].rotation + .1 * Math.PI) * minigunSpeed);
                    //for loop for loading the bullets and counter for number of loaded bullets
                    count++;
                }
            }
        }

/*
 * 
 *  P3 RADIAL UPDATE
 * 
 * 
 * 
 * */
        void p3RadialUpdate()
        {
            //Screen sizer for wrap around
            Rectangle screenSizerRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            //Update all alive bullets to go in the direction of their initial rays
            foreach (MinigunBullet player3Bullet in p3Radial)
            {
                //Reload Code
                if (player3Bullet.toReloaded > 1)
                    player3Bullet.toReloaded--;
                else if (player3Bullet.toReloaded == 1)
                    player3Bullet.reloaded = true;

                //If its alive then update its position using its velocity 
                if (player3Bullet.alive)
                {
                    // The Y velocity is subtracted rather than added because it was built from Cos
                    // of the rotation, which is positive when the ship faces up. Screen Y grows
                    // downward.
                    player3Bullet.position.X += player3Bullet.velocity.X;
                    player3Bullet.position.Y -= player3Bullet.velocity.Y;
                    //Wrap around
                    if (player3Bullet.position.X >= screenSizerRect.Width)
                        player3Bullet.position.X = screenSizerRect.X;
                    else if (player3Bullet.position.X <= screenSizerRect.X)
                        player3Bullet.position.X = screenSizerRect.Width;

                    // screenSizerRect.Width works out to screenSizerBRpos.X and Height to
                    // screenSizerBRpos.Y, because the TL term is subtracted and added back. These
                    // compares therefore use them as the right and bottom edge coordinates. For
                    // example, TL (40, 30) and BR (1240, 690) give Width 1240 and Height 690.
                    if (player3Bullet.position.Y >= screenSizerRect.Height)
                        player3Bullet.position.Y = screenSizerRect.Y;
                    else if (player3Bullet.position.Y < screenSizerRect.Y)
                        player3Bullet.position.Y = screenSizerRect.Height;
                    //Set a rect area for collision detection
                    Rectangle player3BulletRect = new Rectangle((int)player3Bullet.position.X, (int)player3Bullet.position.Y, player3Bullet.sprite.Width, player3Bullet.sprite.Height);
                    //Test to see if this rectangle intersects with any rectangles of the alien arrays
                    if (player3Bullet.alive)
                    {
                        // The bullet's alive flag is checked once before all the alien and
                        // asteroid loops. A break only leaves the loop it is in, so later loops
                        // still run their tests in the same frame.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive)
                            {
                                //If it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                                if (player3BulletRect.Intersects(alienSwarmRect[i]))
                                {
                                    // Score and cash are awarded only when this hit takes the
                                    // alien to zero or below. Swarm aliens pay pointsFromWeak, the
                                    // same rate as weak aliens.
                                    alienSwarm[i].health -= MinigunDamage;
                                    player3Bullet.alive = false;
                                    // timeLeft goes back to life whenever a bullet is deactivated,
                                    // so the next firing of this slot starts with a full lifetime.
                                    player3Bullet.timeLeft = player3Bullet.life;
                                    if(alienSwarm[i].health <= 0)
                                    {
                                        score3 = score3 + pointsFromWeak;
                                        cash3 = cash3 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                        }
                        //test for the rest of the aliens in a similar manner as the swarm aliens
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            // One index walks the weak, medium and strong arrays together, so all
                            // three must hold at least maxAlienRect entries.
                            if (alienWeak[i].alive)
                            {
                                if (player3BulletRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    player3Bullet.alive = false;
                                    player3Bullet.timeLeft = player3Bullet.life;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score3 = score3 + pointsFromWeak;
                                        cash3 = cash3 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                            if (alienMedium[i].alive)
                            {
                                if (player3BulletRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    player3Bullet.alive = false;
                                    player3Bullet.timeLeft = player3Bullet.life;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        score3 = score3 + pointsFromMedium;
                                        cash3 = cash3 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                            if (alienStrong[i].alive)
                            {
                                if (player3BulletRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    player3Bullet.alive = false;
                                    player3Bullet.timeLeft = player3Bullet.life;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        score3 = score3 + pointsFromStrong;
                                        cash3 = cash3 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                        }
                        //Test for the small asteroids
                        foreach (AsteroidSmall aster in asteroidSmall)
                        {
                            //If it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player3BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                // Every asteroid size takes a flat 10 damage per shot, not
                                // MinigunDamage, and asteroid hits give no score or cash here.
                                aster.health -= 10;
                                player3Bullet.alive = false;
                                player3Bullet.timeLeft = player3Bullet.life;
                                break;
                            }
                        }
                        //mediums
                        foreach (AsteroidMedium aster in asteroidMedium)
                        {
                            //If it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player3BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                aster.health -= 10;
                                player3Bullet.alive = false;
                                player3Bullet.timeLeft = player3Bullet.life;
                                break;
                            }
                        }
                        //bigs
                        foreach (AsteroidBig aster in asteroidBig)
                        {
                            //If it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player3BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                aster.health -= 10;
                                player3Bullet.alive = false;
                                player3Bullet.timeLeft = player3Bullet.life;
                                break;
                            }
                        }
                    }
                    
                    //Test for shield rect
                    if (player3BulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        // A raised shield absorbs the bullet whatever team its owner is on. Player
                        // 3's own shield is not tested, so player 3's bullets pass through it.
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        break;
                    }
                    if (player3BulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        break;
                    }
                    if (player3BulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        break;
                    }

                    //test for players and reset bullet and player, if another collison occurs then call player "death" to reset their position and play an explostion
                    if (player3BulletRect.Intersects(player1Rect) && player1.alive && !(gameType > 0 && gameType < 5 && p3Team == p1Team) &&!(gameType > 5 && gameType < 9 && p3Team == p1Team))
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        // Player damage uses MinigunDamage, the same value as alien damage.
                        player1.health -= MinigunDamage;
                        if (player1.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // In gameType 5 and 6, killing the current carrier hands the
                                // carrier role to the shooter. The new carrier is healed to full.
                                // Kills of non-carriers leave the role where it is.
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;//heal new carrier  
                            }
                            // Cash is paid for every player kill in every mode, unlike score.
                            cash3++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    if (player3BulletRect.Intersects(player2Rect) && player2.alive && !(gameType > 0 && gameType < 5 && p3Team == p2Team) && !(gameType > 5 && gameType < 9 && p3Team == p2Team))
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        player2.health -= MinigunDamage;
                        if (player2.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;//heal new carrier  
                            }
                            cash3++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        break;
                    }
                    if (player3BulletRect.Intersects(player4Rect) && player4.alive && !(gameType > 0 && gameType < 5 && p3Team == p4Team) && !(gameType > 5 && gameType < 9 && p3Team == p4Team))
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        player4.health -= MinigunDamage;
                        if (player4.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;//heal new carrier  
                            }
                            cash3++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        break;
                    }
                    // Player 5 exists only when at least one keyboard player has joined, so
                    // keyBoardJoined >= 1 must hold before its rectangle counts.
                    if (player3BulletRect.Intersects(player5Rect) && keyBoardJoined >= 1 && player5.alive && !(gameType > 0 && gameType < 5 && p3Team == p5Team) && !(gameType > 5 && gameType < 9 && p3Team == p5Team))
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;//heal new carrier  
                            }
                            cash3++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    // Player 6 is tested only when keyBoardJoined is exactly 2.
                    if (player3BulletRect.Intersects(player6Rect) && keyBoardJoined == 2 && player6.alive && !(gameType > 0 && gameType < 5 && p3Team == p6Team) && !(gameType > 5 && gameType < 9 && p3Team == p6Team))
                    {
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;//heal new carrier  
                            }
                            cash3++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }
                    //Decrement lifetime of bullet
                    player3Bullet.timeLeft--;
                    //Check if bullet has gone through its lifetime and then set it to dead as a reset
                    if (player3Bullet.timeLeft <= 15)
                    {
                        // Resetting timeLeft here keeps the rule that every dead bullet holds a
                        // full lifetime, ready for its next firing.
                        player3Bullet.alive = false;
                        player3Bullet.timeLeft = player3Bullet.life;
                    }
                }
            }
        }
/*
 * 
 * 
 *  P2 RADIAL UPDATE
 * 
 *  
 * */
        void p2RadialUpdate()
        {
            //Screen sizer for wrap around
            Rectangle screenSizerRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            //Update all alive bullets to go in the direction of their initial rays
            foreach (MinigunBullet player2Bullet in p2Radial)
            {
                //Reload Code
                if (player2Bullet.toReloaded > 1)
                    player2Bullet.toReloaded--;
                else if (player2Bullet.toReloaded == 1)
                    player2Bullet.reloaded = true;

                //if its alive then update its position using its velocity 
                if (player2Bullet.alive)
                {
                    // The Y velocity is subtracted because it came from Cos of the firing
                    // rotation, and screen Y grows downward.
                    player2Bullet.position.X += player2Bullet.velocity.X;
                    player2Bullet.position.Y -= player2Bullet.velocity.Y;
                    //Wrap around
                    if (player2Bullet.position.X >= screenSizerRect.Width)
                        player2Bullet.position.X = screenSizerRect.X;
                    else if (player2Bullet.position.X <= screenSizerRect.X)
                        player2Bullet.position.X = screenSizerRect.Width;

                    // Width and Height equal the bottom-right coordinates here, so they act as
                    // edges rather than sizes. A bullet that leaves one side reappears on the
                    // opposite edge.
                    if (player2Bullet.position.Y >= screenSizerRect.Height)
                        player2Bullet.position.Y = screenSizerRect.Y;
                    else if (player2Bullet.position.Y < screenSizerRect.Y)
                        player2Bullet.position.Y = screenSizerRect.Height;

                    //set a rect area for collision detection
                    Rectangle player2BulletRect = new Rectangle((int)player2Bullet.position.X, (int)player2Bullet.position.Y, player2Bullet.sprite.Width, player2Bullet.sprite.Height);
                    //test to see if this rectangle intersects with any rectangles of the alien arrays
                    if (player2Bullet.alive)
                    {
                        // The alive check before these loops runs only once. A bullet stopped by
                        // one alien array is still tested against the following arrays in this
                        // frame.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive)
                            {
                                //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                                if (player2BulletRect.Intersects(alienSwarmRect[i]))
                                {
                                    // The reward is paid only on the hit that takes health to zero
                                    // or below. Swarm kills pay pointsFromWeak.
                                    alienSwarm[i].health -= MinigunDamage;
                                    player2Bullet.alive = false;
                                    player2Bullet.timeLeft = player2Bullet.life;
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score2 = score2 + pointsFromWeak;
                                        cash2 = cash2 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                        }
                        //test for the rest of the aliens in a similar manner as the swarm aliens
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            // The weak, medium and strong arrays share one index, so each needs at
                            // least maxAlienRect entries.
                            if (alienWeak[i].alive)
                            {
                                if (player2BulletRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    player2Bullet.alive = false;
                                    player2Bullet.timeLeft = player2Bullet.life;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score2 = score2 + pointsFromWeak;
                                        cash2 = cash2 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                            if (alienMedium[i].alive)
                            {
                                if (player2BulletRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    player2Bullet.alive = false;
                                    player2Bullet.timeLeft = player2Bullet.life;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        score2 = score2 + pointsFromMedium;
                                        cash2 = cash2 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                            if (alienStrong[i].alive)
                            {
                                if (player2BulletRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    player2Bullet.alive = false;
                                    player2Bullet.timeLeft = player2Bullet.life;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        score2 = score2 + pointsFromStrong;
                                        cash2 = cash2 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                        }
                        //test for the small asteroids
                        foreach (AsteroidSmall aster in asteroidSmall)
                        {
                            //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player2BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                // Asteroids take a fixed 10 damage from each bullet and pay no
                                // score or cash.
                                aster.health -= 10;
                                player2Bullet.alive = false;
                                player2Bullet.timeLeft = player2Bullet.life;
                                break;
                            }
                        }
                        //mediums
                        foreach (AsteroidMedium aster in asteroidMedium)
                        {
                            //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player2BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                aster.health -= 10;
                                player2Bullet.alive = false;
                                player2Bullet.timeLeft = player2Bullet.life;
                                break;
                            }
                        }
                        //bigs
                        foreach (AsteroidBig aster in asteroidBig)
                        {
                            //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player2BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                aster.health -= 10;
                                player2Bullet.alive = false;
                                player2Bullet.timeLeft = player2Bullet.life;
                                break;
                            }
                        }
                    }
                    //test to see if it intersets with any shield rects
                    //Test for shield rect
                    if (player2BulletRect.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        // Any raised shield stops the bullet, teammates included. Player 2's own
                        // shield is not in this list.
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        break;
                    }
                    if (player2BulletRect.Intersects(p3ShieldRect) && p3ShieldOn == true)
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        break;
                    }
                    if (player2BulletRect.Intersects(p4ShieldRect) && p4ShieldOn == true)
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        break;
                    }
                    //test for players and reset bullet and player, if another collison occurs then call player "death" to reset their position and play an explostion

                    if (player2BulletRect.Intersects(player1Rect) && player1.alive && !(gameType > 0 && gameType < 5 && p2Team == p1Team) && !(gameType > 5 && gameType < 9 && p2Team == p1Team))
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        player1.health -= MinigunDamage;
                        if (player1.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // In gameType 5 and 6, killing the carrier passes the role to
                                // player 2 and restores player 2 to maxHealth.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;//heal new carrier  
                            }
                            // A kill always pays one cash, whatever the mode.
                            cash2++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player1);
                            // The death effect must use the position from before the reset on the
                            // next line. Otherwise it would appear at the start point.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    if (player2BulletRect.Intersects(player3Rect) && player3.alive && !(gameType > 0 && gameType < 5 && p2Team == p3Team) && !(gameType > 5 && gameType < 9 && p2Team == p3Team))
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        player3.health -= MinigunDamage;
                        if (player3.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;//heal new carrier  
                            }
                            cash2++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        break;
                    }
                    if (player2BulletRect.Intersects(player4Rect) && player4.alive && !(gameType > 0 && gameType < 5 && p2Team == p4Team) && !(gameType > 5 && gameType < 9 && p2Team == p4Team))
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        player4.health -= MinigunDamage;
                        if (player4.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;//heal new carrier  
                            }
                            cash2++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        break;
                    }
                    // Player 5 counts as a target only once a keyboard player has joined.
                    if (player2BulletRect.Intersects(player5Rect) && keyBoardJoined >= 1 && player5.alive && !(gameType > 0 && gameType < 5 && p2Team == p5Team) && !(gameType > 5 && gameType < 9 && p2Team == p5Team))
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;//heal new carrier  
                            }
                            cash2++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    // Player 6 counts as a target only when two keyboard players have joined.
                    if (player2BulletRect.Intersects(player6Rect) && keyBoardJoined == 2 && player6.alive && !(gameType > 0 && gameType < 5 && p2Team == p6Team) && !(gameType > 5 && gameType < 9 && p2Team == p6Team))
                    {
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;//heal new carrier  
                            }
                            cash2++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }
                    //decrement lifetime of bullet
                    player2Bullet.timeLeft--;
                    //Check if bullet has gone through its lifetime and then set it to dead as a reset
                    if (player2Bullet.timeLeft <= 15)
                    {
                        // A dead bullet always holds a full timeLeft, so refiring needs no extra
                        // reset.
                        player2Bullet.alive = false;
                        player2Bullet.timeLeft = player2Bullet.life;
                    }
                }
            }
        }
/*
 * 
 * 
 *  P4 RADIAL UPDATE
 * 
 * 
 * 
 * */
        void p4RadialUpdate()
        {
            //Screen sizer for wrap around
            Rectangle screenSizerRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            //Update all alive bullets to go in the direction of their initial rays
            foreach (MinigunBullet player4Bullet in p4Radial)
            {
                //Reload Code
                if (player4Bullet.toReloaded > 1)
                    player4Bullet.toReloaded--;
                else if (player4Bullet.toReloaded == 1)
                    player4Bullet.reloaded = true;

                //if its alive then update its position using its velocity 
                if (player4Bullet.alive)
                {
                    // Subtracting Y turns the Cos-based upward velocity into upward screen motion.
                    player4Bullet.position.X += player4Bullet.velocity.X;
                    player4Bullet.position.Y -= player4Bullet.velocity.Y;
                    //Wrap around
                    if (player4Bullet.position.X >= screenSizerRect.Width)
                        player4Bullet.position.X = screenSizerRect.X;
                    else if (player4Bullet.position.X <= screenSizerRect.X)
                        player4Bullet.position.X = screenSizerRect.Width;

                    // The compares use Width and Height as the right and bottom edge coordinates,
                    // since each equals the matching bottom-right value.
                    if (player4Bullet.position.Y >= screenSizerRect.Height)
                        player4Bullet.position.Y = screenSizerRect.Y;
                    else if (player4Bullet.position.Y < screenSizerRect.Y)
                        player4Bullet.position.Y = screenSizerRect.Height;

                    //set a rect area for collision detection
                    Rectangle player4BulletRect = new Rectangle((int)player4Bullet.position.X, (int)player4Bullet.position.Y, player4Bullet.sprite.Width, player4Bullet.sprite.Height);
                    //test to see if this rectangle intersects with any rectangles of the alien arrays
                    if (player4Bullet.alive)
                    {
                        // Alive is checked once for all these loops, so a bullet stopped here can
                        // still register against later arrays in this frame.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive)
                            {
                                //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                                if (player4BulletRect.Intersects(alienSwarmRect[i]))
                                {
                                    // Only the killing hit pays. Swarm kills use the weak point
                                    // value.
                                    alienSwarm[i].health -= MinigunDamage;
                                    player4Bullet.alive = false;
                                    player4Bullet.timeLeft = player4Bullet.life;
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score4 = score4 + pointsFromWeak;
                                        cash4 = cash4 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                        }
                        //test for the rest of the aliens in a similar manner as the swarm aliens
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            // One index covers the weak, medium and strong arrays, so each must be
                            // at least maxAlienRect long.
                            if (alienWeak[i].alive)
                            {
                                if (player4BulletRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    player4Bullet.alive = false;
                                    player4Bullet.timeLeft = player4Bullet.life;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score4 = score4 + pointsFromWeak;
                                        cash4 = cash4 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                            if (alienMedium[i].alive)
                            {
                                if (player4BulletRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    player4Bullet.alive = false;
                                    player4Bullet.timeLeft = player4Bullet.life;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        score4 = score4 + pointsFromMedium;
                                        cash4 = cash4 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                            if (alienStrong[i].alive)
                            {
                                if (player4BulletRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    player4Bullet.alive = false;
                                    player4Bullet.timeLeft = player4Bullet.life;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        score4 = score4 + pointsFromStrong;
                                        cash4 = cash4 + 1;//reward for killing alien
                                    }
                                    break;
                                }
                            }
                        }
                        //test for the small asteroids
                        foreach (AsteroidSmall aster in asteroidSmall)
                        {
                            //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player4BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                // Asteroids take a flat 10 damage per hit with no reward.
                                aster.health -= 10;
                                player4Bullet.alive = false;
                                player4Bullet.timeLeft = player4Bullet.life;
                                break;
                            }
                        }
                        //mediums
                        foreach (AsteroidMedium aster in asteroidMedium)
                        {
                            //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player4BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                aster.health -= 10;
                                player4Bullet.alive = false;
                                player4Bullet.timeLeft = player4Bullet.life;
                                break;
                            }
                        }
                        //bigs
                        foreach (AsteroidBig aster in asteroidBig)
                        {
                            //if it does then set the bullet to false, reset the lifetime, take off damage taken by minigun and total amount of lives - reset intial damage check
                            if (player4BulletRect.Intersects(aster.rectangle) && aster.alive)
                            {
                                aster.health -= 10;
                                player4Bullet.alive = false;
                                player4Bullet.timeLeft = player4Bullet.life;
                                break;
                            }
                        }
                    }
                    //Test for shield rect
                    //test to see if it intersets with any shield rects
                    if (player4BulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        // Raised shields block regardless of team. Player 4's own shield is
                        // skipped.
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        break;
                    }
                    if (player4BulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        break;
                    }
                    if (player4BulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        break;
                    }
                    //test for players and reset bullet and player, if another collison occurs then call player "death" to reset their position and play an explostion
                    if (player4BulletRect.Intersects(player1Rect) && player1.alive && !(gameType > 0 && gameType < 5 && p4Team == p1Team) && !(gameType > 5 && gameType < 9 && p4Team == p1Team))
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        player1.health -= MinigunDamage;
                        if (player1.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // In gameType 5 and 6, killing the carrier makes player 4 the
                                // carrier at full health.
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;//heal new carrier  
                            }
                            // Cash is paid for every kill in every mode.
                            cash4++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player1);
                            // The explosion is placed before the position reset so that it marks
                            // where the ship died.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    if (player4BulletRect.Intersects(player2Rect) && player2.alive && !(gameType > 0 && gameType < 5 && p4Team == p2Team) && !(gameType > 5 && gameType < 9 && p4Team == p2Team))
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        player2.health -= MinigunDamage;
                        if (player2.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;//heal new carrier  
                            }
                            cash4++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        break;
                    }
                    if (player4BulletRect.Intersects(player3Rect) && player3.alive && !(gameType > 0 && gameType < 5 && p4Team == p3Team) && !(gameType > 5 && gameType < 9 && p4Team == p3Team))
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        player3.health -= MinigunDamage;
                        if (player3.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;//heal new carrier  
                            }
                            cash4++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        break;
                    }
                    // Player 5 is hittable only when keyBoardJoined is at least 1.
                    if (player4BulletRect.Intersects(player5Rect) && keyBoardJoined >= 1 && player5.alive && !(gameType > 0 && gameType < 5 && p4Team == p5Team) && !(gameType > 5 && gameType < 9 && p4Team == p5Team))
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;//heal new carrier  
                            }
                            cash4++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    // Player 6 is hittable only when keyBoardJoined equals 2.
                    if (player4BulletRect.Intersects(player6Rect) && keyBoardJoined == 2 && player6.alive && !(gameType > 0 && gameType < 5 && p4Team == p6Team) && !(gameType > 5 && gameType < 9 && p4Team == p6Team))
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            //if its FFA then just add a point, otherwise resort to team base health depletion count
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;//heal new carrier  
                            }
                            cash4++;
                            //Call Respawn to rotate the ship back to default
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }
                    //decrement lifetime of bullet
                    player4Bullet.timeLeft--;
                    //Check if bullet has gone through its lifetime and then set it to dead as a reset
                    if (player4Bullet.timeLeft <= 15)
                    {
                        player4Bullet.alive = false;
                        player4Bullet.timeLeft = player4Bullet.life;
                    }

                }
            }
        }
    }
}
