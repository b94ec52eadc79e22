/*
 * Each frame, these methods advance the death bullets owned by one of players 1 to 4 and let them
 * destroy whatever they touch. One pass moves a bullet, wraps it around the play area, steps its
 * sprite frame, and zeroes the health of overlapping aliens, asteroids and opposing ships. Kills
 * are credited to the owner's score and cash, and in some game types the carrier role passes to
 * the owner. The methods read the shared collision rectangles, shield flags, team values and
 * gameType as they stand, so those must already hold this frame's values when a method is called.
 */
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
        /// Updates player 4's bullets. Kills are credited to score4 and cash4. Shields belonging to
        /// players 1, 2 and 3 stop the bullet, and the ships it can hit are players 1, 2, 3, 5 and
        /// 6, tested in that order.
        /// </summary>
        private void p4DeathBulletUpdate()
        {
			//now the bullet is no longer just one rectangle, we store their position in a vector2 and use that to check for rectangle intersections
			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
			// The loop writes b.toReloaded and b.position through the foreach variable, which only
			// compiles if Bullet is a class, so these edits land on the objects held in
			// p4DeathBullet.
			foreach (Bullet b in p4DeathBullet)
			{
				// The reload countdown runs before the alive test, so it also ticks for bullets
				// that are not in flight. A bullet with toReloaded 3 goes to 2, then 1, and on the
				// third frame reloaded becomes true.
				if (b.toReloaded > 1)
				{
					b.toReloaded--;
				}
				else if (b.toReloaded == 1)
				{
					// toReloaded is left at 1, so reloaded is set true again on every later frame
					// until other code changes the counter.
					b.reloaded = true;
				}
				if (b.alive)
				{
					b.position.X += b.velocity.X;
					// Y is subtracted, so a positive velocity.Y moves the bullet up the screen,
					// because XNA screen Y grows downward.
					b.position.Y -= b.velocity.Y;
					// The bullet wraps from the right edge to the left edge and back. With the
					// bounds above, X 1243 becomes 40 and X 38 becomes 1240. The left test uses <=
					// while the top test below uses <, so a bullet exactly on the left edge jumps
					// to the right, but one exactly on the top edge stays.
					if (b.position.X >= screenSizer.Width)
					{
						b.position.X = screenSizer.X;
					}
					else if (b.position.X <= screenSizer.X)
					{
						b.position.X = screenSizer.Width;
					}
					// Vertical wrap: Y at or past 700 in the example jumps to 20, and Y below 20
					// jumps to 700.
					if (b.position.Y >= screenSizer.Height)
					{
						b.position.Y = screenSizer.Y;
					}
					else if (b.position.Y < screenSizer.Y)
					{
						b.position.Y = screenSizer.Height;
					}
					// position is treated as the bullet's centre. For example, position (100, 200)
					// gives a 32 by 32 box at (84, 184).
					Rectangle bulletRect = new Rectangle((int)b.position.X - 16, (int)b.position.Y - 16, 32, 32);
					// The source rectangle steps through X 0, 50, 100 and 150, then back to 0.
					// That is a four-frame strip 50 pixels apart, advanced once per update while
					// the bullet is alive.
					if (b.textureRect.X < 150)
					{
						b.textureRect.X += 50;
					}
					else b.textureRect.X = 0;
					if (b.alive)
					{
						// Swarm aliens pay pointsFromWeak plus one cash each. The bullet is not
						// stopped by an alien hit, so one bullet can kill several aliens in the
						// same frame and be paid for each.
						for (int i = 0; i < maxAlienSwarmRect; i++) if (alienSwarm[i].alive)
							{
								if (bulletRect.Intersects(alienSwarmRect[i]))
								{
									// Health is set to 0 rather than reduced, so any touch is
									// fatal and the health check that follows always passes. This
									// method leaves alien alive flags unchanged.
									alienSwarm[i].health = 0;
									if (alienSwarm[i].health <= 0)
									{
										score4 = score4 + pointsFromWeak;
										cash4++;
									}
								}
							}
						// One index drives the weak, medium and strong arrays together, so each of
						// those arrays and its rectangle array needs at least maxAlienRect
						// entries.
						for (int i = 0; i < maxAlienRect; i++)
						{
							if (alienWeak[i].alive)
							{
								if (bulletRect.Intersects(alienWeakRect[i]))
								{
									alienWeak[i].health = 0;
									if (alienWeak[i].health <= 0)
									{
										score4 = score4 + pointsFromWeak;
										cash4++;
									}
								}
							}
							// Medium aliens pay pointsFromMedium to player 4 but, like the others,
							// only one cash.
							if (alienMedium[i].alive)
							{
								if (bulletRect.Intersects(alienMediumRect[i]))
								{
									alienMedium[i].health = 0;
									if (alienMedium[i].health <= 0)
									{
										score4 = score4 + pointsFromMedium;
										cash4++;
									}
								}
							}
							// Strong aliens pay pointsFromStrong and one cash.
							if (alienStrong[i].alive)
							{
								if (bulletRect.Intersects(alienStrongRect[i]))
								{
									alienStrong[i].health = 0;
									if (alienStrong[i].health <= 0)
									{
										score4 = score4 + pointsFromStrong;
										cash4++;
									}
								}
							}
						}//for alien(whatever)
						// Asteroids of every size are destroyed outright but give no score or
						// cash.
						foreach (AsteroidSmall s in asteroidSmall)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidSmall
						foreach (AsteroidMedium s in asteroidMedium)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidMedium
						foreach (AsteroidBig s in asteroidBig)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidBog
					}//if bullet is alive
					// Shields are tested only after aliens and asteroids have been hit. A bullet
					// that overlaps an alien and a shield in the same frame still kills the alien.
					// The return leaves the whole method, so bullets after this one in
					// p4DeathBullet get no reload tick, movement or hits this frame. This bullet
					// also skips the lifetime countdown further down.
					if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
					{
						b.alive = false;
						// Restoring timeLeft to life means the next time this bullet object is
						// used, its countdown starts from the full value.
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					// Because && binds tighter than ||, the parenthesised test passes in two
					// cases. One is when gameType is none of 1, 2, 3, 4, 6, 7 or 8 (for example 0
					// or 5), where anyone can be hit. The other is when the two team values
					// differ. With gameType 2 and p4Team equal to p1Team, player 1 is skipped. The
					// else-if chain lets a bullet kill at most one ship per frame.
					if (bulletRect.Intersects(player1Rect) && player1.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p1Team))
					{
						// One touch kills, so the following health test always passes.
						player1.health = 0;
						if (player1.health <= 0)
						{
							// Only gameType 0 or 1 adds a point to score4 for a ship kill. Cash
							// below is paid in every game type.
							if (gameType == 0 || gameType == 1)
							{
								score4 = score4 + 1;
							}
							// In gameType 5 or 6, killing the player that currentCarrier names (1
							// here) makes player 4 the carrier and refills player 4's health to
							// maxHealth. Killing a non-carrier leaves currentCarrier as it is.
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 1)
								{
									currentCarrier = 4;
									player4.health = player4.maxHealth;
								}
							}
							cash4 = cash4 + 1;
							// Respawn and p1DeathHere run while p1position still holds the death
							// spot. Only afterwards is the position moved back to p1Start, so the
							// death call receives the place where the ship died.
							Respawn(player1);
							p1DeathHere(p1position);
							p1position = p1Start;
						}
					}
					else if (bulletRect.Intersects(player2Rect) && player2.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p2Team))
					{
						player2.health = 0;
						if (player2.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4 = score4 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 2)
								{
									currentCarrier = 4;
									player4.health = player4.maxHealth;
								}
							}
							cash4 = cash4 + 1;
							Respawn(player2);
							p2DeathHere(p2position);
							p2position = p2Start;
						}
					}
					else if (bulletRect.Intersects(player3Rect) && player3.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p3Team))
					{
						player3.health = 0;
						if (player3.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4 = score4 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 3)
								{
									currentCarrier = 4;
									player4.health = player4.maxHealth;
								}
							}
							cash4 = cash4 + 1;
							Respawn(player3);
							p3DeathHere(p3position);
							p3position = p3Start;
						}
					}
					else if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p5Team))
					{
						// Player 5 can only be hit when keyBoardJoined is at least 1. The bullet
						// still flies on after the kill, as with every ship hit.
						player5.health = 0;
						if (player5.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4 = score4 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 5)
								{
									currentCarrier = 4;
									player4.health = player4.maxHealth;
								}
							}
							cash4 = cash4 + 1;
							Respawn(player5);
							p5DeathHere(p5position);
							p5position = p5Start;
						}
					}
					else if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p6Team))
					{
						// Player 6 needs keyBoardJoined to equal exactly 2. With keyBoardJoined 1,
						// player 5 is a target but player 6 is not.
						player6.health = 0;
						if (player6.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4 = score4 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 6)
								{
									currentCarrier = 4;
									player4.health = player4.maxHealth;
								}
							}
							cash4 = cash4 + 1;
							Respawn(player6);
							p6DeathHere(p6position);
							p6position = p6Start;
						}
					}

					// Lifetime runs after all hits, so the last frame still does damage. A bullet
					// starting at timeLeft 60 switches off on the 45th update that reaches here,
					// when timeLeft drops to 15, and its countdown is put back to life.
					b.timeLeft--;
					if (b.timeLeft <= 15)
					{
						b.alive = false;
						b.timeLeft = b.life;
					}
				}
			}


        }
        /// <summary>
        /// Updates player 3's bullets, crediting score3 and cash3. This bullet is stopped by the
        /// shields of players 1, 2 and 4, and its target order is players 1, 2, 4, 5 and 6.
        /// </summary>
        private void p3DeathBulletUpdate()
        {
			//now the bullet is no longer just one rectangle, we store their position in a vector2 and use that to check for rectangle intersections
			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
			// Bullets are processed in list order, which matters because a shield hit returns
			// early and leaves the rest of p3DeathBullet untouched for the frame.
			foreach (Bullet b in p3DeathBullet)
			{
				// The reload countdown is independent of the alive flag, so spent bullets keep
				// counting toward reloaded.
				if (b.toReloaded > 1)
				{
					b.toReloaded--;
				}
				else if (b.toReloaded == 1)
				{
					b.reloaded = true;
				}
				if (b.alive)
				{
					b.position.X += b.velocity.X;
					b.position.Y -= b.velocity.Y;
					// The bounds come from the screenSizer built just above. Its Width and Height
					// are the bottom-right coordinates, not spans measured from the top-left.
					if (b.position.X >= screenSizer.Width)
					{
						b.position.X = screenSizer.X;
					}
					else if (b.position.X <= screenSizer.X)
					{
						b.position.X = screenSizer.Width;
					}
					if (b.position.Y >= screenSizer.Height)
					{
						b.position.Y = screenSizer.Y;
					}
					else if (b.position.Y < screenSizer.Y)
					{
						b.position.Y = screenSizer.Height;
					}
					// The hit box is fixed at 32 by 32, regardless of which animation frame is
					// shown.
					Rectangle bulletRect = new Rectangle((int)b.position.X - 16, (int)b.position.Y - 16, 32, 32);
					if (b.textureRect.X < 150)
					{
						b.textureRect.X += 50;
					}
					else b.textureRect.X = 0;

					if (b.alive)
					{
						// Each live swarm alien the box overlaps adds pointsFromWeak to score3 and
						// one to cash3.
						for (int i = 0; i < maxAlienSwarmRect; i++) if (alienSwarm[i].alive)
							{
								if (bulletRect.Intersects(alienSwarmRect[i]))
								{
									alienSwarm[i].health = 0;
									if (alienSwarm[i].health <= 0)
									{
										score3 = score3 + pointsFromWeak;
										cash3++;
									}
								}
							}
						// Weak, medium and strong aliens at the same index are each tested on
						// their own, so a bullet can take one of each kind in a single pass of the
						// loop.
						for (int i = 0; i < maxAlienRect; i++)
						{
							if (alienWeak[i].alive)
							{
								if (bulletRect.Intersects(alienWeakRect[i]))
								{
									alienWeak[i].health = 0;
									if (alienWeak[i].health <= 0)
									{
										score3 = score3 + pointsFromWeak;
										cash3++;
									}
								}
							}
							if (alienMedium[i].alive)
							{
								if (bulletRect.Intersects(alienMediumRect[i]))
								{
									alienMedium[i].health = 0;
									if (alienMedium[i].health <= 0)
									{
										score3 = score3 + pointsFromMedium;
										cash3++;
									}
								}
							}
							if (alienStrong[i].alive)
							{
								if (bulletRect.Intersects(alienStrongRect[i]))
								{
									alienStrong[i].health = 0;
									if (alienStrong[i].health <= 0)
									{
										score3 = score3 + pointsFromStrong;
										cash3++;
									}
								}
							}
						}//for alien(whatever)
						// Asteroid hits only zero health, so score3 and cash3 are unchanged.
						foreach (AsteroidSmall s in asteroidSmall)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidSmall
						foreach (AsteroidMedium s in asteroidMedium)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidMedium
						foreach (AsteroidBig s in asteroidBig)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidBog
					}//if bullet is alive
					// A shield hit ends the bullet and exits the method at once, before the player
					// checks and the lifetime countdown.
					if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					// The shield test for player 4 depends on p4ShieldOn as well as the overlap,
					// so a lowered shield lets the bullet pass through to the ship checks.
					if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					// If player 1 is dead or on the same team in a team mode, the chain falls
					// through to player 2, and so on. The first ship that qualifies is the only
					// one killed.
					if (bulletRect.Intersects(player1Rect) && player1.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p3Team != p1Team))
					{
						player1.health = 0;
						if (player1.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score3 = score3 + 1;
							}
							// When player 3 kills the carrier, the role moves to 3 and player 3's
							// health is refilled to maxHealth.
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 1)
								{
									currentCarrier = 3;
									player3.health = player3.maxHealth;
								}
							}
							cash3 = cash3 + 1;
							Respawn(player1);
							p1DeathHere(p1position);
							p1position = p1Start;
						}
					}
					else if (bulletRect.Intersects(player2Rect) && player2.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p3Team != p2Team))
					{
						player2.health = 0;
						if (player2.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score3 = score3 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 2)
								{
									currentCarrier = 3;
									player3.health = player3.maxHealth;
								}
							}
							cash3 = cash3 + 1;
							Respawn(player2);
							p2DeathHere(p2position);
							p2position = p2Start;
						}
					}
					else if (bulletRect.Intersects(player4Rect) && player4.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p3Team != p4Team))
					{
						// Hitting player 4 follows the same steps as the other victims: health to
						// zero, score in game types 0 and 1, a possible carrier change, one cash,
						// then respawn.
						player4.health = 0;
						if (player4.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score3 = score3 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 4)
								{
									currentCarrier = 3;
									player3.health = player3.maxHealth;
								}
							}
							cash3 = cash3 + 1;
							Respawn(player4);
							p4DeathHere(p4position);
							p4position = p4Start;
						}
					}
					else if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p3Team != p5Team))
					{
						// Player 5 is checked only after players 1, 2 and 4 have failed to
						// qualify, and only when keyBoardJoined is at least 1.
						player5.health = 0;
						if (player5.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score3 = score3 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 5)
								{
									currentCarrier = 3;
									player3.health = player3.maxHealth;
								}
							}
							cash3 = cash3 + 1;
							Respawn(player5);
							p5DeathHere(p5position);
							p5position = p5Start;
						}
					}
					else if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p3Team != p6Team))
					{
						// Player 6 is the last target and needs keyBoardJoined equal to 2.
						player6.health = 0;
						if (player6.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score3 = score3 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 6)
								{
									currentCarrier = 3;
									player3.health = player3.maxHealth;
								}
							}
							cash3 = cash3 + 1;
							Respawn(player6);
							p6DeathHere(p6position);
							p6position = p6Start;
						}
					}
					// This point is reached only if no shield was hit. Once timeLeft drops to 15
					// or below, the bullet goes dead and its countdown is restored to life.
					b.timeLeft--;
					if (b.timeLeft <= 15)
					{
						b.alive = false;
						b.timeLeft = b.life;
					}
				}
			}


        }
        /// <summary>
        /// Updates player 2's bullets, crediting score2 and cash2. This bullet is stopped by the
        /// shields of players 1, 3 and 4, and its target order is players 1, 3, 4, 5 and 6.
        /// </summary>
        private void p2DeathBulletUpdate()
        {
			//now the bullet is no longer just one rectangle, we store their position in a vector2 and use that to check for rectangle intersections
			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));
			// Each bullet in p2DeathBullet is updated in place. If an earlier bullet hits a
			// shield, the later ones wait until the next call.
			foreach (Bullet b in p2DeathBullet)
			{
				// The reload countdown ticks down to 1 and then keeps reloaded true, whether or
				// not the bullet is alive.
				if (b.toReloaded > 1)
				{
					b.toReloaded--;
				}
				else if (b.toReloaded == 1)
				{
					b.reloaded = true;
				}
				if (b.alive)
				{
					// One velocity step per call, with X added and Y subtracted, so speed is in
					// pixels per update.
					b.position.X += b.velocity.X;
					b.position.Y -= b.velocity.Y;
					// Wrapping uses the TL and BR values copied into screenSizer at the start of
					// the call.
					if (b.position.X >= screenSizer.Width)
					{
						b.position.X = screenSizer.X;
					}
					else if (b.position.X <= screenSizer.X)
					{
						b.position.X = screenSizer.Width;
					}
					if (b.position.Y >= screenSizer.Height)
					{
						b.position.Y = screenSizer.Y;
					}
					else if (b.position.Y < screenSizer.Y)
					{
						b.position.Y = screenSizer.Height;
					}
					// The box is centred on the wrapped position, so a bullet just wrapped to the
					// right edge has its box straddling that edge.
					Rectangle bulletRect = new Rectangle((int)b.position.X - 16, (int)b.position.Y - 16, 32, 32);
					if (b.textureRect.X < 150)
					{
						b.textureRect.X += 50;
					}
					else b.textureRect.X = 0;
					if (b.alive)
					{
						// Swarm kills pay the same pointsFromWeak as weak aliens.
						for (int i = 0; i < maxAlienSwarmRect; i++) if (alienSwarm[i].alive)
							{
								if (bulletRect.Intersects(alienSwarmRect[i]))
								{
									alienSwarm[i].health = 0;
									if (alienSwarm[i].health <= 0)
									{
										score2 = score2 + pointsFromWeak;
										cash2++;
									}
								}
							}
						// All three alien arrays are tested up to maxAlienRect, and each kill adds
						// to score2 and one to cash2.
						for (int i = 0; i < maxAlienRect; i++)
						{
							if (alienWeak[i].alive)
							{
								if (bulletRect.Intersects(alienWeakRect[i]))
								{
									alienWeak[i].health = 0;
									if (alienWeak[i].health <= 0)
									{
										score2 = score2 + pointsFromWeak;
										cash2++;
									}
								}
							}
							if (alienMedium[i].alive)
							{
								if (bulletRect.Intersects(alienMediumRect[i]))
								{
									alienMedium[i].health = 0;
									if (alienMedium[i].health <= 0)
									{
										score2 = score2 + pointsFromMedium;
										cash2++;
									}
								}
							}
							if (alienStrong[i].alive)
							{
								if (bulletRect.Intersects(alienStrongRect[i]))
								{
									alienStrong[i].health = 0;
									if (alienStrong[i].health <= 0)
									{
										score2 = score2 + pointsFromStrong;
										cash2++;
									}
								}
							}
						}//for alien(whatever)
						// Intersects is evaluated before alive for asteroids, but only live
						// asteroids are zeroed.
						foreach (AsteroidSmall s in asteroidSmall)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidSmall
						foreach (AsteroidMedium s in asteroidMedium)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidMedium
						foreach (AsteroidBig s in asteroidBig)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidBog
					}//if bullet is alive
					// Shield checks come after alien and asteroid damage but before any ship
					// damage. A bullet blocked by a shield this frame cannot kill a ship behind
					// it.
					if (bulletRect.Intersects(p1ShieldRect) && p1ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					// In gameType 0 or 5, for example, team values are ignored and any live ship
					// is a target. In game types 1 to 4 and 6 to 8, p2Team must differ from the
					// victim's team.
					if (bulletRect.Intersects(player1Rect) && player1.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p2Team != p1Team))
					{
						player1.health = 0;
						if (player1.health <= 0)
						{
							// Only game types 0 and 1 score ship kills, so in other modes a kill
							// pays cash but no points.
							if (gameType == 0 || gameType == 1)
							{
								score2 = score2 + 1;
							}
							// If player 1 was carrying, player 2 takes over and gets health back
							// to maxHealth.
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 1)
								{
									currentCarrier = 2;
									player2.health = player2.maxHealth;
								}
							}
							// Cash rises by one for every ship kill, in every game type.
							cash2 = cash2 + 1;
							Respawn(player1);
							p1DeathHere(p1position);
							p1position = p1Start;
						}
					}
					else if (bulletRect.Intersects(player3Rect) && player3.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p2Team != p3Team))
					{
						player3.health = 0;
						if (player3.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score2 = score2 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 3)
								{
									currentCarrier = 2;
									player2.health = player2.maxHealth;
								}
							}
							cash2 = cash2 + 1;
							Respawn(player3);
							p3DeathHere(p3position);
							p3position = p3Start;
						}
					}
					else if (bulletRect.Intersects(player4Rect) && player4.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p2Team != p4Team))
					{
						// Player 4's kill path mirrors the others: Respawn and the death call both
						// run before p4position is reset to p4Start.
						player4.health = 0;
						if (player4.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score2 = score2 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 4)
								{
									currentCarrier = 2;
									player2.health = player2.maxHealth;
								}
							}
							cash2 = cash2 + 1;
							Respawn(player4);
							p4DeathHere(p4position);
							p4position = p4Start;
						}
					}
					else if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p2Team != p5Team))
					{
						// Player 5 requires keyBoardJoined of at least 1 in addition to the
						// overlap, alive and team tests.
						player5.health = 0;
						if (player5.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score2 = score2 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 5)
								{
									currentCarrier = 2;
									player2.health = player2.maxHealth;
								}
							}
							cash2 = cash2 + 1;
							Respawn(player5);
							p5DeathHere(p5position);
							p5position = p5Start;
						}
					}
					else if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p2Team != p6Team))
					{
						// Player 6 requires keyBoardJoined to be exactly 2.
						player6.health = 0;
						if (player6.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score2 = score2 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 6)
								{
									currentCarrier = 2;
									player2.health = player2.maxHealth;
								}
							}
							cash2 = cash2 + 1;
							Respawn(player6);
							p6DeathHere(p6position);
							p6position = p6Start;
						}
					}
					// The countdown runs only for alive bullets that were not stopped by a shield
					// this frame.
					b.timeLeft--;
					if (b.timeLeft <= 15)
					{
						b.alive = false;
						b.timeLeft = b.life;
					}
				}
			}

        }
        /// <summary>
        /// Updates player 1's bullets, crediting score1 and cash1. This bullet is stopped by the
        /// shields of players 2, 3 and 4, and its target order is players 2, 3, 4, 5 and 6.
        /// </summary>
        private void p1DeathBulletUpdate()
        {
			//now the bullet is no longer just one rectangle, we store their position in a vector2 and use that to check for rectangle intersections
			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X,(int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X-screenSizerTLpos.X+screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y+screenSizerTLpos.Y));
			// A shield hit returns from inside this loop, so the remaining entries of
			// p1DeathBullet are skipped until the next call.
			foreach (Bullet b in p1DeathBullet)
			{
				// The countdown runs first for every bullet, including dead ones, before anything
				// else in the pass.
				if (b.toReloaded > 1)
				{
					b.toReloaded--;
				}
				else if (b.toReloaded == 1)
				{
					b.reloaded = true;
				}
				if (b.alive)
				{
					// Movement happens before wrapping, so a bullet may overshoot the edge by up
					// to one velocity step before being moved to the opposite side.
					b.position.X += b.velocity.X;
					b.position.Y -= b.velocity.Y;
					// For example, with BR.X 1240 and TL.X 40, X 1250 wraps to 40 and X 40 wraps
					// to 1240.
					if (b.position.X >= screenSizer.Width)
					{
						b.position.X = screenSizer.X;
					}
					else if (b.position.X <= screenSizer.X)
					{
						b.position.X = screenSizer.Width;
					}
					if (b.position.Y >= screenSizer.Height)
					{
						b.position.Y = screenSizer.Y;
					}
					else if (b.position.Y < screenSizer.Y)
					{
						b.position.Y = screenSizer.Height;
					}
					// The hit box is built after the wrap, so collisions use the wrapped position.
					Rectangle bulletRect = new Rectangle((int)b.position.X - 16, (int)b.position.Y - 16, 32, 32);
					// The sprite frame advances even on a frame where the bullet is about to
					// expire below.
					if (b.textureRect.X < 150)
					{
						b.textureRect.X += 50;
					}
					else b.textureRect.X = 0;
					if (b.alive)
					{
						// Each overlapped live swarm alien gives player 1 pointsFromWeak and one
						// cash.
						for (int i = 0; i < maxAlienSwarmRect; i++) if (alienSwarm[i].alive)
							{
								if (bulletRect.Intersects(alienSwarmRect[i]))
								{
									alienSwarm[i].health = 0;
									if (alienSwarm[i].health <= 0)
									{
										score1 = score1 + pointsFromWeak;
										cash1++;
									}
								}
							}
						// Weak, medium and strong aliens give pointsFromWeak, pointsFromMedium and
						// pointsFromStrong respectively. Each kind adds one cash.
						for (int i = 0; i < maxAlienRect; i++)
						{
							if (alienWeak[i].alive)
							{
								if (bulletRect.Intersects(alienWeakRect[i]))
								{
									alienWeak[i].health = 0;
									if (alienWeak[i].health <= 0)
									{
										score1 = score1 + pointsFromWeak;
										cash1++;
									}
								}
							}
							if (alienMedium[i].alive)
							{
								if (bulletRect.Intersects(alienMediumRect[i]))
								{
									alienMedium[i].health = 0;
									if (alienMedium[i].health <= 0)
									{
										score1 = score1 + pointsFromMedium;
										cash1++;
									}
								}
							}
							if (alienStrong[i].alive)
							{
								if (bulletRect.Intersects(alienStrongRect[i]))
								{
									alienStrong[i].health = 0;
									if (alienStrong[i].health <= 0)
									{
										score1 = score1 + pointsFromStrong;
										cash1++;
									}
								}
							}
						}//for alien(whatever)
						// Asteroids of all three sizes are zeroed without reward to player 1.
						foreach (AsteroidSmall s in asteroidSmall)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidSmall
						foreach (AsteroidMedium s in asteroidMedium)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidMedium
						foreach (AsteroidBig s in asteroidBig)
						{
							if (bulletRect.Intersects(s.rectangle) && s.alive)
							{
								s.health = 0;
							}
						}//for asteroidBog
					}//if bullet is alive
					// Only the shields of the other three of players 1 to 4 are tested. A hit
					// switches the bullet off and ends this call.
					if (bulletRect.Intersects(p2ShieldRect) && p2ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p3ShieldRect) && p3ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					if (bulletRect.Intersects(p4ShieldRect) && p4ShieldOn)
					{
						b.alive = false;
						b.timeLeft = b.life;
						return;
					}
					// The first qualifying ship in the order 2, 3, 4, 5, 6 is killed, and the rest
					// are not checked this frame.
					if (bulletRect.Intersects(player2Rect) && player2.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p1Team != p2Team))
					{
						// Setting health to 0 makes the kill certain, so the inner branch always
						// runs.
						player2.health = 0;
						if (player2.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score1 = score1 + 1;
							}
							// In gameType 5 or 6, killing the carrier passes the role to player 1
							// and restores player 1's health to maxHealth.
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 2)
								{
									currentCarrier = 1;
									player1.health = player1.maxHealth;
								}
							}
							cash1 = cash1 + 1;
							// Respawn, then the death call at the old p2position, then the reset
							// to p2Start; the death call must come before the reset to get the
							// spot where player 2 died.
							Respawn(player2);
							p2DeathHere(p2position);
							p2position = p2Start;
						}
					}
					else if (bulletRect.Intersects(player3Rect) && player3.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p1Team != p3Team))
					{
						player3.health = 0;
						if (player3.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score1 = score1 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 3)
								{
									currentCarrier = 1;
									player1.health = player1.maxHealth;
								}
							}
							cash1 = cash1 + 1;
							Respawn(player3);
							p3DeathHere(p3position);
							p3position = p3Start;
						}
					}
					else if (bulletRect.Intersects(player4Rect) && player4.alive &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p1Team != p4Team))
					{
						player4.health = 0;
						if (player4.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score1 = score1 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 4)
								{
									currentCarrier = 1;
									player1.health = player1.maxHealth;
								}
							}
							cash1 = cash1 + 1;
							Respawn(player4);
							p4DeathHere(p4position);
							p4position = p4Start;
						}
					}
					else if (bulletRect.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p1Team != p5Team))
					{
						// Player 5 is hittable only while keyBoardJoined is at least 1.
						player5.health = 0;
						if (player5.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score1 = score1 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 5)
								{
									currentCarrier = 1;
									player1.health = player1.maxHealth;
								}
							}
							cash1 = cash1 + 1;
							Respawn(player5);
							p5DeathHere(p5position);
							p5position = p5Start;
						}
					}
					else if (bulletRect.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 &&
						(gameType != 1 && gameType != 2 && gameType != 4 && gameType != 3 && gameType != 6 && gameType != 7 && gameType != 8 || p1Team != p6Team))
					{
						// Player 6 is hittable only while keyBoardJoined is exactly 2.
						player6.health = 0;
						if (player6.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score1 = score1 + 1;
							}
							if (gameType == 5 || gameType == 6)
							{
								if (currentCarrier == 6)
								{
									currentCarrier = 1;
									player1.health = player1.maxHealth;
								}
							}
							cash1 = cash1 + 1;
							Respawn(player6);
							p6DeathHere(p6position);
							p6position = p6Start;
						}
					}
					// The bullet dies once timeLeft falls to 15 or below. Its usable life is
					// therefore life minus 15 updates when it starts from life.
					b.timeLeft--;
					if (b.timeLeft <= 15)
					{
						b.alive = false;
						b.timeLeft = b.life;
					}
				}
			}
        }//p1deathbulletupdate
    }//class
}//namespace
