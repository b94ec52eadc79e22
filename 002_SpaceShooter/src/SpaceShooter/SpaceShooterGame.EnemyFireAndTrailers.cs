/*
 * Advances enemy bullets, enemy firing, player trail particles and two explosion animations by one
 * step per call, working on fixed-size pools kept on the game object. The three bullet update
 * methods age each live EnemyBullet, move it, wrap it across the screen bounds, and test it
 * against player shields, then ships, then the planet; the first hit ends the pass. The four fire
 * methods count down an enemy's reload timer and, once it may attack, claim the first dead slot in
 * the matching bullet pool and aim it at a target point, and the update methods carry that bullet
 * forward. The trailer and explosion methods run per-call countdowns that recycle their entries
 * when a count runs out, and numAliensAlive tallies living enemies across three alien lists.
 */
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
        /// One step for every medium-enemy bullet: count down its life, move and wrap it while it
        /// lives, rebuild its hit box, then resolve at most one collision. A shield hit uses break
        /// and a player or planet hit uses return, so in either case bullets after the one that hit
        /// are neither moved nor tested until the next call.
        /// </summary>
        private void enemyMediumBulletUpdate()
        {
            // 1-based position of the current bullet. It is incremented before any test, so bID -
            // 1 is the bullet's index in enemyMediumBullet and the index of the alien it is paired
            // with in alienMedium.
            int bID = 0;
            foreach (EnemyBullet bullet in enemyMediumBullet)
            {
                bID++;

                // Dead bullets are skipped entirely and keep their last position and count until
                // EnemyMediumFire revives them.
                if (bullet.alive)
                {
                    // Life countdown. A slot fired with timeLeft equal to life, say 3, counts 3 to
                    // 2 to 1 to 0 over three calls and moves on each. On the fourth call it finds
                    // 0, is marked dead and is refilled to 3, so its next shot starts with a full
                    // count.
                    if (bullet.timeLeft > 0)
                    {
                        bullet.alive = true;
                        bullet.timeLeft--;
                    }
                    else if (bullet.timeLeft == 0)
                    {
                        bullet.timeLeft = bullet.life;
                        bullet.alive = false;
                    }
                    // Checked again because the countdown above may have just killed the bullet.
                    // An expired bullet is neither moved nor tested this call.
                    if (bullet.alive == true)
                    {
                        // Velocity is added once per call and is not scaled by elapsed time, so
                        // on-screen speed depends on how often this method runs.
                        bullet.position.X += bullet.velocity.X;
                        bullet.position.Y += bullet.velocity.Y;
                   
                    // Each axis wraps on its own to the opposite edge of the box from
                    // screenSizerTLpos to screenSizerBRpos. With X bounds 0 and 800, a bullet at X
                    // = -2 jumps to 800, and one at 801 jumps to 0.
                    if (bullet.position.X < screenSizerTLpos.X)
                        bullet.position.X = screenSizerBRpos.X;
                    else if (bullet.position.X > screenSizerBRpos.X)
                        bullet.position.X = screenSizerTLpos.X;
                    // Vertical wrap uses the same rule. Leaving through the top edge places the
                    // bullet on the bottom edge, and the reverse.
                    if (bullet.position.Y < screenSizerTLpos.Y)
                        bullet.position.Y = screenSizerBRpos.Y;
                    else if (bullet.position.Y > screenSizerBRpos.Y)
                        bullet.position.Y = screenSizerTLpos.Y;

                    // Hit box is the sprite's size centred on position: a 16x8 sprite at (100, 50)
                    // gives Rectangle(92, 46, 16, 8). It is rebuilt after the wrap, so collisions
                    // use the wrapped position.
                    bullet.rectangle = new Rectangle((int)bullet.position.X - bullet.sprite.Width / 2, (int)bullet.position.Y - bullet.sprite.Height / 2, bullet.sprite.Width, bullet.sprite.Height);



                    // Shields are tested before ships, so a bullet touching an active shield is
                    // absorbed without hurting anyone. Only four shields are tested. Because break
                    // leaves the whole foreach, the remaining bullets skip this call.
                    if (bullet.rectangle.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    // Same absorb rule for player 2's shield.
                    if (bullet.rectangle.Intersects(p2ShieldRect) && p2ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    // Same absorb rule for player 3's shield.
                    if (bullet.rectangle.Intersects(p3ShieldRect) && p3ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    // Same absorb rule for player 4's shield.
                    if (bullet.rectangle.Intersects(p4ShieldRect) && p4ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }


                    // Player 1 counts only when newPlayer is greater than 1. The threshold rises
                    // by one per gamepad player, up to greater than 4 for player 4. A medium shot
                    // takes 6 plus levelOfDifficulty health, so 8 at difficulty 2.
                    if (bullet.rectangle.Intersects(player1Rect) && player1.alive == true && newPlayer > 1 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player1.health -= 6+levelOfDifficulty;
                        if (player1.health <= 0)
                        {
                            // Respawn runs first, and then p1DeathHere receives p1position before
                            // it is reset to p1Start. Swapping the last two steps would report the
                            // start point instead of where the ship died.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }

                        // return ends the whole update pass, so at most one ship is hit per call
                        // and later bullets wait for the next call.
                        return;
                    }
                    // Player 2 needs newPlayer greater than 2, and takes the same damage and death
                    // handling as player 1.
                    if (bullet.rectangle.Intersects(player2Rect) && player2.alive == true && newPlayer > 2 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= 6 + levelOfDifficulty;
                        if (player2.health <= 0)
                        {
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return;
                    }
                    // Player 3 needs newPlayer greater than 3.
                    if (bullet.rectangle.Intersects(player3Rect) && player3.alive == true && newPlayer > 3 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= 6 + levelOfDifficulty;
                        if (player3.health <= 0)
                        {
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    // Player 4 needs newPlayer greater than 4.
                    if (bullet.rectangle.Intersects(player4Rect) && player4.alive == true && newPlayer > 4 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= 6 + levelOfDifficulty;
                        if (player4.health <= 0)
                        {
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    // Player 5 depends on keyBoardJoined rather than newPlayer and counts once it
                    // is at least 1.
                    if (bullet.rectangle.Intersects(player5Rect) && player5.alive == true && keyBoardJoined >= 1 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                       player5.health -= 6 + levelOfDifficulty;
                        if (player5.health <= 0)
                        {
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    // Player 6 counts only when keyBoardJoined is exactly 2.
                    if (bullet.rectangle.Intersects(player6Rect) && player6.alive == true && keyBoardJoined == 2 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= 6 + levelOfDifficulty;
                        if (player6.health <= 0)
                        {
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        return;
                    }
                    // Planet damage applies only when gameType is 8. If the paired alien's test
                    // below fails, the bullet passes over the planet and keeps flying.
                    if (bullet.rectangle.Intersects(planetRect) && gameType ==8)
                    {
                        // Pairs bullet slot k with alien k. alienMedium must have at least as many
                        // entries as the bullet index reaching this test, or the lookup throws.
                        // enemyMediumBullet[bID - 1] reads the bullet in hand by index.
                        if (alienMedium[bID - 1].targetChoice <= 0 && enemyMediumBullet[bID - 1].alive == true)
                        {
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            // Medium shots cost the planet 2 plus levelOfDifficulty, far less than
                            // the 6 plus difficulty they take from a ship.
                            planetHealth -= (2 + levelOfDifficulty);
                            return;
                        }

                    }

                  }
                }
            }
        }

        /// <summary>
        /// Same pass as enemyMediumBulletUpdate, over enemyWeakBullet. Weak shots take 3 plus
        /// levelOfDifficulty from a ship and 1 plus levelOfDifficulty from the planet, and the
        /// planet test pairs each bullet with the alienWeak entry at the same index.
        /// </summary>
        private void enemyWeakBulletUpdate()
        {
            // 1-based counter, so bID - 1 indexes both enemyWeakBullet and alienWeak.
            int bID = 0;
            foreach (EnemyBullet bullet in enemyWeakBullet)
            {
                bID++;

                if (bullet.alive)
                {
                    // Same countdown as the medium pass: a bullet moves on life calls, then dies
                    // and is refilled to life on the next one.
                    if (bullet.timeLeft > 0 && bullet.alive == true)
                    {
                        bullet.timeLeft--;
                    }
                    else if (bullet.timeLeft == 0)
                    {
                        bullet.timeLeft = bullet.life;
                        bullet.alive = false;
                    }

                    // Skips movement and collision for a bullet whose count ran out just above.
                    if (bullet.alive == true)
                    {
                        // Movement is one velocity step per call.
                        bullet.position.X += bullet.velocity.X;
                        bullet.position.Y += bullet.velocity.Y;

                    // Wraps to the opposite edge on each axis, using the same bounds as the other
                    // bullet pools.
                    if (bullet.position.X < screenSizerTLpos.X)
                        bullet.position.X = screenSizerBRpos.X;
                    else if (bullet.position.X > screenSizerBRpos.X)
                        bullet.position.X = screenSizerTLpos.X;
                    if (bullet.position.Y < screenSizerTLpos.Y)
                        bullet.position.Y = screenSizerBRpos.Y;
                    else if (bullet.position.Y > screenSizerBRpos.Y)
                        bullet.position.Y = screenSizerTLpos.Y;

                    // Centred hit box, rebuilt after wrapping so tests see the final position.
                    bullet.rectangle = new Rectangle((int)bullet.position.X - bullet.sprite.Width / 2, (int)bullet.position.Y - bullet.sprite.Height / 2, bullet.sprite.Width, bullet.sprite.Height);

                    // Shield hits absorb the bullet and break out of the foreach, leaving later
                    // weak bullets for the next call.
                    if (bullet.rectangle.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    if (bullet.rectangle.Intersects(p2ShieldRect) && p2ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    if (bullet.rectangle.Intersects(p3ShieldRect) && p3ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    if (bullet.rectangle.Intersects(p4ShieldRect) && p4ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }


                    // Player 1 takes 3 plus levelOfDifficulty, for example 4 at difficulty 1, and
                    // only when newPlayer is greater than 1.
                    if (bullet.rectangle.Intersects(player1Rect) && player1.alive == true && newPlayer > 1 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player1.health -= 3 + levelOfDifficulty;
                        if (player1.health <= 0)
                        {
                            // Respawn, then record the death at the old position, then move the
                            // ship back to its start point. The death call must come before the
                            // position reset.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }

                        // Ends the pass after the first ship hit.
                        return;
                    }
                    if (bullet.rectangle.Intersects(player2Rect) && player2.alive == true && newPlayer > 2 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= 3 + levelOfDifficulty;
                        if (player2.health <= 0)
                        {
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player3Rect) && player3.alive == true && newPlayer > 3 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= 3 + levelOfDifficulty;
                        if (player3.health <= 0)
                        {
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player4Rect) && player4.alive == true && newPlayer > 4 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= 3 + levelOfDifficulty;
                        if (player4.health <= 0)
                        {
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    // Keyboard players: player 5 counts when keyBoardJoined is at least 1, player
                    // 6 only when it equals 2.
                    if (bullet.rectangle.Intersects(player5Rect) && player5.alive == true && keyBoardJoined >= 1 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= 3 + levelOfDifficulty;
                        if (player5.health <= 0)
                        {
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player6Rect) && player6.alive == true && keyBoardJoined == 2 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= 3 + levelOfDifficulty;
                        if (player6.health <= 0)
                        {
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        return;
                    }


                    // Planet test runs only when gameType is 8 and only after every shield and
                    // ship test has missed.
                    if (bullet.rectangle.Intersects(planetRect) && gameType == 8)
                    {
                        // The alienWeak entry at the same index must have targetChoice 0 or less
                        // for the planet to take damage. Otherwise the bullet continues through.
                        if (alienWeak[bID - 1].targetChoice <= 0 && enemyWeakBullet[bID - 1].alive == true)
                        {
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            // Weak shots cost the planet 1 plus levelOfDifficulty.
                            planetHealth -= (1 + levelOfDifficulty);
                            return;
                        }

                    }

                 }
                }
            }
        }      
        /// <summary>
        /// Same pass as enemyWeakBulletUpdate, over enemySwarmBullet with the same damage values.
        /// The planet test pairs each bullet with the alienSwarm entry at the same index.
        /// </summary>
        private void enemySwarmBulletUpdate()
        {
            int bID = 0;
            foreach (EnemyBullet bullet in enemySwarmBullet)
            {
                bID++;

                if (bullet.alive)
                {
                    // Countdown identical to the weak pass. The bullet is marked dead and refilled
                    // on the call that finds timeLeft at 0.
                    if (bullet.timeLeft > 0 && bullet.alive == true)
                    {
                        bullet.timeLeft--;
                    }
                    else if (bullet.timeLeft == 0)
                    {
                        bullet.timeLeft = bullet.life;
                        bullet.alive = false;
                    }

                     if (bullet.alive == true)
                     {
                        bullet.position.X += bullet.velocity.X;
                        bullet.position.Y += bullet.velocity.Y;

                    if (bullet.position.X < screenSizerTLpos.X)
                        bullet.position.X = screenSizerBRpos.X;
                    else if (bullet.position.X > screenSizerBRpos.X)
                        bullet.position.X = screenSizerTLpos.X;
                    if (bullet.position.Y < screenSizerTLpos.Y)
                        bullet.position.Y = screenSizerBRpos.Y;
                    else if (bullet.position.Y > screenSizerBRpos.Y)
                        bullet.position.Y = screenSizerTLpos.Y;

                    // Centred hit box from the sprite size, after wrapping.
                    bullet.rectangle = new Rectangle((int)bullet.position.X - bullet.sprite.Width / 2, (int)bullet.position.Y - bullet.sprite.Height / 2, bullet.sprite.Width, bullet.sprite.Height);

                    // Active shields absorb first, and break ends the pass for the remaining swarm
                    // bullets.
                    if (bullet.rectangle.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    if (bullet.rectangle.Intersects(p2ShieldRect) && p2ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    if (bullet.rectangle.Intersects(p3ShieldRect) && p3ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }
                    if (bullet.rectangle.Intersects(p4ShieldRect) && p4ShieldOn == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;

                        break;
                    }


                    // Swarm shots take 3 plus levelOfDifficulty from a ship, the same as weak
                    // shots.
                    if (bullet.rectangle.Intersects(player1Rect) && player1.alive == true && newPlayer > 1 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player1.health -= 3+levelOfDifficulty;
                        if (player1.health <= 0)
                        {
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        
                        return;
                    }
                    if (bullet.rectangle.Intersects(player2Rect) && player2.alive == true && newPlayer > 2 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= 3 + levelOfDifficulty;
                        if (player2.health <= 0)
                        {
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player3Rect) && player3.alive == true && newPlayer > 3 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= 3 + levelOfDifficulty;
                        if (player3.health <= 0)
                        {
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player4Rect) && player4.alive == true && newPlayer > 4 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= 3 + levelOfDifficulty;
                        if (player4.health <= 0)
                        {
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player5Rect) && player5.alive == true && keyBoardJoined >= 1 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= 3 + levelOfDifficulty;
                        if (player5.health <= 0)
                        {
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    if (bullet.rectangle.Intersects(player6Rect) && player6.alive == true && keyBoardJoined == 2 && bullet.alive == true)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= 3 + levelOfDifficulty;
                        if (player6.health <= 0)
                        {
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        return;
                    }
                    // Planet damage needs gameType 8 and the alienSwarm entry at index bID - 1 to
                    // have targetChoice 0 or less. alienSwarm must be at least that long.
                    if (bullet.rectangle.Intersects(planetRect) && gameType == 8)
                    {
                        if (alienSwarm[bID - 1].targetChoice <= 0 && enemySwarmBullet[bID - 1].alive == true)
                        {
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            // Swarm shots cost the planet 1 plus levelOfDifficulty.
                            planetHealth -= (1 + levelOfDifficulty);
                            return;
                        }

                    }

                    }
                }
            }
        }



        /// <summary>
        /// Called once per enemy per update. It ticks the reload countdown and, when allowed,
        /// places one bullet from enemyStrongBullet at the enemy, aimed at target. With
        /// timeToReload 2 and reloadTime starting at 0, the enemy can fire on calls 1, 4, 7 and so
        /// on, one shot every timeToReload + 1 calls.
        /// </summary>
        private void EnemyStrongFire(AlienStrong enemy, Vector2 target)
        {
            //Time to Reload of 0 makes canAttack true.
            if (enemy.reloadTime == 0)
            {
                // canAttack stays true until a shot is actually placed. If every slot is busy, the
                // enemy fires on the first later call that finds a free slot, even before the
                // countdown returns to 0.
                enemy.canAttack = true;
                enemy.reloadTime = enemy.timeToReload;
            }
            else
                enemy.reloadTime--;


            // Nothing is spawned unless canAttack is set.
            if (enemy.canAttack == true)
            {
                // Scans only the first maxEnemyBullets entries and takes the lowest-index dead
                // one. The break below limits each call to one shot.
                for (int i = 0; i < maxEnemyBullets; i++)
                {
                    // The default 0 survives when the target shares the enemy's X or Y exactly,
                    // because all four tests below use strict comparisons; such a shot travels
                    // along +X. Targets to the right use atan(dy/dx), and targets to the left add
                    // pi, which gives the same direction atan2 would.
                    double angle = 0;

                    if (enemyStrongBullet[i].alive == false)
                    {
                        // Vector2 is a struct, so the bullet gets its own copy of the spawn point
                        // and moving the bullet never moves the enemy.
                        enemyStrongBullet[i].position = enemy.position;

                        //Conidtional that checks atan2
                        if (target.X > enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X > enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));

                        //Angle the bullet is facing
                        enemyStrongBullet[i].rotation = (float)angle + (float)(Math.PI / 2);

                        //Velocity is the calculated speed of enemy bullet.
                        enemyStrongBullet[i].velocity.X = (float)Math.Cos(angle) * enemyStrongBullet[i].strongSpeed;
                        // Worked example: enemy at (100, 100) and target at (50, 150) give dx =
                        // -50 and dy = 50, so angle = pi + atan(-1) = 3pi/4. With strongSpeed 4
                        // the velocity is about (-2.83, 2.83), moving left and down the screen,
                        // and rotation is 5pi/4, a quarter turn past the travel direction.
                        enemyStrongBullet[i].velocity.Y = (float)Math.Sin(angle) * enemyStrongBullet[i].strongSpeed;

                        

                        // Once alive, the slot is no longer free to later fire calls. timeLeft is
                        // left as it is here.
                        enemyStrongBullet[i].alive = true;


                        // Clearing canAttack only after a successful placement makes the enemy
                        // wait for the countdown to reach 0 again before its next shot.
                        enemy.canAttack = false;

                        // One bullet per call, even if more slots are free.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Same reload countdown and aiming as EnemyStrongFire, drawing from the first
        /// maxEnemyBullets entries of enemyMediumBullet and using each bullet's mediumSpeed.
        /// </summary>
        private void EnemyMediumFire(AlienMedium enemy, Vector2 target)
        {
            //Time to Reload of 0 makes canAttack true.
            if (enemy.reloadTime == 0)
            {
                // Refills the countdown on the call that grants permission. A timeToReload of 0
                // lets the enemy attack on every call.
                enemy.canAttack = true;
                enemy.reloadTime = enemy.timeToReload;
            }
            else
                enemy.reloadTime--;


            if (enemy.canAttack == true)
            {
                for (int i = 0; i < maxEnemyBullets; i++)
                {
                    double angle = 0;

                    // First dead slot wins. If none is dead, canAttack stays true for the next
                    // call.
                    if (enemyMediumBullet[i].alive == false)
                    {
                        // Spawn point is a copy of the enemy's current position.
                        enemyMediumBullet[i].position = enemy.position;

                        //Conidtional that checks atan2
                        if (target.X > enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X > enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));

                        //Angle the bullet is facing
                        enemyMediumBullet[i].rotation = (float)angle + (float)(Math.PI / 2);

                        //Velocity is the calculated speed of enemy bullet.
                        enemyMediumBullet[i].velocity.X = (float)Math.Cos(angle) * enemyMediumBullet[i].mediumSpeed;
                        // Direction comes from cos and sin of the angle chosen above, scaled by
                        // mediumSpeed, so the per-call speed is mediumSpeed whatever the
                        // direction.
                        enemyMediumBullet[i].velocity.Y = (float)Math.Sin(angle) * enemyMediumBullet[i].mediumSpeed;

                        // timeLeft is not set here. enemyMediumBulletUpdate refills it to life on
                        // every path that kills a bullet, so a reused slot starts with a full
                        // count.
                        enemyMediumBullet[i].alive = true;


                        // The enemy now waits for the countdown before firing again.
                        enemy.canAttack = false;

                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Same reload and aiming rules, filling enemyWeakBullet within maxEnemyBullets and scaling
        /// by weakSpeed.
        /// </summary>
        private void EnemyWeakFire(AlienWeak enemy, Vector2 target)
        {
            //Time to Reload of 0 makes canAttack true.
            if (enemy.reloadTime == 0)
            {
                enemy.canAttack = true;
                enemy.reloadTime = enemy.timeToReload;
            }
            else
                enemy.reloadTime--;


            if (enemy.canAttack == true)
            {
                for (int i = 0; i < maxEnemyBullets; i++)
                {
                    double angle = 0;

                    // Lowest-index dead slot in enemyWeakBullet is reused.
                    if (enemyWeakBullet[i].alive == false)
                    {
                        enemyWeakBullet[i].position = enemy.position;

                        //Conidtional that checks atan2
                        if (target.X > enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X > enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));

                        //Angle the bullet is facing
                        enemyWeakBullet[i].rotation = (float)angle + (float)(Math.PI / 2);

                        //Velocity is the calculated speed of enemy bullet.
                        enemyWeakBullet[i].velocity.X = (float)Math.Cos(angle) * enemyWeakBullet[i].weakSpeed;
                        // Velocity length equals weakSpeed. A target straight left or right, or
                        // straight above or below, leaves angle at 0 and gives velocity
                        // (weakSpeed, 0).
                        enemyWeakBullet[i].velocity.Y = (float)Math.Sin(angle) * enemyWeakBullet[i].weakSpeed;

                       
                        // Picked up by enemyWeakBulletUpdate from its next call onward, with
                        // timeLeft as that method last refilled it.
                        enemyWeakBullet[i].alive = true;

                        

                        // Firing consumes the permission, and the next shot needs reloadTime to
                        // count down to 0.
                        enemy.canAttack = false;

                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Takes an AlienWeak enemy but fills enemySwarmBullet. It scans maxSwarmBullets slots
        /// instead of maxEnemyBullets and uses each bullet's weakSpeed.
        /// </summary>
        private void EnemySwarmFire(AlienWeak enemy, Vector2 target)
        {
            //Time to Reload of 0 makes canAttack true.
            if (enemy.reloadTime == 0)
            {
                enemy.canAttack = true;
                enemy.reloadTime = enemy.timeToReload;
            }
            else
                enemy.reloadTime--;


            if (enemy.canAttack == true)
            {
                // The bound is maxSwarmBullets, so enemySwarmBullet must hold at least that many
                // entries.
                for (int i = 0; i < maxSwarmBullets; i++)
                {
                    double angle = 0;

                    if (enemySwarmBullet[i].alive == false)
                    {
                        enemySwarmBullet[i].position = enemy.position;

                        //Conidtional that checks atan2
                        if (target.X > enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X > enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y < enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));
                        else if (target.X < enemy.position.X && target.Y > enemy.position.Y)
                            angle = Math.PI + Math.Atan((target.Y - enemy.position.Y) / (target.X - enemy.position.X));

                        //Angle the bullet is facing
                        enemySwarmBullet[i].rotation = (float)angle + (float)(Math.PI / 2);

                        //Velocity is the calculated speed of enemy bullet.
                        enemySwarmBullet[i].velocity.X = (float)Math.Cos(angle) * enemySwarmBullet[i].weakSpeed;
                        // Same cos and sin scaling, so swarm shots travel at weakSpeed per call.
                        enemySwarmBullet[i].velocity.Y = (float)Math.Sin(angle) * enemySwarmBullet[i].weakSpeed;


                        // enemySwarmBulletUpdate moves and tests the bullet from here on.
                        enemySwarmBullet[i].alive = true;



                        enemy.canAttack = false;

                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Counts living entries across alienMedium, alienWeak and alienStrong; alienSwarm is not
        /// included. Returns 0 when all three lists are empty or every entry is dead.
        /// </summary>
        private int numAliensAlive()
        {
            int aliens=0;

            foreach (AlienMedium enemy in alienMedium)
            {
                if (enemy.alive == true)
                {
                    aliens++;
                }
            }
            foreach (AlienWeak enemy in alienWeak)
            {
                if (enemy.alive == true)
                {
                    aliens++;
                }
            }
            foreach (AlienStrong enemy in alienStrong)
            {
                if (enemy.alive == true)
                {
                    aliens++;
                }
            }
            return aliens;
        }
        /// <summary>
        /// Ages each particle in p4Trailer. A live particle moves by its velocity and loses one
        /// tick, and when timeLeft reaches 1 it is marked dead and refilled to life instead of
        /// moving. With life 4, a particle moves on three calls (4 to 3 to 2 to 1) and dies on the
        /// fourth.
        /// </summary>
        private void p4TrailerUpdate()
        {
            foreach (BGTrailers trail in p4Trailer)
            {
                // Tested before alive, so an entry whose count sits at 1 is reset whether it was
                // live or not.
                if (trail.timeLeft == 1)
                {
                    trail.alive = false;
                    trail.timeLeft = trail.life;
                }
                else if (trail.alive == true)
                {
                    // Dead particles keep their position and count until something revives them.
                    trail.position += trail.velocity;
                    trail.timeLeft--;
                }
            }
        }
        /// <summary>
        /// Same aging rule as p4TrailerUpdate, applied to p3Trailer.
        /// </summary>
        private void p3TrailerUpdate()
        {
            foreach (BGTrailers trail in p3Trailer)
            {
                if (trail.timeLeft == 1)
                {
                    trail.alive = false;
                    trail.timeLeft = trail.life;
                }
                else if (trail.alive == true)
                {
                    trail.position += trail.velocity;
                    trail.timeLeft--;
                }
            }
        }
        /// <summary>
        /// Same aging rule, applied to p2Trailer.
        /// </summary>
        private void p2TrailerUpdate()
        {
            foreach (BGTrailers trail in p2Trailer)
            {
                if (trail.timeLeft == 1)
                {
                    trail.alive = false;
                    trail.timeLeft = trail.life;
                }
                else if (trail.alive == true)
                {
                    trail.position += trail.velocity;
                    trail.timeLeft--;
                }
            }
        }
        /// <summary>
        /// Same aging rule, applied to p1Trailer.
        /// </summary>
        private void p1TrailerUpdate()
        {
            foreach (BGTrailers trail in p1Trailer)
            {
                if (trail.timeLeft == 1)
                {
                    trail.alive = false;
                    trail.timeLeft = trail.life;
                }
                else if (trail.alive == true)
                {
                    trail.position += trail.velocity;
                    trail.timeLeft--;
                }
            }
        }
        //Which asteroid was hit. Destroy that and decide when to stop animating.
        private void asteroidExplosionUpdate(int i)
        {
            //If explosion at a beginning of a new cycle make image small else continue increasing.
            if (drawAsteroidExplosion[i] == 1 || drawAsteroidExplosion[i] == 4 || drawAsteroidExplosion[i] == 10 || drawAsteroidExplosion[i] == 15
                || drawAsteroidExplosion[i] == 21 || drawAsteroidExplosion[i] == 27)
            {
                // Scale restarts at 1 whenever the counter enters a new frame band (1, 4, 10, 15,
                // 21, 27). It grows by 0.03 per call inside the first five bands and shrinks by
                // 0.04 in the last. Counter 4 sets 1.0 and counters 5 to 9 raise it to 1.15, while
                // 27, 28 and 29 give 1.0, 0.96 and 0.92. A counter of 0 falls into the growth
                // branch.
                asteroidExplosion[i].scale = 1;
            }
            else if (drawAsteroidExplosion[i] < 27)
            asteroidExplosion[i].scale += 0.03f;
            else if (drawAsteroidExplosion[i] < 30)
            asteroidExplosion[i].scale -= 0.04f;


             //Cycle through the animated explosion
            if (drawAsteroidExplosion[i] < 4)
            {
                // Index i spans three pools laid end to end: asteroidSmall first, then
                // asteroidMedium, then asteroidBig, each maxAsteroid long. With maxAsteroid 10, i
                // = 23 clears asteroidBig[3]. The flag is cleared on every call while the counter
                // is below 4, and an i of 3 * maxAsteroid or more clears none.
                if (i < maxAsteroid)
                    asteroidSmall[i].alive = false;
                else if (i < maxAsteroid * 2)
                    asteroidMedium[i - maxAsteroid].alive = false;
                else if (i < maxAsteroid * 3)
                    asteroidBig[i - (2 * maxAsteroid)].alive = false;

                // The sheet holds five equal columns of width sprite.Width / 5 (integer division),
                // and counters 0 to 3 show column 0. A 320-pixel sheet gives columns 64 pixels
                // wide.
                asteroidExplosionRect[i] = new Rectangle(0, 0, asteroidExplosion[i].sprite.Width / 5, asteroidExplosion[i].sprite.Height);
                drawAsteroidExplosion[i]++;
            }
            else if (drawAsteroidExplosion[i] < 10)
            {
                // Counters 4 to 9 show column 1.
                asteroidExplosionRect[i] = new Rectangle(asteroidExplosion[i].sprite.Width / 5, 0, asteroidExplosion[i].sprite.Width / 5, asteroidExplosion[i].sprite.Height);
                drawAsteroidExplosion[i]++;
            }
            else if (drawAsteroidExplosion[i] < 15)
            {
                // The column offset is multiplied after the division, so a 322-pixel sheet gives
                // columns starting at 0, 64, 128, 192 and 256, and its last 2 pixels are never
                // shown. Counters 10 to 14 show column 2.
                asteroidExplosionRect[i] = new Rectangle(2 * (asteroidExplosion[i].sprite.Width / 5), 0, asteroidExplosion[i].sprite.Width / 5, asteroidExplosion[i].sprite.Height);
                drawAsteroidExplosion[i]++;
            }

            else if (drawAsteroidExplosion[i] < 21)
            {
                // Counters 15 to 20 show column 3.
                asteroidExplosionRect[i] = new Rectangle(3 * (asteroidExplosion[i].sprite.Width / 5), 0, asteroidExplosion[i].sprite.Width / 5, asteroidExplosion[i].sprite.Height);
                drawAsteroidExplosion[i]++;
            }
            else if (drawAsteroidExplosion[i] < 27)
            {

                // Counters 21 to 26 show column 4, the last column.
                asteroidExplosionRect[i] = new Rectangle(4 * (asteroidExplosion[i].sprite.Width / 5), 0, asteroidExplosion[i].sprite.Width / 5, asteroidExplosion[i].sprite.Height);
                drawAsteroidExplosion[i]++;
            }
            else if (drawAsteroidExplosion[i] < 30)
            {
                // Counters 27 to 29 go back to column 1 while the scale shrinks.
                asteroidExplosionRect[i] = new Rectangle(asteroidExplosion[i].sprite.Width / 5, 0, asteroidExplosion[i].sprite.Width / 5, asteroidExplosion[i].sprite.Height);
                drawAsteroidExplosion[i]++;
            }
            else
            {
                // At 30 the counter returns to 0 without choosing a frame or changing scale, so
                // the rectangle and scale set at counter 29 stay as they are. Each call advances
                // one step, so a run starting from 0 takes 31 calls to come back to 0.
                drawAsteroidExplosion[i] = 0;

            }
        }
        /// <summary>
        /// Same counter, scale and column schedule as asteroidExplosionUpdate, applied to
        /// alienSwarmExplosion[i] and swarmExplosionRect[i]. It clears no alive flag, so the swarm
        /// member itself is not touched here.
        /// </summary>
        private void alienSwarmExplosionUpdate(int i)
        {
            //If explosion at a beginning of a new cycle make image small else continue increasing.
            if (drawSwarmExplosion[i] == 1 || drawSwarmExplosion[i] == 4 || drawSwarmExplosion[i] == 10 || drawSwarmExplosion[i] == 15
                || drawSwarmExplosion[i] == 21 || drawSwarmExplosion[i] == 27)
            {
                // Restart scale at the start of each frame band, at the same counter values as the
                // asteroid explosion.
                alienSwarmExplosion[i].scale = 1;
            }
            else if (drawSwarmExplosion[i] < 27)
            {
                alienSwarmExplosion[i].scale += 0.03f;
            }
            else if (drawSwarmExplosion[i] < 30)
            {
                alienSwarmExplosion[i].scale -= 0.04f;
            }


            //Cycle through the animated explosion
            if (drawSwarmExplosion[i] < 4)
            {
                // Column 0 of five for counters 0 to 3, each column sprite.Width / 5 wide.
                swarmExplosionRect[i] = new Rectangle(0, 0, alienSwarmExplosion[i].sprite.Width / 5, alienSwarmExplosion[i].sprite.Height);
                drawSwarmExplosion[i]++;
            }
            else if (drawSwarmExplosion[i] < 10)
            {
                swarmExplosionRect[i] = new Rectangle(alienSwarmExplosion[i].sprite.Width / 5, 0, alienSwarmExplosion[i].sprite.Width / 5, alienSwarmExplosion[i].sprite.Height);
                drawSwarmExplosion[i]++;
            }
            else if (drawSwarmExplosion[i] < 15)
            {
                swarmExplosionRect[i] = new Rectangle(2 * (alienSwarmExplosion[i].sprite.Width / 5), 0, alienSwarmExplosion[i].sprite.Width / 5, alienSwarmExplosion[i].sprite.Height);
                drawSwarmExplosion[i]++;
            }
            else if (drawSwarmExplosion[i] < 21)
            {
                swarmExplosionRect[i] = new Rectangle(3 * (alienSwarmExplosion[i].sprite.Width / 5), 0, alienSwarmExplosion[i].sprite.Width / 5, alienSwarmExplosion[i].sprite.Height);
                drawSwarmExplosion[i]++;
            }
            else if (drawSwarmExplosion[i] < 27)
            {

                // Counters 21 to 26 show the fifth and last column.
                swarmExplosionRect[i] = new Rectangle(4 * (alienSwarmExplosion[i].sprite.Width / 5), 0, alienSwarmExplosion[i].sprite.Width / 5, alienSwarmExplosion[i].sprite.Height);
                drawSwarmExplosion[i]++;
            }
            else if (drawSwarmExplosion[i] < 30)
            {
                // Counters 27 to 29 reuse column 1 while shrinking by 0.04 per call.
                swarmExplosionRect[i] = new Rectangle(alienSwarmExplosion[i].sprite.Width / 5, 0, alienSwarmExplosion[i].sprite.Width / 5, alienSwarmExplosion[i].sprite.Height);
                drawSwarmExplosion[i]++;
            }
            else
            {
                // Back to 0 on the call after counter 29, leaving the last frame rectangle and
                // scale in place.
                drawSwarmExplosion[i] = 0;

            }
        }
    }
}
