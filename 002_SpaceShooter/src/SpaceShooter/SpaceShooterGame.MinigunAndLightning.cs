/*
 * Runs the per-frame combat logic for two weapons: player 1's minigun bullets and the lightning
 * throwers of players 4 and 3. It also provides the minigun fire routines for players 1 through 4.
 * Each fire routine arms one free, reloaded slot in that player's bullet pool. p1MinigunUpdate
 * then ticks every slot's reload countdown, moves live bullets with screen wrap-around, and
 * resolves at most one hit per bullet. The lightning updates refill or drain fuel, step the
 * animation frame, and damage everything inside two boxes in front of the ship. All of these write
 * to the shared alien arrays, asteroid lists, player health, scores, cash and currentCarrier.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
	public partial class SpaceShooterGame : Game
	{
		// AND SOME methods.
		private void p1MinigunUpdate()
		{
			// Width and Height reduce to the bottom-right coordinates, so they act as the right
			// and bottom edges rather than sizes. For example, TL (10,20) and BR (810,620) give
			// X=10, Y=20, Width=810, Height=620, and the wrap tests below compare positions
			// against those edges.
			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));


			// Every slot is visited, dead or alive, so reload countdowns keep running for bullets
			// that are not in flight.
			foreach (MinigunBullet bullet in p1Minigun)
			{
				#region Player 1 Minigun Update
				// The countdown stops at 1, which marks the slot ready. With reloadTime 5 set by
				// p1MinigunFire, four updates take it from 5 to 1, and the fifth sets reloaded.
				// The counter then stays at 1 until the next shot resets it.
				if (bullet.toReloaded > 1)
					bullet.toReloaded--;
				else if (bullet.toReloaded == 1)
					bullet.reloaded = true;

				if (bullet.alive)
				{
					// Velocity comes from (sin, cos) of the ship's rotation, so Y is subtracted to
					// move screen-upward at rotation 0. Rotation π/2 gives velocity (speed, 0),
					// which moves straight right.
					bullet.position.X += bullet.velocity.X;
					bullet.position.Y -= bullet.velocity.Y;

					// Leaving past one vertical edge puts the bullet on the opposite edge, giving
					// wrap-around instead of despawning.
					if (bullet.position.X >= screenSizer.Width)
					{
						bullet.position.X = screenSizer.X;
					}
					else if (bullet.position.X <= screenSizer.X)
					{
						bullet.position.X = screenSizer.Width;
					}

					// Vertical wrap works like the horizontal one. The bottom test uses >=, but
					// the top test uses a strict < here, unlike the X case.
					if (bullet.position.Y >= screenSizer.Height)
					{
						bullet.position.Y = screenSizer.Y;
					}
					else if (bullet.position.Y < screenSizer.Y)
					{
						bullet.position.Y = screenSizer.Height;
					}
					// The hit box starts at the position as its top-left corner and is sized by
					// the bullet sprite, not by any centred offset.
					Rectangle rectCheck = new Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

					if (bullet.alive)
					{
						// Each alien list stops at its first hit, and a spent bullet checks no
						// later list.
						for (int i = 0; i < maxAlienSwarmRect; i++)
							if (alienSwarm[i].alive)
							{
								if (rectCheck.Intersects(alienSwarmRect[i]))
								{
									// Damage lands first, then the bullet is spent. Its timeLeft
									// is reset to life so the slot starts its next flight with a
									// full lifespan.
									alienSwarm[i].health -= MinigunDamage;
									bullet.alive = false;
									bullet.timeLeft = bullet.life;
									// A swarm kill pays the same points as a weak alien. This
									// method only credits score and cash here and never changes
									// the alien's alive flag.
									if (alienSwarm[i].health <= 0)
									{
										score1 += pointsFromWeak;
										cash1 += 1;
									}
									break;
								}
							}

						// One index walks the weak, medium and strong arrays together, so all
						// three must hold at least maxAlienRect entries. A break after any hit
						// leaves the whole loop, which means a weak hit at index i skips the
						// medium and strong checks at that same index.
						for (int i = 0; i < maxAlienRect && bullet.alive; i++)
						{
							if (alienWeak[i].alive)
							{
								if (rectCheck.Intersects(alienWeakRect[i]))
								{
									// Each tier credits its own points value on a kill, but cash
									// always rises by exactly 1.
									alienWeak[i].health -= MinigunDamage;
									bullet.alive = false;
									bullet.timeLeft = bullet.life;
									if (alienWeak[i].health <= 0)
									{
										score1 += pointsFromWeak;
										cash1 += 1;
									}
									break;
								}
							}

							if (alienMedium[i].alive)
							{
								if (rectCheck.Intersects(alienMediumRect[i]))
								{
									alienMedium[i].health -= MinigunDamage;
									bullet.alive = false;
									bullet.timeLeft = bullet.life;
									if (alienMedium[i].health <= 0)
									{
										score1 += pointsFromMedium;
										cash1 += 1;
									}
									break;
								}
							}

							if (alienStrong[i].alive)
							{
								if (rectCheck.Intersects(alienStrongRect[i]))
								{
									alienStrong[i].health -= MinigunDamage;
									bullet.alive = false;
									bullet.timeLeft = bullet.life;
									if (alienStrong[i].health <= 0)
									{
										score1 += pointsFromStrong;
										cash1 += 1;
									}
									break;
								}
							}
						}

						// Asteroids take a fixed 10 damage per bullet rather than MinigunDamage,
						// and award no score or cash here. The bullet.alive test inside each
						// condition keeps a bullet already spent on an alien from also hitting an
						// asteroid.
						foreach (AsteroidSmall small in asteroidSmall)
						{
							if (rectCheck.Intersects(small.rectangle) && small.alive && bullet.alive)
							{
								small.health -= 10;
								bullet.alive = false;
								bullet.timeLeft = bullet.life;
								break;
							}
						}

						foreach (AsteroidMedium midium in asteroidMedium)
						{
							if (rectCheck.Intersects(midium.rectangle) && midium.alive && bullet.alive)
							{
								midium.health -= 10;
								bullet.alive = false;
								bullet.timeLeft = bullet.life;
								break;
							}
						}

						foreach (AsteroidBig big in asteroidBig)
						{
							if (rectCheck.Intersects(big.rectangle) && big.alive && bullet.alive)
							{
								big.health -= 10;
								bullet.alive = false;
								bullet.timeLeft = bullet.life;
								break;
							}
						}
					}

					// A bullet spent on an alien or asteroid skips the player checks and the
					// lifetime tick below. Its timeLeft was already reset when it hit.
					if (!bullet.alive)
						continue;
					// Active shields of players 2, 3 and 4 absorb the bullet without any damage.
					// They are tested before any ship, so a shield over its own ship blocks the
					// hit on that ship.
					if (rectCheck.Intersects(p2ShieldRect) && p2ShieldOn)
					{
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
						continue;
					}
					else if (rectCheck.Intersects(p3ShieldRect) && p3ShieldOn)
					{
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
						continue;
					}
					else if (rectCheck.Intersects(p4ShieldRect) && p4ShieldOn)
					{
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
						continue;
					}
					else if (((rectCheck.Intersects(player2Rect) && player2.alive) && (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p1Team != p2Team) || ((rectCheck.Intersects(player2Rect) && player2.alive) && gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8))
					{
						// This branch is reached when the bullet overlaps a living player 2 in one
						// of two cases: the mode is 1, 2, 3, 4, 6, 7 or 8 and the two are on
						// different teams, or the mode is any other value, where teams are
						// ignored. The else-if chain lets a bullet damage at most one player.
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
						player2.health -= MinigunDamage;
						// On a kill, modes 0 and 1 add one to score1. Modes 5 and 6 instead pass
						// currentCarrier to player 1 if the victim held it, and refill player 1's
						// health.
						if (player2.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score1++;
							}
							else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
							{
								currentCarrier = 1;
								player1.health = player1.maxHealth;
							}
							// Cash is paid on every player kill, whatever the mode.
							cash1++;
							// p2DeathHere receives the position before it is moved back to
							// p2Start, so this order must stay: reset last.
							Respawn(player2);
							p2DeathHere(p2position);
							p2position = p2Start;
						}
						continue;
					}
					else if (((rectCheck.Intersects(player3Rect) && player3.alive) && (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p1Team != p3Team) || ((rectCheck.Intersects(player3Rect) && player3.alive) && gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8))
					{
						// Player 3 is handled the same way as player 2: team rule, then kill
						// credit, then carrier transfer to player 1 when player 3 was the carrier.
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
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
						continue;
					}
					else if (((rectCheck.Intersects(player4Rect) && player4.alive) && (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p1Team != p4Team) || ((rectCheck.Intersects(player4Rect) && player4.alive) && gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8))
					{
						// Player 4 follows the same rules, with carrier value 4 passing to player
						// 1.
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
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
						continue;
					}
					else if (((rectCheck.Intersects(player5Rect) && player5.alive) && keyBoardJoined >= 1 && (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p1Team != p5Team) || ((rectCheck.Intersects(player5Rect) && player5.alive) && keyBoardJoined >= 1 && gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8))
					{
						// Player 5 can be hit only when keyBoardJoined is at least 1.
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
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
						continue;
					}
					else if (((rectCheck.Intersects(player6Rect) && player6.alive) && keyBoardJoined == 2 && (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p1Team != p6Team) || ((rectCheck.Intersects(player6Rect) && player6.alive) && keyBoardJoined == 2 && gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8))
					{
						// Player 6 can be hit only when keyBoardJoined is exactly 2.
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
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
						continue;
					}

					// Lifespan only ticks on frames without a hit. With life 60, an unobstructed
					// bullet dies on its 60th moving update, and timeLeft is refilled for the
					// slot's next shot.
					bullet.timeLeft--;
					if (bullet.timeLeft <= 0)
					{
						bullet.alive = false;
						bullet.timeLeft = bullet.life;
					}
				}
				#endregion
			}
		}

		private void p4MinigunFire()
		{
			// Fires at most one bullet per call: the first slot that is both dead and reloaded. If
			// none qualifies, nothing happens and no sound plays.
			for (int i = 0; i < player4.maxBullet; i++)
			{
				if (!p4Minigun[i].alive && p4Minigun[i].reloaded)
				{
					soundBank.PlayCue("Minigun4");
					// The bullet starts at the ship's position value, taken as the bullet's
					// top-left by the update's hit box.
					p4Minigun[i].position = p4position;
					p4Minigun[i].alive = true;
					// Arms the reload countdown that the update method decrements. The same slot
					// cannot refire until it reaches 1, even if the bullet dies sooner.
					p4Minigun[i].toReloaded = p4Minigun[i].reloadTime;
					p4Minigun[i].reloaded = false;
					p4Minigun[i].rotation = player4.rotation;
					// For rotation 0, this gives (0, minigunSpeed). Because the update subtracts
					// Y, the bullet then travels up the screen.
					p4Minigun[i].velocity = new Vector2((float)Math.Sin(p4Minigun[i].rotation) * minigunSpeed, (float)Math.Cos(p4Minigun[i].rotation) * minigunSpeed);
					break;
				}
			}
		}

		/// <summary>
		/// Same single-slot firing as p4MinigunFire, using player 3's pool, position, rotation and
		/// sound cue.
		/// </summary>
		private void p3MinigunFire()
		{
			for (int i = 0; i < player3.maxBullet; i++)
			{
				if (!p3Minigun[i].alive && p3Minigun[i].reloaded)
				{
					soundBank.PlayCue("Minigun3");
					p3Minigun[i].position = p3position;
					p3Minigun[i].alive = true;
					p3Minigun[i].toReloaded = p3Minigun[i].reloadTime;
					p3Minigun[i].reloaded = false;
					p3Minigun[i].rotation = player3.rotation;
					p3Minigun[i].velocity = new Vector2((float)Math.Sin(p3Minigun[i].rotation) * minigunSpeed, (float)Math.Cos(p3Minigun[i].rotation) * minigunSpeed);
					break;
				}
			}
		}

		/// <summary>
		/// Same single-slot firing, using player 2's pool, position, rotation and sound cue.
		/// </summary>
		private void p2MinigunFire()
		{
			for (int i = 0; i < player2.maxBullet; i++)
			{
				if (!p2Minigun[i].alive && p2Minigun[i].reloaded)
				{
					soundBank.PlayCue("Minigun2");
					p2Minigun[i].position = p2position;
					p2Minigun[i].alive = true;
					p2Minigun[i].toReloaded = p2Minigun[i].reloadTime;
					p2Minigun[i].reloaded = false;
					p2Minigun[i].rotation = player2.rotation;
					p2Minigun[i].velocity = new Vector2((float)Math.Sin(p2Minigun[i].rotation) * minigunSpeed, (float)Math.Cos(p2Minigun[i].rotation) * minigunSpeed);
					break;
				}
			}
		}

		/// <summary>
		/// Same single-slot firing, using player 1's pool, position, rotation and sound cue.
		/// p1MinigunUpdate advances and collides the bullets it arms.
		/// </summary>
		private void p1MinigunFire()
		{
			for (int i = 0; i < player1.maxBullet; i++)
			{
				if (!p1Minigun[i].alive && p1Minigun[i].reloaded)
				{
					soundBank.PlayCue("Minigun1");
					p1Minigun[i].position = p1position;
					p1Minigun[i].alive = true;
					p1Minigun[i].toReloaded = p1Minigun[i].reloadTime;
					p1Minigun[i].reloaded = false;
					p1Minigun[i].rotation = player1.rotation;
					p1Minigun[i].velocity = new Vector2((float)Math.Sin(p1Minigun[i].rotation) * minigunSpeed, (float)Math.Cos(p1Minigun[i].rotation) * minigunSpeed);
					break;
				}
			}
		}

		private void p4LightningUpdate()
		{
			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));


			#region Player 4 Lightning Update
			// Fuel refill and the animation frame step go through throwerCheck. The firing logic
			// further down reads and writes p4LightningThrower directly.
			LightningThrower throwerCheck = p4LightningThrower;
			// Fuel refills by one per frame whenever the thrower is not both firing and allowed to
			// fire. Fire is re-enabled only once fuel reaches maxFuel, not as soon as it is
			// positive.
			if (throwerCheck.canShoot == false || throwerCheck.shooting == false)
			{
				if (throwerCheck.fuel < throwerCheck.maxFuel)
					throwerCheck.fuel++;
				else
					throwerCheck.canShoot = true;
			}

			// The source rectangle steps through eight frames 186 pixels apart, from 0 to 1302,
			// then returns to 0. Any X outside that set also snaps back to 0.
			if (throwerCheck.textureRect.X == 0)
				throwerCheck.textureRect.X = 186;
			else if (throwerCheck.textureRect.X == 186)
				throwerCheck.textureRect.X = 372;
			else if (throwerCheck.textureRect.X == 372)
				throwerCheck.textureRect.X = 558;
			else if (throwerCheck.textureRect.X == 558)
				throwerCheck.textureRect.X = 744;
			else if (throwerCheck.textureRect.X == 744)
				throwerCheck.textureRect.X = 930;
			else if (throwerCheck.textureRect.X == 930)
				throwerCheck.textureRect.X = 1116;
			else if (throwerCheck.textureRect.X == 1116)
				throwerCheck.textureRect.X = 1302;
			else
				throwerCheck.textureRect.X = 0;


			// Damage needs both the shooting flag and canShoot, so an empty tank stops the beam
			// until the refill above completes.
			if (p4LightningThrower.shooting && p4LightningThrower.canShoot)
			{
				p4LightningThrower.position = p4position;
				p4LightningThrower.rotation = player4.rotation;

				// A 132×132 box is centred 140 pixels ahead of the ship. At rotation 0,
				// cos(−π/2)=0 and sin(−π/2)=−1, so the centre sits at (x, y−140) and the box spans
				// x−66 to x+66. This matches the direction minigun bullets travel.
				Rectangle midRect = new Rectangle((int)(Math.Cos(player4.rotation - Math.PI / 2) * 140) + (int)p4position.X - 66, (int)(Math.Sin(player4.rotation - Math.PI / 2) * 140) + (int)p4position.Y - 66, 132, 132);
				// A smaller 40×40 box is centred 36 pixels ahead to cover targets close to the
				// ship that the far box misses.
				Rectangle closeRect = new Rectangle((int)(Math.Cos(player4.rotation - Math.PI / 2) * 36) + (int)p4position.X - 20, (int)(Math.Sin(player4.rotation - Math.PI / 2) * 36) + (int)p4position.Y - 20, 40, 40);
				// Beam damage and fuel drain both depend on alive. When alive is false, position
				// and rotation are still updated, but nothing is hit and no fuel is spent.
				if (p4LightningThrower.alive)
				{
					// Unlike bullets, the beam never breaks out of a loop. Every overlapping alien
					// loses lightningThrowerDamage each frame.
					for (int i = 0; i < maxAlienSwarmRect; i++)
						if (alienSwarm[i].alive)
						{
							if (midRect.Intersects(alienSwarmRect[i]) || closeRect.Intersects(alienSwarmRect[i]))
							{
								// A swarm kill pays pointsFromWeak and one cash to player 4.
								alienSwarm[i].health -= lightningThrowerDamage;
								if (alienSwarm[i].health <= 0)
								{
									score4 += pointsFromWeak;
									cash4 += 1;
								}
							}
						}

					// One index again covers the weak, medium and strong arrays, and each tier is
					// checked independently at every index.
					for (int i = 0; i < maxAlienRect; i++)
					{
						if (alienWeak[i].alive)
						{
							if (midRect.Intersects(alienWeakRect[i]) || closeRect.Intersects(alienWeakRect[i]))
							{
								alienWeak[i].health -= lightningThrowerDamage;
								if (alienWeak[i].health <= 0)
								{
									score4 += pointsFromWeak;
									cash4 += 1;
								}
							}
						}

						if (alienMedium[i].alive)
						{
							if (midRect.Intersects(alienMediumRect[i]) || closeRect.Intersects(alienMediumRect[i]))
							{
								alienMedium[i].health -= lightningThrowerDamage;
								if (alienMedium[i].health <= 0)
								{
									score4 += pointsFromMedium;
									cash4 += 1;
								}
							}
						}

						if (alienStrong[i].alive)
						{
							if (midRect.Intersects(alienStrongRect[i]) || closeRect.Intersects(alienStrongRect[i]))
							{
								alienStrong[i].health -= lightningThrowerDamage;
								if (alienStrong[i].health <= 0)
								{
									score4 += pointsFromStrong;
									cash4 += 1;
								}
							}
						}
					}

					// Every overlapping living asteroid takes beam damage each frame, and no score
					// or cash is given for asteroids.
					foreach (AsteroidSmall small in asteroidSmall)
					{
						if ((midRect.Intersects(small.rectangle) || closeRect.Intersects(small.rectangle)) && small.alive)
						{
							small.health -= lightningThrowerDamage;
						}
					}

					foreach (AsteroidMedium midium in asteroidMedium)
					{
						if ((midRect.Intersects(midium.rectangle) || closeRect.Intersects(midium.rectangle)) && midium.alive)
						{
							midium.health -= lightningThrowerDamage;
						}
					}

					foreach (AsteroidBig big in asteroidBig)
					{
						if ((midRect.Intersects(big.rectangle) || closeRect.Intersects(big.rectangle)) && big.alive)
						{
							big.health -= lightningThrowerDamage;
						}
					}

					// Only the first matching player in the order 1, 2, 3, 5, 6 takes damage each
					// frame. In modes 1, 2, 3, 4, 6, 7 and 8 teammates are spared. In other modes
					// anyone in range is hit.
					if ((midRect.Intersects(player1Rect) || closeRect.Intersects(player1Rect)) && player1.alive && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p4Team == p1Team))
					{
						player1.health -= lightningThrowerDamage;
						if (player1.health <= 0)
						{
							// Kill handling mirrors the minigun. Modes 0 and 1 score for player 4.
							// Modes 5 and 6 give currentCarrier to player 4 with full health if
							// the victim held it. Cash is always paid.
							if (gameType == 0 || gameType == 1)
							{
								score4++;
							}
							else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
							{
								currentCarrier = 4;
								player4.health = player4.maxHealth;
							}
							cash4++;
							Respawn(player1);
							// The death position is taken before the victim is moved back to its
							// start point.
							p1DeathHere(p1position);
							p1position = p1Start;
						}
					}
					else if ((midRect.Intersects(player2Rect) || closeRect.Intersects(player2Rect)) && player2.alive && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p4Team == p2Team))
					{
						player2.health -= lightningThrowerDamage;
						if (player2.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4++;
							}
							else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
							{
								currentCarrier = 4;
								player4.health = player4.maxHealth;
							}
							cash4++;
							Respawn(player2);
							p2DeathHere(p2position);
							p2position = p2Start;
						}
					}
					else if ((midRect.Intersects(player3Rect) || closeRect.Intersects(player3Rect)) && player3.alive && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p4Team == p3Team))
					{
						player3.health -= lightningThrowerDamage;
						if (player3.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4++;
							}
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
					}
					else if ((midRect.Intersects(player5Rect) || closeRect.Intersects(player5Rect)) && player5.alive && keyBoardJoined >= 1 && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p4Team == p5Team))
					{
						player5.health -= lightningThrowerDamage;
						if (player5.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4++;
							}
							else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
							{
								currentCarrier = 4;
								player4.health = player4.maxHealth;
							}
							cash4++;
							Respawn(player5);
							p5DeathHere(p5position);
							p5position = p5Start;
						}
					}
					else if ((midRect.Intersects(player6Rect) || closeRect.Intersects(player6Rect)) && player6.alive && keyBoardJoined == 2 && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p4Team == p6Team))
					{
						player6.health -= lightningThrowerDamage;
						if (player6.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score4++;
							}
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
					}

					// While the beam fires, fuel falls by 2 per frame against a refill of 1 when
					// idle. With maxFuel 100, that is 50 frames of beam, then 100 frames until
					// canShoot returns.
					p4LightningThrower.fuel -= 2;
					if (p4LightningThrower.fuel <= 0)
					{
						p4LightningThrower.canShoot = false;
					}
				}
			}
			#endregion
		}

		private void p3LightningUpdate()
		{

			Rectangle screenSizer = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));


			#region Player 3 Lightning Update
			// Player 3's thrower follows the same fuel refill and frame cycle as player 4's.
			LightningThrower throwerCheck = p3LightningThrower;
			if (throwerCheck.canShoot == false || throwerCheck.shooting == false)
			{
				if (throwerCheck.fuel < throwerCheck.maxFuel)
					throwerCheck.fuel++;
				else
					throwerCheck.canShoot = true;
			}

			if (throwerCheck.textureRect.X == 0)
				throwerCheck.textureRect.X = 186;
			else if (throwerCheck.textureRect.X == 186)
				throwerCheck.textureRect.X = 372;
			else if (throwerCheck.textureRect.X == 372)
				throwerCheck.textureRect.X = 558;
			else if (throwerCheck.textureRect.X == 558)
				throwerCheck.textureRect.X = 744;
			else if (throwerCheck.textureRect.X == 744)
				throwerCheck.textureRect.X = 930;
			else if (throwerCheck.textureRect.X == 930)
				throwerCheck.textureRect.X = 1116;
			else if (throwerCheck.textureRect.X == 1116)
				throwerCheck.textureRect.X = 1302;
			else
				throwerCheck.textureRect.X = 0;


			// Firing uses player 3's position and rotation. Kills credit score3 and cash3.
			if (p3LightningThrower.shooting && p3LightningThrower.canShoot)
			{
				p3LightningThrower.position = p3position;
				p3LightningThrower.rotation = player3.rotation;

				// This is the same 132×132 far box, 140 pixels ahead, with the same 40×40 near box
				// at 36 pixels below it.
				Rectangle midRect = new Rectangle((int)(Math.Cos(player3.rotation - Math.PI / 2) * 140) + (int)p3position.X - 66, (int)(Math.Sin(player3.rotation - Math.PI / 2) * 140) + (int)p3position.Y - 66, 132, 132);
				Rectangle closeRect = new Rectangle((int)(Math.Cos(player3.rotation - Math.PI / 2) * 36) + (int)p3position.X - 20, (int)(Math.Sin(player3.rotation - Math.PI / 2) * 36) + (int)p3position.Y - 20, 40, 40);
				if (p3LightningThrower.alive)
				{
					for (int i = 0; i < maxAlienSwarmRect; i++)
						if (alienSwarm[i].alive)
						{
							if (midRect.Intersects(alienSwarmRect[i]) || closeRect.Intersects(alienSwarmRect[i]))
							{
								alienSwarm[i].health -= lightningThrowerDamage;
								if (alienSwarm[i].health <= 0)
								{
									score3 += pointsFromWeak;
									cash3 += 1;
								}
							}
						}

					for (int i = 0; i < maxAlienRect; i++)
					{
						if (alienWeak[i].alive)
						{
							if (midRect.Intersects(alienWeakRect[i]) || closeRect.Intersects(alienWeakRect[i]))
							{
								alienWeak[i].health -= lightningThrowerDamage;
								if (alienWeak[i].health <= 0)
								{
									score3 += pointsFromWeak;
									cash3 += 1;
								}
							}
						}

						if (alienMedium[i].alive)
						{
							if (midRect.Intersects(alienMediumRect[i]) || closeRect.Intersects(alienMediumRect[i]))
							{
								alienMedium[i].health -= lightningThrowerDamage;
								if (alienMedium[i].health <= 0)
								{
									score3 += pointsFromMedium;
									cash3 += 1;
								}
							}
						}

						if (alienStrong[i].alive)
						{
							if (midRect.Intersects(alienStrongRect[i]) || closeRect.Intersects(alienStrongRect[i]))
							{
								alienStrong[i].health -= lightningThrowerDamage;
								if (alienStrong[i].health <= 0)
								{
									score3 += pointsFromStrong;
									cash3 += 1;
								}
							}
						}
					}

					foreach (AsteroidSmall small in asteroidSmall)
					{
						if ((midRect.Intersects(small.rectangle) || closeRect.Intersects(small.rectangle)) && small.alive)
						{
							small.health -= lightningThrowerDamage;
						}
					}

					foreach (AsteroidMedium midium in asteroidMedium)
					{
						if ((midRect.Intersects(midium.rectangle) || closeRect.Intersects(midium.rectangle)) && midium.alive)
						{
							midium.health -= lightningThrowerDamage;
						}
					}

					foreach (AsteroidBig big in asteroidBig)
					{
						if ((midRect.Intersects(big.rectangle) || closeRect.Intersects(big.rectangle)) && big.alive)
						{
							big.health -= lightningThrowerDamage;
						}
					}

					// Player 3's beam checks players 1, 2, 4, 5 and 6 in that order and damages at
					// most one of them per frame, sparing teammates in team modes.
					if ((midRect.Intersects(player1Rect) || closeRect.Intersects(player1Rect)) && player1.alive && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p3Team == p1Team))
					{
						player1.health -= lightningThrowerDamage;
						if (player1.health <= 0)
						{
							if (gameType == 0 || gameType == 1)
							{
								score3++;
							}
							else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
							{
								// A kill of the carrier in modes 5 and 6 hands currentCarrier to
								// player 3 and refills player 3's health.
								currentCarrier = 3;
								player3.health = player3.maxHealth;
							}
							cash3++;
							Respawn(player1);
							p1DeathHere(p1position);
							p1position = p1Start;
						}
					}
					else if ((midRect.Intersects(player2Rect) || closeRect.Intersects(player2Rect)) && player2.alive && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p3Team == p2Team))
					{
						player2.health -= lightningThrowerDamage;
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
					}
					else if ((midRect.Intersects(player4Rect) || closeRect.Intersects(player4Rect)) && player4.alive && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p3Team == p4Team))
					{
						player4.health -= lightningThrowerDamage;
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
					}
					else if ((midRect.Intersects(player5Rect) || closeRect.Intersects(player5Rect)) && player5.alive && keyBoardJoined >= 1 && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p3Team == p5Team))
					{
						player5.health -= lightningThrowerDamage;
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
					}
					else if ((midRect.Intersects(player6Rect) || closeRect.Intersects(player6Rect)) && player6.alive && keyBoardJoined == 2 && !((gameType == 1 || gameType == 2 || gameType == 3 || gameType == 4 || gameType == 6 || gameType == 7 || gameType == 8) && p3Team == p6Team))
					{
						player6.health -= lightningThrowerDamage;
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
					}

					// Fuel drains by 2 per firing frame, and the beam locks out at zero until the
					// tank fully refills.
					p3LightningThrower.fuel -= 2;
					if (p3LightningThrower.fuel <= 0)
					{
						p3LightningThrower.canShoot = false;
					}
				}
			}
			#endregion
		}
	}
}
