/*
 * Moves, wraps, ages and collides the shots of players 1, 2 and 3, and launches new shots for
 * players 1 to 4 from fixed pools of Bullet slots. A fire method claims the first slot that is
 * neither flying nor cooling down, starts that slot's reload countdown and gives it a velocity
 * from the ship's rotation. Each call to an update method counts those cooldowns down and advances
 * every live slot. It then tests the slot against aliens, asteroids, the other players' shields
 * and the other players' ships. Hits cost 10 health, kills pay the shooter score and cash, and
 * killing the carrier in game types 5 and 6 passes that role to the shooter. All methods share
 * game-wide fields: screen corners, mode and team values, player objects and rectangles, start
 * positions, and the score and cash counters.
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
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Advances each of player 3's bullet slots by one step. Every slot first gets its cooldown
        /// step. Live slots then move, wrap, and test alien and asteroid hits, then shield blocks
        /// and other players, and finally age. A shield or player hit ends the whole method with
        /// return. Slots after that one in p3Bullet then get no cooldown, movement or aging until
        /// the next call.
        /// </summary>
        void p3BulletUpdate()
        {
            // Width and Height come out as the bottom-right coordinates themselves, because the
            // top-left term is subtracted and then added back. With corners (10, 20) and (810,
            // 620) the rectangle is (10, 20, 810, 620). The wrap tests below use these two values
            // as the right and bottom edges, not as sizes.
            Rectangle screenRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            // Bullet has to be a reference type for this loop to compile and work, since it
            // assigns fields through the foreach variable and those changes must land on the pool
            // entries.
            foreach (Bullet bullet in this.p3Bullet)
            {
                // Cooldown runs for every slot, flying or not. The fire method sets toReloaded to
                // reloadTime, and each call lowers it by one until it reaches 1. The call after
                // that marks the slot reloaded. With reloadTime 4 it goes 4, 3, 2, 1, and the slot
                // is ready on the fourth call. The counter then rests at 1 until the next shot.
                if (bullet.toReloaded > 1)
                    bullet.toReloaded--;
                else if (bullet.toReloaded == 1)
                    bullet.reloaded = true;

                // Slots that are not flying only cool down; movement, collisions and aging are
                // skipped for them.
                if (bullet.alive)
                {
                    // Y is subtracted because the fire methods store (sin, cos) of the rotation.
                    // At rotation 0 the bullet climbs straight up the screen, and at π/2 it moves
                    // right.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    // Leaving one side teleports the bullet to the opposite side rather than
                    // stopping it. The left test uses <=, so a bullet sitting exactly on the left
                    // edge also jumps to the right edge. At most one branch runs per axis per
                    // call.
                    if (bullet.position.X >= screenRect.Width)
                    {
                        bullet.position.X = screenRect.X;
                    }
                    else if (bullet.position.X <= screenRect.X)
                    {
                        bullet.position.X = screenRect.Width;
                    }

                    // Vertical wrap mirrors the horizontal one, but the top test is a strict <, so
                    // a Y equal to the top edge does not jump.
                    if (bullet.position.Y >= screenRect.Height)
                    {
                        bullet.position.Y = screenRect.Y;
                    }
                    else if (bullet.position.Y < screenRect.Y)
                    {
                        bullet.position.Y = screenRect.Height;
                    }

                    // The hit box puts the truncated position at its top-left corner and uses the
                    // sprite's pixel size. It is built once after wrapping and used unchanged by
                    // every test below, even after the bullet has died partway through.
                    Microsoft.Xna.Framework.Rectangle bulletRect = new Microsoft.Xna.Framework.Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    #region player1 Dead
                    // This only guards the first alien loop. Later groups run even after bullet.alive
                    // turns false, as noted above.
                    if (bullet.alive)
                    {
                        //////////////////////////////////////////////
                        ///  Alien Collisions
                        //////////////////////////////////////////////
                        for (int j = 0; j < this.maxAlienSwarmRect; j++)
                        {
                            // Swarm aliens are tested in index order up to maxAlienSwarmRect,
                            // which must not exceed the lengths of alienSwarm and alienSwarmRect.
                            // The first live alien whose rectangle overlaps takes the hit, and the
                            // loop then breaks, so one bullet damages at most one swarm alien
                            // here.
                            if (alienSwarm[j].alive)
                            {
                                if (bulletRect.Intersects(alienSwarmRect[j]))
                                {
                                    // Each hit costs 10 health, so a swarm alien with 30 health
                                    // dies on the third hit. That kill pays player 3
                                    // pointsFromWeak, the same rate as a weak alien, plus one
                                    // cash.
                                    alienSwarm[j].health -= 10;
                                    // Killing the bullet and refilling timeLeft to life readies
                                    // the slot for its next shot, because the fire methods never
                                    // set timeLeft themselves.
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    // The reward check comes after the damage, so only the hit
                                    // that takes health to zero or below pays out. Earlier hits
                                    // only lower health.
                                    if (alienSwarm[j].health <= 0)
                                    {
                                        score3 += pointsFromWeak;
                                        cash3++;
                                    }
                                    // This break leaves only the swarm loop. The weak, medium and
                                    // strong loop and the asteroid loops still test the same
                                    // rectangle, so a single bullet can land one hit in each group
                                    // during one call.
                                    break;
                                }
                            }
                        }

                        // One index walks three parallel arrays, checking weak, medium, then
                        // strong at each j. The order is weak[0], medium[0], strong[0], weak[1],
                        // and so on. maxAlienRect bounds all six arrays, and any break here leaves
                        // the whole loop, so at most one of the three kinds is hit.
                        for (int j = 0; j < maxAlienRect; j++)
                        {
                            if (alienWeak[j].alive)
                            {
                                if (bulletRect.Intersects(alienWeakRect[j]))
                                {
                                    // Weak aliens pay pointsFromWeak and one cash when the hit
                                    // drops them to zero or below.
                                    alienWeak[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienWeak[j].health <= 0)
                                    {
                                        score3 += pointsFromWeak;
                                        cash3++;
                                    }
                                    break;
                                }
                            }
                            // Medium aliens at the same index are checked only if the weak one at
                            // j was missed, since a weak hit breaks out first.
                            if (alienMedium[j].alive)
                            {
                                if (bulletRect.Intersects(alienMediumRect[j]))
                                {
                                    alienMedium[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienMedium[j].health <= 0)
                                    {
                                        // Medium kills pay pointsFromMedium; the cash reward is
                                        // the same single unit for every alien kind.
                                        score3 += pointsFromMedium;
                                        cash3++;
                                    }
                                    break;
                                }
                            }

                            if (alienStrong[j].alive)
                            {
                                if (bulletRect.Intersects(alienStrongRect[j]))
                                {
                                    alienStrong[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienStrong[j].health <= 0)
                                    {
                                        // Strong kills pay pointsFromStrong, with the same single
                                        // cash as the other kinds.
                                        score3 += pointsFromStrong;
                                        cash3++;
                                    }
                                    break;
                                }
                            }
                            
                        }
                    
                        //////////////////////////////////////////////
                        ///  Astroid collisions
                        //////////////////////////////////////////////
                        foreach (AsteroidSmall asteroid in this.asteroidSmall)
                        {
                            // Asteroids take the same 10 damage but pay no score or cash.
                            // Intersects runs before the alive test, so dead asteroids are still
                            // measured but never hit. Each of the three asteroid lists stops at
                            // its first hit.
                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }
                        }

                        //////////////////////////////////////////////
                        foreach (AsteroidMedium asteroid in this.asteroidMedium)
                        {
                            // Medium asteroids follow the small-asteroid rule: 10 damage, the
                            // bullet dies, and the first overlap ends this list only.
                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }
                        }

                        //////////////////////////////////////////////
                        foreach (AsteroidBig asteroid in this.asteroidBig)
                        {
                            // Big asteroids are tested last, and this list can still be hit even
                            // if the bullet already struck a smaller asteroid or an alien above.
                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }
                        }
                    }

                    #endregion

                    #region player1 Alive

                    //////////////////////////////////////////////
                    ///   Shield Collisions
                    //////////////////////////////////////////////
                    if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        // A bullet touching another player's raised shield just dies, and the
                        // shield's owner loses nothing. Player 3's own shield is not tested here,
                        // and neither are any shields for players 5 and 6.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        // return leaves p3BulletUpdate entirely, not just this slot. These shield
                        // tests do not read bullet.alive, so a bullet that already died on an
                        // alien can still end the method here.
                        return;
                    }

                    if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        return;
                    }

                    if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        return;
                    }

                    //////////////////////////////////////////////
                    ///     Player Collisions
                    //////////////////////////////////////////////
                    if (bulletRect.Intersects(player1Rect) && player1.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p1Team))
                    {
                        // Damage applies when the rectangles overlap, the target is alive, and one
                        // of two things holds. Either the mode is none of game types 1, 2, 3, 4,
                        // 6, 7 and 8, or the two players are on different teams. In types 0 and 5
                        // every other player can be hit; in the listed types only opponents can.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        // Each hit removes 10 health, so a target with 100 health dies on the
                        // tenth hit.
                        player1.health -= 10;
                        if (player1.health <= 0)
                        {
                            // Scoring depends on the mode. In types 0 and 1, player 3 gets one
                            // score point per kill. In types 5 and 6, killing the current carrier
                            // hands the carrier role to player 3 and refills player 3's health to
                            // maxHealth. Other modes pay only the cash below.
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            // Cash is paid on every player kill, whatever the mode.
                            cash3++;
                            Respawn(player1);
                            // p1DeathHere receives p1position before it is overwritten with
                            // p1Start, so the death is reported where it happened. Swapping this
                            // line with the next would report it at the start point instead.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        // Returning after the first player hit means one bullet damages at most
                        // one ship. The rest of the pool also waits for the next call.
                        return;
                    }

                    // Player 2 uses the same friendly-fire rule, comparing p3Team with p2Team.
                    if (bulletRect.Intersects(player2Rect) && player2.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p2Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= 10;
                        if (player2.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                // Taking the role from player 2 moves it to player 3 and restores
                                // player 3's health, not the victim's.
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;

                        }
                        return;
                    }


                    // Player 4 is checked after players 1 and 2. A bullet overlapping several
                    // ships at once only hurts the first one in this order.
                    if (bulletRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p4Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= 10;
                        if (player4.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3++;
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;

                        }
                        return;
                    }

                    // Player 5 can be hit only while keyBoardJoined is at least 1. Player 6 below
                    // needs it to equal exactly 2.
                    if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p5Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= 10;
                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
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
                        return;
                    }

                    // Player 6 is last in the order and needs both keyboard players joined,
                    // keyBoardJoined == 2.
                    if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p3Team != p6Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= 10;
                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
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
                        return;
                    }
                    #endregion

                    // Aging runs only when no shield or player hit returned first. With life 60, a
                    // shot that hits nothing dies on its sixtieth moving update. An alien or
                    // asteroid hit already reset timeLeft to life above and still reaches this
                    // line, so that slot's next shot starts at life - 1.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        // Expiry restores timeLeft as well, so the slot's next flight starts with
                        // the full life.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        /////////////////////           player2bullets              ////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        void p2BulletUpdate()
        {
            // Same corner arithmetic as for player 3: Width and Height end up as the right and
            // bottom coordinates of the play area.
            Rectangle screenRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            // Player 2's pool goes through the same steps in the same order as player 3's. Player
            // 2 is the shooter, and its own shield and ship are left out of the tests.
            foreach (Bullet bullet in this.p2Bullet)
            {
                // The countdown runs whether or not the slot is flying. A slot fired with
                // reloadTime 1 becomes ready on the very next call.
                if (bullet.toReloaded > 1)
                    bullet.toReloaded--;
                else if (bullet.toReloaded == 1)
                    bullet.reloaded = true;

                if (bullet.alive)
                {
                    // Subtracting velocity.Y makes rotation 0 travel toward smaller Y, which is up
                    // the screen.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    // Horizontal wrap sends a bullet at or past the right coordinate to the left
                    // coordinate, and one at or before the left coordinate to the right.
                    if (bullet.position.X >= screenRect.Width)
                    {
                        bullet.position.X = screenRect.X;
                    }
                    else if (bullet.position.X <= screenRect.X)
                    {
                        bullet.position.X = screenRect.Width;
                    }

                    // Vertical wrap uses >= at the bottom but a strict < at the top, matching the
                    // other update methods.
                    if (bullet.position.Y >= screenRect.Height)
                    {
                        bullet.position.Y = screenRect.Y;
                    }
                    else if (bullet.position.Y < screenRect.Y)
                    {
                        bullet.position.Y = screenRect.Height;

                    }

                    // The rectangle uses the post-wrap position, so a bullet that just wrapped is
                    // tested at its new place this call.
                    Microsoft.Xna.Framework.Rectangle bulletRect = new Microsoft.Xna.Framework.Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    //////////////////////////////////////////////
                    ///   Do Things to everything it hit
                    //////////////////////////////////////////////
                    #region player1 Dead
                    if (bullet.alive)
                    {
                        //////////////////////////////////////////////
                        ///  Alien Collisions
                        //////////////////////////////////////////////
                        for (int j = 0; j < this.maxAlienSwarmRect; j++)
                        {
                            // Swarm kills credit score2 and cash2. Only the first overlapping live
                            // swarm alien is hurt.
                            if (alienSwarm[j].alive)
                            {
                                if (bulletRect.Intersects(alienSwarmRect[j]))
                                {
                                    // 10 damage per hit; the reward below fires on the hit that
                                    // reaches zero or less.
                                    alienSwarm[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienSwarm[j].health <= 0)
                                    {
                                        score2 += pointsFromWeak;
                                        cash2++;
                                    }
                                    break;
                                }
                            }
                        }

                        // One j covers weak, medium and strong together, and any hit here ends the
                        // whole loop. maxAlienRect must fit all three arrays and their rectangle
                        // arrays.
                        for (int j = 0; j < maxAlienRect; j++)
                        {
                            if (alienWeak[j].alive)
                            {
                                if (bulletRect.Intersects(alienWeakRect[j]))
                                {
                                    alienWeak[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienWeak[j].health <= 0)
                                    {
                                        score2 += pointsFromWeak;
                                        cash2++;
                                    }
                                    break;
                                }
                            }
                            // Medium is tested at index j only when weak[j] gave no hit.
                            if (alienMedium[j].alive)
                            {
                                if (bulletRect.Intersects(alienMediumRect[j]))
                                {
                                    alienMedium[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienMedium[j].health <= 0)
                                    {
                                        score2 += pointsFromMedium;
                                        cash2++;
                                    }
                                    break;
                                }
                            }

                            // Strong aliens pay pointsFromStrong to player 2 on the killing hit.
                            if (alienStrong[j].alive)
                            {
                                if (bulletRect.Intersects(alienStrongRect[j]))
                                {
                                    alienStrong[j].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienStrong[j].health <= 0)
                                    {
                                        score2 += pointsFromStrong;
                                        cash2++;
                                    }
                                    break;
                                }
                            }
                            
                        }
                        //////////////////////////////////////////////
                        ///  Astroid collisions
                        //////////////////////////////////////////////
                        foreach (AsteroidSmall asteroid in this.asteroidSmall)
                        {
                            // Asteroid hits give player 2 nothing, but they still kill the bullet
                            // and cost the asteroid 10 health.
                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }
                        }

                        //////////////////////////////////////////////
                        foreach (AsteroidMedium asteroid in this.asteroidMedium)
                        {
                            // Medium asteroids follow the same rule; the break ends only this
                            // list.
                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }
                        }

                        //////////////////////////////////////////////
                        foreach (AsteroidBig asteroid in this.asteroidBig)
                        {
                            // Big asteroids are still tested even if a smaller asteroid was hit in
                            // this same call.
                            if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10;
                                bullet.alive = false;
                                bullet.timeLeft = bullet.life;
                                break;
                            }
                        }

                    }

                    #endregion

                    #region player1 Alive

                    //////////////////////////////////////////////
                    ///   Shield Collision
                    //////////////////////////////////////////////
                    if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        // Player 2's bullets are stopped by the shields of players 1, 3 and 4
                        // only.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        // Leaving the method here skips cooldown and movement for every later slot
                        // in p2Bullet during this call.
                        return;
                    }

                    // Player 3's shield gets the same block-and-return treatment.
                    if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        return;
                    }

                    // The shield test for player 4 is last; a bullet on two shields only meets the
                    // first in this order.
                    if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        return;
                    }

                    //////////////////////////////////////////////
                    ///      Player Collision
                    //////////////////////////////////////////////
                    if (bulletRect.Intersects(player1Rect) && player1.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 ) || p2Team != p1Team))
                    {
                        // The team test compares p2Team with the target's team. It only matters in
                        // game types 1, 2, 3, 4, 6, 7 and 8.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player1.health -= 10;
                        if (player1.health <= 0)
                        {
                            // In types 0 and 1 each kill adds one to score2. In types 5 and 6
                            // killing the carrier moves the role to player 2.
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                currentCarrier = 2;
                                // Player 2 is refilled to maxHealth when it takes over as carrier.
                                player2.health = player2.maxHealth;
                            }
                            // Each player kill gives player 2 one cash, whatever the mode.
                            cash2++;
                            Respawn(player1);
                            // The death is reported at the victim's old position, before the start
                            // position replaces it.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        return;
                    }

                    // Player 3 is checked second for player 2's bullets, after player 1.
                    if (bulletRect.Intersects(player3Rect) && player3.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p3Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= 10;
                        if (player3.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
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
                        return;
                    }


                    // Player 4 uses the same rule. Only the first ship hit in this order takes
                    // damage, because each branch returns.
                    if (bulletRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 ) || p2Team != p4Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player4.health -= 10;
                        if (player4.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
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
                        return;
                    }

                    // Player 5 takes hits only while at least one keyboard player has joined.
                    if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p5Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= 10;
                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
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
                        return;
                    }

                    // Player 6 takes hits only when keyBoardJoined is exactly 2.
                    if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p6Team))
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= 10;
                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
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
                        return;
                    }
                    #endregion

                    // Reached only without a shield or player hit this call. When timeLeft runs
                    // out, the bullet dies and its timer is restored to life.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }





        ////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        /////////////////////           player1bullets              ////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        void p1bulletUpdate()
        {
            // The rectangle's Width and Height equal the bottom-right corner coordinates, as in
            // the other two update methods.
            Rectangle screenRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            // Player 1's pool follows the same order: cooldown, movement, wrap, alien and asteroid
            // hits, shields, players, aging.
            foreach (Bullet bullet in this.p1Bullet)
            {
                // Per-slot cooldown: toReloaded counts down to 1, and the next call sets reloaded
                // so p1shipFire can reuse the slot.
                if (bullet.toReloaded > 1)
                    bullet.toReloaded--;
                else if (bullet.toReloaded == 1)
                    bullet.reloaded = true;

                // Only live slots move, collide or age.
                if (bullet.alive)
                {
                    // Velocity comes from sin and cos of the ship's rotation. Subtracting Y keeps
                    // screen-up as rotation 0.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    // Crossing the right coordinate wraps to the left one and the reverse;
                    // equality at the left edge also wraps.
                    if (bullet.position.X >= screenRect.Width)
                    {
                        bullet.position.X = screenRect.X;
                    }
                    else if (bullet.position.X <= screenRect.X)
                    {
                        bullet.position.X = screenRect.Width;
                    }

                    // The bottom edge wraps to the top coordinate, and only positions strictly
                    // above the top wrap to the bottom.
                    if (bullet.position.Y >= screenRect.Height)
                    {
                        bullet.position.Y = screenRect.Y;
                    }
                    else if (bullet.position.Y < screenRect.Y)
                    {
                        bullet.position.Y = screenRect.Height;

                    }

                    // One rectangle is shared by every collision test for this slot in this call.
                    Microsoft.Xna.Framework.Rectangle bulletRect = new Microsoft.Xna.Framework.Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    //////////////////////////////////////////////
                    ///   Do Things to everything it hit
                    //////////////////////////////////////////////
                        #region player1 Dead
                        if (bullet.alive)
                        {
                            //////////////////////////////////////////////
                            ///  Alien Collisions
                            //////////////////////////////////////////////
                            for (int j = 0; j < this.maxAlienSwarmRect; j++)
                            {
                                // Swarm aliens killed by player 1 add pointsFromWeak to score1 and
                                // one to cash1.
                                if (alienSwarm[j].alive)
                                {
                                    if (bulletRect.Intersects(alienSwarmRect[j]))
                                    {
                                        // Damage is a flat 10 per bullet, so kill counts depend
                                        // only on the alien's starting health.
                                        alienSwarm[j].health -= 10;
                                        bullet.alive = false;
                                        bullet.timeLeft = bullet.life;
                                        if (alienSwarm[j].health <= 0)
                                        {
                                            score1 += pointsFromWeak;
                                            cash1++;
                                        }
                                        break;
                                    }
                                }
                            }

                            // Weak, medium and strong at the same index are tested together. A hit
                            // on any of them ends this loop.
                            for (int j = 0; j < maxAlienRect; j++)
                            {
                                if (alienWeak[j].alive)
                                {
                                    if (bulletRect.Intersects(alienWeakRect[j]))
                                    {
                                        alienWeak[j].health -= 10;
                                        bullet.alive = false;
                                        bullet.timeLeft = bullet.life;
                                        if (alienWeak[j].health <= 0)
                                        {
                                            score1 += pointsFromWeak;
                                            cash1++;
                                        }
                                        break;
                                    }
                                }
                                // Medium kills add pointsFromMedium to score1.
                                if (alienMedium[j].alive)
                                {
                                    if (bulletRect.Intersects(alienMediumRect[j]))
                                    {
                                        alienMedium[j].health -= 10;
                                        bullet.alive = false;
                                        bullet.timeLeft = bullet.life;
                                        if (alienMedium[j].health <= 0)
                                        {
                                            score1 += pointsFromMedium;
                                            cash1++;
                                        }
                                        break;
                                    }
                                }

                                // Strong kills add pointsFromStrong to score1.
                                if (alienStrong[j].alive)
                                {
                                    if (bulletRect.Intersects(alienStrongRect[j]))
                                    {
                                        alienStrong[j].health -= 10;
                                        bullet.alive = false;
                                        bullet.timeLeft = bullet.life;
                                        if (alienStrong[j].health <= 0)
                                        {
                                            score1 += pointsFromStrong;
                                            cash1++;
                                        }
                                        break;
                                    }
                                }
             
                            }
                            //////////////////////////////////////////////
                            ///  Astroid collisions
                            //////////////////////////////////////////////
                            foreach (AsteroidSmall asteroid in this.asteroidSmall)
                            {
                                // The three asteroid lists are tested after the aliens, each
                                // stopping at its first live overlapping asteroid.
                                if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                                {
                                    asteroid.health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    break;
                                }
                            }

                            //////////////////////////////////////////////
                            foreach (AsteroidMedium asteroid in this.asteroidMedium)
                            {
                                // A bullet can hurt one medium asteroid even after hitting a small
                                // one this call.
                                if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                                {
                                    asteroid.health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    break;
                                }
                            }

                            //////////////////////////////////////////////
                            foreach (AsteroidBig asteroid in this.asteroidBig)
                            {
                                // Big asteroids are the last non-player targets checked.
                                if (bulletRect.Intersects(asteroid.rectangle) && asteroid.alive)
                                {
                                    asteroid.health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    break;
                                }
                            }

                        }
                        #endregion   

                        #region player1 Alive

                        //////////////////////////////////////////////
                        ///   Shield Collision
                        //////////////////////////////////////////////
                        if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
                        {
                            // Player 1's bullets are blocked by the shields of players 2, 3 and 4.
                            // Player 1's own shield is not tested.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            // return stops the update for every remaining slot in p1Bullet until
                            // the next call.
                            return;
                        }
                        ///////////////////////
                        if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
                        {
                            // Player 3's shield blocks the same way.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            return;
                        }
                        /////////////////////// 
                        if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
                        {
                            // Player 4's shield, if on, also ends the method.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            return;
                        }

                        //////////////////////////////////////////////
                        ///     Player Collisions
                        //////////////////////////////////////////////
                        if (bulletRect.Intersects(player2Rect) && player2.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p2Team))
                        {
                            // Damage applies when the rectangles overlap, player 2 is alive, and
                            // either the mode is outside types 1, 2, 3, 4, 6, 7 and 8 or the two
                            // players are on different teams.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            player2.health -= 10;
                            if (player2.health <= 0)
                            {
                                // Kill scoring: one point in types 0 and 1, or the carrier role
                                // for player 1 in types 5 and 6 when the victim carried it.
                                if (gameType == 0 || gameType == 1)
                                {
                                    score1++;
                                }
                                else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                                {
                                    currentCarrier = 1;
                                    // Becoming carrier refills player 1's health to maxHealth.
                                    player1.health = player1.maxHealth;
                                }
                                // Cash is paid on any player kill.
                                cash1++;
                                Respawn(player2);
                                // The death is reported at p2position, read before the reset that
                                // follows.
                                p2DeathHere(p2position);

                                // The victim is moved back to its start point only after its death
                                // position has been used.
                                p2position = p2Start;
                            }
                            return;
                        }
                        ////////////////////
                        if (bulletRect.Intersects(player3Rect) && player3.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p3Team))
                        {
                            // Player 3 is the second ship tested for player 1's bullets.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            player3.health -= 10;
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
                        ////////////////////
                        if (bulletRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p4Team))
                        {
                            // Player 4 is tested third, under the same team and mode rule.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            player4.health -= 10;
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
                        ////////////////////
                        if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p5Team))
                        {
                            // Player 5 takes hits only when keyBoardJoined is 1 or more.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            player5.health -= 10;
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
                        ////////////////////
                        if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p6Team))
                        {
                            // Player 6 takes hits only when keyBoardJoined equals 2.
                            bullet.alive = false;
                            bullet.timeLeft = bullet.life;
                            player6.health -= 10;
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
                        #endregion   
               
                    // Aging happens only if no shield or player hit returned. A bullet that died
                    // on an alien or asteroid this call still loses one from its refilled timeLeft
                    // here.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }




        ////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        /////////////////////           Shooting                   /////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////////////////
        private void p4shipFire()
        {
            // Launches at most one player 4 shot per call. It uses the first slot below
            // player4.maxBullet that is neither flying nor cooling down. If every slot is busy
            // nothing happens, not even the sound. maxBullet must not exceed the length of
            // p4Bullet. The fire rate is bounded by the slot count and each slot's reloadTime.
            for (int i = 0; i < player4.maxBullet; i++)
            {
                if (!p4Bullet[i].alive && p4Bullet[i].reloaded)
                {
                    // The cue plays only when a slot is actually launched; each player has its own
                    // cue name.
                    soundBank.PlayCue("RealLaser4");
                    // Vector2 is a struct, so the bullet gets its own copy of the ship's position,
                    // and later ship movement does not carry the bullet along.
                    p4Bullet[i].position = p4position;
                    p4Bullet[i].alive = true;
                    // Starting the cooldown here is what the update methods count down. reloaded
                    // stays false until that count reaches 1 and one more update passes.
                    p4Bullet[i].toReloaded = p4Bullet[i].reloadTime;
                    p4Bullet[i].reloaded = false;
                    // The bullet keeps the rotation it was fired at, so turning the ship
                    // afterwards does not change it.
                    p4Bullet[i].rotation = player4.rotation;
                    // Velocity is (sin θ, cos θ) × bulletSpeed, and the updates subtract Y, so θ
                    // is measured clockwise from straight up. At θ = 0 the bullet moves up by
                    // bulletSpeed per update, and at θ = π/2 it moves right. The speed is the same
                    // at every angle, since sin² + cos² = 1.
                    p4Bullet[i].velocity = new Vector2((float)Math.Sin(p4Bullet[i].rotation) * bulletSpeed, (float)Math.Cos(p4Bullet[i].rotation) * bulletSpeed);
                    // The break limits each call to a single shot, even when several slots are
                    // free.
                    break;
                }
            }
        }

        private void p3shipFire()
        {
            // Player 3's launch uses the same first-free-and-reloaded slot search, bounded by
            // player3.maxBullet.
            for (int i = 0; i < player3.maxBullet; i++)
            {
                if (!p3Bullet[i].alive && p3Bullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser3");
                    // The shot starts at player 3's current position, which p3BulletUpdate then
                    // treats as the top-left of its hit box.
                    p3Bullet[i].position = p3position;
                    p3Bullet[i].alive = true;
                    p3Bullet[i].toReloaded = p3Bullet[i].reloadTime;
                    p3Bullet[i].reloaded = false;
                    p3Bullet[i].rotation = player3.rotation;
                    // Rotation 0 gives velocity (0, bulletSpeed), which p3BulletUpdate turns into
                    // upward motion.
                    p3Bullet[i].velocity = new Vector2((float)Math.Sin(p3Bullet[i].rotation) * bulletSpeed, (float)Math.Cos(p3Bullet[i].rotation) * bulletSpeed);
                    break;
                }
            }
        }

        private void p2shipFire()
        {
            // Player 2's launch scans p2Bullet from index 0, so lower slots are reused first.
            for (int i = 0; i < player2.maxBullet; i++)
            {
                if (!p2Bullet[i].alive && p2Bullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser2");
                    p2Bullet[i].position = p2position;
                    p2Bullet[i].alive = true;
                    // The slot's own reloadTime sets the cooldown, so slots in one pool may cool
                    // at different rates.
                    p2Bullet[i].toReloaded = p2Bullet[i].reloadTime;
                    p2Bullet[i].reloaded = false;
                    p2Bullet[i].rotation = player2.rotation;
                    // Direction comes from player2.rotation at the moment of firing.
                    p2Bullet[i].velocity = new Vector2((float)Math.Sin(p2Bullet[i].rotation) * bulletSpeed, (float)Math.Cos(p2Bullet[i].rotation) * bulletSpeed);
                    break;
                }
            }
        }

        private void p1shipFire()
        {
            // Player 1's launch claims the first free, reloaded slot below player1.maxBullet and
            // does nothing when none is available.
            for (int i = 0; i < player1.maxBullet; i++)
            {
                if (!p1Bullet[i].alive && p1Bullet[i].reloaded)
                {
                    soundBank.PlayCue("RealLaser1");
                    // The bullet appears at p1position, the same value reset to p1Start when
                    // player 1 dies.
                    p1Bullet[i].position = p1position;
                    p1Bullet[i].alive = true;
                    p1Bullet[i].toReloaded = p1Bullet[i].reloadTime;
                    p1Bullet[i].reloaded = false;
                    p1Bullet[i].rotation = player1.rotation;
                    // The same sin and cos formula as the other ships, so all shots share
                    // bulletSpeed.
                    p1Bullet[i].velocity = new Vector2((float)Math.Sin(p1Bullet[i].rotation) * bulletSpeed, (float)Math.Cos(p1Bullet[i].rotation) * bulletSpeed);

                    break;
                }
            }


        }
    }


}
