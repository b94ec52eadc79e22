/*
 * Spawns and animates death effects and drives the big-gun shots fired by players 3 and 4. Each
 * pNDeathHere method plays the explosion cue, launches that player's spark array outward from the
 * death point in four diagonal quarters and moves the player's explosion sprite there.
 * alienDeathHere does the same for one alien's row of alienSparks, while alienSwarmDeathHere only
 * places an explosion. p1SparksUpdate and p2SparksUpdate then move, recolour, slow and retire
 * those sparks on each call. p3BiggunUpdate and p4BiggunUpdate move every shot, wrap it around the
 * play area and test it against aliens, asteroids, shields and the other players; on a player kill
 * they award score, cash or carrier status, respawn the victim and call the victim's death method.
 * The methods share the game's fields, such as maxSparks, the spark arrays, rand, gameType, the
 * team fields and the score and cash counters.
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
        #region Update Functions

        /// <summary>
        /// Advances player 2's death sparks by one step. Each spark moves by its velocity, counts
        /// timeLeft down and is marked dead once timeLeft is 1 or less. Sparks are only revived by
        /// p2DeathHere, which resets position, velocity, scale and timeLeft. The foreach and the
        /// indexed inner loop both read p2Spark, so the array must hold at least maxSparks entries.
        /// </summary>
        private void p2SparksUpdate()
        {

            // Every entry is visited, alive or not; movement happens before the alive check, so a
            // dead spark keeps its last velocity and drifts.
            foreach (Sparks spark in p2Spark)
            {
                // Position is updated before timeLeft is read, so even the final step of a spark's
                // life still moves it.
                spark.position += spark.velocity;
                // A spark with timeLeft of 1 or less takes the else branch and gets alive = false;
                // timeLeft is not lowered further, so it stays at that value until p2DeathHere
                // sets a new one.
                if (spark.timeLeft > 1)
                {
                    // timeLeft starts at 25 to 54 from p2DeathHere, so a spark lives at most that
                    // many calls of this method.
                    spark.timeLeft--;
                    // Uses the spark's own life as the reference. For example, with life 50 the
                    // spark takes this branch while timeLeft is above 15 and the fading branch
                    // from 15 down.
                    if (spark.timeLeft > 0.3 * spark.life)
                    {
                        // Every spriteType branch sets the same colour, so a spark is white for
                        // its first 70% of life whatever its sprite.
                        if (spark.spriteType == 1) spark.color = Color.White;
                        else if (spark.spriteType == 2) spark.color = Color.White;
                        else if (spark.spriteType == 3) spark.color = Color.White;
                        else spark.color = Color.White;
                    }
                    else
                    {
                        // Once in the last 30% of its life the spark turns dark gray and starts
                        // slowing the whole array.
                        spark.color = Color.DarkGray;
                        // This loop runs once for each fading spark and touches all maxSparks
                        // entries, not just the current one. If k sparks are fading, each entry's
                        // velocity moves by k × 0.0002 per component on this call; with k = 10
                        // that is 0.002, and after 100 calls 0.2.
                        for (int i = 0; i < maxSparks; ++i)
                        {
                            // The quarter bounds match those in p2DeathHere, so each nudge points
                            // against the direction that quarter was launched in. The first
                            // quarter was launched with +X, +Y and is nudged by -X, -Y, which
                            // slows it. The nudge is fixed per index and does not check the sign
                            // of the current velocity.
                            if (i < 0.25 * maxSparks)
                            {
                                // First quarter: launched with positive X and Y, so both
                                // components are reduced.
                                p2Spark[i].velocity.X -= 0.0002f;
                                p2Spark[i].velocity.Y -= 0.0002f;
                            }
                            else if (i < 0.5 * maxSparks)
                            {
                                // Second quarter: launched with -X, +Y, so X is raised and Y
                                // lowered.
                                p2Spark[i].velocity.X += 0.0002f;
                                p2Spark[i].velocity.Y -= 0.0002f;
                            }
                            else if (i < 0.75 * maxSparks)
                            {
                                // Third quarter: launched with -X, -Y, so both components are
                                // raised.
                                p2Spark[i].velocity.X += 0.0002f;
                                p2Spark[i].velocity.Y += 0.0002f;
                            }
                            else
                            {
                                // Fourth quarter: launched with +X, -Y, so X is lowered and Y
                                // raised.
                                p2Spark[i].velocity.X -= 0.0002f;
                                p2Spark[i].velocity.Y += 0.0002f;
                            }
                        }
                    }
                }
                else spark.alive = false;
            }
        }

        /// <summary>
        /// Same steps as p2SparksUpdate, applied to p1Spark: move every spark, white for the first
        /// 70% of life, dark gray afterwards, and dead once timeLeft reaches 1 or less. Each fading
        /// spark nudges all maxSparks entries by 0.0002 per component against their launch quarter.
        /// </summary>
        private void p1SparksUpdate()
        {

            foreach (Sparks spark in p1Spark)
            {
                // Applied to every entry, including dead ones, before the lifetime check.
                spark.position += spark.velocity;
                if (spark.timeLeft > 1)
                {
                    // The countdown started at 25 to 54 in p1DeathHere.
                    spark.timeLeft--;
                    // With life 40, for example, the spark stays white while timeLeft is above 12.
                    if (spark.timeLeft > 0.3 * spark.life)
                    {
                        if (spark.spriteType == 1) spark.color = Color.White;
                        else if (spark.spriteType == 2) spark.color = Color.White;
                        else if (spark.spriteType == 3) spark.color = Color.White;
                        else spark.color = Color.White;
                    }
                    else
                    {
                        // Fading sparks turn dark gray, and each one slows the entire array
                        // through the loop below.
                        spark.color = Color.DarkGray;
                        // The quarter split matches p1DeathHere; with maxSparks 20, indices 0–4
                        // were launched +X,+Y, 5–9 -X,+Y, 10–14 -X,-Y and 15–19 +X,-Y, and each
                        // group is nudged the opposite way.
                        for (int i = 0; i < maxSparks; ++i)
                        {
                            if (i < 0.25 * maxSparks)
                            {
                                // Opposes the +X, +Y launch of the first quarter.
                                p1Spark[i].velocity.X -= 0.0002f;
                                p1Spark[i].velocity.Y -= 0.0002f;
                            }
                            else if (i < 0.5 * maxSparks)
                            {
                                // Opposes the -X, +Y launch of the second quarter.
                                p1Spark[i].velocity.X += 0.0002f;
                                p1Spark[i].velocity.Y -= 0.0002f;
                            }
                            else if (i < 0.75 * maxSparks)
                            {
                                // Opposes the -X, -Y launch of the third quarter.
                                p1Spark[i].velocity.X += 0.0002f;
                                p1Spark[i].velocity.Y += 0.0002f;
                            }
                            else
                            {
                                // Opposes the +X, -Y launch of the fourth quarter.
                                p1Spark[i].velocity.X -= 0.0002f;
                                p1Spark[i].velocity.Y += 0.0002f;
                            }
                        }
                    }
                }
                else spark.alive = false;
            }
        }

        #endregion

        /// <summary>
        /// Starts player 6's death effect at deathPosition: plays the explosion cue, relaunches all
        /// maxSparks entries of p6Spark from that point and moves explosion6 there. Bigun update
        /// methods call it with the victim's position before that position is reset to its start
        /// point.
        /// </summary>
        private void p6DeathHere(Vector2 deathPosition)
        {
            // The same cue name is used by every death method in this file.
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance, so any other code using rand
            // afterwards draws from this instance.
            rand = new System.Random();
            // Reused for each spark; both are reassigned before use in every iteration.
            float randVecX = 0;
            float randVecY = 0;
            for (int i = 0; i < maxSparks; ++i)
            {
                // NextDouble is in [0, 1), so each component falls in [0.034, 1.734). For example,
                // 0.5 gives (0.5 + 0.02) × 1.7 = 0.884. The +0.02 keeps every spark moving at
                // least a little on both axes.
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // Indices are split into four quarters by fraction of maxSparks; each quarter gets
                // one sign pattern, so the sparks fly out along the four diagonals. With maxSparks
                // 20, indices 0–4 go +X,+Y (right and down on screen), 5–9 -X,+Y, 10–14 -X,-Y and
                // 15–19 +X,-Y.
                if (i < 0.25 * maxSparks)
                {
                    p6Spark[i].velocity.X = randVecX;
                    p6Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.5 * maxSparks)
                {
                    // Second quarter mirrors X: left and down.
                    p6Spark[i].velocity.X = -randVecX;
                    p6Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.75 * maxSparks)
                {
                    // Third quarter mirrors both axes: left and up.
                    p6Spark[i].velocity.X = -randVecX;
                    p6Spark[i].velocity.Y = -randVecY;
                }
                else
                {
                    // Fourth quarter mirrors Y: right and up.
                    p6Spark[i].velocity.X = randVecX;
                    p6Spark[i].velocity.Y = -randVecY;
                }

                // Scale falls in [0.36, 1.56); for example NextDouble 0.2 gives (0.2 + 0.3) × 1.2
                // = 0.6.
                p6Spark[i].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                // Every spark starts from the same point, so the burst spreads from a single
                // centre.
                p6Spark[i].position = deathPosition;
                // Next(25, 55) excludes the upper bound, so timeLeft is 25 to 54 calls of the
                // sparks update. Spark life is not set here, so the 30% fade point uses whatever
                // life already holds.
                p6Spark[i].timeLeft = rand.Next(25, 55);
                // Revives the spark even if it was still alive from an earlier death, so a second
                // death restarts the whole burst.
                p6Spark[i].alive = true;
            }
            // The explosion sprite is centred on the same point as the sparks.
            explosion6.position = deathPosition;
            // Set after the sparks so the explosion and burst begin on the same update.
            p6DrawExplosion = 1;
        }

        /// <summary>
        /// Player 5's version of the death effect: explosion cue, p5Spark relaunched in four
        /// diagonal quarters from deathPosition, explosion5 moved there and p5DrawExplosion set to
        /// 1.
        /// </summary>
        private void p5DeathHere(Vector2 deathPosition)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance.
            rand = new System.Random();
            float randVecX = 0;
            float randVecY = 0;
            for (int i = 0; i < maxSparks; ++i)
            {
                // Components fall in [0.034, 1.734); the sign is chosen below by quarter.
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // Quarter order is +X+Y, -X+Y, -X-Y, +X-Y, the same as in the other death methods,
                // which the spark updates rely on when slowing sparks.
                if (i < 0.25 * maxSparks)
                {
                    p5Spark[i].velocity.X = randVecX;
                    p5Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.5 * maxSparks)
                {
                    p5Spark[i].velocity.X = -randVecX;
                    p5Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.75 * maxSparks)
                {
                    p5Spark[i].velocity.X = -randVecX;
                    p5Spark[i].velocity.Y = -randVecY;
                }
                else
                {
                    p5Spark[i].velocity.X = randVecX;
                    p5Spark[i].velocity.Y = -randVecY;
                }

                // Scale in [0.36, 1.56).
                p5Spark[i].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                p5Spark[i].position = deathPosition;
                // Lifetime 25 to 54 inclusive.
                p5Spark[i].timeLeft = rand.Next(25, 55);
                p5Spark[i].alive = true;
            }
            // Explosion and sparks share the death point.
            explosion5.position = deathPosition;
            p5DrawExplosion = 1;
        }

        /// <summary>
        /// Player 4's version of the death effect, using p4Spark, explosion4 and p4DrawExplosion.
        /// p3BiggunUpdate calls it when player 3's shot kills player 4.
        /// </summary>
        private void p4DeathHere(Vector2 deathPosition)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance.
            rand = new System.Random();
            float randVecX = 0;
            float randVecY = 0;
            for (int i = 0; i < maxSparks; ++i)
            {
                // Same range as the other death methods, [0.034, 1.734) per component.
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // Same quarter sign pattern as every other death method.
                if (i < 0.25 * maxSparks)
                {
                    p4Spark[i].velocity.X = randVecX;
                    p4Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.5 * maxSparks)
                {
                    p4Spark[i].velocity.X = -randVecX;
                    p4Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.75 * maxSparks)
                {
                    p4Spark[i].velocity.X = -randVecX;
                    p4Spark[i].velocity.Y = -randVecY;
                }
                else
                {
                    p4Spark[i].velocity.X = randVecX;
                    p4Spark[i].velocity.Y = -randVecY;
                }

                // Scale in [0.36, 1.56).
                p4Spark[i].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                p4Spark[i].position = deathPosition;
                // Lifetime 25 to 54 inclusive.
                p4Spark[i].timeLeft = rand.Next(25, 55);
                p4Spark[i].alive = true;
            }
            // Explosion placed at the point the sparks start from.
            explosion4.position = deathPosition;
            p4DrawExplosion = 1;
        }

        /// <summary>
        /// Player 3's version of the death effect, using p3Spark, explosion3 and p3DrawExplosion;
        /// p4BiggunUpdate calls it when player 4's shot kills player 3.
        /// </summary>
        private void p3DeathHere(Vector2 deathPosition)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance.
            rand = new System.Random();
            float randVecX = 0;
            float randVecY = 0;
            for (int i = 0; i < maxSparks; ++i)
            {
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // Quarter split by fraction of maxSparks; the sign pattern matches the other death
                // methods.
                if (i < 0.25 * maxSparks)
                {
                    p3Spark[i].velocity.X = randVecX;
                    p3Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.5 * maxSparks)
                {
                    p3Spark[i].velocity.X = -randVecX;
                    p3Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.75 * maxSparks)
                {
                    p3Spark[i].velocity.X = -randVecX;
                    p3Spark[i].velocity.Y = -randVecY;
                }
                else
                {
                    p3Spark[i].velocity.X = randVecX;
                    p3Spark[i].velocity.Y = -randVecY;
                }

                p3Spark[i].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                p3Spark[i].position = deathPosition;
                // Lifetime 25 to 54 inclusive.
                p3Spark[i].timeLeft = rand.Next(25, 55);
                p3Spark[i].alive = true;
            }
            // Explosion placed at the death point.
            explosion3.position = deathPosition;
            p3DrawExplosion = 1;
        }

        /// <summary>
        /// Player 2's version of the death effect, using p2Spark, explosion2 and p2DrawExplosion.
        /// p2SparksUpdate afterwards moves and slows these sparks.
        /// </summary>
        private void p2DeathHere(Vector2 deathPosition)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance.
            rand = new System.Random();
            float randVecX = 0;
            float randVecY = 0;
            for (int i = 0; i < maxSparks; ++i)
            {
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // The quarter signs here are the ones p2SparksUpdate counteracts with its fixed
                // nudges.
                if (i < 0.25 * maxSparks)
                {
                    p2Spark[i].velocity.X = randVecX;
                    p2Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.5 * maxSparks)
                {
                    p2Spark[i].velocity.X = -randVecX;
                    p2Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.75 * maxSparks)
                {
                    p2Spark[i].velocity.X = -randVecX;
                    p2Spark[i].velocity.Y = -randVecY;
                }
                else
                {
                    p2Spark[i].velocity.X = randVecX;
                    p2Spark[i].velocity.Y = -randVecY;
                }

                p2Spark[i].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                p2Spark[i].position = deathPosition;
                // Lifetime 25 to 54 inclusive; p2SparksUpdate clears alive once it reaches 1.
                p2Spark[i].timeLeft = rand.Next(25, 55);
                p2Spark[i].alive = true;
            }
            // Explosion placed at the death point.
            explosion2.position = deathPosition;
            p2DrawExplosion = 1;
        }

        /// <summary>
        /// Player 1's version of the death effect, using p1Spark, explosion and p1DrawExplosion.
        /// p1SparksUpdate afterwards moves and slows these sparks.
        /// </summary>
        private void p1DeathHere(Vector2 deathPosition)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance.
            rand = new System.Random();
            float randVecX = 0;
            float randVecY = 0;
            for (int i = 0; i < maxSparks; ++i)
            {
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // The quarter signs here are the ones p1SparksUpdate counteracts with its fixed
                // nudges.
                if (i < 0.25 * maxSparks)
                {
                    p1Spark[i].velocity.X = randVecX;
                    p1Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.5 * maxSparks)
                {
                    p1Spark[i].velocity.X = -randVecX;
                    p1Spark[i].velocity.Y = randVecY;
                }
                else if (i < 0.75 * maxSparks)
                {
                    p1Spark[i].velocity.X = -randVecX;
                    p1Spark[i].velocity.Y = -randVecY;
                }
                else
                {
                    p1Spark[i].velocity.X = randVecX;
                    p1Spark[i].velocity.Y = -randVecY;
                }

                p1Spark[i].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                p1Spark[i].position = deathPosition;
                // Lifetime 25 to 54 inclusive; p1SparksUpdate clears alive once it reaches 1.
                p1Spark[i].timeLeft = rand.Next(25, 55);
                p1Spark[i].alive = true;
            }
            // Player 1's sprite is the field named explosion, without a number.
            explosion.position = deathPosition;
            p1DrawExplosion = 1;
        }

        /// <summary>
        /// Death effect for swarm alien i: plays the cue and places its explosion, but launches no
        /// sparks. i must be a valid index into both alienSwarmExplosion and drawSwarmExplosion.
        /// </summary>
        private void alienSwarmDeathHere(Vector2 deathPosition, int i)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            alienSwarmExplosion[i].position = deathPosition;
            drawSwarmExplosion[i] = 1;
        }

        /// <summary>
        /// Death effect for alien i: the same spark burst as the player death methods, written into
        /// row i of the jagged alienSparks array, followed by that alien's explosion. i selects the
        /// row and j the spark, so row i must hold at least maxSparks entries.
        /// </summary>
        private void alienDeathHere(Vector2 deathPosition, int i)
        {
            soundBank.PlayCue("ExplosionSnd1b");
            // Replaces the shared rand field with a new instance.
            rand = new System.Random();
            float randVecX = 0;
            float randVecY = 0;
            // The loop variable is j because i already names the alien.
            for (int j = 0; j < maxSparks; ++j)
            {
                // Components in [0.034, 1.734), as in the player death methods.
                randVecX = (float)(rand.NextDouble() + 0.02f) * 1.7f;
                randVecY = (float)(rand.NextDouble() + 0.02f) * 1.7f;

                // Same four diagonal quarters, split by j.
                if (j < 0.25 * maxSparks)
                {
                    alienSparks[i][j].velocity.X = randVecX;
                    alienSparks[i][j].velocity.Y = randVecY;
                }
                else if (j < 0.5 * maxSparks)
                {
                    alienSparks[i][j].velocity.X = -randVecX;
                    alienSparks[i][j].velocity.Y = randVecY;
                }
                else if (j < 0.75 * maxSparks)
                {
                    alienSparks[i][j].velocity.X = -randVecX;
                    alienSparks[i][j].velocity.Y = -randVecY;
                }
                else
                {
                    alienSparks[i][j].velocity.X = randVecX;
                    alienSparks[i][j].velocity.Y = -randVecY;
                }

                // Scale in [0.36, 1.56); lifetime below is 25 to 54 inclusive.
                alienSparks[i][j].scale = ((float)rand.NextDouble() + 0.3f) * 1.2f;
                alienSparks[i][j].position = deathPosition;
                alienSparks[i][j].timeLeft = rand.Next(25, 55);
                alienSparks[i][j].alive = true;
            }
            // Explosion i is placed at the same point as row i's sparks.
            alienExplosion[i].position = deathPosition;
            drawAlienExplosion[i] = 1;
        }

        #region BiggunUpdate

        /// <summary>
        /// Updates every shot in p4Biggun on each call: reload countdown, movement, trail spawning,
        /// screen wrap, hit tests and expiry. A hit on a shield or on another player returns from
        /// the whole method, so shots later in the array skip their reload countdown, movement and
        /// expiry for that call. Other players are tested in the order 1, 2, 3, 5, 6, and only the
        /// first match is hit.
        /// </summary>
        private void p4BiggunUpdate()
        {
            // The TL terms cancel, so Width and Height end up holding the bottom-right
            // coordinates, not a size. For example, TL (100, 50) and BR (900, 650) give X 100, Y
            // 50, Width 900, Height 650, and the wrap tests below compare positions against 900
            // and 650 directly.
            Rectangle currentScreen = new Rectangle(
                (int)screenSizerTLpos.X,
                (int)screenSizerTLpos.Y,
                (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X),
                (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y)
                );
            // Move the weapon and change its rectangle
            foreach (BiggunBullet weapon in p4Biggun)
            {
                // Reload counts down for every shot, alive or not. At 1 the shot is marked
                // reloaded and the counter stays at 1, so reloaded is set again on later calls.
                if (weapon.toReloaded > 1)
                    weapon.toReloaded--;
                else if (weapon.toReloaded == 1)
                    weapon.reloaded = true;

                // Everything below applies only to shots in flight.
                if (weapon.alive)
                {
                    // X adds velocity while Y subtracts it, so a positive velocity.Y moves the
                    // shot up the screen.
                    weapon.position.X += weapon.velocity.X;
                    weapon.position.Y -= weapon.velocity.Y;
                    //creating the trailers
                    if (weapon.timeLeft % 5 == 0)
                    {
                        // timeLeft drops by one per call unless a hit returns first, so a trail is
                        // spawned on roughly every fifth call, whenever timeLeft is a multiple of
                        // 5.
                        p4CreateTrailers(weapon.velocity.X, weapon.velocity.Y,
                            weapon.position);
                    }
                    // Handle weapon going off-screen
                    if (weapon.position.X >= currentScreen.Width)
                    {
                        // Leaving past the right edge reappears at the left edge. The left test
                        // uses <= while the top test below uses <.
                        weapon.position.X = currentScreen.X;
                    }
                    else if (weapon.position.X <= currentScreen.X)
                    {
                        weapon.position.X = currentScreen.Width;
                    }
                    // Vertical wrap: past the bottom edge goes to the top, and above the top edge
                    // goes to the bottom.
                    if (weapon.position.Y >= currentScreen.Height)
                    {
                        weapon.position.Y = currentScreen.Y;
                    }
                    else if (weapon.position.Y < currentScreen.Y)
                    {
                        weapon.position.Y = currentScreen.Height;
                    }

                    // The hit box uses the position after wrapping, with the position as the
                    // top-left corner and the sprite's size.
                    Rectangle weaponRect = new Rectangle((int)weapon.position.X,
                       (int)weapon.position.Y, weapon.sprite.Width, weapon.sprite.Height);

                    // Alien and asteroid tests. Each break leaves only its own loop, so a shot
                    // spent on one group is still tested against the next groups, the shields and
                    // the players in the same call.
                    if (weapon.alive)
                    {
                        //collision detection (alien hits)
                        for (int i = 0; i < maxAlienSwarmRect; ++i)
                            if (alienSwarm[i].alive)
                            {
                                // Dead swarm members are skipped before the rectangle test.
                                if (weaponRect.Intersects(alienSwarmRect[i]))
                                {
                                    // Every alien type loses BiggunDamage per hit. The shot is
                                    // spent and timeLeft is reset to life, ready for the next
                                    // firing.
                                    alienSwarm[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    // Health at or below zero counts as a kill. A swarm kill is
                                    // scored with pointsFromWeak and gives one cash.
                                    if (!(alienSwarm[i].health > 0))
                                    {
                                        score4 += pointsFromWeak;
                                        cash4 += 1;
                                    }
                                    // Stops after the first swarm member hit, so one shot damages
                                    // at most one swarm member.
                                    break;
                                }
                            }

                        //Collision detection 
                        for (int i = 0; i < maxAlien; ++i)
                        {
                            // Weak, medium and strong aliens share index i and are tested in that
                            // order for each i; the first hit ends the whole loop.
                            if (alienWeak[i].alive)
                            {
                                //we only check if it intersects if it is alive
                                //so we don't have dead aliens destorying items
                                if (weaponRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienWeak[i].health > 0))
                                    {
                                        score4 += pointsFromWeak;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }

                            // A medium kill scores pointsFromMedium.
                            if (alienMedium[i].alive)
                            {
                                if (weaponRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienMedium[i].health > 0))
                                    {
                                        score4 += pointsFromMedium;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }
                            // A strong kill scores pointsFromStrong.
                            if (alienStrong[i].alive)
                            {
                                if (weaponRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienStrong[i].health > 0))
                                    {
                                        score4 += pointsFromStrong;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }

                        }
                        //Collision detection of asteroids
                        foreach (AsteroidSmall ash in asteroidSmall)
                        {
                            // The intersection is tested before alive, and asteroids give no score
                            // or cash.
                            if (weaponRect.Intersects(ash.rectangle) && ash.alive)
                            {
                                // Asteroids lose a fixed 10 per hit, not BiggunDamage.
                                ash.health -= 10;
                                weapon.alive = false;
                                weapon.timeLeft = weapon.life;
                                break;
                            }
                        }

                        //Collision detection of asteroids

                        foreach (AsteroidMedium ash in asteroidMedium)
                        {
                            // Same rule for medium asteroids: 10 damage and the shot is spent.
                            if (weaponRect.Intersects(ash.rectangle) && ash.alive)
                            {
                                ash.health -= 10;
                                weapon.alive = false;
                                weapon.timeLeft = weapon.life;
                                break;
                            }
                        }

                        //Collision detection of asteroids

                        foreach (AsteroidBig ash in asteroidBig)
                        {
                            // Same rule for big asteroids.
                            if (weaponRect.Intersects(ash.rectangle) && ash.alive)
                            {
                                ash.health -= 10;
                                weapon.alive = false;
                                weapon.timeLeft = weapon.life;
                                break;
                            }
                        }
                    }

                    //check shield

                    if (weaponRect.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        // Shields of players 1, 2 and 3 are tested; player 4's own shield is not.
                        // A shot that touches an active shield is spent and the method returns at
                        // once.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        return;
                    }
                    else if (weaponRect.Intersects(p2ShieldRect) &&
                        p2ShieldOn == true)
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        return;
                    }
                    else if (weaponRect.Intersects(p3ShieldRect) &&
                        p3ShieldOn == true)
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        return;
                    }

                    // Player 1 is hit unless friendly fire is off. Friendly fire is off when
                    // gameType is 1, 2, 3, 4, 6, 7 or 8 and both players share a team; in gameType
                    // 0 or 5 teams are ignored. For example, gameType 2 with p4Team equal to
                    // p1Team skips this branch and moves on to player 2, while gameType 0 hits.
                    if (weaponRect.Intersects(player1Rect) && player1.alive &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) && (p4Team == p1Team)))
                    {
                        // The shot is spent and damage is applied before the kill test.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player1.health -= BiggunDamage;
                        //count a score if resulted in a death
                        if (!(player1.health > 0))
                        {
                            // In gameType 0 or 1 a player kill adds 1 to score4. In other modes
                            // score4 is unchanged, but cash4 below still grows.
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 1)
                            {
                                // In gameType 5 or 6, killing the current carrier makes player 4
                                // the carrier and restores player 4 to full health.
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            // Respawn runs before the death effect and before the position reset.
                            Respawn(player1);
                            // The effect uses p1position as it was at the kill, so it must run
                            // before the next line overwrites it.
                            p1DeathHere(p1position);
                            // The victim is moved back to its start point.
                            p1position = p1Start;
                        }
                        // Any player hit, lethal or not, ends the whole update for this call.
                        return;
                    }
                    else if (weaponRect.Intersects(player2Rect) && player2.alive &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p4Team == p2Team)))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player2.health -= BiggunDamage;
                        //count a score if resulted in a death
                        if (!(player2.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 2)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player3Rect) && player3.alive &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p4Team == p3Team)))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player3.health -= BiggunDamage;
                        //count a score if resulted in a death
                        if (!(player3.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 3)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player5Rect) &&
                        player5.alive && keyBoardJoined >= 1 &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p4Team == p5Team)))
                    {
                        // Player 5 is only hit when keyBoardJoined is at least 1, and player 6
                        // only when it equals 2. Players 1 to 3 have no such check here.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player5.health -= BiggunDamage;
                        if (!(player5.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 5)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player6Rect) &&
                        player6.alive && keyBoardJoined == 2 &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p4Team == p6Team)))
                    {
                        // Player 6's branch follows the same kill rules as player 5's; the carrier
                        // case hands carrier status to player 4.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player6.health -= BiggunDamage;
                        if (!(player6.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 6)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        return;
                    }
                    // Lifetime only counts down when no shield or player hit returned earlier in
                    // this call.
                    weapon.timeLeft--;
                    if (!(weapon.timeLeft > 0))
                    {
                        // An expired shot is spent and timeLeft is reset to life for its next
                        // firing.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                    }
                }
            }
        }

        /// <summary>
        /// Player 3's copy of p4BiggunUpdate: it updates p3Biggun and credits score3 and cash3. It
        /// tests the shields of players 1, 2 and 4 and hits players in the order 1, 2, 4, 5, 6. As
        /// before, any shield or player hit returns from the whole method, so later shots in the
        /// array wait until the next call.
        /// </summary>
        private void p3BiggunUpdate()
        {
            // The TL terms cancel, so Width and Height hold the bottom-right coordinates, as in
            // p4BiggunUpdate.
            Rectangle currentScreen = new Rectangle(
                (int)screenSizerTLpos.X,
                (int)screenSizerTLpos.Y,
                (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X),
                (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y)
                );
            // Move the weapon and change its rectangle
            foreach (BiggunBullet weapon in p3Biggun)
            {
                // Reload countdown for every shot, in flight or not; at 1, reloaded is set true on
                // each call.
                if (weapon.toReloaded > 1)
                    weapon.toReloaded--;
                else if (weapon.toReloaded == 1)
                    weapon.reloaded = true;

                if (weapon.alive)
                {
                    // Y subtracts velocity, so positive velocity.Y moves up the screen.
                    weapon.position.X += weapon.velocity.X;
                    weapon.position.Y -= weapon.velocity.Y;
                    //creating the trailers
                    if (weapon.timeLeft % 5 == 0)
                    {
                        // Trails spawn when timeLeft is a multiple of 5, roughly every fifth call.
                        p3CreateTrailers(weapon.velocity.X, weapon.velocity.Y,
                            weapon.position);
                    }
                    // Handle weapon going off-screen
                    if (weapon.position.X >= currentScreen.Width)
                    {
                        // Past the right edge, the shot reappears at the left edge; the reverse
                        // happens below.
                        weapon.position.X = currentScreen.X;
                    }
                    else if (weapon.position.X <= currentScreen.X)
                    {
                        weapon.position.X = currentScreen.Width;
                    }
                    // Past the bottom edge, the shot reappears at the top; above the top edge, at
                    // the bottom.
                    if (weapon.position.Y >= currentScreen.Height)
                    {
                        weapon.position.Y = currentScreen.Y;
                    }
                    else if (weapon.position.Y < currentScreen.Y)
                    {
                        weapon.position.Y = currentScreen.Height;
                    }

                    // Hit box is the sprite's size at the wrapped position.
                    Rectangle weaponRect = new Rectangle((int)weapon.position.X,
                       (int)weapon.position.Y, weapon.sprite.Width, weapon.sprite.Height);

                    if (weapon.alive)
                    {
                        //collision detection (alien hits)
                        for (int i = 0; i < maxAlienSwarmRect; ++i)
                            if (alienSwarm[i].alive)
                            {
                                if (weaponRect.Intersects(alienSwarmRect[i]))
                                {
                                    // Swarm hits cost BiggunDamage, and a kill is scored with
                                    // pointsFromWeak plus one cash.
                                    alienSwarm[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienSwarm[i].health > 0))
                                    {
                                        score3 += pointsFromWeak;
                                        cash3 += 1;
                                    }
                                    break;
                                }
                            }

                        //Collision detection 
                        for (int i = 0; i < maxAlienRect; ++i)
                        {
                            // This loop is bounded by maxAlienRect, while p4BiggunUpdate uses
                            // maxAlien. Each i tests weak, medium and strong in that order, and
                            // the first hit ends the loop.
                            if (alienWeak[i].alive)
                            {
                                //we only check if it intersects if it is alive
                                //so we don't have dead aliens destorying items
                                if (weaponRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienWeak[i].health > 0))
                                    {
                                        score3 += pointsFromWeak;
                                        cash3 += 1;
                                    }
                                    break;
                                }
                            }
                            // A medium kill scores pointsFromMedium.
                            if (alienMedium[i].alive)
                            {
                                if (weaponRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienMedium[i].health > 0))
                                    {
                                        score3 += pointsFromMedium;
                                        cash3 += 1;
                                    }
                                    break;
                                }
                            }
                            // A strong kill scores pointsFromStrong.
                            if (alienStrong[i].alive)
                            {
                                if (weaponRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= BiggunDamage;
                                    weapon.alive = false;
                                    weapon.timeLeft = weapon.life;
                                    if (!(alienStrong[i].health > 0))
                                    {
                                        score3 += pointsFromStrong;
                                        cash3 += 1;
                                    }
                                    break;
                                }
                            }

                        }
                        //Collision detection of asteroids
                        foreach (AsteroidSmall ash in asteroidSmall)
                        {
                            // Asteroid hits cost a fixed 10 health and give no score.
                            if (weaponRect.Intersects(ash.rectangle) && ash.alive)
                            {
                                ash.health -= 10;
                                weapon.alive = false;
                                weapon.timeLeft = weapon.life;
                                break;
                            }
                        }

                        //Collision detection of asteroids

                        foreach (AsteroidMedium ash in asteroidMedium)
                        {
                            if (weaponRect.Intersects(ash.rectangle) && ash.alive)
                            {
                                ash.health -= 10;
                                weapon.alive = false;
                                weapon.timeLeft = weapon.life;
                                break;
                            }
                        }

                        //Collision detection of asteroids

                        foreach (AsteroidBig ash in asteroidBig)
                        {
                            if (weaponRect.Intersects(ash.rectangle) && ash.alive)
                            {
                                ash.health -= 10;
                                weapon.alive = false;
                                weapon.timeLeft = weapon.life;
                                break;
                            }
                        }
                    }

                    //check shield
                    if (weaponRect.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        // An active shield of player 1, 2 or 4 spends the shot and ends the
                        // update; player 3's own shield is not tested.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        return;
                    }
                    else if (weaponRect.Intersects(p2ShieldRect) &&
                        p2ShieldOn == true)
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        return;
                    }
                    else if (weaponRect.Intersects(p4ShieldRect) &&
                        p4ShieldOn == true)
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        return;
                    }

                    // Same friendly-fire rule as in p4BiggunUpdate, comparing p3Team with the
                    // victim's team: team modes 1–4 and 6–8 skip teammates.
                    if (weaponRect.Intersects(player1Rect) && player1.alive &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) && (p3Team == p1Team)))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player1.health -= BiggunDamage;
                        //count a score if resulted in a death
                        if (!(player1.health > 0))
                        {
                            // Only gameType 0 or 1 turns player kills into score; every kill still
                            // adds one cash.
                            if (gameType == 0 || gameType == 1)
                            {
                                score3 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 1)
                            {
                                // In gameType 5 or 6, killing the carrier passes carrier status to
                                // player 3 and refills player 3's health.
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player2Rect) && player2.alive &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p3Team == p2Team)))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player2.health -= BiggunDamage;
                        //count a score if resulted in a death
                        if (!(player2.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 2)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player4Rect) && player4.alive &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p3Team == p4Team)))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player4.health -= BiggunDamage;
                        //count a score if resulted in a death
                        if (!(player4.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 4)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            // Respawn, then the death effect at the old position, then the reset
                            // to start; the effect must come before the reset.
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player5Rect) &&
                        player5.alive && keyBoardJoined >= 1 &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p3Team == p5Team)))
                    {
                        // Player 5 needs keyBoardJoined of at least 1, and player 6 needs exactly
                        // 2.
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player5.health -= BiggunDamage;
                        if (!(player5.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 5)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    else if (weaponRect.Intersects(player6Rect) &&
                        player6.alive && keyBoardJoined == 2 &&
                        !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4
                        || gameType == 6 || gameType == 7 || gameType == 8) &&
                        (p3Team == p6Team)))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                        player6.health -= BiggunDamage;
                        if (!(player6.health > 0))
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score3 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) &&
                                currentCarrier == 6)
                            {
                                currentCarrier = 3;
                                player3.health = player3.maxHealth;
                            }
                            cash3 += 1;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        return;
                    }
                    // Reached only if nothing above returned. When timeLeft reaches zero the shot
                    // is spent and its timer is restored to life.
                    weapon.timeLeft--;
                    if (!(weapon.timeLeft > 0))
                    {
                        weapon.alive = false;
                        weapon.timeLeft = weapon.life;
                    }
                }
            }
        }
        #endregion
    }
}
