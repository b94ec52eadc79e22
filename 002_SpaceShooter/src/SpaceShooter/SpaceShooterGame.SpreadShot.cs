/*
 * Moves, collides and expires spread-shot bullets for players one to three, and launches
 * three-bullet volleys for players two to four. Each player owns a pool of MinigunBullet slots. A
 * fire method claims up to three slots that are dead and reloaded, copies the ship's position and
 * rotation into them and gives them a fanned velocity. An update method counts reload timers down,
 * moves live bullets with screen wrap-around, and tests them against aliens, asteroids, other
 * players' shields and other players. Hits change the health, score, cash and carrier fields
 * shared with the rest of the game class, and in this file a slot becomes reloaded again only
 * inside an update pass.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ButtonState = Microsoft.Xna.Framework.Input.ButtonState;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using System.Timers;


namespace SpaceShooter
{
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        // Handle P3's spread shot
        private void p3SpreadShotUpdate()
        {
            // The width and height terms reduce to screenSizerBRpos.X and screenSizerBRpos.Y,
            // because the top-left value is subtracted and then added back. So Width and Height
            // here hold the absolute right and bottom edges, not sizes, and the wrap tests below
            // compare positions against them directly. Example: top-left (50, 30) and bottom-right
            // (800, 600) give X=50, Y=30, Width=800, Height=600.
            Rectangle sizeRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y,
                (int)((screenSizerBRpos.X) - screenSizerTLpos.X + screenSizerTLpos.X),
                (int)((screenSizerBRpos.Y) - screenSizerTLpos.Y + screenSizerTLpos.Y));

            // Slots in P3's pool are visited in order, live or not, so reload timers keep counting
            // down while bullets are dead; a shield or player hit below returns and ends the visit
            // early.
            foreach (MinigunBullet ap in p3SpreadShot)
            {
                // Reload countdown: toReloaded drops by one per call until it reaches one, and
                // then reloaded is set. Example: after firing with reloadTime 5, four calls take
                // it from 5 to 1 and the fifth sets reloaded. The counter then stays at one, so
                // reloaded stays true until the next firing clears it.
                if (ap.toReloaded > 1)
                    ap.toReloaded--;
                else if (ap.toReloaded == 1)
                    ap.reloaded = true;

                // Dead slots stop here; movement, hit tests and the lifetime countdown run only
                // for a live bullet.
                if (ap.alive)
                {
                    // velocity.X holds sin(rotation) times speed and velocity.Y holds
                    // cos(rotation) times speed (set when fired), so adding X and subtracting Y
                    // makes rotation 0 travel straight up the screen, where Y decreases.
                    ap.position.X += ap.velocity.X;
                    ap.position.Y -= ap.velocity.Y;

                    // Horizontal wrap: reaching the right edge moves the bullet to the left edge
                    // and the reverse. Example with the bounds above: X 805 becomes 50, and X 48
                    // becomes 800.
                    if (ap.position.X >= sizeRect.Width)
                    {
                        ap.position.X = sizeRect.X;
                    }
                    else if (ap.position.X <= sizeRect.X)
                    {
                        ap.position.X = sizeRect.Width;
                    }

                    // Vertical wrap works the same way, except that the top test is strict, so a
                    // bullet exactly on the top edge is not moved.
                    if (ap.position.Y >= sizeRect.Height)
                    {
                        ap.position.Y = sizeRect.Y;
                    }
                    else if (ap.position.Y < sizeRect.Y)
                    {
                        ap.position.Y = sizeRect.Height;
                    }

                    // Collision box from the truncated position and the sprite size; every test
                    // below uses this box, built after the move and wrap.
                    Rectangle temp = new Rectangle((int)ap.position.X, (int)ap.position.Y,
                        ap.sprite.Width, ap.sprite.Height);
                    if (ap.alive)
                    {
                        // Swarm aliens are checked first. Only live aliens can be hit; the first
                        // overlapping one takes MinigunDamage, the bullet dies and its timeLeft is
                        // refilled to life so the slot starts fresh when fired again.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive)
                            {
                                if (temp.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    // A kill is credited to P3 when this hit takes health to zero
                                    // or below: swarm aliens pay pointsFromWeak and one cash. The
                                    // alien's alive flag is not changed here.
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score3 += pointsFromWeak;
                                        cash3++;
                                    }

                                    // break leaves only the swarm loop; the loops after it still
                                    // run on this call and do not look at ap.alive again.
                                    break;
                                }
                            }
                        }

                        // One index walks the weak, medium and strong arrays together up to
                        // maxAlienRect, checking weak, then medium, then strong at each index. A
                        // break in any of the three ends the whole loop, so once index i scores a
                        // hit, no other type at that index and no later index is checked.
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive)
                            {
                                if (temp.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienWeak[i].health <= 0)
                                    {
                                        score3 += pointsFromWeak;
                                        cash3++;
                                    }

                                    break;
                                }
                            }

                            // Medium kills pay pointsFromMedium; damage, bullet death and cash
                            // follow the weak case.
                            if (alienMedium[i].alive)
                            {
                                if (temp.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienMedium[i].health <= 0)
                                    {
                                        score3 += pointsFromMedium;
                                        cash3++;
                                    }

                                    break;
                                }
                            }

                            // Strong kills pay pointsFromStrong plus one cash.
                            if (alienStrong[i].alive)
                            {
                                if (temp.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienStrong[i].health <= 0)
                                    {
                                        score3 += pointsFromStrong;
                                        cash3++;
                                    }

                                    break;
                                }
                            }
                        }

                        // Asteroid hits
                        foreach (AsteroidSmall cs in asteroidSmall)
                        {
                            // Asteroid hits cost a fixed 10 health instead of MinigunDamage and
                            // give P3 no score or cash. Each of the three asteroid lists stops at
                            // its first hit, but the lists are scanned one after another.
                            if (temp.Intersects(cs.rectangle) && cs.alive)
                            {
                                cs.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }

                        foreach (AsteroidMedium ms in asteroidMedium)
                        {
                            if (temp.Intersects(ms.rectangle) && ms.alive)
                            {
                                ms.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }

                        foreach (AsteroidBig bs in asteroidBig)
                        {
                            if (temp.Intersects(bs.rectangle) && bs.alive)
                            {
                                bs.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }
                    }

                    // Shields hit
                    if (temp.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        // Shields of players 1, 2 and 4 absorb the bullet; P3's own shield is not
                        // tested, so P3's bullets pass through it. These tests and the player
                        // tests run whether or not the bullet was stopped by an alien or asteroid
                        // above.
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        // return leaves the whole method, not just this bullet, so slots later in
                        // the pool are neither moved nor counted down on this call.
                        return; // Break
                    }
                    if (temp.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }
                    if (temp.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }

                    // Player hits
                    bool TeamKill = false;
                    // TeamKill is set for game types 1, 2, 3, 4, 6, 7 and 8; in those, a player on
                    // P3's team is skipped by the hit tests below. For types 0 and 5, or any other
                    // value, every tested player can be hit regardless of team.
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6
                        || gameType == 7 || gameType == 8)
                        TeamKill = true;
 
                    // Players are tested in the order 1, 2, 4, 5, 6 and the first match returns,
                    // so one bullet damages at most one player. Only live players are tested.
                    if (temp.Intersects(player1Rect) && player1.alive &&
                        (!TeamKill || p3Team != p1Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player1.health -= MinigunDamage;

                        if (player1.health <= 0)
                        {
                            // On a kill, game types 0 and 1 add one to P3's score. In types 5 and
                            // 6, killing the current carrier makes P3 the carrier and restores P3
                            // to full health. Example: in type 6 with currentCarrier 1, P3's
                            // killing shot sets currentCarrier to 3.
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            // Cash is added for each player kill, whatever the game type.
                            cash3++;

                            Respawn(player1);
                            // p1DeathHere receives the death position before p1position is
                            // overwritten with the start point; swapping these two lines would
                            // pass the start point instead.
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        // Returns after any player hit, fatal or not, ending this call for the
                        // rest of the pool.
                        return; // Break
                    }
                    if (temp.Intersects(player2Rect) && player2.alive &&
                        (!TeamKill || p3Team != p2Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player2.health -= MinigunDamage;

                        if (player2.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3++;
                            }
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
                        return; // Break
                    }
                    if (temp.Intersects(player4Rect) && player4.alive &&
                        (!TeamKill || p3Team != p4Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player4.health -= MinigunDamage;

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
                        return; // Break
                    }
                    // Player 5 can only be hit while keyBoardJoined is at least 1.
                    if (temp.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
                        (!TeamKill || p3Team != p5Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player5.health -= MinigunDamage;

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
                        return; // Break
                    }
                    // Player 6 is tested last and only when keyBoardJoined equals 2; its kill
                    // handling matches the others, with carrier number 6.
                    if (temp.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
                        (!TeamKill || p3Team != p6Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player6.health -= MinigunDamage;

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
                        return; // Break
                    }
                    
                    // Lifetime: timeLeft counts down only on calls that reach this point. When it
                    // hits zero the bullet dies and timeLeft is refilled to life, so a slot fired
                    // again starts with a full lifetime. Example: life 40 gives 40 calls of flight
                    // if nothing is hit.
                    ap.timeLeft--;
                    if (ap.timeLeft <= 0)
                    {
                        ap.alive = false;
                        // A bullet stopped by an alien or asteroid earlier in this call also
                        // reaches here: its timeLeft was refilled there and has just been
                        // decremented once, leaving it one below life when life is above one.
                        ap.timeLeft = ap.life;
                    }
                }
            }            
        }

        // Handle P2's spread shot
        private void p2SpreadShotUpdate()
        {
            // Same bounds as in the P3 pass: Width and Height end up as screenSizerBRpos.X and
            // screenSizerBRpos.Y, the absolute right and bottom edges.
            Rectangle sizeRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y,
                (int)((screenSizerBRpos.X) - screenSizerTLpos.X + screenSizerTLpos.X),
                (int)((screenSizerBRpos.Y) - screenSizerTLpos.Y + screenSizerTLpos.Y));

            // Same per-bullet steps as p3SpreadShotUpdate, for P2's pool, scoring into score2 and
            // cash2 and using P2's team and carrier number.
            foreach (MinigunBullet ap in p2SpreadShot)
            {
                // Counts toReloaded down for dead and live slots alike; reloaded is set once it
                // sits at one.
                if (ap.toReloaded > 1)
                    ap.toReloaded--;
                else if (ap.toReloaded == 1)
                    ap.reloaded = true;

                if (ap.alive)
                {
                    // Adds the sin-based X and subtracts the cos-based Y, so rotation 0 moves up
                    // the screen.
                    ap.position.X += ap.velocity.X;
                    ap.position.Y -= ap.velocity.Y;

                    // Wraps to the opposite edge on either axis; the top test is strict, the
                    // others inclusive.
                    if (ap.position.X >= sizeRect.Width)
                    {
                        ap.position.X = sizeRect.X;
                    }
                    else if (ap.position.X <= sizeRect.X)
                    {
                        ap.position.X = sizeRect.Width;
                    }

                    if (ap.position.Y >= sizeRect.Height)
                    {
                        ap.position.Y = sizeRect.Y;
                    }
                    else if (ap.position.Y < sizeRect.Y)
                    {
                        ap.position.Y = sizeRect.Height;
                    }

                    Rectangle temp = new Rectangle((int)ap.position.X, (int)ap.position.Y,
                        ap.sprite.Width, ap.sprite.Height);
                    if (ap.alive)
                    {
                        // Alien tests: the first live overlapping swarm alien, then at most one
                        // weak, medium or strong alien by shared index, each taking MinigunDamage
                        // and killing the bullet.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive)
                            {
                                if (temp.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienSwarm[i].health <= 0)
                                    {
                                        // Swarm kills give P2 pointsFromWeak plus one cash.
                                        score2 += pointsFromWeak;
                                        cash2++;
                                    }

                                    break;
                                }
                            }
                        }

                        // A break anywhere in this loop ends it entirely, not just the current
                        // alien type.
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive)
                            {
                                if (temp.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienWeak[i].health <= 0)
                                    {
                                        score2 += pointsFromWeak;
                                        cash2++;
                                    }

                                    break;
                                }
                            }

                            if (alienMedium[i].alive)
                            {
                                if (temp.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienMedium[i].health <= 0)
                                    {
                                        score2 += pointsFromMedium;
                                        cash2++;
                                    }

                                    break;
                                }
                            }

                            if (alienStrong[i].alive)
                            {
                                if (temp.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienStrong[i].health <= 0)
                                    {
                                        score2 += pointsFromStrong;
                                        cash2++;
                                    }

                                    break;
                                }
                            }
                        }

                        // Asteroid hits
                        foreach (AsteroidSmall cs in asteroidSmall)
                        {
                            // Asteroids lose a fixed 10 health and pay P2 nothing.
                            if (temp.Intersects(cs.rectangle) && cs.alive)
                            {
                                cs.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }

                        foreach (AsteroidMedium ms in asteroidMedium)
                        {
                            if (temp.Intersects(ms.rectangle) && ms.alive)
                            {
                                ms.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }

                        foreach (AsteroidBig bs in asteroidBig)
                        {
                            if (temp.Intersects(bs.rectangle) && bs.alive)
                            {
                                bs.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }
                    }

                    // Shields hit
                    if (temp.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        // P2's own shield is left out: shields 1, 3 and 4 are tested, and any
                        // shield hit ends the method for the rest of the pool.
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }
                    if (temp.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }
                    if (temp.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }

                    // Player hits
                    bool TeamKill = false;
                    // Same team-skip game types as in the P3 pass: 1, 2, 3, 4, 6, 7 and 8.
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6
                        || gameType == 7 || gameType == 8)
                        TeamKill = true;

                    // Players 1, 3, 4, 5 and 6 are tested in that order; the first hit returns.
                    if (temp.Intersects(player1Rect) && player1.alive &&
                        (!TeamKill || p2Team != p1Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player1.health -= MinigunDamage;

                        if (player1.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // Killing carrier 1 in game type 5 or 6 passes the carrier role to
                                // 2 and refills P2's health to maxHealth.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2++;

                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        return; // Break
                    }
                    if (temp.Intersects(player3Rect) && player3.alive &&
                        (!TeamKill || p2Team != p3Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player3.health -= MinigunDamage;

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
                            // Cash goes up on every kill, including carrier steals.
                            cash2++;

                            // Respawn, then record the death at the old position, then move the
                            // ship to its start point; the death call must see the position before
                            // the reset.
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return; // Break
                    }
                    if (temp.Intersects(player4Rect) && player4.alive &&
                        (!TeamKill || p2Team != p4Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player4.health -= MinigunDamage;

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
                        return; // Break
                    }
                    // Keyboard players: player 5 needs keyBoardJoined of at least 1, player 6
                    // needs exactly 2.
                    if (temp.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
                        (!TeamKill || p2Team != p5Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player5.health -= MinigunDamage;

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
                        return; // Break
                    }
                    if (temp.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
                        (!TeamKill || p2Team != p6Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player6.health -= MinigunDamage;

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
                        return; // Break
                    }
                    
                    // Expires the bullet once timeLeft runs out and refills it to life for the
                    // next firing; calls that returned early never reach this countdown.
                    ap.timeLeft--;
                    if (ap.timeLeft <= 0)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                    }
                }
            }            
        }

        // Handle P1's spread shot
        private void p1SpreadShotUpdate()
        {
            // Width and Height again resolve to the bottom-right coordinates, used as absolute
            // edges.
            Rectangle sizeRect = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y,
                (int)((screenSizerBRpos.X) - screenSizerTLpos.X + screenSizerTLpos.X),
                (int)((screenSizerBRpos.Y) - screenSizerTLpos.Y + screenSizerTLpos.Y));

            // P1's pool, scored into score1 and cash1; the steps match the P2 and P3 passes.
            foreach (MinigunBullet ap in p1SpreadShot)
            {
                if (ap.toReloaded > 1)
                    ap.toReloaded--;
                else if (ap.toReloaded == 1)
                    ap.reloaded = true;

                // Live bullets move, wrap, then test for hits; dead ones only run their reload
                // countdown.
                if (ap.alive)
                {
                    ap.position.X += ap.velocity.X;
                    ap.position.Y -= ap.velocity.Y;

                    if (ap.position.X >= sizeRect.Width)
                    {
                        ap.position.X = sizeRect.X;
                    }
                    else if (ap.position.X <= sizeRect.X)
                    {
                        ap.position.X = sizeRect.Width;
                    }

                    if (ap.position.Y >= sizeRect.Height)
                    {
                        ap.position.Y = sizeRect.Y;
                    }
                    else if (ap.position.Y < sizeRect.Y)
                    {
                        ap.position.Y = sizeRect.Height;
                    }

                    Rectangle temp = new Rectangle((int)ap.position.X, (int)ap.position.Y,
                        ap.sprite.Width, ap.sprite.Height);
                    if (ap.alive)
                    {
                        // Alien hits subtract MinigunDamage and pay P1 by type: pointsFromWeak for
                        // swarm and weak aliens, pointsFromMedium and pointsFromStrong for the
                        // others, plus one cash per kill.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive)
                            {
                                if (temp.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score1 += pointsFromWeak;
                                        cash1++;
                                    }

                                    break;
                                }
                            }
                        }

                        // Shared index i covers weak, medium and strong in that order; any hit
                        // breaks out of the whole loop.
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive)
                            {
                                if (temp.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienWeak[i].health <= 0)
                                    {
                                        score1 += pointsFromWeak;
                                        cash1++;
                                    }

                                    break;
                                }
                            }

                            if (alienMedium[i].alive)
                            {
                                if (temp.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienMedium[i].health <= 0)
                                    {
                                        score1 += pointsFromMedium;
                                        cash1++;
                                    }

                                    break;
                                }
                            }

                            if (alienStrong[i].alive)
                            {
                                if (temp.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;
                                    ap.alive = false;
                                    ap.timeLeft = ap.life;

                                    if (alienStrong[i].health <= 0)
                                    {
                                        score1 += pointsFromStrong;
                                        cash1++;
                                    }

                                    break;
                                }
                            }
                        }

                        // Asteroid hits
                        foreach (AsteroidSmall cs in asteroidSmall)
                        {
                            // Asteroids take 10 damage and the bullet dies; no score or cash is
                            // given.
                            if (temp.Intersects(cs.rectangle) && cs.alive)
                            {
                                cs.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }

                        foreach (AsteroidMedium ms in asteroidMedium)
                        {
                            if (temp.Intersects(ms.rectangle) && ms.alive)
                            {
                                ms.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }

                        foreach (AsteroidBig bs in asteroidBig)
                        {
                            if (temp.Intersects(bs.rectangle) && bs.alive)
                            {
                                bs.health -= 10;
                                ap.alive = false;
                                ap.timeLeft = ap.life;
                                break;
                            }
                        }
                    }

                    // Shields hit
                    if (temp.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        // Shields 2, 3 and 4 stop P1's bullets; P1's own shield is not tested.
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }
                    if (temp.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }
                    if (temp.Intersects(p4ShieldRect) && p4ShieldOn)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        return; // Break
                    }

                    // Player hits
                    bool TeamKill = false;
                    // Team protection applies only in game types 1, 2, 3, 4, 6, 7 and 8.
                    if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6
                        || gameType == 7 || gameType == 8)
                        TeamKill = true;

                    // Players 2 to 6 are tested in order; a hit applies MinigunDamage and ends the
                    // method.
                    if (temp.Intersects(player2Rect) && player2.alive &&
                        (!TeamKill || p1Team != p2Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                        player2.health -= MinigunDamage;

                        if (player2.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                // A carrier kill in game type 5 or 6 makes P1 the carrier at full
                                // health; game types 0 and 1 instead score one point per kill.
                                currentCarrier = 1;
                                player1.health = player1.maxHealth;
                            }
                            cash1++;

                            // Respawn the victim, report its death spot, then reset it to its
                            // start position, in that order.
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return; // Break
                    }
                    if (temp.Intersects(player3Rect) && player3.alive &&
                        (!TeamKill || p1Team != p3Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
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
                        return; // Break
                    }
                    if (temp.Intersects(player4Rect) && player4.alive &&
                        (!TeamKill || p1Team != p4Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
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
                        return; // Break
                    }
                    // Player 5 counts only while keyBoardJoined is at least 1; player 6 below only
                    // when it is exactly 2.
                    if (temp.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
                        (!TeamKill || p1Team != p5Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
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
                        return; // Break
                    }
                    if (temp.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
                        (!TeamKill || p1Team != p6Team))
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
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
                        return; // Break
                    }
                    
                    // Lifetime countdown, run only when no shield or player hit returned earlier
                    // in this call.
                    ap.timeLeft--;
                    if (ap.timeLeft <= 0)
                    {
                        ap.alive = false;
                        ap.timeLeft = ap.life;
                    }
                }
            }            
        }

        // Handle P4's spread shot
        private void p4SpreadShotFire()
        {
            // i counts bullets launched in this volley, at most three; j scans the pool from slot
            // 0.
            int i = 0, j = 0;
            // Stops after three launches or at the end of the pool; with fewer than three free
            // slots the volley is smaller, and with none nothing fires and no sound plays.
            while (j < maxSpreadShot && i < 3)
            {
                // A slot is usable only when dead and reloaded; reloaded is cleared below, and in
                // this file it is set again only by an update pass once toReloaded reaches one.
                if (!p4SpreadShot[j].alive && (p4SpreadShot[j].reloaded))
                {
                    // The sound cue plays once per volley, on the first launched bullet.
                    if (i == 0)
                        soundBank.PlayCue("Minigun1");

                    // Vector2 is a struct, so the bullet gets its own copy of the ship position
                    // and moves independently of the ship.
                    p4SpreadShot[j].position = p4position;
                    p4SpreadShot[j].alive = true;
                    // Starts the reload countdown that the update pass runs down one step per
                    // call.
                    p4SpreadShot[j].toReloaded = p4SpreadShot[j].reloadTime;
                    p4SpreadShot[j].reloaded = false;
                    p4SpreadShot[j].rotation = player4.rotation;

                    // The first bullet flies along the ship's rotation; the second and third are
                    // turned by 0.31415926535897931 radians (pi/10, 18 degrees) to either side.
                    // Velocity is (sin, cos) times minigunSpeed, and Y is subtracted when moved.
                    // Example: rotation 0 and minigunSpeed 10 give (0, 10), about (-3.09, 9.51)
                    // and (3.09, 9.51).
                    if (i == 0)
                        p4SpreadShot[j].velocity = new Vector2((float)Math.Sin(p4SpreadShot[j].rotation) * minigunSpeed,
                            (float)Math.Cos(p4SpreadShot[j].rotation) * minigunSpeed);
                    else if (i == 1)
                        p4SpreadShot[j].velocity = new Vector2((float)Math.Sin(p4SpreadShot[j].rotation - 0.31415926535897931) * minigunSpeed,
                            (float)Math.Cos(p4SpreadShot[j].rotation - 0.31415926535897931) * minigunSpeed);
                    else if (i == 2)
                        p4SpreadShot[j].velocity = new Vector2((float)Math.Sin(p4SpreadShot[j].rotation + 0.31415926535897931) * minigunSpeed,
                            (float)Math.Cos(p4SpreadShot[j].rotation + 0.31415926535897931) * minigunSpeed);

                    // Only a launch advances i, so scanning continues past busy slots until three
                    // are found.
                    i++;
                }
                // j advances on every pass, so each slot is looked at at most once per call.
                j++;
            }

        }

        // Handle P3's spread shot
        private void p3SpreadShotFire()
        {
            // Same volley logic for P3: up to three dead, reloaded slots from p3SpreadShot,
            // launched from p3position.
            int i = 0, j = 0;
            while (j < maxSpreadShot && i < 3)
            {
                // Busy or still-reloading slots are skipped without counting toward the three.
                if (!p3SpreadShot[j].alive && (p3SpreadShot[j].reloaded))
                {
                    if (i == 0)
                        soundBank.PlayCue("Minigun1");

                    // Position and rotation are copied from P3's ship at firing time, so later
                    // turns or moves of the ship don't steer bullets already in flight.
                    p3SpreadShot[j].position = p3position;
                    p3SpreadShot[j].alive = true;
                    p3SpreadShot[j].toReloaded = p3SpreadShot[j].reloadTime;
                    p3SpreadShot[j].reloaded = false;
                    p3SpreadShot[j].rotation = player3.rotation;

                    // Directions in the order the slots are found: centre, then minus pi/10, then
                    // plus pi/10.
                    if (i == 0)
                        p3SpreadShot[j].velocity = new Vector2((float)Math.Sin(p3SpreadShot[j].rotation) * minigunSpeed,
                            (float)Math.Cos(p3SpreadShot[j].rotation) * minigunSpeed);
                    else if (i == 1)
                        p3SpreadShot[j].velocity = new Vector2((float)Math.Sin(p3SpreadShot[j].rotation - 0.31415926535897931) * minigunSpeed,
                            (float)Math.Cos(p3SpreadShot[j].rotation - 0.31415926535897931) * minigunSpeed);
                    else if (i == 2)
                        p3SpreadShot[j].velocity = new Vector2((float)Math.Sin(p3SpreadShot[j].rotation + 0.31415926535897931) * minigunSpeed,
                            (float)Math.Cos(p3SpreadShot[j].rotation + 0.31415926535897931) * minigunSpeed);

                    i++;
                }
                j++;
            }

        }

        // Handle P2's spread shot
        private void p2SpreadShotFire()
        {
            // P2's volley: scans p2SpreadShot for up to three dead, reloaded slots.
            int i = 0, j = 0;
            while (j < maxSpreadShot && i < 3)
            {
                if (!p2SpreadShot[j].alive && (p2SpreadShot[j].reloaded))
                {
                    // The Minigun1 cue plays once, when the first usable slot is found.
                    if (i == 0)
                        soundBank.PlayCue("Minigun1");
                    
                    // The bullet starts at P2's current position and takes the ship's current
                    // rotation.
                    p2SpreadShot[j].position = p2position;
                    p2SpreadShot[j].alive = true;
                    p2SpreadShot[j].toReloaded = p2SpreadShot[j].reloadTime;
                    p2SpreadShot[j].reloaded = false;
                    p2SpreadShot[j].rotation = player2.rotation;

                    // Fan directions match the other fire methods: straight ahead, then 18 degrees
                    // to each side, each at minigunSpeed.
                    if (i == 0)
                        p2SpreadShot[j].velocity = new Vector2((float)Math.Sin(p2SpreadShot[j].rotation) * minigunSpeed,
                            (float)Math.Cos(p2SpreadShot[j].rotation) * minigunSpeed);
                    else if (i == 1)
                        p2SpreadShot[j].velocity = new Vector2((float)Math.Sin(p2SpreadShot[j].rotation - 0.31415926535897931) * minigunSpeed,
                            (float)Math.Cos(p2SpreadShot[j].rotation - 0.31415926535897931) * minigunSpeed);
                    else if (i == 2)
                        p2SpreadShot[j].velocity = new Vector2((float)Math.Sin(p2SpreadShot[j].rotation + 0.31415926535897931) * minigunSpeed,
                            (float)Math.Cos(p2SpreadShot[j].rotation + 0.31415926535897931) * minigunSpeed);

                    i++;
                }
                // The loop ends at maxSpreadShot even if fewer than three slots were free.
                j++;
            }

        }
    }
}
