/*
 * Handles big-gun shots and ship respawns for the game's partial class. A fire method takes the
 * lowest free, reloaded slot in a player's big-gun pool, aims it from the ship's rotation and
 * starts that slot's reload countdown. The per-frame update methods for players 1 and 2 count
 * reloads down, move live shots with screen wrap, spawn trailer particles through the matching
 * CreateTrailers method, and test hits on aliens, asteroids, shields and other ships. A killing
 * hit on a ship awards score and cash by game type, may hand over the carrier role, then calls
 * Respawn, records the death position and moves the victim back to its start point. Respawn resets
 * the ship's stats, flag holding, death smoke and flame, and for players 1 to 4 also its cargo,
 * mines and spawn-circle effect.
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
        #region functions to update bullets

        /// <summary>
        /// Advances every shot in p2Biggun by one frame. The reload countdown runs for dead and
        /// live slots alike, so a slot can become firable again while it is out of flight. Live
        /// shots move, wrap at the play-area edges and drop trailers. They are then tested against
        /// aliens and asteroids, then the shields of players 1, 3 and 4, and then players 1, 3, 4,
        /// 5 and 6, in that order.
        /// </summary>
        private void p2BiggunUpdate()
        {
            // Width and height reduce to the bottom-right coordinates (BR.X - TL.X + TL.X = BR.X),
            // so Width and Height hold the play area's right and bottom edges rather than its
            // size. The wrap tests below compare positions with those edges directly. Example: TL
            // (100, 50) and BR (900, 650) give X 100, Y 50, Width 900, Height 650.
            Rectangle playerCircle = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            foreach (BiggunBullet i in p2Biggun)
            {

                // toReloaded counts down to 1 and then stays there, and at 1 the slot is marked
                // reloaded. Example: a reloadTime of 30 set at firing takes 29 calls to reach 1,
                // and the 30th call sets reloaded.
                if (i.toReloaded > 1)
                    i.toReloaded--;
                else if (i.toReloaded == 1)
                    i.reloaded = true;

                // Everything below runs only for shots in flight; dead slots get nothing but the
                // reload tick above.
                if (i.alive)
                {
                    //update position
                    i.position.X += i.velocity.X;
                    // Y is subtracted because velocity.Y was built from Cos(rotation) at firing.
                    // At rotation 0 the shot has velocity (0, biggunSpeed) and moves toward
                    // smaller Y.
                    i.position.Y -= i.velocity.Y;

                    //create trailers
                    //every 5 frames roughly
                    if (i.timeLeft % 5 == 0)
                    {
                        // timeLeft drops by one per frame only in the final else below. So a burst
                        // of up to five trailers appears on the frames where the remaining life is
                        // a multiple of 5.
                        p2CreateTrailers(i.velocity.X, i.velocity.Y, i.position);
                    }

                    //get out of bounds
                    if (i.position.X >= playerCircle.Width)
                    {
                        // A shot at or past the right edge reappears at the left edge. The else-if
                        // allows only one horizontal wrap per frame. With the example area, x 905
                        // becomes 100.
                        i.position.X = playerCircle.X;
                    }
                    else if (i.position.X <= playerCircle.X)
                    {
                        // A shot at or left of the left edge jumps to the right edge; in the
                        // example, x 100 or less becomes 900.
                        i.position.X = playerCircle.Width;
                    }
                    // The vertical wrap uses Y and Height the same way. The top test uses < rather
                    // than <=, so a shot lying exactly on the top edge is not moved.
                    if (i.position.Y >= playerCircle.Height)
                    {
                        i.position.Y = playerCircle.Y;
                    }
                    else if (i.position.Y < playerCircle.Y)
                    {
                        i.position.Y = playerCircle.Height;
                    }

                    // The hit box is the sprite's full size placed at the wrapped position, with
                    // the position truncated to whole pixels.
                    Rectangle bulletRect = new Rectangle((int)i.position.X, (int)i.position.Y, i.sprite.Width, i.sprite.Height);

                    //detect collision on aliens
                    if (i.alive)
                    {
                        // Swarm aliens have their own count, maxAlienSwarmRect. The break leaves
                        // only this swarm loop, at the first live alien the shot overlaps; the
                        // loops below follow.
                        for (int j = 0; j < maxAlienSwarmRect; j++)
                            if (alienSwarm[j].alive)
                                if (bulletRect.Intersects(alienSwarmRect[j]))
                                {
                                    // Each hit removes BiggunDamage. A kill pays pointsFromWeak
                                    // and one cash to player 2. The shot is retired by clearing
                                    // alive and restoring timeLeft to its full life, which the
                                    // next firing of this slot relies on.
                                    alienSwarm[j].health = alienSwarm[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    if (alienSwarm[j].health <= 0) { score2 = score2 + pointsFromWeak; cash2++; }
                                    break;
                                }
                        // One index walks three parallel arrays and tests weak, then medium, then
                        // strong at each j. So maxAlienRect must not exceed the length of any of
                        // those arrays or of their rectangle arrays. The break ends the loop at
                        // the first hit in that order.
                        for (int j = 0; j < maxAlienRect; j++)
                        {
                            if (alienWeak[j].alive)
                                if (bulletRect.Intersects(alienWeakRect[j]))
                                {
                                    alienWeak[j].health = alienWeak[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    if (alienWeak[j].health <= 0) { score2 = score2 + pointsFromWeak; cash2++; }
                                    break;
                                }
                            if (alienMedium[j].alive)
                                if (bulletRect.Intersects(alienMediumRect[j]))
                                {
                                    alienMedium[j].health = alienMedium[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    // Medium kills pay pointsFromMedium and strong kills below pay
                                    // pointsFromStrong; every alien kill adds one cash.
                                    if (alienMedium[j].health <= 0) { score2 = score2 + pointsFromMedium; cash2++; }
                                    break;
                                }
                            if (alienStrong[j].alive)
                                if (bulletRect.Intersects(alienStrongRect[j]))
                                {
                                    alienStrong[j].health = alienStrong[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    if (alienStrong[j].health <= 0) { score2 = score2 + pointsFromStrong; cash2++; }
                                    break;
                                }
                        }
                        // Asteroids take a fixed 10 damage rather than BiggunDamage and pay no
                        // score or cash here. Each asteroid list stops at the first live asteroid
                        // the shot overlaps.
                        foreach (AsteroidSmall j in asteroidSmall)
                        {
                            if ((bulletRect.Intersects(j.rectangle)) && (j.alive))
                            {
                                j.health = j.health - 10;
                                i.alive = false;
                                i.timeLeft = i.life;
                                break;
                            }
                        }
                        foreach (AsteroidMedium j in asteroidMedium)
                        {
                            if ((bulletRect.Intersects(j.rectangle)) && (j.alive))
                            {
                                j.health = j.health - 10;
                                i.alive = false;
                                i.timeLeft = i.life;
                                break;
                            }
                        }
                        foreach (AsteroidBig j in asteroidBig)
                        {
                            if ((bulletRect.Intersects(j.rectangle)) && (j.alive))
                            {
                                j.health = j.health - 10;
                                i.alive = false;
                                i.timeLeft = i.life;
                                break;
                            }
                        }
                    }

                    //detect collision on bullet and shield
                    if ((bulletRect.Intersects(p1ShieldRect)) && (p1ShieldOn))
                    {
                        // Active shields of players 1, 3 and 4 absorb the shot without any damage.
                        // This branch and every branch below that ends in return leaves the whole
                        // method, not just this shot's turn in the loop.
                        i.alive = false;
                        i.timeLeft = i.life;
                        return;
                    }
                    else if ((bulletRect.Intersects(p3ShieldRect)) && (p3ShieldOn))
                    {
                        i.alive = false;
                        i.timeLeft = i.life;
                        return;
                    }
                    else if ((bulletRect.Intersects(p4ShieldRect)) && (p4ShieldOn))
                    {
                        i.alive = false;
                        i.timeLeft = i.life;
                        return;
                    }

                    //detect collision on bullet and players
                    else if ((bulletRect.Intersects(player1Rect)) &&
                        (player1.alive) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p2Team == p1Team))))
                    {
                        // Reached when the shot overlaps a living player 1 and may hurt it. In
                        // game types 1, 2, 3, 4, 6, 7 and 8, a target whose team value equals
                        // p2Team is skipped; any other type lets any ship be hit. Example: in
                        // gameType 2 with p1Team equal to p2Team the shot passes over player 1 and
                        // the next branch is tried.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player1.health = player1.health - BiggunDamage;
                        if (player1.health <= 0)
                        {
                            // Only types 0 and 1 count ship kills as score. In types 5 and 6,
                            // killing the current carrier hands that role to the shooter and
                            // refills the shooter's health.
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                //set currentcarrier to this
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }

                            // Cash is paid for every ship kill, whatever the game type.
                            cash2++;
                            // Respawn resets the victim's state but does not move it. p1DeathHere
                            // still gets the place of death, because p1position is set back to
                            // p1Start only on the next line.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        return;
                    }
                    else if ((bulletRect.Intersects(player3Rect)) &&
                        (player3.alive) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p2Team == p3Team))))
                    {
                        // Same rules as the player 1 branch, with p3Team, carrier number 3 and
                        // player 3's death and start fields.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player3.health = player3.health - BiggunDamage;
                        if (player3.health <= 0)
                        {
                            // As for player 1, only types 0 and 1 score the kill, while types 5
                            // and 6 pass carrier 3's role to player 2.
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                //set currentcarrier to this
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }

                            cash2++;
                            // Respawn first, then the death effect at the old position, then the
                            // reset to p3Start.
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    else if ((bulletRect.Intersects(player4Rect)) &&
                        (player4.alive) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p2Team == p4Team))))
                    {
                        // Player 4 is handled like player 1, with p4Team, carrier number 4 and p4
                        // fields.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player4.health = player4.health - BiggunDamage;
                        if (player4.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                //set currentcarrier to this
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }

                            cash2++;
                            // Same order as above: reset, death effect at p4position, then the
                            // move to p4Start.
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    else if ((bulletRect.Intersects(player5Rect)) &&
                        (player5.alive) && 
                        (keyBoardJoined >= 1) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p2Team == p5Team))))
                    {
                        // Player 5 can be hit only when keyBoardJoined is at least 1. The team and
                        // carrier rules match the other targets.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player5.health = player5.health - BiggunDamage;
                        if (player5.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                //set currentcarrier to this
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }

                            cash2++;
                            // Same kill handling as the other targets, using player 5's death and
                            // start fields.
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    else if ((bulletRect.Intersects(player6Rect)) &&
                        (player6.alive) && 
                        (keyBoardJoined == 2) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p2Team == p6Team))))
                    {
                        // Player 6 is tested only when keyBoardJoined is exactly 2.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player6.health = player6.health - BiggunDamage;
                        if (player6.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                //set currentcarrier to this
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }

                            cash2++;
                            // Same kill handling, using player 6's fields.
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        return;
                    }
                    else
                    {

                        // Life ticks down only on frames where no shield or ship was hit. Example:
                        // with life 60 and no hits, the shot flies 60 frames, and the 60th
                        // decrement reaches 0 and frees the slot.
                        i.timeLeft--;
                        if (i.timeLeft <= 0)
                        {
                            i.alive = false;
                            // Resetting timeLeft here keeps every retired slot at full life.
                            // p2BiggunFire does not set timeLeft itself.
                            i.timeLeft = i.life;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Player 1's version of p2BiggunUpdate, with the same reload, movement, wrap, trailer and
        /// hit rules. Points and cash go to score1 and cash1. It checks the shields of players 2, 3
        /// and 4 and targets players 2 to 6. As there, a shield or ship hit ends with return, which
        /// leaves the method.
        /// </summary>
        private void p1BiggunUpdate()
        {
            // Width and Height again hold the right and bottom edge coordinates, not a size.
            Rectangle playerCircle = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            foreach (BiggunBullet i in p1Biggun)
            {

                // The reload countdown runs for every slot, in flight or not, and stops at 1 with
                // reloaded set.
                if (i.toReloaded > 1)
                    i.toReloaded--;
                else if (i.toReloaded == 1)
                    i.reloaded = true;

                if (i.alive)
                {
                    //update position
                    i.position.X += i.velocity.X;
                    // Subtracting velocity.Y makes rotation 0 move the shot toward smaller Y.
                    i.position.Y -= i.velocity.Y;

                    //create trailers
                    //every 5 frames roughly
                    if (i.timeLeft % 5 == 0)
                    {
                        // Trailers go to player 1's pool; with timeLeft falling by one per frame,
                        // this runs every fifth frame.
                        p1CreateTrailers(i.velocity.X, i.velocity.Y, i.position);
                    }

                    //get out of bounds
                    if (i.position.X >= playerCircle.Width)
                    {
                        // Horizontal wrap from the right edge to the left edge, at most once per
                        // frame.
                        i.position.X = playerCircle.X;
                    }
                    else if (i.position.X <= playerCircle.X)
                    {
                        i.position.X = playerCircle.Width;
                    }
                    // Vertical wrap, again with a strict < on the top edge.
                    if (i.position.Y >= playerCircle.Height)
                    {
                        i.position.Y = playerCircle.Y;
                    }
                    else if (i.position.Y < playerCircle.Y)
                    {
                        i.position.Y = playerCircle.Height;
                    }

                    // The hit box is the sprite size at the truncated position.
                    Rectangle bulletRect = new Rectangle((int)i.position.X, (int)i.position.Y, i.sprite.Width, i.sprite.Height);

                    //detect collision on aliens
                    if(i.alive){
                        for (int j = 0; j < maxAlienSwarmRect; j++)
                            if (alienSwarm[j].alive)
                                if (bulletRect.Intersects(alienSwarmRect[j]))
                                {
                                    alienSwarm[j].health = alienSwarm[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    // Swarm kills pay pointsFromWeak plus one cash to player 1,
                                    // and the shot is retired with its life restored.
                                    if (alienSwarm[j].health <= 0) { score1 = score1 + pointsFromWeak; cash1++; }
                                    break;
                                }
                        // Shares one index across the weak, medium and strong arrays, which must
                        // all hold at least maxAlienRect entries.
                        for (int j = 0; j < maxAlienRect; j++)
                        {
                            if (alienWeak[j].alive)
                                if (bulletRect.Intersects(alienWeakRect[j]))
                                {
                                    alienWeak[j].health = alienWeak[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    if (alienWeak[j].health <= 0) { score1 = score1 + pointsFromWeak; cash1++; }
                                    break;
                                }
                            if (alienMedium[j].alive)
                                if (bulletRect.Intersects(alienMediumRect[j]))
                                {
                                    alienMedium[j].health = alienMedium[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    if (alienMedium[j].health <= 0) { score1 = score1 + pointsFromMedium; cash1++; }
                                    break;
                                }
                            if (alienStrong[j].alive)
                                if (bulletRect.Intersects(alienStrongRect[j]))
                                {
                                    alienStrong[j].health = alienStrong[j].health - BiggunDamage;
                                    i.alive = false;
                                    i.timeLeft = i.life;
                                    if (alienStrong[j].health <= 0) { score1 = score1 + pointsFromStrong; cash1++; }
                                    break;
                                }
                        }
                        // Asteroid hits do a fixed 10 damage with no reward, stopping at the first
                        // live asteroid in each list.
                        foreach (AsteroidSmall j in asteroidSmall)
                        {
                            if ((bulletRect.Intersects(j.rectangle)) && (j.alive))
                            {
                                j.health = j.health - 10;
                                i.alive = false;
                                i.timeLeft = i.life;
                                break;
                            }
                        }
                        foreach (AsteroidMedium j in asteroidMedium)
                        {
                            if ((bulletRect.Intersects(j.rectangle)) && (j.alive))
                            {
                                j.health = j.health - 10;
                                i.alive = false;
                                i.timeLeft = i.life;
                                break;
                            }
                        }
                        foreach (AsteroidBig j in asteroidBig)
                        {
                            if ((bulletRect.Intersects(j.rectangle)) && (j.alive))
                            {
                                j.health = j.health - 10;
                                i.alive = false;
                                i.timeLeft = i.life;
                                break;
                            }
                        }
                    }

                    //detect collision on bullet and shield
                    if ((bulletRect.Intersects(p2ShieldRect)) && (p2ShieldOn))
                    {
                        // Shields of players 2, 3 and 4 absorb the shot. Return leaves the method.
                        i.alive = false;
                        i.timeLeft = i.life;
                        return;
                    }
                    else if ((bulletRect.Intersects(p3ShieldRect)) && (p3ShieldOn))
                    {
                        i.alive = false;
                        i.timeLeft = i.life;
                        return;
                    }
                    else if ((bulletRect.Intersects(p4ShieldRect)) && (p4ShieldOn))
                    {
                        i.alive = false;
                        i.timeLeft = i.life;
                        return;
                    }

                    //detect collision on bullet and players
                    else if ((bulletRect.Intersects(player2Rect)) &&
                        (player2.alive) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p1Team == p2Team))))
                    {
                        // Player 2 is skipped as a teammate in game types 1, 2, 3, 4, 6, 7 and 8
                        // when p1Team equals p2Team; otherwise the shot hurts it.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player2.health = player2.health - BiggunDamage;
                        if (player2.health <= 0)
                        {
                            // Types 0 and 1 score the kill for player 1. In types 5 and 6, killing
                            // carrier 2 makes player 1 the carrier with full health.
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                //set currentcarrier to this
                                currentCarrier = 1;
                                player1.health = player1.maxHealth;
                            }

                            cash1++;
                            // Respawn comes before p2DeathHere, and both come before the position
                            // reset, so the death effect uses where player 2 died.
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return;
                    }
                    else if ((bulletRect.Intersects(player3Rect)) &&
                        (player3.alive) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p1Team == p3Team))))
                    {
                        // Player 3 branch: same team, score, carrier and respawn rules, with
                        // carrier number 3.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player3.health = player3.health - BiggunDamage;
                        if (player3.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                //set currentcarrier to this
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
                    else if ((bulletRect.Intersects(player4Rect)) &&
                        (player4.alive) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p1Team == p4Team))))
                    {
                        // Player 4 branch, with carrier number 4.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player4.health = player4.health - BiggunDamage;
                        if (player4.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                //set currentcarrier to this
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
                    else if ((bulletRect.Intersects(player5Rect)) &&
                        (player5.alive) && 
                        (keyBoardJoined >= 1) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p1Team == p5Team))))
                    {
                        // Reached only when keyBoardJoined is at least 1; player 6 below needs
                        // exactly 2.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player5.health = player5.health - BiggunDamage;
                        if (player5.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                //set currentcarrier to this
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
                    else if ((bulletRect.Intersects(player6Rect)) &&
                        (player6.alive) && 
                        (keyBoardJoined == 2) && 
                        (!((gameType == 1 ||
                                gameType == 2 || 
                                gameType == 3 || 
                                gameType == 4 ||
                                gameType == 6 || 
                                gameType == 7 ||
                                gameType == 8) &&
                           (p1Team == p6Team))))
                    {
                        // Player 6 branch, tested only with keyBoardJoined equal to 2.
                        i.alive = false;
                        i.timeLeft = i.life;
                        player6.health = player6.health - BiggunDamage;
                        if (player6.health <= 0)
                        {
                            if ((gameType == 0) || (gameType == 1))
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                //set currentcarrier to this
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
                    else
                    {

                        // No hit this frame, so one frame of life is spent.
                        i.timeLeft--;
                        if (i.timeLeft <= 0)
                        {
                            i.alive = false;
                            // Restores full life for the next launch of this slot, since
                            // p1BiggunFire leaves timeLeft alone.
                            i.timeLeft = i.life;
                        }
                    }
                }
            }
        }

        #endregion

        #region functions to createTrailers

        /// <summary>
        /// Spawns up to five trailer particles at the shot's position by reviving the first free
        /// slots of p4Trailer in index order. If fewer than five are free it revives as many as it
        /// finds, and none when every slot is alive.
        /// </summary>
        private void p4CreateTrailers(float vX, float vY, Vector2 bulletPosition)
        {
            int created = 0;
            for (int i = 0; i < maxTrailers && created < 5; i++)
            {
                if (p4Trailer[i].alive == false)
                {
                    p4Trailer[i].position = bulletPosition;
                    // X keeps 70% of vX and adds a jitter r*k, where r is in [0, 1) and k is -1, 0
                    // or 1 from Next(-1, 2). Y is 70% of the negated vY minus a separate jitter of
                    // the same kind. Example: vX 10, vY 4, r 0.5 and k 1 give X 10 + 0.5 - 3 = 7.5
                    // and Y -4 - 0.5 + 1.2 = -3.3.
                    p4Trailer[i].velocity.X = vX + (float)rand.NextDouble() * rand.Next(-1, 2) - 0.3f * vX; ;
                    p4Trailer[i].velocity.Y = (0 - vY) - (float)rand.NextDouble() * rand.Next(-1, 2) + 0.3f * vY;
                    p4Trailer[i].alive = true;
                    created++;
                }
            }
        }

        /// <summary>
        /// Same as p4CreateTrailers, filling up to five free slots of p3Trailer.
        /// </summary>
        private void p3CreateTrailers(float vX, float vY, Vector2 bulletPosition)
        {
            int created = 0;
            for (int i = 0; i < maxTrailers && created < 5; i++)
            {
                if (p3Trailer[i].alive == false)
                {
                    p3Trailer[i].position = bulletPosition;
                    // Same 70% velocity with random jitter per component as in p4CreateTrailers.
                    p3Trailer[i].velocity.X = vX + (float)rand.NextDouble() * rand.Next(-1, 2) - 0.3f * vX; ;
                    p3Trailer[i].velocity.Y = (0 - vY) - (float)rand.NextDouble() * rand.Next(-1, 2) + 0.3f * vY;
                    p3Trailer[i].alive = true;
                    created++;
                }
            }
        }

        /// <summary>
        /// Same as p4CreateTrailers for p2Trailer; called from p2BiggunUpdate every fifth frame of
        /// a shot's life.
        /// </summary>
        private void p2CreateTrailers(float vX, float vY, Vector2 bulletPosition)
        {
            int created = 0;
            for (int i = 0; i < maxTrailers && created < 5; i++)
            {
                if (p2Trailer[i].alive == false)
                {
                    p2Trailer[i].position = bulletPosition;
                    // Each particle draws its own random values, so the five trailers of one burst
                    // spread apart.
                    p2Trailer[i].velocity.X = vX + (float)rand.NextDouble() * rand.Next(-1, 2) - 0.3f * vX; ;
                    p2Trailer[i].velocity.Y = (0 - vY) - (float)rand.NextDouble() * rand.Next(-1, 2) + 0.3f * vY;
                    p2Trailer[i].alive = true;
                    created++;
                }
            }
        }

        /// <summary>
        /// Same as p4CreateTrailers for p1Trailer; called from p1BiggunUpdate.
        /// </summary>
        private void p1CreateTrailers(float vX, float vY, Vector2 bulletPosition)
        {
            int created = 0;
            for (int i = 0; i < maxTrailers && created < 5; i++)
            {
                if (p1Trailer[i].alive == false)
                {
                    p1Trailer[i].position = bulletPosition;
                    // Velocity is 70% of the shot's, with the Y sign flipped, plus jitter of up to
                    // one unit each way.
                    p1Trailer[i].velocity.X = vX + (float)rand.NextDouble() * rand.Next(-1, 2) - 0.3f * vX; ;
                    p1Trailer[i].velocity.Y = (0 - vY) - (float)rand.NextDouble() * rand.Next(-1, 2) + 0.3f * vY;
                    p1Trailer[i].alive = true;
                    created++;
                }
            }
        }

        #endregion

        #region Functions for individual firing
        /// <summary>
        /// Launches at most one shot per call, from the lowest slot that is both out of flight and
        /// reloaded, so the fire rate is limited by each slot's reloadTime. Only the first
        /// maxBullet - 2 slots are searched, and with maxBullet of 2 or less nothing fires.
        /// </summary>
        private void p4BiggunFire()
        {
            for (int i = 0; i < player4.maxBullet - 2; i++)
            {
                if ((p4Biggun[i].alive == false) && (p4Biggun[i].reloaded == true))
                {
                    // The sound plays only when a slot is actually launched.
                    soundBank.PlayCue("BiggunSnd4");

                    // The shot starts at the ship's position at the moment of firing.
                    p4Biggun[i].position = p4position;
                    p4Biggun[i].alive = true;
                    p4Biggun[i].reloaded = false;
                    // Starts this slot's reload countdown; the slot cannot fire again until the
                    // countdown has run down to 1.
                    p4Biggun[i].toReloaded = p4Biggun[i].reloadTime;
                    p4Biggun[i].rotation = player4.rotation;
                    // Velocity is fixed at launch as (sin r, cos r) * biggunSpeed, so turning
                    // afterward does not steer the shot. Example: rotation pi/2 gives
                    // (biggunSpeed, about 0), a shot moving right. timeLeft is not set here and
                    // relies on having been restored to life when the slot was last retired.
                    p4Biggun[i].velocity = new Vector2((float)(Math.Sin(p4Biggun[i].rotation)) * biggunSpeed, (float)(Math.Cos(p4Biggun[i].rotation)) * biggunSpeed);
                    break;
                }
            }
        }

        /// <summary>
        /// Player 3 version of p4BiggunFire: one shot per call from the first free, reloaded slot
        /// below maxBullet - 2.
        /// </summary>
        private void p3BiggunFire()
        {
            for (int i = 0; i < player3.maxBullet - 2; i++)
            {
                if ((p3Biggun[i].alive == false) && (p3Biggun[i].reloaded == true))
                {
                    soundBank.PlayCue("BiggunSnd3");

                    p3Biggun[i].position = p3position;
                    p3Biggun[i].alive = true;
                    p3Biggun[i].reloaded = false;
                    p3Biggun[i].toReloaded = p3Biggun[i].reloadTime;
                    // Rotation is copied and turned into a fixed velocity on the next line.
                    p3Biggun[i].rotation = player3.rotation;
                    p3Biggun[i].velocity = new Vector2((float)(Math.Sin(p3Biggun[i].rotation)) * biggunSpeed, (float)(Math.Cos(p3Biggun[i].rotation)) * biggunSpeed);
                    break;
                }
            }
        }

        /// <summary>
        /// Player 2 version of p4BiggunFire; its shots are advanced by p2BiggunUpdate.
        /// </summary>
        private void p2BiggunFire()
        {
            for (int i = 0; i < player2.maxBullet - 2; i++)
            {
                if ((p2Biggun[i].alive == false) && (p2Biggun[i].reloaded == true))
                {
                    soundBank.PlayCue("BiggunSnd2");

                    p2Biggun[i].position = p2position;
                    p2Biggun[i].alive = true;
                    p2Biggun[i].reloaded = false;
                    // The reload countdown is decremented in p2BiggunUpdate.
                    p2Biggun[i].toReloaded = p2Biggun[i].reloadTime;
                    p2Biggun[i].rotation = player2.rotation;
                    p2Biggun[i].velocity = new Vector2((float)(Math.Sin(p2Biggun[i].rotation)) * biggunSpeed, (float)(Math.Cos(p2Biggun[i].rotation)) * biggunSpeed);
                    break;
                }
            }
        }

        /// <summary>
        /// Player 1 version of p4BiggunFire; its shots are advanced by p1BiggunUpdate.
        /// </summary>
        private void p1BiggunFire()
        {
            for (int i = 0; i < player1.maxBullet - 2; i++)
            {

                if ((p1Biggun[i].alive == false) && (p1Biggun[i].reloaded == true))
                {
                    soundBank.PlayCue("BiggunSnd1");

                    p1Biggun[i].position = p1position;
                    p1Biggun[i].alive = true;
                    p1Biggun[i].reloaded = false;
                    // p1BiggunUpdate counts this down and marks the slot reloaded at 1.
                    p1Biggun[i].toReloaded = p1Biggun[i].reloadTime;
                    p1Biggun[i].rotation = player1.rotation;
                    p1Biggun[i].velocity = new Vector2((float)(Math.Sin(p1Biggun[i].rotation)) * biggunSpeed, (float)(Math.Cos(p1Biggun[i].rotation)) * biggunSpeed);
                    break;
                }
            }
        }

        /// <summary>
        /// Adds one to jumpPercent per call; this method applies no upper bound.
        /// </summary>
        private void jumpRecharge(GameObject player)
        {
            player.jumpPercent++;
        }
        /// <summary>
        /// Resets a killed ship for its next life without moving it; the callers in this class set
        /// its position back to its start point afterward. Leaves player.alive false, and nothing
        /// in this method sets it true again.
        /// </summary>
        private void Respawn(GameObject player)
        {
            // In game types 4 and 8, every respawn, whichever player dies, takes one from the
            // shared livesLeft counter.
            if ((gameType == 4) || (gameType == 8))
                    livesLeft--;

            // After respawn: invincible set to 120, no super weapon, full health, 400 on both the
            // jump and shield gauges, and boost off.
            player.invincible = 120;
            player.superWeapon = 0;
            player.health = player.maxHealth;
            player.jumpPercent = 400;
            player.shieldPercent = 400;
            player.boostOn = false;
            player.alive = false;

            // Cargo and mines are cleared only for players 1 to 4, found by comparing the argument
            // with == against each player field. Players 5 and 6 match none of these branches.
            if (player == player1)
            {
                p1Cargo = 0;
                foreach (Mines x in p1Mine)
                {
                    x.alive = false;
                }
            }
            else if (player == player2)
            {
                p2Cargo = 0;
                foreach (Mines x in p2Mine)
                {
                    x.alive = false;
                }
            }
            else if (player == player3)
            {
                p3Cargo = 0;
                foreach (Mines x in p3Mine)
                {
                    x.alive = false;
                }
            }
            else if (player == player4)
            {
                p4Cargo = 0;
                foreach (Mines x in p4Mine)
                {
                    x.alive = false;
                }
            }

            // In types 3, 5 and 6 only the team-one flag is tracked. If t1FlagCarrier holds the
            // dying player's number, it is set to 0 and the flag is dropped.
            if ((gameType == 3) ||
                (gameType == 5) ||
                (gameType == 6))
            {
                if ((player == player1) && (t1FlagCarrier == 1))
                {
                    t1FlagCarrier = 0;
                }
                else if ((player == player2) && (t1FlagCarrier == 2))
                {
                    t1FlagCarrier = 0;
                }
                else if ((player == player3) && (t1FlagCarrier == 3))
                {
                    t1FlagCarrier = 0;
                }
                else if ((player == player4) && (t1FlagCarrier == 4))
                {
                    t1FlagCarrier = 0;
                }
                else if ((player == player5) && (t1FlagCarrier == 5))
                {
                    t1FlagCarrier = 0;
                }
                else if ((player == player6) && (t1FlagCarrier == 6))
                {
                    t1FlagCarrier = 0;
                }
            }
            else if (gameType == 7)
            {
                // Type 7 has one flag per team. The dying player releases whichever flag it holds,
                // checking team one first.
                if (player == player1)
                {
                    if (t1FlagCarrier == 1)
                        t1FlagCarrier = 0;
                    else if (t2FlagCarrier == 1)
                        t2FlagCarrier = 0;
                }
                else if (player == player2)
                {
                    if (t1FlagCarrier == 2)
                        t1FlagCarrier = 0;
                    else if (t2FlagCarrier == 2)
                        t2FlagCarrier = 0;
                }
                else if (player == player3)
                {
                    if (t1FlagCarrier == 3)
                        t1FlagCarrier = 0;
                    else if (t2FlagCarrier == 3)
                        t2FlagCarrier = 0;
                }
                else if (player == player4)
                {
                    if (t1FlagCarrier == 4)
                        t1FlagCarrier = 0;
                    else if (t2FlagCarrier == 4)
                        t2FlagCarrier = 0;
                }
                else if (player == player5)
                {
                    if (t1FlagCarrier == 5)
                        t1FlagCarrier = 0;
                    else if (t2FlagCarrier == 5)
                        t2FlagCarrier = 0;
                }
                else if (player == player6)
                {
                    if (t1FlagCarrier == 6)
                        t1FlagCarrier = 0;
                    else if (t2FlagCarrier == 6)
                        t2FlagCarrier = 0;
                }
            }


            // Each death-smoke particle is reset: timer 8, source-rectangle X 0, and hidden.
            foreach (Smoke i in player.smokeDeath)
            {
                i.smokeTimer = 8;
                i.TextRect.X = 0;
                i.alive = false;
            }

            // The flame effect is restarted the same way, with a timer of 10 and its rectangle X
            // back to 0.
            player.flameTimer = 10;
            player.flameTextRect.X = 0;

            // The spawn-circle effect is placed at the start point with timer 3 and rectangle X 0,
            // again only for players 1 to 4.
            if (player == player1)
            {
                p1SpawnCirclePos = p1Start;
                p1SpawnCircleRectTimer = 3;
                p1SpawnCircleRect.X = 0;
            }
            else if (player == player2)
            {
                p2SpawnCirclePos = p2Start;
                p2SpawnCircleRectTimer = 3;
                p2SpawnCircleRect.X = 0;
            }
            else if (player == player3)
            {
                p3SpawnCirclePos = p3Start;
                p3SpawnCircleRectTimer = 3;
                p3SpawnCircleRect.X = 0;
            }
            else if (player == player4)
            {
                p4SpawnCirclePos = p4Start;
                p4SpawnCircleRectTimer = 3;
                p4SpawnCircleRect.X = 0;
            }
        }
        #endregion
    }
}
