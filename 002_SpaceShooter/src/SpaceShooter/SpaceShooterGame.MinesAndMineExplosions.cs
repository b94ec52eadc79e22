/*
 * Runs one frame of mine handling for one player's mine list, for player 1 or player 2. Each live
 * mine flashes between two sprite cells, wraps inside the play area and has a 32 by 32 box tested
 * against aliens, asteroids, other players' shields and other players. A hit marks the mine dead
 * and sets its drawExplosion counter to 1. Kills add to the owner's score and cash, can pass the
 * carrier role in game types 5 and 6, and respawn the player who was killed. The explosion methods
 * then step that counter from 1 to 29, choosing a cell of a five-cell strip and a scale, and set
 * it back to 0 on the next call. All of this reads and writes shared game state: the alien,
 * asteroid and player arrays and rectangles, scores, cash, currentCarrier, gameType and the team
 * fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
    /// <summary>
    /// This is the main game class
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        #region SpawnStuff

        /// <summary>
        /// Handles the mines in p2Mine. Kills are credited to score2 and cash2, and player 2
        /// becomes the carrier when it kills the current carrier in game types 5 and 6. The method
        /// stops at the first mine that hits a shield or a player, so mines later in the list are
        /// not animated, wrapped or tested until the next call.
        /// </summary>
        void p2MineUpdate()
        {
            // Width and Height here hold the bottom-right coordinates, not sizes, because BR.X -
            // TL.X + TL.X is just BR.X. With TL at (100, 50) and BR at (900, 650) the rectangle is
            // X=100, Y=50, Width=900, Height=650, so the wrap tests below compare positions with
            // 900 and 650 directly.
            Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            // Mines is a class, so assigning fields through the loop variable changes the mine
            // stored in p2Mine. A struct would not compile here.
            foreach (Mines mine in p2Mine)
            {
                // A dead mine gets no flash, wrap or collision test in this method. Only its
                // drawExplosion counter, set at the moment it died, carries it forward in the
                // explosion methods below.
                if (mine.alive)
                {
                    //Flashing animation
                    if (mine.textureTimer < 60)
                        mine.textureTimer++;
                    else
                        mine.textureTimer = 0;
                    // textureTimer runs 0, 1, ..., 60 and then back to 0, a 61-call cycle. Values
                    // 0 to 30 (31 calls) put the source rectangle at x=0, and 31 to 60 (30 calls)
                    // put it at x=32, so the mine blinks at a near even split.
                    if (mine.textureTimer <= 30)
                        mine.textureRect.X = 0;
                    else
                        mine.textureRect.X = 32;

                    //Wrap arround code
                    if (mine.position.X >= screenSizer.Width)
                    {
                        // A mine at or beyond the bottom-right X jumps to the left edge. Only the
                        // coordinate changes; the mine keeps its other fields.
                        mine.position.X = screenSizer.X;
                    }
                    else if (mine.position.X <= screenSizer.X)
                    {
                        // The left test uses <=, so a mine lying exactly on the left edge is also
                        // moved to the right edge.
                        mine.position.X = screenSizer.Width;
                    }
                    if (mine.position.Y >= screenSizer.Height)
                    {
                        // The vertical wrap works the same way, with the bottom-right Y as the
                        // lower edge.
                        mine.position.Y = screenSizer.Y;
                    }
                    else if (mine.position.Y < screenSizer.Y)
                    {
                        // Unlike the left test, the top test is strict, so a mine exactly on the
                        // top Y stays where it is.
                        mine.position.Y = screenSizer.Height;
                    }

                    //Collision Rectangle for mines
                    Rectangle mineRect = new Rectangle((int)mine.position.X - 16, (int)mine.position.Y - 16, 32, 32);

                    //Aliens colissions
                    if (mine.alive)
                    {
                        // The mine's box is 32 by 32 and centred on its position: a mine at (200,
                        // 120) gives Rectangle(184, 104, 32, 32). Swarm aliens are checked first,
                        // for indexes 0 to maxAlienSwarmRect - 1.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive == true)
                            {
                                if (mineRect.Intersects(alienSwarmRect[i]))
                                {
                                    // Health drops by mineDamage and may go below zero. Setting
                                    // alive to false and drawExplosion to 1 is what hands the mine
                                    // over to the explosion animation.
                                    alienSwarm[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    // The kill test is <= 0, so an alien at 10 health hit for
                                    // exactly 10 counts as killed here.
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        // Swarm kills pay the same pointsFromWeak as weak aliens,
                                        // plus one unit of cash2.
                                        score2 += pointsFromWeak;
                                        cash2 += 1;
                                    }
                                    // break leaves only the swarm loop. The loops below do not
                                    // look at mine.alive, so the same mine can still damage one
                                    // weak, medium or strong alien and one asteroid of each size
                                    // in this frame.
                                    break;
                                }
                            }
                        }
                        // Weak, medium and strong aliens share index i and the bound maxAlienRect,
                        // so all three arrays are read up to maxAlienRect - 1. At each i the order
                        // is weak, then medium, then strong. The first overlap ends the whole
                        // loop, so a mine touching both alienWeak[2] and alienMedium[2] damages
                        // only alienWeak[2].
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive == true)
                            {
                                if (mineRect.Intersects(alienWeakRect[i]))
                                {
                                    // Weak aliens pay pointsFromWeak on a kill.
                                    alienWeak[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score2 += pointsFromWeak;
                                        cash2 += 1;
                                    }
                                    // This break also skips the medium and strong checks at this
                                    // index and every later index.
                                    break;
                                }
                            }
                            // Reached at index i only when weak alien i took no hit. A medium kill
                            // pays pointsFromMedium.
                            if (alienMedium[i].alive == true)
                            {
                                if (mineRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        score2 += pointsFromMedium;
                                        cash2 += 1;
                                    }
                                    break;
                                }
                            }
                            // Strong alien i is tried last at its index and pays pointsFromStrong
                            // on a kill. Cash2 rises by one for every kind of alien.
                            if (alienStrong[i].alive == true)
                            {
                                if (mineRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        score2 += pointsFromStrong;
                                        cash2 += 1;
                                    }
                                    break;
                                }
                            }
                        }
                        // Asteroids take mineDamage but give no score or cash here. Each size list
                        // stops at its first live asteroid the box overlaps. Intersects is tested
                        // before alive, so dead asteroids' rectangles are still compared but never
                        // damaged.
                        foreach (AsteroidSmall asteroid in asteroidSmall)
                        {
                            if (mineRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= mineDamage;
                                mine.alive = false;
                                mine.drawExplosion = 1;
                                break;
                            }                            
                        }
                        // Medium asteroids follow the same rule, independently of any small
                        // asteroid hit above.
                        foreach (AsteroidMedium asteroid in asteroidMedium)
                        {
                            if (mineRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= mineDamage;
                                mine.alive = false;
                                mine.drawExplosion = 1;
                                break;
                            }
                        }
                        // Big asteroids follow the same rule, so one mine can reach up to three
                        // asteroids, one per size, in a frame.
                        foreach (AsteroidBig asteroid in asteroidBig)
                        {
                            if (mineRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= mineDamage;
                                mine.alive = false;
                                mine.drawExplosion = 1;
                                break;
                            }
                        }
                    }
                    //Shields
                    if (mineRect.Intersects(p1ShieldRect) && p1ShieldOn == true)
                    {
                        // These shield tests sit outside the alive block, so they also run for a
                        // mine that already hit an alien this frame. Player 2's mines are stopped
                        // only by the shields of players 1, 3 and 4. Hitting a shield causes no
                        // damage or score, only the explosion.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        // return leaves p2MineUpdate altogether, not just this mine, so the
                        // remaining mines in p2Mine wait until the next call.
                        return;
                    }
                    if (mineRect.Intersects(p3ShieldRect) && p3ShieldOn == true)
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        return;
                    }
                    if (mineRect.Intersects(p4ShieldRect) && p4ShieldOn == true)
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        return;
                    }

                    //Players colissions
                    if (mineRect.Intersects(player1Rect) && player1.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p1Team))
                    {
                        // The test above lets the mine hurt player 1 when gameType is 0, 5 or any
                        // value outside 1 to 8, or when p1Team differs from p2Team. In types 1 to
                        // 4 and 6 to 8 a teammate is skipped: with gameType 3 and both players on
                        // the same team, this block never runs.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player1.health -= mineDamage;
                        // Only a hit that takes health to 0 or below counts as a kill. Any other
                        // hit just leaves player 1 damaged.
                        if (player1.health <= 0)
                        {
                            // Game types 0 and 1 add one point per player kill, not the alien
                            // point values used above. Types 5 and 6 look at the carrier instead.
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                // If player 1 was the carrier, player 2 takes the role and is
                                // healed to full. If someone else carries, or the type is neither
                                // 5 nor 6, currentCarrier is left alone.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            // Cash rises by one for a player kill in every game type.
                            cash2 += 1;
                            // Respawn gets player1 first, then p1DeathHere gets the position
                            // player 1 died at. Only after that is p1position reset to p1Start, so
                            // swapping these lines would pass the start position instead.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        // Any player hit, lethal or not, ends the method just as a shield hit
                        // does.
                        return;
                    }
                    if (mineRect.Intersects(player3Rect) && player3.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p3Team))
                    {
                        // Player 3 is handled like player 1, with the team test comparing p2Team
                        // and p3Team.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player3.health -= mineDamage;
                        if (player3.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                // Killing player 3 while player 3 is carrying passes the role to
                                // player 2 with full health.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2 += 1;
                            // The same order holds: respawn, report the death position, then move
                            // back to p3Start.
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    if (mineRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p4Team))
                    {
                        // Player 4 follows the same rules, with p4Team in the team test.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player4.health -= mineDamage;
                        if (player4.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 4)
                            {
                                // The carrier passes to player 2 only when currentCarrier is 4 at
                                // the moment of the kill.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2 += 1;
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    if (mineRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p5Team != p2Team))
                    {
                        // Player 5 can be hit only when keyBoardJoined is 1 or more. The team test
                        // is written p5Team != p2Team, which is the same comparison.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player5.health -= mineDamage;
                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                // Killing player 5 while carrying makes player 2 the carrier.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2 += 1;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    if (mineRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p2Team != p6Team))
                    {
                        // Player 6 needs keyBoardJoined to be exactly 2, so with keyBoardJoined at
                        // 1 only player 5 of these two can be hit.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player6.health -= mineDamage;
                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score2++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                // Killing player 6 while carrying makes player 2 the carrier.
                                currentCarrier = 2;
                                player2.health = player2.maxHealth;
                            }
                            cash2 += 1;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            // Player 6 returns to p6Start only after p6DeathHere has the old
                            // position.
                            p6position = p6Start;
                        }
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Mine Updates, movements, and player collision detection, and deletion
        /// </summary>
        void p1MineUpdate()
        {
            // This mirrors p2MineUpdate for player 1's mines: the same bounds arithmetic, flash
            // cycle, wrap and 32 by 32 box. Kills are paid to score1 and cash1, and the carrier
            // role passes to player 1.
            Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
            // As in p2MineUpdate, the loop ends at the first mine that hits a shield or a player.
            foreach (Mines mine in p1Mine)
            {
                // Dead mines are skipped. Their explosion progress lives only in drawExplosion.
                if (mine.alive)
                {
                    //Flashing animation
                    if (mine.textureTimer < 60)
                        mine.textureTimer++;
                    else
                        mine.textureTimer = 0;
                    // The blink uses the same 61-call timer: 31 calls at x=0, then 30 at x=32.
                    if (mine.textureTimer <= 30)
                        mine.textureRect.X = 0;
                    else
                        mine.textureRect.X = 32;

                    //Wrap arround code
                    if (mine.position.X >= screenSizer.Width)
                    {
                        // Wrap rules match p2MineUpdate: right edge to left, left edge (inclusive)
                        // to right, bottom to top, and above the top back to the bottom.
                        mine.position.X = screenSizer.X;
                    }
                    else if (mine.position.X <= screenSizer.X)
                    {
                        mine.position.X = screenSizer.Width;
                    }
                    if (mine.position.Y >= screenSizer.Height)
                    {
                        mine.position.Y = screenSizer.Y;
                    }
                    else if (mine.position.Y < screenSizer.Y)
                    {
                        mine.position.Y = screenSizer.Height;
                    }

                    //Collision Rectangle for mines
                    Rectangle mineRect = new Rectangle((int)mine.position.X - 16, (int)mine.position.Y - 16, 32, 32);

                    //Aliens
                    if (mine.alive)
                    {
                        // The alien tests match player 2's: the swarm loop, then the shared weak,
                        // medium and strong loop, then the three asteroid lists. Each ends at its
                        // own first hit.
                        for (int i = 0; i < maxAlienSwarmRect; i++)
                        {
                            if (alienSwarm[i].alive == true)
                            {
                                if (mineRect.Intersects(alienSwarmRect[i]))
                                {
                                    alienSwarm[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienSwarm[i].health <= 0)
                                    {
                                        // Swarm kills by player 1 also pay pointsFromWeak.
                                        score1 += pointsFromWeak;
                                        cash1 += 1;
                                    }
                                    break;
                                }
                            }
                        }
                        // Weak, medium and strong arrays are read up to maxAlienRect - 1, weak
                        // first at each index.
                        for (int i = 0; i < maxAlienRect; i++)
                        {
                            if (alienWeak[i].alive == true)
                            {
                                if (mineRect.Intersects(alienWeakRect[i]))
                                {
                                    alienWeak[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienWeak[i].health <= 0)
                                    {
                                        score1 += pointsFromWeak;
                                        cash1 += 1;
                                    }
                                    break;
                                }
                            }
                            if (alienMedium[i].alive == true)
                            {
                                if (mineRect.Intersects(alienMediumRect[i]))
                                {
                                    alienMedium[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienMedium[i].health <= 0)
                                    {
                                        // Player 1 earns pointsFromMedium for a medium kill, plus
                                        // one unit of cash1.
                                        score1 += pointsFromMedium;
                                        cash1 += 1;
                                    }
                                    break;
                                }
                            }
                            if (alienStrong[i].alive == true)
                            {
                                if (mineRect.Intersects(alienStrongRect[i]))
                                {
                                    alienStrong[i].health -= mineDamage;
                                    mine.alive = false;
                                    mine.drawExplosion = 1;
                                    if (alienStrong[i].health <= 0)
                                    {
                                        // A strong kill pays pointsFromStrong.
                                        score1 += pointsFromStrong;
                                        cash1 += 1;
                                    }
                                    break;
                                }
                            }
                        }
                        // Asteroid hits cost asteroid health but give player 1 nothing.
                        foreach (AsteroidSmall asteroid in asteroidSmall)
                        {
                            if (mineRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= mineDamage;
                                mine.alive = false;
                                mine.drawExplosion = 1;
                                break;
                            }
                        }
                        foreach (AsteroidMedium asteroid in asteroidMedium)
                        {
                            if (mineRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= mineDamage;
                                mine.alive = false;
                                mine.drawExplosion = 1;
                                break;
                            }
                        }
                        foreach (AsteroidBig asteroid in asteroidBig)
                        {
                            if (mineRect.Intersects(asteroid.rectangle) && asteroid.alive)
                            {
                                asteroid.health -= mineDamage;
                                mine.alive = false;
                                mine.drawExplosion = 1;
                                break;
                            }
                        }
                    }
                    //Shields
                    if (mineRect.Intersects(p2ShieldRect) && p2ShieldOn == true)
                    {
                        // Player 1's mines are stopped only by the shields of players 2, 3 and 4.
                        // This test and the ones after it run even if the mine already exploded on
                        // an alien above.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        // This return ends p1MineUpdate for every remaining mine in p1Mine this
                        // frame.
                        return;
                    }
                    if (mineRect.Intersects(p3ShieldRect) && p3ShieldOn == true)
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        return;
                    }
                    if (mineRect.Intersects(p4ShieldRect) && p4ShieldOn == true)
                    {
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        return;
                    }

                    //Players colissions
                    if (mineRect.Intersects(player2Rect) && player2.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p2Team))
                    {
                        // Players 2 to 6 are the possible targets. The team rule is the same as
                        // above, but compares p1Team.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player2.health -= mineDamage;
                        if (player2.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                // In game types 0 and 1 a player kill is worth one point to
                                // score1.
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                // Killing carrier player 2 in types 5 or 6 makes player 1 the
                                // carrier and sets player1.health to player1.maxHealth.
                                currentCarrier = 1;
                                player1.health = player1.maxHealth;
                            }
                            cash1 += 1;
                            // Respawn comes first, then p2DeathHere gets the old position, then
                            // p2position goes back to p2Start.
                            Respawn(player2);
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        // Any player hit, lethal or not, ends the method.
                        return;
                    }
                    if (mineRect.Intersects(player3Rect) && player3.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p3Team))
                    {
                        // Player 3 is hit only in the free-for-all types, or when p1Team and
                        // p3Team differ.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player3.health -= mineDamage;
                        if (player3.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score1++;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                // Killing carrier player 3 makes player 1 the carrier.
                                currentCarrier = 1;
                                player1.health = player1.maxHealth;
                            }
                            cash1 += 1;
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        return;
                    }
                    if (mineRect.Intersects(player4Rect) && player4.alive && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p1Team != p4Team))
                    {
                        // Player 4 follows the same rules, with p4Team in the team test.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player4.health -= mineDamage;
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
                            cash1 += 1;
                            Respawn(player4);
                            p4DeathHere(p4position);
                            p4position = p4Start;
                        }
                        return;
                    }
                    if (mineRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p5Team != p1Team))
                    {
                        // Player 5 is included only when keyBoardJoined is at least 1.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player5.health -= mineDamage;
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
                            cash1 += 1;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        return;
                    }
                    if (mineRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && ((gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8) || p6Team != p1Team))
                    {
                        // Player 6 is included only when keyBoardJoined equals 2.
                        mine.alive = false;
                        mine.drawExplosion = 1;
                        player6.health -= mineDamage;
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
                            cash1 += 1;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            // p6DeathHere receives the death position before p6position is reset.
                            p6position = p6Start;
                        }
                        return;
                    }
                }
            }

        }
        #endregion
        #region explosionCodeMines

        /// <summary>
        /// Steps one mine's explosion by one count per call, using mine.drawExplosion as the
        /// counter. The mine update methods set it to 1 on a hit, and this method brings it back to
        /// 0 after 30 calls.
        /// </summary>
        void p6DrawMineExplosion(Mines mine)
        {
            // Scale resets to 1 at counts 1, 4, 10, 15, 21 and 27, the first count of each cell.
            // It grows by 0.03 on the other counts below 27 and shrinks by 0.02 on 28 and 29. For
            // example, counts 4 to 9 give 1, 1.03, 1.06, 1.09, 1.12, 1.15, and counts 27 to 29
            // give 1, 0.98, 0.96.
            if (mine.drawExplosion == 1 ||
                mine.drawExplosion == 4 ||
                mine.drawExplosion == 10 ||
                mine.drawExplosion == 15 ||
                mine.drawExplosion == 21 ||
                mine.drawExplosion == 27)
            {
                mine.explosion.scale = 1f;
            }
            else if (mine.drawExplosion < 27)
                mine.explosion.scale += 0.03f;
            else if (mine.drawExplosion < 30)
                mine.explosion.scale -= 0.02f;
            // Counts 1 to 3 show cell 0, 4 to 9 cell 1, 10 to 14 cell 2, 15 to 20 cell 3, 21 to 26
            // cell 4, and 27 to 29 cell 1 again. A counter of 0 also takes this first branch, so
            // it grows the scale by 0.03 and moves to 1.
            if (mine.drawExplosion < 4)
            {
                mine.explosionRect = new Rectangle(0, 0, mine.explosion.sprite.Width / 5, explosion.sprite.Height);
                mine.drawExplosion++;
            }

            else if (mine.drawExplosion < 10)
            {
                // Each cell is sprite.Width / 5 pixels wide. With a 320-pixel strip the cells
                // start at x = 0, 64, 128, 192 and 256.
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 15)
            {
                mine.explosionRect = new Rectangle(2 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 21)
            {
                mine.explosionRect = new Rectangle(3 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 27)
            {
                mine.explosionRect = new Rectangle(4 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 30)
            {
                // Counts 27 to 29 go back to the second cell while the scale shrinks.
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else
            {   
                // At 30 the counter returns to 0 and neither explosionRect nor scale changes. From
                // a hit, that is 29 steps from 1 to 30 plus this reset.
                mine.drawExplosion = 0;
            }
        }

        /// <summary>
        /// Runs the same 30-call sequence as p6DrawMineExplosion. Nothing in it depends on which
        /// player owns the mine passed in.
        /// </summary>
        void p5DrawMineExplosion(Mines mine)
        {
            // At count 14, cell 2 ends at scale 1.12, since it gets only four growth steps after
            // its reset at 10.
            if (mine.drawExplosion == 1 ||
                mine.drawExplosion == 4 ||
                mine.drawExplosion == 10 ||
                mine.drawExplosion == 15 ||
                mine.drawExplosion == 21 ||
                mine.drawExplosion == 27)
            {
                mine.explosion.scale = 1f;
            }
            else if (mine.drawExplosion < 27)
                mine.explosion.scale += 0.03f;
            else if (mine.drawExplosion < 30)
                mine.explosion.scale -= 0.02f;
            // Counts 1 to 3 use the first cell. The scale reaches 1.06 at count 3, because count 1
            // resets and counts 2 and 3 each add 0.03.
            if (mine.drawExplosion < 4)
            {
                mine.explosionRect = new Rectangle(0, 0, mine.explosion.sprite.Width / 5, explosion.sprite.Height);
                mine.drawExplosion++;
            }

            else if (mine.drawExplosion < 10)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 15)
            {
                mine.explosionRect = new Rectangle(2 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 21)
            {
                mine.explosionRect = new Rectangle(3 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 27)
            {
                mine.explosionRect = new Rectangle(4 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 30)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else
            {
                // The reset to 0 happens on the call after count 29, leaving the last cell-1
                // rectangle and a scale of about 0.96 in place.
                mine.drawExplosion = 0;
            }
        }
        /// <summary>
        /// The steps, cells and scales are the same as in the other draw-explosion methods. Only
        /// the mine argument decides what changes.
        /// </summary>
        void p4DrawMineExplosion(Mines mine)
        {
            // Cell 2 lasts five counts (10 to 14), while cells 1, 3 and 4 last six each. That
            // gives cells 1, 3 and 4 one more growth step.
            if (mine.drawExplosion == 1 ||
                mine.drawExplosion == 4 ||
                mine.drawExplosion == 10 ||
                mine.drawExplosion == 15 ||
                mine.drawExplosion == 21 ||
                mine.drawExplosion == 27)
            {
                mine.explosion.scale = 1f;
            }
            else if (mine.drawExplosion < 27)
                mine.explosion.scale += 0.03f;
            else if (mine.drawExplosion < 30)
                mine.explosion.scale -= 0.02f;
            // The branches test upper bounds in rising order, so each count falls into exactly one
            // cell range.
            if (mine.drawExplosion < 4)
            {
                mine.explosionRect = new Rectangle(0, 0, mine.explosion.sprite.Width / 5, explosion.sprite.Height);
                mine.drawExplosion++;
            }

            else if (mine.drawExplosion < 10)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 15)
            {
                mine.explosionRect = new Rectangle(2 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 21)
            {
                mine.explosionRect = new Rectangle(3 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 27)
            {
                mine.explosionRect = new Rectangle(4 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 30)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else
            {
                // After this reset, calling again with 0 would take the first branch and start a
                // new sequence at count 1.
                mine.drawExplosion = 0;
            }

        }
        /// <summary>
        /// The largest scale it produces is 1.15, reached at counts 9, 20 and 26, at the end of
        /// cells 1, 3 and 4.
        /// </summary>
        void p3DrawMineExplosion(Mines mine)
        {
            // Resetting scale at the first count of each cell makes each cell start at full size
            // and grow on its own, instead of growing across the whole explosion.
            if (mine.drawExplosion == 1 ||
                mine.drawExplosion == 4 ||
                mine.drawExplosion == 10 ||
                mine.drawExplosion == 15 ||
                mine.drawExplosion == 21 ||
                mine.drawExplosion == 27)
            {
                mine.explosion.scale = 1f;
            }
            else if (mine.drawExplosion < 27)
                mine.explosion.scale += 0.03f;
            else if (mine.drawExplosion < 30)
                mine.explosion.scale -= 0.02f;
            // The frame rectangle is rebuilt on every call below 30 from the current sprite width,
            // so a different strip texture takes effect at once.
            if (mine.drawExplosion < 4)
            {
                mine.explosionRect = new Rectangle(0, 0, mine.explosion.sprite.Width / 5, explosion.sprite.Height);
                mine.drawExplosion++;
            }

            else if (mine.drawExplosion < 10)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 15)
            {
                mine.explosionRect = new Rectangle(2 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 21)
            {
                mine.explosionRect = new Rectangle(3 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 27)
            {
                mine.explosionRect = new Rectangle(4 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 30)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else
            {
                // Count 30 leaves the scale where count 29 put it, about 0.96.
                mine.drawExplosion = 0;
            }

        }
        /// <summary>
        /// The drawExplosion counter is the only state this method advances. The mine's alive flag
        /// is never read or written here.
        /// </summary>
        void p2DrawMineExplosion(Mines mine)
        {
            // Float steps of 0.03 and 0.02 are added repeatedly, so the scales are close to, but
            // not always exactly, 1.03, 1.06 and so on.
            if (mine.drawExplosion == 1 ||
                mine.drawExplosion == 4 ||
                mine.drawExplosion == 10 ||
                mine.drawExplosion == 15 ||
                mine.drawExplosion == 21 ||
                mine.drawExplosion == 27)
            {
                mine.explosion.scale = 1f;
            }
            else if (mine.drawExplosion < 27)
                mine.explosion.scale += 0.03f;
            else if (mine.drawExplosion < 30)
                mine.explosion.scale -= 0.02f;
            // Cells are indexed left to right as 0 to 4 along a single row, so the Y of the source
            // rectangle is always 0.
            if (mine.drawExplosion < 4)
            {
                mine.explosionRect = new Rectangle(0, 0, mine.explosion.sprite.Width / 5, explosion.sprite.Height);
                mine.drawExplosion++;
            }

            else if (mine.drawExplosion < 10)
            {
                // Width / 5 uses integer division. With a 252-pixel strip each cell is 50 wide,
                // and the last 2 pixels are never shown.
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 15)
            {
                mine.explosionRect = new Rectangle(2 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 21)
            {
                mine.explosionRect = new Rectangle(3 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 27)
            {
                mine.explosionRect = new Rectangle(4 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 30)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else
            {
                // The sequence takes 30 calls from a hit until the counter is 0 again.
                mine.drawExplosion = 0;
            }

        }
        /// <summary>
        /// Takes a mine through the same 1 to 30 count sequence as the five methods above. The
        /// update methods above set drawExplosion to 1 on every hit.
        /// </summary>
        void p1DrawMineExplosion(Mines mine)
        {
            // Counts 1, 4, 10, 15, 21 and 27 each start a new cell at scale 1.
            if (mine.drawExplosion == 1 ||
                mine.drawExplosion == 4 ||
                mine.drawExplosion == 10 ||
                mine.drawExplosion == 15 ||
                mine.drawExplosion == 21 ||
                mine.drawExplosion == 27)
            {
                mine.explosion.scale = 1f;
            }
            else if (mine.drawExplosion < 27)
                mine.explosion.scale += 0.03f;
            else if (mine.drawExplosion < 30)
                mine.explosion.scale -= 0.02f;
            // Each call that lands in a cell range both sets the rectangle and adds one to the
            // counter, so the count goes 1, 2, 3 and then on to cell 1 at 4.
            if (mine.drawExplosion < 4)
            {
                mine.explosionRect = new Rectangle(0, 0, mine.explosion.sprite.Width / 5, explosion.sprite.Height);
                mine.drawExplosion++;
            }

            else if (mine.drawExplosion < 10)
            {
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 15)
            {
                mine.explosionRect = new Rectangle(2 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 21)
            {
                mine.explosionRect = new Rectangle(3 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 27)
            {
                mine.explosionRect = new Rectangle(4 * (mine.explosion.sprite.Width / 5), 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else if (mine.drawExplosion < 30)
            {
                // The closing counts 27 to 29 reuse the second cell, x = sprite.Width / 5.
                mine.explosionRect = new Rectangle(mine.explosion.sprite.Width / 5, 0, mine.explosion.sprite.Width / 5, mine.explosion.sprite.Height);
                mine.drawExplosion++;
            }
            else
            {
                // Returning to 0 ends the explosion.
                mine.drawExplosion = 0;
            }

        }

        #endregion
    }
}
