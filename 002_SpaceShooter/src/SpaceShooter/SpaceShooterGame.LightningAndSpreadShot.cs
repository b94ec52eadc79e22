/*
 * Runs one tick of two lightning throwers and of player four's spread-shot bullets against the
 * same shared world. That world is the alien arrays with their parallel rectangle arrays, the
 * three asteroid collections, and the six players' rectangles, health, teams and start positions,
 * plus the score, cash, gameType and currentCarrier fields. Each lightning method refills or
 * drains a fuel meter and steps a sprite-sheet frame. While firing, it damages everything
 * overlapping two boxes projected ahead of the ship on every call. The spread-shot method moves
 * each pooled bullet with screen wraparound, applies hits, ages it out, and uses the same
 * player-kill rules for teams, score, cash and the carrier role.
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs one tick of player two's lightning thrower: fuel refill, animation frame, then, if
        /// firing with fuel, damage to every overlapped alien and asteroid and to at most one
        /// opposing player. Damage is applied per call rather than per shot, so a target that stays
        /// in the beam for n calls loses n times lightningThrowerDamage.
        /// </summary>
        private void p2LightningUpdate()
        {
            #region Variables
            LightningThrower pl = this.p2LightningThrower;
            #endregion

            #region Refresh
            // Fuel refills one unit per call whenever the beam is not actively firing, either
            // because shooting is off or because canShoot is locked out. This includes calls where
            // canShoot is already true. After the beam runs dry, canShoot returns only once fuel
            // has climbed all the way to maxFuel: with fuel at 0 and maxFuel 100, 100 calls bring
            // fuel to 100 and the 101st sets canShoot.
            if (!pl.canShoot || !pl.shooting)
            {
                if (pl.fuel < pl.maxFuel)
                {
                    pl.fuel++;
                }
                else if (pl.fuel >= pl.maxFuel)
                {
                    // Within this method, canShoot is set true only here, in the call after fuel
                    // reaches maxFuel, so a partly refilled meter keeps the beam locked.
                    pl.canShoot = true;
                }
            }

            // Advances the beam animation on every call, firing or not, through eight
            // source-rectangle offsets 0, 186, 372, ..., 1302, a stride of 186. Because 1302 and
            // any value not in the list fall through to the final else and restart at 0, an
            // unexpected offset recovers on the next call.
            if (pl.textureRect.X == 0)
            {
                pl.textureRect.X = 186;
            }
            else if (pl.textureRect.X == 186)
            {
                pl.textureRect.X = 372;
            }
            else if (pl.textureRect.X == 372)
            {
                pl.textureRect.X = 558;
            }
            else if (pl.textureRect.X == 558)
            {
                pl.textureRect.X = 744;
            }
            else if (pl.textureRect.X == 744)
            {
                pl.textureRect.X = 930;
            }
            else if (pl.textureRect.X == 930)
            {
                pl.textureRect.X = 1116;
            }
            else if (pl.textureRect.X == 1116)
            {
                pl.textureRect.X = 1302;
            }
            else
            {
                pl.textureRect.X = 0;
            }
            #endregion

            #region Update

            // Beam logic runs only while both the trigger flag and the fuel lockout allow it;
            // otherwise the refill above is the only change to fuel.
            if (pl.shooting && pl.canShoot)
            {
                // The beam's position and rotation are synced to player two's ship on every firing
                // call. This happens before the pl.alive check below and does not depend on it.
                pl.position = p2position;
                pl.rotation = player2.rotation;

                // The larger 132x132 box is centred 140 pixels out along the ship's facing.
                // Subtracting PI/2 makes rotation 0 point toward negative Y: at rotation 0, cos is
                // 0 and sin is -1, so with the ship at (500, 400) the centre is (500, 260) and the
                // box's corner is (434, 194). Each offset is truncated to int before being added.
                Rectangle lightningRectFront = new Rectangle((int)(Math.Cos(player2.rotation - Math.PI / 2) * 140) + (int)p2position.X - 66, (int)(Math.Sin(player2.rotation - Math.PI / 2) * 140) + (int)p2position.Y - 66, 132, 132);
                // A smaller 40x40 box is centred 36 pixels along the same direction, nearer the
                // ship. At rotation 0 with the ship at (500, 400), it spans (480, 344) to (520,
                // 384), while the large box spans Y 194 to 326.
                Rectangle lightningRectBack = new Rectangle((int)(Math.Cos(player2.rotation - Math.PI / 2) * 36) + (int)p2position.X - 20, (int)(Math.Sin(player2.rotation - Math.PI / 2) * 36) + (int)p2position.Y - 20, 40, 40);

                // When the thrower itself is flagged dead, no damage is dealt and no fuel is
                // drained, even though shooting and canShoot allow firing.
                if (pl.alive)
                {
                    // The swarm loop indexes alienSwarm and alienSwarmRect in step, so both must
                    // hold at least maxAlienSwarmRect entries. A swarm kill scores pointsFromWeak.
                    for (int i = 0; i < maxAlienSwarmRect; i++)//ALIEN SWARM
                    {
                        if (alienSwarm[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienSwarmRect[i]) || lightningRectBack.Intersects(alienSwarmRect[i]))
                            {
                                // Score and cash are credited in the call whose hit takes this
                                // alien's health to zero or below.
                                alienSwarm[i].health -= lightningThrowerDamage;
                                if (alienSwarm[i].health <= 0)
                                {
                                    score2 += pointsFromWeak;
                                    cash2 += 1; //Player kill
                                }
                            }
                        }
                    }

                    // One index walks the weak, medium and strong arrays together, so each of the
                    // three alien arrays and its rectangle array must have at least maxAlienRect
                    // entries. Each living alien is tested on its own, so several aliens can be
                    // damaged or killed in one call.
                    for (int i = 0; i < maxAlienRect; i++)//ALIENS
                    {
                        if (alienWeak[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienWeakRect[i]) || lightningRectBack.Intersects(alienWeakRect[i]))
                            {
                                alienWeak[i].health -= lightningThrowerDamage;
                                if (alienWeak[i].health <= 0)
                                {
                                    score2 += pointsFromWeak;
                                    cash2 += 1; //Player kill
                                }
                            }
                        }
                        if (alienMedium[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienMediumRect[i]) || lightningRectBack.Intersects(alienMediumRect[i]))
                            {
                                // Medium and strong kills score pointsFromMedium and
                                // pointsFromStrong, while cash rises by exactly 1 whatever the
                                // alien type.
                                alienMedium[i].health -= lightningThrowerDamage;
                                if (alienMedium[i].health <= 0)
                                {
                                    score2 += pointsFromMedium;
                                    cash2 += 1; //player kill
                                }
                            }
                        }
                        if (alienStrong[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienStrongRect[i]) || lightningRectBack.Intersects(alienStrongRect[i]))
                            {
                                alienStrong[i].health -= lightningThrowerDamage;
                                if (alienStrong[i].health <= 0)
                                {
                                    score2 += pointsFromStrong;
                                    cash2 += 1; //player kill
                                }
                            }
                        }
                    }
                    // Asteroids in all three collections lose lightningThrowerDamage per call
                    // while overlapped and alive; this method credits no score or cash for them.
                    foreach (AsteroidSmall asteroid in asteroidSmall)
                    {
                        if ((lightningRectFront.Intersects(asteroid.rectangle) || lightningRectBack.Intersects(asteroid.rectangle)) && asteroid.alive)
                        {
                            asteroid.health -= lightningThrowerDamage;
                        }
                    }

                    foreach (AsteroidMedium asteroid in asteroidMedium)
                    {
                        if ((lightningRectFront.Intersects(asteroid.rectangle) || lightningRectBack.Intersects(asteroid.rectangle)) && asteroid.alive)
                        {
                            asteroid.health -= lightningThrowerDamage;
                        }
                    }

                    foreach (AsteroidBig asteroid in asteroidBig)
                    {
                        if ((lightningRectFront.Intersects(asteroid.rectangle) || lightningRectBack.Intersects(asteroid.rectangle)) && asteroid.alive)
                        {
                            asteroid.health -= lightningThrowerDamage;
                        }
                    }

                    //PLAYERS
                    if ((lightningRectFront.Intersects(player1Rect) || lightningRectBack.Intersects(player1Rect)) && player1.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p2Team == this.p1Team))
                    {
                        // Players are tested in the order player1, player3, player4, player5,
                        // player6 as an else-if chain, so only the first eligible overlapped
                        // opponent is damaged per call. A target is skipped when it shares p2Team
                        // with player two in gameType 1, 2, 3, 4, 6, 7 or 8; in any other
                        // gameType, team is not checked.
                        player1.health -= lightningThrowerDamage;
                        if (player1.health <= 0)
                        {
                            // The kill outcome depends on gameType. In 0 or 1, player two gains
                            // one point. In 5 or 6, if player one held currentCarrier, the role
                            // moves to player two, who is healed to maxHealth. Other game types
                            // add no score here, but cash still rises by 1 in every case.
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score2 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 1)
                            {
                                this.currentCarrier = 2;
                                this.player2.health = this.player2.maxHealth;
                            }

                            cash2 += 1; //Player kill

                            // The order is Respawn, then p1DeathHere with the position where
                            // player one died, and only afterwards the reset to p1Start. Swapping
                            // the last two would report the start point as the death location.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player3Rect) || lightningRectBack.Intersects(player3Rect)) && player3.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p2Team == this.p3Team))
                    {
                        // Player three follows the same damage and kill rules; a carrier value of
                        // 3 passes to player two.
                        player3.health -= lightningThrowerDamage;
                        if (player3.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score2 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 3)
                            {
                                this.currentCarrier = 2;
                                this.player2.health = this.player2.maxHealth;
                            }

                            cash2 += 1; //Player kill
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player4Rect) || lightningRectBack.Intersects(player4Rect)) && player4.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p2Team == this.p4Team))
                    {
                        // Player four is only reached when neither player one nor player three
                        // qualified above.
                        player4.health -= lightningThrowerDamage;
                        if (player4.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score2 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 4)
                            {
                                this.currentCarrier = 2;
                                this.player2.health = this.player2.maxHealth;
                            }
                            cash2 += 1; //Player kill

                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player5Rect) || lightningRectBack.Intersects(player5Rect)) && player5.alive && keyBoardJoined >= 1 && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p2Team == this.p5Team))
                    {
                        // This branch is reachable only when keyBoardJoined is at least 1, so an
                        // unjoined fifth slot cannot be hit by this beam.
                        player5.health -= lightningThrowerDamage;
                        if (player5.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score2 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 5)
                            {
                                this.currentCarrier = 2;
                                this.player2.health = this.player2.maxHealth;
                            }
                            cash2 += 1; //Player kill

                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player6Rect) || lightningRectBack.Intersects(player6Rect)) && player6.alive && keyBoardJoined == 2 && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p2Team == this.p6Team))
                    {
                        // Player six additionally needs keyBoardJoined to equal exactly 2; any
                        // other value keeps it out of this beam's reach.
                        player6.health -= lightningThrowerDamage;
                        if (player6.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score2 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 6)
                            {
                                this.currentCarrier = 2;
                                this.player2.health = this.player2.maxHealth;
                            }
                            cash2 += 1; //Player kill

                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                    }

                    //FUEL
                    pl.fuel -= 2;
                    // Fuel drops by 2 per firing call, just above, which is twice the refill rate.
                    // With maxFuel 100, a full meter lasts 50 firing calls and then needs 101
                    // non-firing calls to unlock again. Fuel can pass below zero, for example 1
                    // becomes -1, and the refill then counts up from that value.
                    if (pl.fuel <= 0)
                    {
                        // Clearing canShoot sends the next call into the refill branch even if
                        // shooting stays true.
                        pl.canShoot = false;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Player one's counterpart of p2LightningUpdate. It reads p1LightningThrower, p1position
        /// and player1.rotation, credits score1 and cash1, and tests players two to six against
        /// p1Team.
        /// </summary>
        private void p1LightningUpdate()
        {
            #region Variables
            LightningThrower pl = this.p1LightningThrower;
            #endregion

            #region Refresh
            // Same refill rule as player two's: one unit per non-firing call, with the lockout
            // lifted only at maxFuel. From fuel 40 with maxFuel 100, it takes 60 calls to refill
            // and one more to unlock.
            if (!pl.canShoot || !pl.shooting)
            {
                if (pl.fuel < pl.maxFuel)
                {
                    pl.fuel++;
                }
                else if (pl.fuel >= pl.maxFuel)
                {
                    pl.canShoot = true;
                }
            }

            // Frame stepping is identical to player two's: eight offsets 186 apart, wrapping to 0
            // after 1302.
            if (pl.textureRect.X == 0)
            {
                pl.textureRect.X = 186;
            }
            else if (pl.textureRect.X == 186)
            {
                pl.textureRect.X = 372;
            }
            else if (pl.textureRect.X == 372)
            {
                pl.textureRect.X = 558;
            }
            else if (pl.textureRect.X == 558)
            {
                pl.textureRect.X = 744;
            }
            else if (pl.textureRect.X == 744)
            {
                pl.textureRect.X = 930;
            }
            else if (pl.textureRect.X == 930)
            {
                pl.textureRect.X = 1116;
            }
            else if (pl.textureRect.X == 1116)
            {
                pl.textureRect.X = 1302;
            }
            else
            {
                pl.textureRect.X = 0;
            }
            #endregion

            #region Update

            // Fires only while both shooting and canShoot are true. The beam is synced to player
            // one's position and rotation first.
            if (pl.shooting && pl.canShoot)
            {
                pl.position = p1position;
                pl.rotation = player1.rotation;

                // Same geometry as player two's beam. At rotation PI/2, cos(0) is 1 and sin(0) is
                // 0, so with the ship at (300, 300) the large box's centre is (440, 300) and its
                // corner (374, 234), ahead in the positive X direction.
                Rectangle lightningRectFront = new Rectangle((int)(Math.Cos(player1.rotation - Math.PI / 2) * 140) + (int)p1position.X - 66, (int)(Math.Sin(player1.rotation - Math.PI / 2) * 140) + (int)p1position.Y - 66, 132, 132);
                // At the same rotation and ship position, the small box's corner is (316, 280),
                // from 36 + 300 - 20 and 0 + 300 - 20.
                Rectangle lightningRectBack = new Rectangle((int)(Math.Cos(player1.rotation - Math.PI / 2) * 36) + (int)p1position.X - 20, (int)(Math.Sin(player1.rotation - Math.PI / 2) * 36) + (int)p1position.Y - 20, 40, 40);

                // pl.alive gates damage and fuel drain together, exactly as for player two.
                if (pl.alive)
                {
                    for (int i = 0; i < maxAlienSwarmRect; i++)//ALIEN SWARM
                    {
                        if (alienSwarm[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienSwarmRect[i]) || lightningRectBack.Intersects(alienSwarmRect[i]))
                            {
                                alienSwarm[i].health -= lightningThrowerDamage;
                                if (alienSwarm[i].health <= 0)
                                {
                                    score1 += pointsFromWeak;
                                    cash1 += 1; //Player kill
                                }
                            }
                        }
                    }

                    // Same shared-index walk over weak, medium and strong aliens; every overlapped
                    // living alien takes damage in this call.
                    for (int i = 0; i < maxAlienRect; i++)//ALIENS
                    {
                        if (alienWeak[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienWeakRect[i]) || lightningRectBack.Intersects(alienWeakRect[i]))
                            {
                                alienWeak[i].health -= lightningThrowerDamage;
                                if (alienWeak[i].health <= 0)
                                {
                                    score1 += pointsFromWeak;
                                    cash1 += 1; //Player kill
                                }
                            }
                        }
                        if (alienMedium[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienMediumRect[i]) || lightningRectBack.Intersects(alienMediumRect[i]))
                            {
                                alienMedium[i].health -= lightningThrowerDamage;
                                if (alienMedium[i].health <= 0)
                                {
                                    // A medium kill pays pointsFromMedium to player one, plus the
                                    // single unit of cash.
                                    score1 += pointsFromMedium;
                                    
                                    cash1 += 1; //player kill
                                }
                            }
                        }
                        if (alienStrong[i].alive)
                        {
                            if (lightningRectFront.Intersects(alienStrongRect[i]) || lightningRectBack.Intersects(alienStrongRect[i]))
                            {
                                alienStrong[i].health -= lightningThrowerDamage;
                                if (alienStrong[i].health <= 0)
                                {
                                    score1 += pointsFromStrong;
                                    cash1 += 1; //player kill
                                }
                            }
                        }
                    }
                    // Asteroid hits only reduce health; no reward is given here.
                    foreach (AsteroidSmall asteroid in asteroidSmall)
                    {
                        if ((lightningRectFront.Intersects(asteroid.rectangle) || lightningRectBack.Intersects(asteroid.rectangle)) && asteroid.alive)
                        {
                            asteroid.health -= lightningThrowerDamage;
                        }
                    }

                    foreach (AsteroidMedium asteroid in asteroidMedium)
                    {
                        if ((lightningRectFront.Intersects(asteroid.rectangle) || lightningRectBack.Intersects(asteroid.rectangle)) && asteroid.alive)
                        {
                            asteroid.health -= lightningThrowerDamage;
                        }
                    }

                    foreach (AsteroidBig asteroid in asteroidBig)
                    {
                        if ((lightningRectFront.Intersects(asteroid.rectangle) || lightningRectBack.Intersects(asteroid.rectangle)) && asteroid.alive)
                        {
                            asteroid.health -= lightningThrowerDamage;
                        }
                    }

                    //PLAYERS
                    if ((lightningRectFront.Intersects(player2Rect) || lightningRectBack.Intersects(player2Rect)) && player2.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p1Team == this.p2Team))
                    {
                        // Opponents are tested in the order player2, player3, player4, player5,
                        // player6, and only the first overlapping eligible one is damaged. The
                        // team test compares p1Team with the target's team only in gameType 1 to 4
                        // and 6 to 8.
                        player2.health -= lightningThrowerDamage;
                        if (player2.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score1 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 2)
                            {
                                // In gameType 5 or 6, killing the current carrier hands the role
                                // to player one (currentCarrier 1) and refills player one's
                                // health.
                                this.currentCarrier = 1;
                                this.player1.health = this.player1.maxHealth;
                            }

                            cash1 += 1; //Player kill
                            // The death location comes from p2position before it is overwritten
                            // with p2Start.
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player3Rect) || lightningRectBack.Intersects(player3Rect)) && player3.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p1Team == this.p3Team))
                    {
                        player3.health -= lightningThrowerDamage;
                        if (player3.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score1 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 3)
                            {
                                this.currentCarrier = 1;
                                this.player1.health = this.player1.maxHealth;
                            }
                            cash1 += 1; //Player kill
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player4Rect) || lightningRectBack.Intersects(player4Rect)) && player4.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p1Team == this.p4Team))
                    {
                        player4.health -= lightningThrowerDamage;
                        if (player4.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score1 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 4)
                            {
                                this.currentCarrier = 1;
                                this.player1.health = this.player1.maxHealth;
                            }
                            cash1 += 1; //Player kill

                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player5Rect) || lightningRectBack.Intersects(player5Rect)) && player5.alive && keyBoardJoined >= 1 && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p1Team == this.p5Team))
                    {
                        // Player five is a valid target only once keyBoardJoined is 1 or more;
                        // player six below needs exactly 2.
                        player5.health -= lightningThrowerDamage;
                        if (player5.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score1 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 5)
                            {
                                this.currentCarrier = 1;
                                this.player1.health = this.player1.maxHealth;
                            }
                            cash1 += 1; //Player kill

                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                    }
                    else if ((lightningRectFront.Intersects(player6Rect) || lightningRectBack.Intersects(player6Rect)) && player6.alive && keyBoardJoined == 2 && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p1Team == this.p6Team))
                    {
                        player6.health -= lightningThrowerDamage;
                        if (player6.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score1 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 6)
                            {
                                this.currentCarrier = 1;
                                this.player1.health = this.player1.maxHealth;
                            }
                            cash1 += 1; //Player kill
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                    }

                    //FUEL
                    pl.fuel -= 2;
                    // Two units per firing call: with maxFuel 100 and a full meter, the 50th call
                    // brings fuel to 0 and clears canShoot.
                    if (pl.fuel <= 0)
                    {
                        pl.canShoot = false;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Advances every bullet in p4SpreadShot by one tick. Each tick runs the reload countdown,
        /// moves the bullet with wraparound, checks hits on aliens and asteroids, checks shields
        /// and players 1, 2, 3, 5 and 6, then applies lifetime expiry. Bullets are never removed
        /// from the collection; a spent one is flagged dead and its timeLeft is restored to life.
        /// </summary>
        private void p4SpreadShotUpdate()
        {
            // The right and bottom expressions subtract and re-add the top-left coordinate, so
            // Width works out to screenSizerBRpos.X and Height to screenSizerBRpos.Y. The checks
            // below use these as right and bottom edges, not as sizes. With corners (50, 40) and
            // (850, 640), Width is 850 and Height 640.
            Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            foreach (MinigunBullet minigun in p4SpreadShot)
            {
                // The reload countdown runs for every bullet, alive or not, and stops at 1.
                // Starting from 3, one call takes it to 2, the next to 1, and the third sets
                // reloaded. Values of 0 or below are left unchanged and do not set reloaded here.
                if (minigun.toReloaded > 1)
                {
                    minigun.toReloaded--;
                }
                else if (minigun.toReloaded == 1)
                {
                    minigun.reloaded = true;
                }

                if (minigun.alive)
                {
                    // A positive velocity.Y moves the bullet up the screen, because it is
                    // subtracted while screen Y grows downward.
                    minigun.position.X += minigun.velocity.X;
                    minigun.position.Y -= minigun.velocity.Y;

                    // A bullet at or past the right edge reappears at the left edge, and one at or
                    // left of the left edge reappears at the right. With the edges above, x 851
                    // jumps to 50 and x 50 jumps to 850.
                    if (minigun.position.X >= screenSizer.Width)
                    {
                        minigun.position.X = screenSizer.X;
                    }
                    else if (minigun.position.X <= screenSizer.X)
                    {
                        minigun.position.X = screenSizer.Width;
                    }

                    // Vertically, the top test is strict: y equal to screenSizer.Y stays put, y
                    // below it wraps to the bottom edge, and y at or past Height wraps to the top.
                    if (minigun.position.Y >= screenSizer.Height)
                    {
                        minigun.position.Y = screenSizer.Y;
                    }
                    else if (minigun.position.Y < screenSizer.Y)
                    {
                        minigun.position.Y = screenSizer.Height;
                    }

                    // The hit box takes the bullet's position as its top-left corner and matches
                    // the sprite's size; coordinates are truncated to int.
                    Rectangle minigunRect = new Rectangle((int)minigun.position.X, (int)minigun.position.Y, minigun.sprite.Width, minigun.sprite.Height);

                    if (minigun.alive)
                    {
                        // The first living swarm alien the box overlaps takes MinigunDamage and
                        // consumes the bullet. break ends only this for loop, so the alien and
                        // asteroid loops that follow still run.
                        for (int i = 0; i < maxAlienSwarmRect; i++) //ALIEN SWARM
                        {
                            if (alienSwarm[i].alive)
                            {
                                if (minigunRect.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= MinigunDamage;

                                    // Flagging the bullet dead and restoring timeLeft to life
                                    // returns it to the pool with a full lifetime.
                                    minigun.alive = false;
                                    minigun.timeLeft = minigun.life;

                                    // A swarm kill pays pointsFromWeak and one cash to player
                                    // four.
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        score4 += pointsFromWeak;
                                        cash4++;
                                    }

                                    break;
                                }
                            }
                        }

                        // At each index, the weak, medium and strong aliens are tested in that
                        // order. A hit on any of them breaks out of this whole loop, so this loop
                        // strikes at most one alien per bullet.
                        for (int i = 0; i < maxAlienRect; i++)//ALIENS
                        {
                            /////////////////////////ALIENS//////////////////////////

                            //WEAK
                            if (alienWeak[i].alive)
                            {
                                if (minigunRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= MinigunDamage;

                                    minigun.alive = false;
                                    minigun.timeLeft = minigun.life;

                                    if (alienWeak[i].health <= 0)
                                    {
                                        score4 += pointsFromWeak;
                                        cash4++;
                                    }

                                    break;
                                }
                            }
                            //MEDIUM
                            if (alienMedium[i].alive)
                            {
                                if (minigunRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= MinigunDamage;

                                    minigun.alive = false;
                                    minigun.timeLeft = minigun.life;

                                    if (alienMedium[i].health <= 0)
                                    {
                                        // Medium kills pay pointsFromMedium and strong kills
                                        // pointsFromStrong, each with one cash.
                                        score4 += pointsFromMedium;
                                        cash4++;
                                    }

                                    break;
                                }
                            }
                            //STRONG
                            if (alienStrong[i].alive)
                            {
                                if (minigunRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= MinigunDamage;

                                    minigun.alive = false;
                                    minigun.timeLeft = minigun.life;

                                    if (alienStrong[i].health <= 0)
                                    {
                                        score4 += pointsFromStrong;
                                        cash4++;
                                    }

                                    break;
                                }
                            }
                        }

                        ///////////////////////////ASTEROIDS/////////////////////////

                        //SMALL
                        foreach (AsteroidSmall asteroid in asteroidSmall)
                        {
                            if (minigunRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                // Asteroids of every size lose a fixed 10 health per bullet rather
                                // than MinigunDamage. The break means only the first overlapped
                                // living asteroid in each collection is struck.
                                asteroid.health -= 10; // small damage

                                minigun.alive = false;
                                minigun.timeLeft = minigun.life;

                                break;
                            }
                        }
                        //MEDIUM
                        foreach (AsteroidMedium asteroid in asteroidMedium)
                        {
                            if (minigunRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10; // small damage

                                minigun.alive = false;
                                minigun.timeLeft = minigun.life;

                                break;
                            }
                        }
                        //BIG
                        foreach (AsteroidBig asteroid in asteroidBig)
                        {
                            if (minigunRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= 10; // small damage

                                minigun.alive = false;
                                minigun.timeLeft = minigun.life;

                                break;
                            }
                        }
                    }

                    // The shields of players one to three absorb the bullet without damaging
                    // anyone. Each break in this chain ends the foreach over p4SpreadShot, so the
                    // bullets after this one in the collection are not moved or aged in this call.
                    if (minigunRect.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;
                        break;
                    }
                    else if (minigunRect.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;
                        break;
                    }
                    else if (minigunRect.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;
                        break;
                    }
                    else if (minigunRect.Intersects(player1Rect) && player1.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p4Team == this.p1Team))
                    {
                        //player1 //HIT

                        minigun.alive = false;
                        // Player one is hit unless it shares p4Team in gameType 1 to 4 or 6 to 8.
                        // The chain checks players 1, 2, 3, 5 and 6 but not player four, and any
                        // shield earlier in the chain takes precedence over a player overlap.
                        minigun.timeLeft = minigun.life;

                        // Each bullet removes MinigunDamage. The kill rules match the lightning
                        // weapon, with score4, cash4 and carrier number 4 as the rewards.
                        player1.health -= MinigunDamage;
                        if (player1.health <= 0)
                        {
                            // Score rises only in gameType 0 or 1. In 5 or 6, a carrier kill sets
                            // currentCarrier to 4 and refills player four's health.
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 1)
                            {
                                this.currentCarrier = 4;
                                this.player4.health = this.player4.maxHealth;
                            }
                            cash4 += 1; //Player kill

                            // The position is reset only after p1DeathHere has received the spot
                            // where player one died.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    else if (minigunRect.Intersects(player2Rect) && player2.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p4Team == this.p2Team))
                    {
                        //player2 //HIT

                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;

                        // Player two follows the same damage and kill rules; a carrier value of 2
                        // passes to player four.
                        player2.health -= MinigunDamage;
                        if (player2.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 2)
                            {
                                this.currentCarrier = 4;
                                this.player4.health = this.player4.maxHealth;
                            }
                            cash4 += 1; //Player kill
                            Respawn(player2);
                            // The death spot is recorded from p2position before it is reset to
                            // p2Start.
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        break;
                    }
                    else if (minigunRect.Intersects(player3Rect) && player3.alive && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p4Team == this.p3Team))
                    {
                        //player3 //HIT

                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;

                        // Player three is checked last among the always-present players, after
                        // players one and two.
                        player3.health -= MinigunDamage;
                        if (player3.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 3)
                            {
                                this.currentCarrier = 4;
                                this.player4.health = this.player4.maxHealth;
                            }
                            cash4 += 1; //Player kill
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        break;
                    }
                    else if (minigunRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p4Team == this.p5Team))
                    {
                        //player5 //HIT

                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;

                        // Player five is checked only when keyBoardJoined is at least 1.
                        player5.health -= MinigunDamage;
                        if (player5.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 5)
                            {
                                this.currentCarrier = 4;
                                this.player4.health = this.player4.maxHealth;
                            }
                            cash4 += 1; //Player kill
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    else if (minigunRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && !((this.gameType == 1 || this.gameType == 2 || this.gameType == 3 || this.gameType == 4 || this.gameType == 6 || this.gameType == 7 || this.gameType == 8) && this.p4Team == this.p6Team))
                    {
                        //player6 //HIT

                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;

                        // Player six is checked only when keyBoardJoined is exactly 2.
                        player6.health -= MinigunDamage;
                        if (player6.health <= 0)
                        {
                            if (this.gameType == 0 || this.gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((this.gameType == 5 || this.gameType == 6) && this.currentCarrier == 6)
                            {
                                this.currentCarrier = 4;
                                this.player4.health = this.player4.maxHealth;
                            }
                            cash4 += 1; //Player kill
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }
                    // Lifetime ages only for bullets that reach this line, meaning living ones
                    // that took no break above. A bullet with timeLeft 30 is marked dead on the
                    // 30th call that gets here, and timeLeft is then set back to life.
                    minigun.timeLeft--;
                    if (minigun.timeLeft <= 0)
                    {
                        minigun.alive = false;
                        minigun.timeLeft = minigun.life;
                    }
                }
            }
        }
    }
}
