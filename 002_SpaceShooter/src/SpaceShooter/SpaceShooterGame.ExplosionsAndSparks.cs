/*
 * Animates explosion and spark effects for an alien slot array and the numbered player slots. Each
 * explosion update call advances a step counter, which picks one of five equal-width columns of an
 * explosion sprite sheet and pulses the draw scale, then returns to 0 after 30 steps. Spark
 * updates move each spark by its velocity and count down its time left. Late in its life a spark
 * turns dark gray and nudges its group's velocities by index quarter, and it is marked dead when
 * time runs out. The all-dead checks scan a group for any living spark, and the alien draw method
 * renders the current frame (only while the counter is nonzero) and every living spark through the
 * shared spriteBatch. The per-slot methods repeat one pattern over separate counters, rectangles,
 * sprites and spark groups, so the slots do not share state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
    public partial class SpaceShooterGame : Game
    {

        /// <summary>
        /// Advances alien slot i's explosion by one step: drawAlienExplosion[i] is the step
        /// counter, alienExplosionRect[i] receives the sprite-sheet frame to draw, and
        /// alienExplosion[i].scale holds the pulse size. A counter of 30 returns to 0 without
        /// choosing a frame, and alienSparksDraw skips slots at 0. A call made at 0 picks the first
        /// frame and moves the counter to 1.
        /// </summary>
        private void alienExplosionUpdate(int i)
        {

            // Scale resets to 1 on the first step of each frame column (counters 1, 4, 10, 15, 21,
            // 27). It grows by 0.03 on the other steps below 27, including 0, and shrinks by 0.04
            // on 28 and 29; at 30 it is left alone. Trace for counters 4 to 9: 1, 1.03, 1.06,
            // 1.09, 1.12, 1.15.
            if(drawAlienExplosion[i] == 1 || drawAlienExplosion[i] == 4 || drawAlienExplosion[i] == 10 || drawAlienExplosion[i] == 15 || drawAlienExplosion[i] == 21 || drawAlienExplosion[i] == 27)
            {

                alienExplosion[i].scale = 1;

            }

            else if (drawAlienExplosion[i] < 27)
                alienExplosion[i].scale += 0.03f;

            else if (drawAlienExplosion[i] < 30)
                alienExplosion[i].scale -= 0.04f;

            // Frame choice by counter: 0-3 column 0, 4-9 column 1, 10-14 column 2, 15-20 column 3,
            // 21-26 column 4, and 27-29 column 1 again. A full run takes 30 steps before the
            // resetting call.
            if (drawAlienExplosion[i] < 4)
            {

                // The sheet is read as five equal columns of full height. Width / 5 is integer
                // division, so a 500-pixel sheet gives 100-pixel frames at x = 0, 100, 200, 300
                // and 400, while on a 503-pixel sheet the rightmost 3 pixel columns are never
                // shown.
                alienExplosionRect[i] = new Rectangle(0, 0, alienExplosion[i].sprite.Width / 5, alienExplosion[i].sprite.Height);

                // Every branch except the last adds one, so the counter climbs by exactly one per
                // call until it reaches 30.
                drawAlienExplosion[i] += 1;

            }

            else if (drawAlienExplosion[i] < 10)
            {

                alienExplosionRect[i] = new Rectangle(alienExplosion[i].sprite.Width / 5, 0, alienExplosion[i].sprite.Width / 5, alienExplosion[i].sprite.Height);

                drawAlienExplosion[i] += 1;

            }

            else if (drawAlienExplosion[i] < 15)
            {

                alienExplosionRect[i] = new Rectangle(2 * (alienExplosion[i].sprite.Width / 5), 0, alienExplosion[i].sprite.Width / 5, alienExplosion[i].sprite.Height);

                drawAlienExplosion[i] += 1;

            }

            else if (drawAlienExplosion[i] < 21)
            {

                alienExplosionRect[i] = new Rectangle(3 * (alienExplosion[i].sprite.Width / 5), 0, alienExplosion[i].sprite.Width / 5, alienExplosion[i].sprite.Height);

                drawAlienExplosion[i] += 1;

            }

            else if (drawAlienExplosion[i] < 27)
            {

                alienExplosionRect[i] = new Rectangle(4 * (alienExplosion[i].sprite.Width / 5), 0, alienExplosion[i].sprite.Width / 5, alienExplosion[i].sprite.Height);

                drawAlienExplosion[i] += 1;

            }

            else if (drawAlienExplosion[i] < 30)
            {

                // Steps 27 to 29 replay the second column while the scale shrinks: 1, 0.96, 0.92.
                alienExplosionRect[i] = new Rectangle(alienExplosion[i].sprite.Width / 5, 0, alienExplosion[i].sprite.Width / 5, alienExplosion[i].sprite.Height);

                drawAlienExplosion[i] += 1;

            }

            else
            {
                // Reaching 30 clears the counter but leaves scale at 0.92 and the rectangle on the
                // second column. A restart from 0 first adds 0.03 (0.92 to 0.95) before the step
                // at 1 sets it back to 1.
                drawAlienExplosion[i] = 0;

            }

        }

        /// <summary>
        /// Same 30-step frame and scale sequence as alienExplosionUpdate, applied to
        /// p6DrawExplosion, explosion6 and p6ExplosionRect, except that steps 28 and 29 shrink the
        /// scale by 0.02, ending at 0.96 instead of 0.92.
        /// </summary>
        private void p6ExplosionUpdate()
        {

            // The reset points fall on the first step of each column, so growth never carries
            // across columns. The longest runs (counters 4 to 9, 15 to 20 and 21 to 26) peak at
            // 1.15, and counters 10 to 14 peak at 1.12.
            if(p6DrawExplosion == 1 || p6DrawExplosion == 4 || p6DrawExplosion == 10 || p6DrawExplosion == 15 || p6DrawExplosion == 21 || p6DrawExplosion == 27)
            {

                explosion6.scale = 1;

            }

            else if (p6DrawExplosion < 27)
                explosion6.scale += 0.03f;

            else if (p6DrawExplosion < 30)
                explosion6.scale -= 0.02f;
            

            if(p6DrawExplosion < 4)
            {

                // Frames start at whole multiples of the integer Width / 5, and every rectangle
                // spans the full sheet height.
                p6ExplosionRect = new Rectangle(0, 0, explosion6.sprite.Width / 5, explosion6.sprite.Height);

                p6DrawExplosion++;

            }

            else if(p6DrawExplosion < 10)
            {

                p6ExplosionRect = new Rectangle(explosion6.sprite.Width / 5, 0, explosion6.sprite.Width / 5, explosion6.sprite.Height);

                p6DrawExplosion++;

            }

            else if (p6DrawExplosion < 15)
            {

                p6ExplosionRect = new Rectangle(2 * (explosion6.sprite.Width / 5), 0, explosion6.sprite.Width / 5, explosion6.sprite.Height);

                p6DrawExplosion++;

            }

            else if (p6DrawExplosion < 21)
            {

                p6ExplosionRect = new Rectangle(3 * (explosion6.sprite.Width / 5), 0, explosion6.sprite.Width / 5, explosion6.sprite.Height);

                p6DrawExplosion++;

            }

            else if( p6DrawExplosion < 27)
            {

                p6ExplosionRect = new Rectangle(4 * (explosion6.sprite.Width / 5), 0, explosion6.sprite.Width / 5, explosion6.sprite.Height);

                p6DrawExplosion++;

            }

            else if( p6DrawExplosion < 30)
            {

                // Steps 27 to 29 repeat the second column while the scale drops 1, 0.98, 0.96.
                p6ExplosionRect = new Rectangle(explosion6.sprite.Width / 5, 0, explosion6.sprite.Width / 5, explosion6.sprite.Height);

                p6DrawExplosion++;

            }
            
            else
            {
                // Clearing to 0 marks the effect finished; the scale stays at 0.96 until a later
                // step resets it.
                p6DrawExplosion = 0;

            }
            
        }

        /// <summary>
        /// Player slot 5 version of the step (p5DrawExplosion, explosion5, p5ExplosionRect): 30
        /// counted steps over five columns, then a reset to 0.
        /// </summary>
        private void p5ExplosionUpdate()
        {

            if (p5DrawExplosion == 1 || p5DrawExplosion == 4 || p5DrawExplosion == 10 || p5DrawExplosion == 15 || p5DrawExplosion == 21 || p5DrawExplosion == 27)
            {

                explosion5.scale = 1;

            }

            else if (p5DrawExplosion < 27)
                explosion5.scale += 0.03f;

            else if (p5DrawExplosion < 30)
                explosion5.scale -= 0.02f;


            // Steps per column, in call order, are 4, 6, 5, 6, 6 and 3 on columns 0, 1, 2, 3, 4
            // and 1.
            if (p5DrawExplosion < 4)
            {

                p5ExplosionRect = new Rectangle(0, 0, explosion5.sprite.Width / 5, explosion5.sprite.Height);

                p5DrawExplosion++;

            }

            else if (p5DrawExplosion < 10)
            {

                p5ExplosionRect = new Rectangle(explosion5.sprite.Width / 5, 0, explosion5.sprite.Width / 5, explosion5.sprite.Height);

                p5DrawExplosion++;

            }

            else if (p5DrawExplosion < 15)
            {

                p5ExplosionRect = new Rectangle(2 * (explosion5.sprite.Width / 5), 0, explosion5.sprite.Width / 5, explosion5.sprite.Height);

                p5DrawExplosion++;

            }

            else if (p5DrawExplosion < 21)
            {

                p5ExplosionRect = new Rectangle(3 * (explosion5.sprite.Width / 5), 0, explosion5.sprite.Width / 5, explosion5.sprite.Height);

                p5DrawExplosion++;

            }

            else if (p5DrawExplosion < 27)
            {

                p5ExplosionRect = new Rectangle(4 * (explosion5.sprite.Width / 5), 0, explosion5.sprite.Width / 5, explosion5.sprite.Height);

                p5DrawExplosion++;

            }

            else if (p5DrawExplosion < 30)
            {

                p5ExplosionRect = new Rectangle(explosion5.sprite.Width / 5, 0, explosion5.sprite.Width / 5, explosion5.sprite.Height);

                p5DrawExplosion++;

            }

            else
            {
                // The call that finds 30 only clears the counter; it neither picks a frame nor
                // changes the scale.
                p5DrawExplosion = 0;

            }

        }

        /// <summary>
        /// Player slot 4 version of the explosion step, using p4DrawExplosion, explosion4 and
        /// p4ExplosionRect with the 0.02 closing shrink.
        /// </summary>
        private void p4ExplosionUpdate()
        {

            // Scale trace for counters 10 to 14: 1, 1.03, 1.06, 1.09, 1.12.
            if (p4DrawExplosion == 1 || p4DrawExplosion == 4 || p4DrawExplosion == 10 || p4DrawExplosion == 15 || p4DrawExplosion == 21 || p4DrawExplosion == 27)
            {

                explosion4.scale = 1;

            }

            else if (p4DrawExplosion < 27)
                explosion4.scale += 0.03f;

            else if (p4DrawExplosion < 30)
                explosion4.scale -= 0.02f;


            if (p4DrawExplosion < 4)
            {

                p4ExplosionRect = new Rectangle(0, 0, explosion4.sprite.Width / 5, explosion4.sprite.Height);

                p4DrawExplosion++;

            }

            else if (p4DrawExplosion < 10)
            {

                p4ExplosionRect = new Rectangle(explosion4.sprite.Width / 5, 0, explosion4.sprite.Width / 5, explosion4.sprite.Height);

                p4DrawExplosion++;

            }

            else if (p4DrawExplosion < 15)
            {

                p4ExplosionRect = new Rectangle(2 * (explosion4.sprite.Width / 5), 0, explosion4.sprite.Width / 5, explosion4.sprite.Height);

                p4DrawExplosion++;

            }

            else if (p4DrawExplosion < 21)
            {

                p4ExplosionRect = new Rectangle(3 * (explosion4.sprite.Width / 5), 0, explosion4.sprite.Width / 5, explosion4.sprite.Height);

                p4DrawExplosion++;

            }

            else if (p4DrawExplosion < 27)
            {

                p4ExplosionRect = new Rectangle(4 * (explosion4.sprite.Width / 5), 0, explosion4.sprite.Width / 5, explosion4.sprite.Height);

                p4DrawExplosion++;

            }

            else if (p4DrawExplosion < 30)
            {

                p4ExplosionRect = new Rectangle(explosion4.sprite.Width / 5, 0, explosion4.sprite.Width / 5, explosion4.sprite.Height);

                p4DrawExplosion++;

            }

            else
            {
                p4DrawExplosion = 0;

            }

        }

        /// <summary>
        /// Player slot 3 version of the explosion step, using p3DrawExplosion, explosion3 and
        /// p3ExplosionRect.
        /// </summary>
        private void p3ExplosionUpdate()
        {

            if (p3DrawExplosion == 1 || p3DrawExplosion == 4 || p3DrawExplosion == 10 || p3DrawExplosion == 15 || p3DrawExplosion == 21 || p3DrawExplosion == 27)
            {

                explosion3.scale = 1;

            }

            else if (p3DrawExplosion < 27)
                explosion3.scale += 0.03f;

            else if (p3DrawExplosion < 30)
                explosion3.scale -= 0.02f;


            if (p3DrawExplosion < 4)
            {

                p3ExplosionRect = new Rectangle(0, 0, explosion3.sprite.Width / 5, explosion3.sprite.Height);

                p3DrawExplosion++;

            }

            else if (p3DrawExplosion < 10)
            {

                p3ExplosionRect = new Rectangle(explosion3.sprite.Width / 5, 0, explosion3.sprite.Width / 5, explosion3.sprite.Height);

                p3DrawExplosion++;

            }

            else if (p3DrawExplosion < 15)
            {

                p3ExplosionRect = new Rectangle(2 * (explosion3.sprite.Width / 5), 0, explosion3.sprite.Width / 5, explosion3.sprite.Height);

                p3DrawExplosion++;

            }

            else if (p3DrawExplosion < 21)
            {

                p3ExplosionRect = new Rectangle(3 * (explosion3.sprite.Width / 5), 0, explosion3.sprite.Width / 5, explosion3.sprite.Height);

                p3DrawExplosion++;

            }

            else if (p3DrawExplosion < 27)
            {

                p3ExplosionRect = new Rectangle(4 * (explosion3.sprite.Width / 5), 0, explosion3.sprite.Width / 5, explosion3.sprite.Height);

                p3DrawExplosion++;

            }

            else if (p3DrawExplosion < 30)
            {

                // The last three steps reuse the second column, starting at x = Width / 5.
                p3ExplosionRect = new Rectangle(explosion3.sprite.Width / 5, 0, explosion3.sprite.Width / 5, explosion3.sprite.Height);

                p3DrawExplosion++;

            }

            else
            {
                p3DrawExplosion = 0;

            }

        }

        /// <summary>
        /// Player slot 2 version of the explosion step, using p2DrawExplosion, explosion2 and
        /// p2ExplosionRect.
        /// </summary>
        private void p2ExplosionUpdate()
        {

            if (p2DrawExplosion == 1 || p2DrawExplosion == 4 || p2DrawExplosion == 10 || p2DrawExplosion == 15 || p2DrawExplosion == 21 || p2DrawExplosion == 27)
            {

                explosion2.scale = 1;

            }

            else if (p2DrawExplosion < 27)
                explosion2.scale += 0.03f;

            else if (p2DrawExplosion < 30)
                explosion2.scale -= 0.02f;


            // Counters 0 to 3 all show column 0 at x = 0.
            if (p2DrawExplosion < 4)
            {

                p2ExplosionRect = new Rectangle(0, 0, explosion2.sprite.Width / 5, explosion2.sprite.Height);

                p2DrawExplosion++;

            }

            else if (p2DrawExplosion < 10)
            {

                p2ExplosionRect = new Rectangle(explosion2.sprite.Width / 5, 0, explosion2.sprite.Width / 5, explosion2.sprite.Height);

                p2DrawExplosion++;

            }

            else if (p2DrawExplosion < 15)
            {

                p2ExplosionRect = new Rectangle(2 * (explosion2.sprite.Width / 5), 0, explosion2.sprite.Width / 5, explosion2.sprite.Height);

                p2DrawExplosion++;

            }

            else if (p2DrawExplosion < 21)
            {

                p2ExplosionRect = new Rectangle(3 * (explosion2.sprite.Width / 5), 0, explosion2.sprite.Width / 5, explosion2.sprite.Height);

                p2DrawExplosion++;

            }

            else if (p2DrawExplosion < 27)
            {

                p2ExplosionRect = new Rectangle(4 * (explosion2.sprite.Width / 5), 0, explosion2.sprite.Width / 5, explosion2.sprite.Height);

                p2DrawExplosion++;

            }

            else if (p2DrawExplosion < 30)
            {

                p2ExplosionRect = new Rectangle(explosion2.sprite.Width / 5, 0, explosion2.sprite.Width / 5, explosion2.sprite.Height);

                p2DrawExplosion++;

            }

            else
            {
                p2DrawExplosion = 0;

            }

        }

        /// <summary>
        /// Slot 1 uses explosion and p1ExplosionRect with no number suffix, but otherwise steps
        /// exactly like the other player slots.
        /// </summary>
        private void p1ExplosionUpdate()
        {

            if (p1DrawExplosion == 1 || p1DrawExplosion == 4 || p1DrawExplosion == 10 || p1DrawExplosion == 15 || p1DrawExplosion == 21 || p1DrawExplosion == 27)
            {

                explosion.scale = 1;

            }

            else if (p1DrawExplosion < 27)
                explosion.scale += 0.03f;

            else if (p1DrawExplosion < 30)
                explosion.scale -= 0.02f;


            if (p1DrawExplosion < 4)
            {

                p1ExplosionRect = new Rectangle(0, 0, explosion.sprite.Width / 5, explosion.sprite.Height);

                p1DrawExplosion++;

            }

            else if (p1DrawExplosion < 10)
            {

                p1ExplosionRect = new Rectangle(explosion.sprite.Width / 5, 0, explosion.sprite.Width / 5, explosion.sprite.Height);

                p1DrawExplosion++;

            }

            else if (p1DrawExplosion < 15)
            {

                p1ExplosionRect = new Rectangle(2 * (explosion.sprite.Width / 5), 0, explosion.sprite.Width / 5, explosion.sprite.Height);

                p1DrawExplosion++;

            }

            else if (p1DrawExplosion < 21)
            {

                p1ExplosionRect = new Rectangle(3 * (explosion.sprite.Width / 5), 0, explosion.sprite.Width / 5, explosion.sprite.Height);

                p1DrawExplosion++;

            }

            else if (p1DrawExplosion < 27)
            {

                p1ExplosionRect = new Rectangle(4 * (explosion.sprite.Width / 5), 0, explosion.sprite.Width / 5, explosion.sprite.Height);

                p1DrawExplosion++;

            }

            else if (p1DrawExplosion < 30)
            {

                p1ExplosionRect = new Rectangle(explosion.sprite.Width / 5, 0, explosion.sprite.Width / 5, explosion.sprite.Height);

                p1DrawExplosion++;

            }

            else
            {
                // The counter goes back to 0 after the step at 29 has shown the last frame.
                p1DrawExplosion = 0;

            }

        }

        /// <summary>
        /// Returns true when no spark in alienSparks[p] is alive, which includes an empty group. It
        /// stops at the first living spark, so the cost is at most one pass over the group.
        /// </summary>
        private bool alienAllSparksDead(int p)
        {

            bool allSparksDead = true;
            foreach (Sparks spark in alienSparks[p])
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Same check over p6Spark: true only if every spark has alive set to false, or if the
        /// group is empty.
        /// </summary>
        private bool p6AllSparksDead()
        {

            bool allSparksDead = true;
            foreach (Sparks spark in p6Spark)
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Same any-alive scan over p5Spark.
        /// </summary>
        private bool p5AllSparksDead()
        {

            bool allSparksDead = true;
            foreach (Sparks spark in p5Spark)
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Same any-alive scan over p4Spark.
        /// </summary>
        private bool p4AllSparksDead()
        {

            bool allSparksDead = true;
            foreach (Sparks spark in p4Spark)
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Same any-alive scan over p3Spark.
        /// </summary>
        private bool p3AllSparksDead()
        {

            bool allSparksDead = true;
            foreach (Sparks spark in p3Spark)
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Same any-alive scan over p2Spark.
        /// </summary>
        private bool p2AllSparksDead()
        {

            bool allSparksDead = true;
            foreach (Sparks spark in p2Spark)
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Same any-alive scan over p1Spark, returning false as soon as one living spark is found.
        /// </summary>
        private bool p1AllSparksDead()
        {

            bool allSparksDead = true;
            foreach (Sparks spark in p1Spark)
            {

                if (spark.alive == true)
                {

                    allSparksDead = false;
                    break;

                }

            }

            return allSparksDead;

        }

        /// <summary>
        /// Moves and ages every spark in alienSparks[p] by one step. Sparks must be a reference
        /// type, since C# rejects assigning fields through a struct foreach variable, so the
        /// changes land on the stored objects.
        /// </summary>
        private void alienSparksUpdate(int p)
        {

            foreach (Sparks spark in alienSparks[p])
            {

                // Position advances by velocity for every spark, including ones already marked
                // dead, before any lifetime check.
                spark.position += spark.velocity;

                // A spark at timeLeft 1 or below is marked dead instead of counting down, so this
                // method never takes timeLeft below 1. Trace with life 100 and timeLeft 100: the
                // spark is white while timeLeft after decrement is above 30 (99 to 31), dark gray
                // from 30 to 1, then dead on the following call.
                if (spark.timeLeft > 1)
                {

                    spark.timeLeft--;

                    if (spark.timeLeft > 0.3 * spark.life)
                    {

                        // All four spriteType branches assign Color.White, so the type does not
                        // change the color here.
                        if (spark.spriteType == 1)
                            spark.color = Color.White;

                        else if (spark.spriteType == 2)
                            spark.color = Color.White;

                        else if (spark.spriteType == 3)
                            spark.color = Color.White;

                        else
                            spark.color = Color.White;

                    }

                    else
                    {

                        // A late-life spark turns dark gray, and each one reached here also runs
                        // the loop below over the whole group.
                        spark.color = Color.DarkGray;

                        // Every index from 0 to maxSparks - 1 gets a 0.0002 nudge on each axis,
                        // whether living or dead and whatever its own age. The loop runs once for
                        // each late-life spark visited in this call, so with 5 such sparks each
                        // velocity component moves by 0.001. The group needs at least maxSparks
                        // entries for these indices to be valid.
                        for (int i = 0; i < maxSparks; i++)
                        {

                            // Index quarters choose the nudge direction: first quarter -X -Y,
                            // second +X -Y, third +X +Y, last -X +Y. The bounds are fractional, so
                            // with maxSparks 10 the quarters are indices 0-2, 3-4, 5-7 and 8-9.
                            if (i < 0.25 * maxSparks)
                            {

                                alienSparks[p][i].velocity.X -= 0.0002f;
                                alienSparks[p][i].velocity.Y -= 0.0002f;

                            }
                            else if (i < 0.5 * maxSparks)
                            {

                                alienSparks[p][i].velocity.X += 0.0002f;
                                alienSparks[p][i].velocity.Y -= 0.0002f;

                            }

                            else if (i < 0.75 * maxSparks)
                            {

                                alienSparks[p][i].velocity.X += 0.0002f;
                                alienSparks[p][i].velocity.Y += 0.0002f;

                            }
                            else
                            {

                                alienSparks[p][i].velocity.X -= 0.0002f;
                                alienSparks[p][i].velocity.Y += 0.0002f;

                            }

                        }

                    }

                }

                else
                    spark.alive = false;

            }

        }

        /// <summary>
        /// Draws alien slot i's current explosion frame and its living sparks. It uses spriteBatch,
        /// so it has to run between that batch's Begin and End.
        /// </summary>
        private void alienSparksDraw(int i)
        {

            // A counter of 0 means no explosion is running, so only the sparks are drawn.
            // Otherwise the frame rectangle and scale come from the latest alienExplosionUpdate.
            if (drawAlienExplosion[i] != 0)
            {

                float scaleExplosion;

                // The slot index picks a size tier in blocks of maxAlien, which is multiplied into
                // the animation scale. With maxAlien 10, slot 3 draws at 0.5, slot 12 at 0.8 and
                // slot 25 at 1.0, so a step-9 frame at 1.15 in the middle tier draws at 0.92.
                if (i < maxAlien)
                {

                    scaleExplosion = .5f;

                }

                else if (i < 2 * maxAlien)
                {

                    scaleExplosion = .8f;

                }

                else
                {

                    scaleExplosion = 1.0f;

                }

                // The cast to int applies to rand.NextDouble() alone, whose value is below 1, so
                // the rotation argument evaluates to 0. The origin is the centre of the frame
                // rectangle, so the scale pulse grows and shrinks about the explosion's position.
                spriteBatch.Draw(alienExplosion[i].sprite, alienExplosion[i].position,
                alienExplosionRect[i], Color.White,
                (int)rand.NextDouble() * 2 * (float)Math.PI, new Vector2(alienExplosionRect[i].Width / 2, alienExplosionRect[i].Height / 2), alienExplosion[i].scale * scaleExplosion, SpriteEffects.None, 0);

            }

            // Sparks are drawn whether or not the explosion counter is running. Each one uses its
            // whole texture at 0.75 of its own scale around its center, tinted by the color the
            // update set.
            for (int p = 0; p < maxSparks; p++)
            {

                if (alienSparks[i][p].alive)
                    spriteBatch.Draw(alienSparks[i][p].sprite, alienSparks[i][p].position,
                                                    null, alienSparks[i][p].color, 0f, alienSparks[i][p].center, alienSparks[i][p].scale * 0.75f,
                                                    SpriteEffects.None, 0);


            }

        }

        /// <summary>
        /// Same movement, countdown, coloring and quarter nudging as alienSparksUpdate, applied to
        /// p6Spark. Each late-life visit nudges every one of the first maxSparks entries once.
        /// </summary>
        private void p6SparksUpdate()
        {

            foreach (Sparks spark in p6Spark)
            {

                spark.position += spark.velocity;

                if (spark.timeLeft > 1)
                {

                    spark.timeLeft--;

                    // The 0.3 threshold uses each spark's own life, so sparks with different lives
                    // turn gray at different steps; a spark with life 50 turns gray once timeLeft
                    // reaches 15.
                    if (spark.timeLeft > 0.3 * spark.life)
                    {

                        if (spark.spriteType == 1)
                            spark.color = Color.White;

                        else if (spark.spriteType == 2)
                            spark.color = Color.White;

                        else if (spark.spriteType == 3)
                            spark.color = Color.White;

                        else
                            spark.color = Color.White;

                    }

                    else
                    {

                        spark.color = Color.DarkGray;

                        for (int i = 0; i < maxSparks; i++)
                        {

                            if (i < 0.25 * maxSparks)
                            {

                                p6Spark[i].velocity.X -= 0.0002f;
                                p6Spark[i].velocity.Y -= 0.0002f;

                            }
                            else if (i < 0.5 * maxSparks)
                            {

                                p6Spark[i].velocity.X += 0.0002f;
                                p6Spark[i].velocity.Y -= 0.0002f;

                            }

                            else if (i < 0.75 * maxSparks)
                            {

                                p6Spark[i].velocity.X += 0.0002f;
                                p6Spark[i].velocity.Y += 0.0002f;

                            }
                            else
                            {

                                p6Spark[i].velocity.X -= 0.0002f;
                                p6Spark[i].velocity.Y += 0.0002f;

                            }

                        }

                    }

                }

                else
                    spark.alive = false;

            }

        }

        /// <summary>
        /// Player slot 5 spark step over p5Spark, with the same order: move, then count down or
        /// mark dead.
        /// </summary>
        private void p5SparksUpdate()
        {

            foreach (Sparks spark in p5Spark)
            {

                spark.position += spark.velocity;

                if (spark.timeLeft > 1)
                {

                    spark.timeLeft--;

                    if (spark.timeLeft > 0.3 * spark.life)
                    {

                        if (spark.spriteType == 1)
                            spark.color = Color.White;

                        else if (spark.spriteType == 2)
                            spark.color = Color.White;

                        else if (spark.spriteType == 3)
                            spark.color = Color.White;

                        else
                            spark.color = Color.White;

                    }

                    else
                    {

                        spark.color = Color.DarkGray;

                        // With maxSparks 20 the quarters are indices 0-4, 5-9, 10-14 and 15-19.
                        for (int i = 0; i < maxSparks; i++)
                        {

                            if (i < 0.25 * maxSparks)
                            {

                                p5Spark[i].velocity.X -= 0.0002f;
                                p5Spark[i].velocity.Y -= 0.0002f;

                            }
                            else if (i < 0.5 * maxSparks)
                            {

                                p5Spark[i].velocity.X += 0.0002f;
                                p5Spark[i].velocity.Y -= 0.0002f;

                            }

                            else if (i < 0.75 * maxSparks)
                            {

                                p5Spark[i].velocity.X += 0.0002f;
                                p5Spark[i].velocity.Y += 0.0002f;

                            }
                            else
                            {

                                p5Spark[i].velocity.X -= 0.0002f;
                                p5Spark[i].velocity.Y += 0.0002f;

                            }

                        }

                    }

                }

                else
                    spark.alive = false;

            }

        }

        /// <summary>
        /// Player slot 4 spark step over p4Spark.
        /// </summary>
        private void p4SparksUpdate()
        {

            foreach (Sparks spark in p4Spark)
            {

                spark.position += spark.velocity;

                if (spark.timeLeft > 1)
                {

                    spark.timeLeft--;

                    if (spark.timeLeft > 0.3 * spark.life)
                    {

                        if (spark.spriteType == 1)
                            spark.color = Color.White;

                        else if (spark.spriteType == 2)
                            spark.color = Color.White;

                        else if (spark.spriteType == 3)
                            spark.color = Color.White;

                        else
                            spark.color = Color.White;

                    }

                    else
                    {

                        spark.color = Color.DarkGray;

                        // The nudges apply by position in p4Spark, not by which spark triggered
                        // them.
                        for (int i = 0; i < maxSparks; i++)
                        {

                            if (i < 0.25 * maxSparks)
                            {

                                p4Spark[i].velocity.X -= 0.0002f;
                                p4Spark[i].velocity.Y -= 0.0002f;

                            }
                            else if (i < 0.5 * maxSparks)
                            {

                                p4Spark[i].velocity.X += 0.0002f;
                                p4Spark[i].velocity.Y -= 0.0002f;

                            }

                            else if (i < 0.75 * maxSparks)
                            {

                                p4Spark[i].velocity.X += 0.0002f;
                                p4Spark[i].velocity.Y += 0.0002f;

                            }
                            else
                            {

                                p4Spark[i].velocity.X -= 0.0002f;
                                p4Spark[i].velocity.Y += 0.0002f;

                            }

                        }

                    }

                }

                else
                    spark.alive = false;

            }

        }

        /// <summary>
        /// Player slot 3 spark step over p3Spark.
        /// </summary>
        private void p3SparksUpdate()
        {

            foreach (Sparks spark in p3Spark)
            {

                spark.position += spark.velocity;

                if (spark.timeLeft > 1)
                {

                    spark.timeLeft--;

                    if (spark.timeLeft > 0.3 * spark.life)
                    {

                        if (spark.spriteType == 1)
                            spark.color = Color.White;

                        else if (spark.spriteType == 2)
                            spark.color = Color.White;

                        else if (spark.spriteType == 3)
                            spark.color = Color.White;

                        else
                            spark.color = Color.White;

                    }

                    else
                    {

                        // The gray color lasts until the spark is marked dead, since later calls
                        // land in this branch again.
                        spark.color = Color.DarkGray;

                        for (int i = 0; i < maxSparks; i++)
                        {

                            if (i < 0.25 * maxSparks)
                            {

                                p3Spark[i].velocity.X -= 0.0002f;
                                p3Spark[i].velocity.Y -= 0.0002f;

                            }
                            else if (i < 0.5 * maxSparks)
                            {

                                p3Spark[i].velocity.X += 0.0002f;
                                p3Spark[i].velocity.Y -= 0.0002f;

                            }

                            else if (i < 0.75 * maxSparks)
                            {

                                p3Spark[i].velocity.X += 0.0002f;
                                p3Spark[i].velocity.Y += 0.0002f;

                            }
                            else
                            {

                                p3Spark[i].velocity.X -= 0.0002f;
                                p3Spark[i].velocity.Y += 0.0002f;

                            }

                        }

                    }

                }

                else
                    spark.alive = false;

            }

        }

    }
}
