/*
 * Advances the minigun bullet pools of players 4, 3 and 2 by one update, with one method per
 * shooter; the three differ only in which score, cash, team, shield and player fields they use.
 * For every pooled bullet a method ticks its reload counter. If the bullet is in flight, it moves
 * it, wraps it across the play area between screenSizerTLpos and screenSizerBRpos, and tests it in
 * a fixed order: swarm aliens, then the weak, medium and strong aliens, then small, medium and big
 * asteroids, then other players' shields, then other players. The first hit retires the bullet,
 * resets its timeLeft to life and applies damage, so one bullet damages at most one target. Alien
 * and player kills pay the shooter, player kills respawn the victim, and a bullet that hits
 * nothing counts down timeLeft until it is retired.
 */
using Microsoft.Xna.Framework;

namespace SpaceShooter
{
    public partial class SpaceShooterGame : Game
    {
        /// <summary>
        /// Updates every bullet in p4Minigun for player 4, crediting score4 and cash4. Neither
        /// player4Rect nor p4ShieldRect is tested here, so these bullets can never touch player 4.
        /// </summary>
        private void p4MinigunUpdate()
        {
            // The width and height expressions reduce to screenSizerBRpos.X and screenSizerBRpos.Y
            // because the TL terms cancel. So Width and Height hold the right and bottom edge
            // coordinates, which is how the wrap tests below use them. Example: TL (100, 50) and
            // BR (900, 650) give X 100, Y 50, Width 900, Height 650. The rectangle is rebuilt on
            // each call, so a moved play area applies from the next update.
            Rectangle tempScreen = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y,
                (int)(screenSizerBRpos.X-screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y-screenSizerTLpos.Y + screenSizerTLpos.Y));

            // The whole pool is walked, dead bullets included, so that the reload countdown keeps
            // running for bullets not in flight. The field writes on the foreach variable compile
            // only because MinigunBullet is a reference type, so they change the pooled objects
            // themselves.
            foreach (MinigunBullet bullet in p4Minigun)
            {
                // toReloaded counts down to 1 and then stays there, after which reloaded is set to
                // true on every update. Example: 3 becomes 2, then 1, and on the third update
                // reloaded turns true. A value of 0 or below changes nothing here.
                if (bullet.toReloaded > 1)
                    bullet.toReloaded--;
                else if (bullet.toReloaded == 1)
                    bullet.reloaded = true;

                // Only bullets in flight move, collide or age; a dead bullet keeps its last
                // position and timeLeft.
                if (bullet.alive)
                {
                    // velocity.X is added but velocity.Y is subtracted, so a positive velocity.Y
                    // moves the bullet up the screen, since XNA screen Y grows downward.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    // Reaching or passing the right edge (stored in Width) puts the bullet exactly
                    // on the left edge, and reaching or passing the left edge puts it on the right
                    // edge, dropping any overshoot. With edges 100 and 900, X 905 becomes 100 and
                    // X 98 becomes 900.
                    if (bullet.position.X >= tempScreen.Width)
                    {
                        bullet.position.X = tempScreen.X;
                    }
                    else if (bullet.position.X <= tempScreen.X)
                    {
                        bullet.position.X = tempScreen.Width;
                    }
                    // Vertical wrap works the same way, with Height as the bottom edge, except
                    // that the top test is strict: Y equal to the top edge stays where it is,
                    // while X equal to the left edge is moved.
                    if (bullet.position.Y >= tempScreen.Height)
                        bullet.position.Y = tempScreen.Y;
                    else if (bullet.position.Y < tempScreen.Y)
                    {
                        bullet.position.Y = tempScreen.Height;
                    }

                    // Built after wrapping from the truncated position and the full sprite size,
                    // so the box matches where the bullet now sits; every target test below uses
                    // this same box.
                    Rectangle bulletRect = new Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    // Aliens and asteroids are tested before shields and players, so a bullet
                    // overlapping both an alien and a player hits the alien.
                    if (bullet.alive)
                    {
                        // The first live swarm alien whose rectangle overlaps takes the hit, and
                        // the loop stops. alienSwarm and alienSwarmRect are read at the same
                        // index, so both need at least maxAlienSwarmRect entries.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                            if (alienSwarm[i].alive)
                                if (bulletRect.Intersects(alienSwarmRect[i]))
                                {
                                    // Damage is applied first, and any health at or below zero
                                    // afterwards counts as a kill. Example with MinigunDamage 10:
                                    // health 15 drops to 5 with no reward, and a second hit drops
                                    // it to -5 and pays out. This method never clears the alien's
                                    // alive flag.
                                    alienSwarm[i].health -= MinigunDamage;
                                    // Clearing alive and restoring timeLeft to life together
                                    // return the bullet to the pool; every hit path in these
                                    // methods does both.
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        // A swarm kill pays pointsFromWeak, the same amount as a
                                        // weak alien, plus one cash.
                                        score4 += pointsFromWeak;
                                        cash4++;
                                    }
                                    break;
                                }

                        // The bullet.alive condition skips all three alien arrays once the swarm
                        // loop has spent the bullet. Weak, medium and strong aliens share index i,
                        // so all six arrays need at least maxAlienRect entries, and at each index
                        // weak is tested before medium and medium before strong.
                        for (int i = 0; i < maxAlienRect && bullet.alive; i++)
                        {
                            if (alienWeak[i].alive)
                                if (bulletRect.Intersects(alienWeakRect[i]))
                                {
                                    // A weak kill pays pointsFromWeak.
                                    alienWeak[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score4 += pointsFromWeak;
                                        cash4++;
                                    }
                                    // break leaves the whole for loop, so medium and strong at
                                    // this index and every later index are not tested.
                                    break;
                                }

                            if (alienMedium[i].alive)
                                if (bulletRect.Intersects(alienMediumRect[i]))
                                {
                                    // Medium aliens are reached at index i only when the weak
                                    // alien at the same index did not take the bullet.
                                    alienMedium[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        // Medium kills pay pointsFromMedium; every alien kill adds
                                        // exactly one cash, whatever its type.
                                        score4 += pointsFromMedium;
                                        cash4++;
                                    }
                                    break;
                                }

                            if (alienStrong[i].alive)
                                if (bulletRect.Intersects(alienStrongRect[i]))
                                {
                                    // Strong aliens are tested last at each index and take the
                                    // same MinigunDamage as the others.
                                    alienStrong[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        // Strong kills pay pointsFromStrong.
                                        score4 += pointsFromStrong;
                                        cash4++;
                                    }
                                    break;
                                }
                        }

                        // Asteroids take a flat 10 damage rather than MinigunDamage and pay no
                        // score or cash. This method neither checks their health nor clears their
                        // alive flag. The bullet.alive term keeps a bullet already spent on an
                        // alien from hitting an asteroid too, although the loop still walks the
                        // rest of the list.
                        foreach (AsteroidSmall asteroid in asteroidSmall)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                        // Medium asteroids can only take the bullet if no small asteroid did,
                        // because that hit cleared bullet.alive.
                        foreach (AsteroidMedium asteroid in asteroidMedium)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                        // Big asteroids are the last non-player targets; a bullet still alive
                        // after this goes on to the shield and player tests.
                        foreach (AsteroidBig asteroid in asteroidBig)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                    }

                    //preventing minigun collision detection, duplicate shield, and player team detection

                    if (!bullet.alive)
                        continue;
                    // A live shield of player 1, 2 or 3 absorbs the bullet without damaging
                    // anyone, whatever the teams. continue then skips the player tests and the
                    // lifetime countdown. Because shields come first, a shielded player whose body
                    // also overlaps the bullet takes no damage.
                    if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }
                    if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }
                    if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }

                    // Player 1 is hit only if alive and either gameType is none of 1, 2, 3, 4, 6,
                    // 7 or 8, or p4Team differs from p1Team. Example: gameType 2 with equal teams
                    // fails the test and the bullet flies on to the next checks; with gameType 0
                    // or 5 the teams are not compared at all.
                    if (bulletRect.Intersects(player1Rect) && player1.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p4Team != p1Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        // Players take the same MinigunDamage as aliens.
                        player1.health -= MinigunDamage;
                        // On a kill, gameType 0 or 1 adds a score point. gameType 5 or 6 moves
                        // currentCarrier to 4 only if player 1 held it, and other modes do
                        // neither. One cash is paid in every mode.
                        if (player1.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // Taking the carrier role also refills player 4 to maxHealth.
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4++;
                            // p1DeathHere receives p1position before that position is reset to
                            // p1Start, so it gets the spot where player 1 died.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        // continue ends this bullet's update after the hit, so when players
                        // overlap only the first one tested is damaged, and the hit costs no
                        // lifetime.
                        continue;
                    }

                    // Player 2 is tested only if player 1 was not hit, with the same mode rule,
                    // comparing p4Team with p2Team.
                    if (bulletRect.Intersects(player2Rect) && player2.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p4Team != p2Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= MinigunDamage;
                        if (player2.health <= 0)
                        {
                            // Kill rewards mirror player 1's; the carrier role moves to player 4
                            // only when currentCarrier was 2.
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4++;
                            // The respawn order is the same as for player 1: Respawn, then the
                            // death call with the old position, then the reset to p2Start.
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        continue;
                    }

                    // Player 3 follows the same pattern, with team p3Team and currentCarrier 3.
                    if (bulletRect.Intersects(player3Rect) && player3.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p4Team != p3Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= MinigunDamage;
                        if (player3.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4++;
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        continue;
                    }

                    // Player 5 can be hit only when keyBoardJoined is at least 1, and player 6
                    // below only when it is exactly 2. With 0 neither can be hit, with 1 only
                    // player 5, and with 2 both.
                    if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1 
                        && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p4Team != p5Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                // Taking the carrier from player 5 makes player 4 the carrier with
                                // full health, as for the other victims.
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4++;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        continue;
                    }

                    // Because this test needs keyBoardJoined exactly 2, a value of 3 leaves player
                    // 5 hittable but not player 6.
                    if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1 
                        && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p4Team != p6Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score4++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4++;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        continue;
                    }

                    // Reached only by a bullet that hit nothing this update, including one that
                    // passed through a teammate. Example: starting at timeLeft 60 with no hits,
                    // the bullet is moved 60 times, retired on the 60th update, and left with
                    // timeLeft back at life.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }

        /// <summary>
        /// Player 3's counterpart of p4MinigunUpdate: the same steps in the same order, crediting
        /// score3 and cash3, testing the shields of players 1, 2 and 4, and treating players 1, 2,
        /// 4, 5 and 6 as targets.
        /// </summary>
        private void p3MinigunUpdate()
        {
            // As in the player 4 method, Width and Height come out as the bottom-right
            // coordinates. Example: TL (0, 0) and BR (1280, 720) give edges 0 and 1280 across and
            // 0 and 720 down.
            Rectangle tempScreen = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y,
                (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));

            // player3Rect and p3ShieldRect are never tested in this loop, so player 3 cannot be
            // hurt or blocked by their own bullets.
            foreach (MinigunBullet bullet in p3Minigun)
            {
                // Example: toReloaded 2 takes two updates to set reloaded, first dropping to 1 and
                // then setting the flag.
                if (bullet.toReloaded > 1)
                    bullet.toReloaded--;
                else if (bullet.toReloaded == 1)
                    bullet.reloaded = true;

                if (bullet.alive)
                {
                    // A bullet with velocity (4, 3) moves 4 pixels right and 3 pixels up per
                    // update.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    // With edges 0 and 1280, X 1283 becomes 0 and X -2 becomes 1280.
                    if (bullet.position.X >= tempScreen.Width)
                    {
                        bullet.position.X = tempScreen.X;
                    }
                    else if (bullet.position.X <= tempScreen.X)
                    {
                        bullet.position.X = tempScreen.Width;
                    }
                    // With edges 0 and 720, Y 722 becomes 0 and Y -1 becomes 720, while Y exactly
                    // 0 is left in place.
                    if (bullet.position.Y >= tempScreen.Height)
                        bullet.position.Y = tempScreen.Y;
                    else if (bullet.position.Y < tempScreen.Y)
                    {
                        bullet.position.Y = tempScreen.Height;
                    }

                    // The box is taken after both wraps so that collisions use the wrapped
                    // position.
                    Rectangle bulletRect = new Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    if (bullet.alive)
                    {
                        // Swarm aliens get first claim on player 3's bullet; at most one of them
                        // is hit.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                            if (alienSwarm[i].alive)
                                if (bulletRect.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        // A swarm kill credits player 3 with pointsFromWeak and
                                        // one cash3.
                                        score3 += pointsFromWeak;
                                        cash3++;
                                    }
                                    break;
                                }

                        // Skipped entirely once a swarm alien took the bullet.
                        for (int i = 0; i < maxAlienRect && bullet.alive; i++)
                        {
                            if (alienWeak[i].alive)
                                if (bulletRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        // Weak, medium and strong kills pay pointsFromWeak,
                                        // pointsFromMedium and pointsFromStrong into score3, plus
                                        // one cash3 each.
                                        score3 += pointsFromWeak;
                                        cash3++;
                                    }
                                    break;
                                }

                            if (alienMedium[i].alive)
                                if (bulletRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        score3 += pointsFromMedium;
                                        cash3++;
                                    }
                                    break;
                                }

                            if (alienStrong[i].alive)
                                if (bulletRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        score3 += pointsFromStrong;
                                        cash3++;
                                    }
                                    break;
                                }
                        }

                        // Each asteroid test includes bullet.alive, so across all three lists at
                        // most one asteroid absorbs the bullet, taking 10 damage.
                        foreach (AsteroidSmall asteroid in asteroidSmall)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                        foreach (AsteroidMedium asteroid in asteroidMedium)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                        foreach (AsteroidBig asteroid in asteroidBig)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                    }

                    //preventing minigun collision detection, duplicate shield, and player team detection

                    if (!bullet.alive)
                        continue;
                    // Shields of players 1, 2 and 4 stop player 3's bullets regardless of team,
                    // and no player behind them is damaged.
                    if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }
                    if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }
                    if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }

                    // The team rule compares p3Team with each victim's team, and it applies only
                    // when gameType is 1, 2, 3, 4, 6, 7 or 8.
                    if (bulletRect.Intersects(player1Rect) && player1.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p1Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player1.health -= MinigunDamage;
                        if (player1.health <= 0)
                        {
                            // In gameType 0 or 1 the kill scores a point for player 3. In gameType
                            // 5 or 6 player 3 takes the carrier role only if player 1 held it.
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            // The victim is respawned, its death position is reported, and only
                            // then is p1position moved back to p1Start.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        continue;
                    }

                    if (bulletRect.Intersects(player2Rect) && player2.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p2Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= MinigunDamage;
                        if (player2.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        continue;
                    }

                    // Player 4 is a target here, in the slot player 3 held in the player 4 method.
                    // Killing player 4 while currentCarrier is 4 hands the role to player 3 and
                    // refills player 3's health.
                    if (bulletRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p4Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= MinigunDamage;
                        if (player4.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            Respawn(player4);
                            // p4DeathHere gets player 4's position before it is reset to p4Start.
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        continue;
                    }

                    // Player 5 needs keyBoardJoined of at least 1 to be hittable.
                    if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1
                        && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p5Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        continue;
                    }

                    // Player 6 needs keyBoardJoined of exactly 2.
                    if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1
                        && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p6Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score3++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        continue;
                    }

                    // Only a bullet that reached no hit and no shield ages here, and a bullet
                    // retired at zero is left holding timeLeft equal to life.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }

        /// <summary>
        /// Player 2's version of the minigun update: shields of players 1, 3 and 4, targets 1, 3,
        /// 4, 5 and 6, rewards to score2 and cash2, and carrier kills hand the role to player 2.
        /// </summary>
        private void p2MinigunUpdate()
        {
            // The play area is rebuilt from the current sizer corners, with Width and Height
            // holding the right and bottom edges as in the other two methods.
            Rectangle tempScreen = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y,
                (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));

            // No test in this loop uses player2Rect or p2ShieldRect, so player 2's bullets never
            // hit player 2.
            foreach (MinigunBullet bullet in p2Minigun)
            {
                // The countdown ticks even for dead bullets, so a bullet can become reloaded while
                // it sits unused.
                if (bullet.toReloaded > 1)
                    bullet.toReloaded--;
                else if (bullet.toReloaded == 1)
                    bullet.reloaded = true;

                if (bullet.alive)
                {
                    // Movement happens before wrapping and collision, so hits are tested at the
                    // new, wrapped position.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    // A bullet leaving one side re-enters exactly on the opposite edge.
                    if (bullet.position.X >= tempScreen.Width)
                    {
                        bullet.position.X = tempScreen.X;
                    }
                    else if (bullet.position.X <= tempScreen.X)
                    {
                        bullet.position.X = tempScreen.Width;
                    }
                    // The top edge uses a strict comparison and the bottom edge an inclusive one.
                    if (bullet.position.Y >= tempScreen.Height)
                        bullet.position.Y = tempScreen.Y;
                    else if (bullet.position.Y < tempScreen.Y)
                    {
                        bullet.position.Y = tempScreen.Height;
                    }

                    Rectangle bulletRect = new Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    if (bullet.alive)
                    {
                        // A swarm hit stops all further alien and asteroid tests for this bullet.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                            if (alienSwarm[i].alive)
                                if (bulletRect.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        // A swarm kill adds pointsFromWeak to score2 and one
                                        // cash2.
                                        score2 += pointsFromWeak;
                                        cash2++;
                                    }
                                    break;
                                }

                        // i runs over the weak, medium and strong arrays together, and the
                        // bullet.alive term ends the loop as soon as any of them takes the hit.
                        for (int i = 0; i < maxAlienRect && bullet.alive; i++)
                        {
                            if (alienWeak[i].alive)
                                if (bulletRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score2 += pointsFromWeak;
                                        cash2++;
                                    }
                                    break;
                                }

                            if (alienMedium[i].alive)
                                if (bulletRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        score2 += pointsFromMedium;
                                        cash2++;
                                    }
                                    break;
                                }

                            if (alienStrong[i].alive)
                                if (bulletRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        score2 += pointsFromStrong;
                                        cash2++;
                                    }
                                    break;
                                }
                        }

                        // Small, medium and big asteroids each take 10 damage and pay player 2
                        // nothing.
                        foreach (AsteroidSmall asteroid in asteroidSmall)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                        foreach (AsteroidMedium asteroid in asteroidMedium)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                        foreach (AsteroidBig asteroid in asteroidBig)

                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive && bullet.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }

                    }

                    //preventing minigun collision detection, duplicate shield, and player team detection

                    if (!bullet.alive)
                        continue;
                    // A live shield of player 1, 3 or 4 stops the bullet even when its owner is on
                    // player 2's team.
                    if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)

                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }

                    if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)

                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }
                    if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)

                    {
                		bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        continue;
                    }


                    // A hit on player 1 requires player 1 to be alive and either a gameType
                    // outside 1 to 4 and 6 to 8, or a different team from p2Team.
                    if (bulletRect.Intersects(player1Rect) && player1.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p1Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player1.health -= MinigunDamage;
                        // Kill rewards go to player 2: a point in gameType 0 or 1, the carrier
                        // role in gameType 5 or 6 if player 1 carried it, and one cash in every
                        // mode.
                        if (player1.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // Becoming carrier refills player 2's health to maxHealth.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2++;
                            // The victim's death spot is reported from p1position before that
                            // position is reset to p1Start.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        continue;
                    }

                    // Player 3 is tested only when player 1 did not take the bullet.
                    if (bulletRect.Intersects(player3Rect) && player3.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p3Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= MinigunDamage;
                        if (player3.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2++;
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        continue;
                    }

                    // Player 4 follows the same pattern; currentCarrier 4 moves to 2 when player 4
                    // dies.
                    if (bulletRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p4Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= MinigunDamage;
                        if (player4.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2++;
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        continue;
                    }

                    // Player 5 is hittable only while keyBoardJoined is 1 or more.
                    if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1
                        && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p5Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2++;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        continue;
                    }

                    // Player 6 is hittable only while keyBoardJoined equals 2.
                    if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1
                        && gameType != 2 && gameType != 3 && gameType != 4
                        && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p6Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                                score2++;
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2++;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        continue;
                    }

                    // One unit of lifetime is used per update in which the bullet hit nothing. At
                    // zero the bullet is retired and timeLeft is reset to life.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }
    }
}
