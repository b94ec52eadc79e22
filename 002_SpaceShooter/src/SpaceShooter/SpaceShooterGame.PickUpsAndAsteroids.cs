/*
 * Runs the per-frame logic for weapon pickups, asteroids with their explosion debris, and strong
 * enemy bullets, reading and writing fields shared across the partial game class. Pickups,
 * asteroids and bullets are all tested against the same player, shield and planet rectangles, and
 * their hits feed scores, player health, respawns and planet health. An asteroid's death is
 * signalled through its health: a hit sets health to 0, and the next AsteroidUpdate call first
 * spawns debris and marks an explosion slot for it, then restores health to maxHealth in a later
 * loop. The enemy bullet pass stops at its first hit in each call.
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
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
	{
		/// <summary>
		/// Animates each live pickup and gives its weapon to the first overlapping player, checked
		/// in order 1 to 6. The five pickups run the same steps and differ only in the code written
		/// to superWeapon: radial 1, spread shot 2, lightning 3, death bullet 4, mine 5. A
		/// collected pickup is only marked not alive, and nothing in this method makes it alive
		/// again.
		/// </summary>
		private void PickUpUpdate()
		{
			// Dead pickups are skipped entirely, so their animation frame and collision rectangle
			// stay as they were.
			if (MinePickUp.alive == true)
			{
				// Steps through a horizontal strip of 32-pixel frames, one frame per call: X runs
				// 0, 32, ..., 448 and then wraps to 0, which gives 15 frames.
				if (MinePickUp.textureRect.X < 448)
				{
					MinePickUp.textureRect.X += 32;
				}
				else
				{
					MinePickUp.textureRect.X = 0;
				}
				
   				// Rebuilt every frame as a 32 by 32 box centred on position, so the hit test
   				// follows the pickup if it moves; for example, position (100, 60) gives a box from
   				// (84, 44) to (116, 76).
   				MinePickUp.collisionRect = new Rectangle(
				(int)MinePickUp.position.X - 16,
				(int)MinePickUp.position.Y - 16,
				32,32);
                        				
   				// The else-if chain lets only one player take the pickup in a frame, so if two
   				// ships overlap it, the lower-numbered player wins. The test uses only the player
   				// rectangles.
   				if (MinePickUp.collisionRect.Intersects(player1Rect))
   				{
   					MinePickUp.alive = false;
   					// Overwrites any super weapon the player already held.
   					player1.superWeapon = 5;
   				}
   				else if (MinePickUp.collisionRect.Intersects(player2Rect))
   				{
   					MinePickUp.alive = false;
   					player2.superWeapon = 5;
   				}
   				else if (MinePickUp.collisionRect.Intersects(player3Rect))
   				{
   					MinePickUp.alive = false;
   					player3.superWeapon = 5;
   				}
   				else if (MinePickUp.collisionRect.Intersects(player4Rect))
   				{
   					MinePickUp.alive = false;
   					player4.superWeapon = 5;
   				}
   				else if (MinePickUp.collisionRect.Intersects(player5Rect))
   				{
   					MinePickUp.alive = false;
   					player5.superWeapon = 5;
   				}
   				else if (MinePickUp.collisionRect.Intersects(player6Rect))
   				{
   					MinePickUp.alive = false;
   					player6.superWeapon = 5;
   				}
			}
			
			// Same animation, box and player order as the mine pickup; this one grants superWeapon
			// 1.
			if (RadialPickUp.alive == true)
			{
				if (RadialPickUp.textureRect.X < 448)
				{
					RadialPickUp.textureRect.X += 32;
				}
				else
				{
					RadialPickUp.textureRect.X = 0;
				}
				
   				RadialPickUp.collisionRect = new Rectangle(
				(int)RadialPickUp.position.X - 16,
				(int)RadialPickUp.position.Y - 16,
				32,32);
                        				
   				if (RadialPickUp.collisionRect.Intersects(player1Rect))
   				{
   					RadialPickUp.alive = false;
   					player1.superWeapon = 1;
   				}
   				else if (RadialPickUp.collisionRect.Intersects(player2Rect))
   				{
   					RadialPickUp.alive = false;
   					player2.superWeapon = 1;
   				}
   				else if (RadialPickUp.collisionRect.Intersects(player3Rect))
   				{
   					RadialPickUp.alive = false;
   					player3.superWeapon = 1;
   				}
   				else if (RadialPickUp.collisionRect.Intersects(player4Rect))
   				{
   					RadialPickUp.alive = false;
   					player4.superWeapon = 1;
   				}
   				else if (RadialPickUp.collisionRect.Intersects(player5Rect))
   				{
   					RadialPickUp.alive = false;
   					player5.superWeapon = 1;
   				}
   				else if (RadialPickUp.collisionRect.Intersects(player6Rect))
   				{
   					RadialPickUp.alive = false;
   					player6.superWeapon = 1;
   				}
			}
			
			// Same steps again; a grab sets superWeapon to 2.
			if (SpreadShotPickUp.alive == true)
			{
				if (SpreadShotPickUp.textureRect.X < 448)
				{
					SpreadShotPickUp.textureRect.X += 32;
				}
				else
				{
					SpreadShotPickUp.textureRect.X = 0;
				}
				
   				SpreadShotPickUp.collisionRect = new Rectangle(
				(int)SpreadShotPickUp.position.X - 16,
				(int)SpreadShotPickUp.position.Y - 16,
				32,32);
                        				
   				if (SpreadShotPickUp.collisionRect.Intersects(player1Rect))
   				{
   					SpreadShotPickUp.alive = false;
   					player1.superWeapon = 2;
   				}
   				else if (SpreadShotPickUp.collisionRect.Intersects(player2Rect))
   				{
   					SpreadShotPickUp.alive = false;
   					player2.superWeapon = 2;
   				}
   				else if (SpreadShotPickUp.collisionRect.Intersects(player3Rect))
   				{
   					SpreadShotPickUp.alive = false;
   					player3.superWeapon = 2;
   				}
   				else if (SpreadShotPickUp.collisionRect.Intersects(player4Rect))
   				{
   					SpreadShotPickUp.alive = false;
   					player4.superWeapon = 2;
   				}
   				else if (SpreadShotPickUp.collisionRect.Intersects(player5Rect))
   				{
   					SpreadShotPickUp.alive = false;
   					player5.superWeapon = 2;
   				}
   				else if (SpreadShotPickUp.collisionRect.Intersects(player6Rect))
   				{
   					SpreadShotPickUp.alive = false;
   					player6.superWeapon = 2;
   				}
			}
			
			// Same steps again; a grab sets superWeapon to 3.
			if (LightningPickUp.alive == true)
			{
				if (LightningPickUp.textureRect.X < 448)
				{
					LightningPickUp.textureRect.X += 32;
				}
				else
				{
					LightningPickUp.textureRect.X = 0;
				}
				
   				LightningPickUp.collisionRect = new Rectangle(
				(int)LightningPickUp.position.X - 16,
				(int)LightningPickUp.position.Y - 16,
				32,32);
                        				
   				if (LightningPickUp.collisionRect.Intersects(player1Rect))
   				{
   					LightningPickUp.alive = false;
   					player1.superWeapon = 3;
   				}
   				else if (LightningPickUp.collisionRect.Intersects(player2Rect))
   				{
   					LightningPickUp.alive = false;
   					player2.superWeapon = 3;
   				}
   				else if (LightningPickUp.collisionRect.Intersects(player3Rect))
   				{
   					LightningPickUp.alive = false;
   					player3.superWeapon = 3;
   				}
   				else if (LightningPickUp.collisionRect.Intersects(player4Rect))
   				{
   					LightningPickUp.alive = false;
   					player4.superWeapon = 3;
   				}
   				else if (LightningPickUp.collisionRect.Intersects(player5Rect))
   				{
   					LightningPickUp.alive = false;
   					player5.superWeapon = 3;
   				}
   				else if (LightningPickUp.collisionRect.Intersects(player6Rect))
   				{
   					LightningPickUp.alive = false;
   					player6.superWeapon = 3;
   				}
			}
			
			// Same steps again; a grab sets superWeapon to 4.
			if (DeathBulletPickUp.alive == true)
			{
				if (DeathBulletPickUp.textureRect.X < 448)
				{
					DeathBulletPickUp.textureRect.X += 32;
				}
				else
				{
					DeathBulletPickUp.textureRect.X = 0;
				}
				
   				DeathBulletPickUp.collisionRect = new Rectangle(
				(int)DeathBulletPickUp.position.X - 16,
				(int)DeathBulletPickUp.position.Y - 16,
				32,32);
                        				
   				if (DeathBulletPickUp.collisionRect.Intersects(player1Rect))
   				{
   					DeathBulletPickUp.alive = false;
   					player1.superWeapon = 4;
   				}
   				else if (DeathBulletPickUp.collisionRect.Intersects(player2Rect))
   				{
   					DeathBulletPickUp.alive = false;
   					player2.superWeapon = 4;
   				}
   				else if (DeathBulletPickUp.collisionRect.Intersects(player3Rect))
   				{
   					DeathBulletPickUp.alive = false;
   					player3.superWeapon = 4;
   				}
   				else if (DeathBulletPickUp.collisionRect.Intersects(player4Rect))
   				{
   					DeathBulletPickUp.alive = false;
   					player4.superWeapon = 4;
   				}
   				else if (DeathBulletPickUp.collisionRect.Intersects(player5Rect))
   				{
   					DeathBulletPickUp.alive = false;
   					player5.superWeapon = 4;
   				}
   				else if (DeathBulletPickUp.collisionRect.Intersects(player6Rect))
   				{
   					DeathBulletPickUp.alive = false;
   					player6.superWeapon = 4;
   				}
			}
		}
		
		/// <summary>
		/// Moves and spins every live debris particle and retires it once it leaves the viewport.
		/// Unlike asteroids, debris does not wrap around the screen. Each particle lives only until
		/// it drifts past an edge, which frees its slot for the spawner in AsteroidUpdate.
		/// </summary>
		private void AsteroidDebrisUpdate()
		{
			foreach(RockParticles debris in asteroidExplosionDebris)
			{
				// alive is an integer flag here: 0 marks a free pool slot, and any other value
				// marks a particle in flight.
				if (debris.alive != 0)
				{
					debris.position += debris.velocity;
					debris.rotation += debris.rotationSpeed;
					// The bounds run from 0 to the viewport width and height inclusive, so a
					// particle exactly on an edge is still kept.
					if ((debris.position.X > graphics.GraphicsDevice.Viewport.Width) || (debris.position.X < 0.0f))
					{
						debris.alive = 0;
					}
					else if ((debris.position.Y > graphics.GraphicsDevice.Viewport.Height) || (debris.position.Y < 0.0f))
					{
						debris.alive = 0;
					}
				}
			}
		}
		
		/// <summary>
		/// Works in two passes over the three asteroid arrays. The first pass finds asteroids whose
		/// health has dropped to 0 or below and starts their explosion. The later foreach loops
		/// restore that health and handle movement and collisions for the rest. The passes must
		/// stay in this order, because restoring health in the second pass erases the signal the
		/// first pass reads.
		/// </summary>
		private void AsteroidUpdate()
		{
			// All three arrays are indexed from 0 to maxAsteroid - 1 by the same counter, so each
			// must hold at least maxAsteroid elements.
			for(int aindex = 0; aindex < maxAsteroid; aindex++)
			{
				// Health at 0 or below with alive set marks an asteroid destroyed since the last
				// call, whether by a shield, a ship, the planet, or damage applied elsewhere.
				if ((asteroidSmall[aindex].health <= 0) && (asteroidSmall[aindex].alive == true))
				{
					// Counts the debris claimed for this asteroid; up to 16 particles are started
					// at its position.
					int debCreated = 0;
					// The pool holds maxAsteroid * 48 particles, which is 16 for every asteroid of
					// all three sizes; for example, 10 asteroids per size give 480 slots. The scan
					// takes free slots from the start of the pool. If fewer than 16 are free, the
					// asteroid gets only those and nothing is reported.
					for(int bindex = 0; bindex < (maxAsteroid * 48); bindex++)
					{
						if (asteroidExplosionDebris[bindex].alive == 0)
						{
							asteroidExplosionDebris[bindex].alive = 1;

							// Only alive and position are set here, so the particle keeps whatever
							// velocity, rotation and spin its slot already held.
							asteroidExplosionDebris[bindex].position = asteroidSmall[aindex].position;
							
							debCreated += 1;
							if (debCreated == 16)
							{
								break;
							}
						}
					}
					
					// Explosion slots are shared by all three sizes, and small asteroids use
					// indices 0 to maxAsteroid - 1.
					drawAsteroidExplosion[aindex] = 1;
					asteroidExplosionPosition[aindex] = asteroidSmall[aindex].position;
				}
				
				if ((asteroidMedium[aindex].health <= 0) && (asteroidMedium[aindex].alive == true))
				{
					int debCreated = 0;
					for(int bindex = 0; bindex < (maxAsteroid * 48); bindex++)
					{
						if (asteroidExplosionDebris[bindex].alive == 0)
						{
							asteroidExplosionDebris[bindex].alive = 1;

							asteroidExplosionDebris[bindex].position = asteroidMedium[aindex].position;
							
							debCreated += 1;
							if (debCreated == 16)
							{
								break;
							}
						}
					}
					
					// Medium asteroids use the second block of explosion slots; with maxAsteroid
					// 10, medium asteroid 3 goes to slot 13.
					drawAsteroidExplosion[aindex + maxAsteroid] = 1;
					asteroidExplosionPosition[aindex + maxAsteroid] = asteroidMedium[aindex].position;
				}
				
				if ((asteroidBig[aindex].health <= 0) && (asteroidBig[aindex].alive == true))
				{
					int debCreated = 0;
					for(int bindex = 0; bindex < (maxAsteroid * 48); bindex++)
					{
						if (asteroidExplosionDebris[bindex].alive == 0)
						{
							asteroidExplosionDebris[bindex].alive = 1;

							asteroidExplosionDebris[bindex].position = asteroidBig[aindex].position;
							
							debCreated += 1;
							if (debCreated == 16)
							{
								break;
							}
						}
					}
					
					// Big asteroids use the third block; for example, big asteroid 3 with
					// maxAsteroid 10 goes to slot 23. The explosion arrays therefore need 3 *
					// maxAsteroid entries.
					drawAsteroidExplosion[aindex + (2 * maxAsteroid)] = 1;
					asteroidExplosionPosition[aindex + (2 * maxAsteroid)] = asteroidBig[aindex].position;
				}
			}
			
			// Writes to roina's fields reach the array element, because a foreach variable whose
			// members can be assigned must refer to a class instance.
			foreach(AsteroidSmall roina in asteroidSmall)
			{
				// Restores any asteroid at 0 or below, alive or not, and plays the explosion cue.
				// The asteroid stays where it is, and because of the else it does not move or
				// collide until the next call.
				if (roina.health <= 0)
				{
					roina.health = roina.maxHealth;
					soundBank.PlayCue("ExplosionSnd1b");
				}
				else if ((roina.alive == true) && (roina.health > 0))
				{
					// A 50 by 50 box centred on the asteroid, built from the position before this
					// call's move at the end of the block.
					roina.rectangle = new Rectangle ((int)roina.position.X - 25,
					                                 (int)roina.position.Y - 25,
					                                 50,
					                                 50);
					// Checks run in a fixed priority: the four shields, then players 1 to 6, then
					// the planet, and only the first match applies. A shield hit destroys the
					// asteroid with no penalty, and only shields 1 to 4 are tested.
					if ((roina.rectangle.Intersects(p1ShieldRect) && p1ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p2ShieldRect) && p2ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p3ShieldRect) && p3ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p4ShieldRect) && p4ShieldOn))
					{
						roina.health = 0;
					}
					else if (roina.rectangle.Intersects(player1Rect) && (newPlayer > 1))
					{
	   					// Player 1 is tested only when newPlayer > 1, and players 2 to 4 need
	   					// newPlayer above 2, 3 and 4; player 5 needs keyBoardJoined >= 1 and
	   					// player 6 needs keyBoardJoined == 2. The penalty depends on gameType: 0
	   					// or 1 costs 2 points, 2 costs 3, 3 takes 5 from the player's team score,
	   					// and 5 or 6 costs 10. Any other mode leaves the scores unchanged.
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score1 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score1 -= 3;
	   					else if (gameType == 3)
	   					{
	   						// A team value other than 1 or 2 costs no points.
	   						if (p1Team == 1)
	   							team1Score -= 5;
                            else if (p1Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score1 -= 10;
	   						// In modes 5 and 6, a player who is hit while marked as currentCarrier
	   						// loses that role, and 0 leaves nobody marked. Players 5 and 6 have no
	   						// such check below.
	   						if (currentCarrier == 1)
	   							currentCarrier = 0;
	   					}
	   					// Setting health to 0 destroys the asteroid as well, so the next call
	   					// spawns its debris.
	   					roina.health = 0;
						// The death is recorded at the old position before p1position is reset to
						// the start point, so these three steps must stay in this order.
						Respawn(player1);
						p1DeathHere(p1position);
						p1position = p1Start;
					}
					else if (roina.rectangle.Intersects(player2Rect) && (newPlayer > 2))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score2 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score2 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p2Team == 1)
	   							team1Score -= 5;
                            else if (p2Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score2 -= 10;
	   						if (currentCarrier == 2)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player2);
						p2DeathHere(p2position);
						p2position = p2Start;
					}
					else if (roina.rectangle.Intersects(player3Rect) && (newPlayer > 3))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score3 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score3 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p3Team == 1)
	   							team1Score -= 5;
                            else if (p3Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score3 -= 10;
	   						if (currentCarrier == 3)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player3);
						p3DeathHere(p3position);
						p3position = p3Start;
					}
					else if (roina.rectangle.Intersects(player4Rect) && (newPlayer > 4))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score4 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score4 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p4Team == 1)
	   							team1Score -= 5;
                            else if (p4Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score4 -= 10;
	   						if (currentCarrier == 4)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player4);
						p4DeathHere(p4position);
						p4position = p4Start;
					}
					else if (roina.rectangle.Intersects(player5Rect) && (keyBoardJoined >= 1))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score5 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score5 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p5Team == 1)
	   							team1Score -= 5;
                            else if (p5Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score5 -= 10;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player5);
						p5DeathHere(p5position);
						p5position = p5Start;
					}
					else if (roina.rectangle.Intersects(player6Rect) && (keyBoardJoined == 2))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score6 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score6 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p6Team == 1)
	   							team1Score -= 5;
                            else if (p6Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score6 -= 10;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player6);
						p6DeathHere(p6position);
						p6position = p6Start;
					}
					else if (roina.rectangle.Intersects(planetRect) && (gameType == 8))
					{
						// Planet damage counts only in gameType 8. A small asteroid costs a flat
						// 10, a medium one 13 plus levelOfDifficulty, and a big one 16 plus
						// levelOfDifficulty.
						planetHealth -= 10;
						roina.health = 0;
					}
					// Movement comes after the collision tests, even for an asteroid just set to
					// health 0. Such an asteroid drifts one more step, and its explosion starts at
					// that new position.
					roina.position += roina.velocity;
					roina.rotation += roina.rotationSpeed;
					// Wraps each axis separately. Leaving past the right edge puts the asteroid at
					// X 0, and going below 0 puts it at the full width; Y works the same way with
					// the height.
					if (roina.position.X > graphics.GraphicsDevice.Viewport.Width)
						roina.position.X = 0.0f;
					if (roina.position.X < 0.0f)
						roina.position.X = graphics.GraphicsDevice.Viewport.Width;
					if (roina.position.Y > graphics.GraphicsDevice.Viewport.Height)
						roina.position.Y = 0.0f;
					if (roina.position.Y < 0.0f)
						roina.position.Y = graphics.GraphicsDevice.Viewport.Height;
				}
			}
			
			// Same rules as the small asteroids, with a 52-pixel box and heavier planet damage.
			foreach(AsteroidMedium roina in asteroidMedium)
			{
				if (roina.health <= 0)
				{
					roina.health = roina.maxHealth;
					soundBank.PlayCue("ExplosionSnd1b");
				}
				// Unlike the small and big loops, this is a separate if rather than else if. A
				// live asteroid restored just above therefore also moves and runs its collision
				// tests in the same call.
				if ((roina.alive == true) && (roina.health > 0))
				{
					roina.rectangle = new Rectangle ((int)roina.position.X - 26,
					                                 (int)roina.position.Y - 26,
					                                 52,
					                                 52);
					if ((roina.rectangle.Intersects(p1ShieldRect) && p1ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p2ShieldRect) && p2ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p3ShieldRect) && p3ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p4ShieldRect) && p4ShieldOn))
					{
						roina.health = 0;
					}
					else if (roina.rectangle.Intersects(player1Rect) && (newPlayer > 1))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score1 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score1 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p1Team == 1)
	   							team1Score -= 5;
                            else if (p1Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score1 -= 10;
	   						if (currentCarrier == 1)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player1);
						p1DeathHere(p1position);
						p1position = p1Start;
					}
					else if (roina.rectangle.Intersects(player2Rect) && (newPlayer > 2))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score2 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score2 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p2Team == 1)
	   							team1Score -= 5;
                            else if (p2Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score2 -= 10;
	   						if (currentCarrier == 2)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player2);
						p2DeathHere(p2position);
						p2position = p2Start;
					}
					else if (roina.rectangle.Intersects(player3Rect) && (newPlayer > 3))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score3 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score3 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p3Team == 1)
	   							team1Score -= 5;
                            else if (p3Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score3 -= 10;
	   						if (currentCarrier == 3)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player3);
						p3DeathHere(p3position);
						p3position = p3Start;
					}
					else if (roina.rectangle.Intersects(player4Rect) && (newPlayer > 4))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score4 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score4 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p4Team == 1)
	   							team1Score -= 5;
                            else if (p4Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score4 -= 10;
	   						if (currentCarrier == 4)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player4);
						p4DeathHere(p4position);
						p4position = p4Start;
					}
					else if (roina.rectangle.Intersects(player5Rect) && (keyBoardJoined >= 1))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score5 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score5 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p5Team == 1)
	   							team1Score -= 5;
                            else if (p5Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score5 -= 10;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player5);
						p5DeathHere(p5position);
						p5position = p5Start;
					}
					else if (roina.rectangle.Intersects(player6Rect) && (keyBoardJoined == 2))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score6 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score6 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p6Team == 1)
	   							team1Score -= 5;
                            else if (p6Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score6 -= 10;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player6);
						p6DeathHere(p6position);
						p6position = p6Start;
					}
					else if (roina.rectangle.Intersects(planetRect) && (gameType == 8))
					{
						// For example, levelOfDifficulty 2 makes a medium asteroid cost the planet
						// 15 health.
						planetHealth -= (13 + levelOfDifficulty);
						roina.health = 0;
					}
					
					roina.position += roina.velocity;
					roina.rotation += roina.rotationSpeed;
					
					if (roina.position.X > graphics.GraphicsDevice.Viewport.Width)
						roina.position.X = 0.0f;
					if (roina.position.X < 0.0f)
						roina.position.X = graphics.GraphicsDevice.Viewport.Width;
					if (roina.position.Y > graphics.GraphicsDevice.Viewport.Height)
						roina.position.Y = 0.0f;
					if (roina.position.Y < 0.0f)
						roina.position.Y = graphics.GraphicsDevice.Viewport.Height;
				}
			}
			
			// Same rules again, with a 54-pixel box and planet damage of 16 plus
			// levelOfDifficulty.
			foreach(AsteroidBig roina in asteroidBig)
			{
				if (roina.health <= 0)
				{
					roina.health = roina.maxHealth;
					soundBank.PlayCue("ExplosionSnd1b");
				}
				else if ((roina.alive == true) && (roina.health > 0))
				{
					roina.rectangle = new Rectangle ((int)roina.position.X - 27,
					                                 (int)roina.position.Y - 27,
					                                 54,
					                                 54);
					if ((roina.rectangle.Intersects(p1ShieldRect) && p1ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p2ShieldRect) && p2ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p3ShieldRect) && p3ShieldOn))
					{
						roina.health = 0;
					}
					else if ((roina.rectangle.Intersects(p4ShieldRect) && p4ShieldOn))
					{
						roina.health = 0;
					}
					else if (roina.rectangle.Intersects(player1Rect) && (newPlayer > 1))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score1 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score1 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p1Team == 1)
	   							team1Score -= 5;
                            else if (p1Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score1 -= 10;
	   						if (currentCarrier == 1)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
						Respawn(player1);
						p1DeathHere(p1position);
						p1position = p1Start;
					}
					else if (roina.rectangle.Intersects(player2Rect) && (newPlayer > 2))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score2 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score2 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p2Team == 1)
	   							team1Score -= 5;
                            else if (p2Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score2 -= 10;
	   						if (currentCarrier == 2)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player2);
						p2DeathHere(p2position);
						p2position = p2Start;
					}
					else if (roina.rectangle.Intersects(player3Rect) && (newPlayer > 3))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score3 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score3 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p3Team == 1)
	   							team1Score -= 5;
                            else if (p3Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score3 -= 10;
	   						if (currentCarrier == 3)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player3);
						p3DeathHere(p3position);
						p3position = p3Start;
					}
					else if (roina.rectangle.Intersects(player4Rect) && (newPlayer > 4))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score4 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score4 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p4Team == 1)
	   							team1Score -= 5;
                            else if (p4Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score4 -= 10;
	   						if (currentCarrier == 4)
	   							currentCarrier = 0;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player4);
						p4DeathHere(p4position);
						p4position = p4Start;
					}
					else if (roina.rectangle.Intersects(player5Rect) && (keyBoardJoined >= 1))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score5 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score5 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p5Team == 1)
	   							team1Score -= 5;
                            else if (p5Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score5 -= 10;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player5);
						p5DeathHere(p5position);
						p5position = p5Start;
					}
					else if (roina.rectangle.Intersects(player6Rect) && (keyBoardJoined == 2))
					{
	   					if ((gameType == 0) || (gameType == 1))
	   					{
	   						score6 -= 2;
	   					}
	   					else if (gameType == 2)
	   						score6 -= 3;
	   					else if (gameType == 3)
	   					{
	   						if (p6Team == 1)
	   							team1Score -= 5;
                            else if (p6Team == 2)
                                team2Score -= 5;
	   					}
	   					else if ((gameType == 5) || (gameType == 6))
	   					{
	   						score6 -= 10;
	   					}
	   					roina.health = 0;
	   					
						Respawn(player6);
						p6DeathHere(p6position);
						p6position = p6Start;
					}
					else if (roina.rectangle.Intersects(planetRect) && (gameType == 8))
					{
						// For example, levelOfDifficulty 2 gives 18, against 15 for a medium
						// asteroid and a flat 10 for a small one.
						planetHealth -= (16 + levelOfDifficulty);
						roina.health = 0;
					}
					roina.position += roina.velocity;
					roina.rotation += roina.rotationSpeed;
					if (roina.position.X > graphics.GraphicsDevice.Viewport.Width)
						roina.position.X = 0.0f;
					if (roina.position.X < 0.0f)
						roina.position.X = graphics.GraphicsDevice.Viewport.Width;
					if (roina.position.Y > graphics.GraphicsDevice.Viewport.Height)
						roina.position.Y = 0.0f;
					if (roina.position.Y < 0.0f)
						roina.position.Y = graphics.GraphicsDevice.Viewport.Height;
				}
			}
		}
		
		/// <summary>
		/// Counts down the lifetime of each strong enemy bullet, then moves it, wraps it and tests
		/// it for collisions. Any hit ends the whole method with return, so at most one bullet hits
		/// per call. Bullets later in the array then neither move nor age until the next call.
		/// </summary>
		private void enemyStrongBulletUpdate()
		{
			// Counts every element, dead ones included, so enemyBulletIndex - 1 always equals the
			// current bullet's array index for the planet test below.
			var enemyBulletIndex = 0;
			foreach(EnemyBullet S1 in enemyStrongBullet)
			{
				enemyBulletIndex += 1;
				if (S1.alive == true)
				{
					// timeLeft counts down once per call, and when it reaches 0 the timer is reset
					// to life and the bullet dies. Every path that kills a bullet also resets
					// timeLeft to life, so the timer is full whenever the bullet is next made
					// alive.
					if (S1.timeLeft > 0)
					{
						S1.timeLeft--;
					}
					else
					{
						S1.timeLeft = S1.life;
						S1.alive = false;
					}
					// Rechecked because the countdown above may have just ended the bullet; an
					// expired bullet neither moves nor collides.
					if (S1.alive == true)
					{
						S1.position.X += S1.velocity.X;
						S1.position.Y += S1.velocity.Y;
						
						// Wraps within the rectangle from screenSizerTLpos to screenSizerBRpos
						// rather than the viewport used for asteroids. A bullet leaving past one
						// edge reappears on the opposite edge.
						if (S1.position.X < screenSizerTLpos.X)
                            S1.position.X = screenSizerBRpos.X;
                        else if (S1.position.X > screenSizerBRpos.X)
                            S1.position.X = screenSizerTLpos.X;
						if (S1.position.Y < screenSizerTLpos.Y)
                            S1.position.Y = screenSizerBRpos.Y;
                        else if (S1.position.Y > screenSizerBRpos.Y)
                            S1.position.Y = screenSizerTLpos.Y;


						// The hit box matches the sprite size and is centred on position; for
						// example, a 16 by 8 sprite at (100, 50) gives a box from (92, 46) to
						// (108, 54).
						S1.rectangle = new Rectangle ((int)S1.position.X - (S1.sprite.Width / 2), 
						                              (int)S1.position.Y - (S1.sprite.Height / 2), 
						                              S1.sprite.Width, S1.sprite.Height);
						
						// The priority matches the asteroids: shields 1 to 4, then players 1 to 6
						// with the same join guards plus a check that the player is alive, then
						// the planet. A shield absorbs the bullet without damage.
						if ((S1.rectangle.Intersects(p1ShieldRect) && p1ShieldOn))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							return;
						}
						else if ((S1.rectangle.Intersects(p2ShieldRect) && p2ShieldOn))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							return;
						}
						else if ((S1.rectangle.Intersects(p3ShieldRect) && p3ShieldOn))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							return;
						}
						else if ((S1.rectangle.Intersects(p4ShieldRect) && p4ShieldOn))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							return;
						}
						else if (S1.rectangle.Intersects(player1Rect) && (player1.alive == true) && (newPlayer > 1) && (S1.alive == true))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							// Damage is 9 plus levelOfDifficulty, so level 3 takes 12 health. The
							// player respawns only once health reaches 0 or below.
							player1.health -= 9 + levelOfDifficulty;
							if (player1.health <= 0)
							{
								Respawn(player1);
								// As with asteroid deaths, the death is recorded at the old
								// position before p1position is moved back to p1Start.
								p1DeathHere(p1position);
								p1position = p1Start;
							}
							// Returns whether or not the player died, so no other bullet is
							// processed in this call.
							return;
						}
						else if (S1.rectangle.Intersects(player2Rect) && (player2.alive == true) && (newPlayer > 2) && (S1.alive == true))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							player2.health -= 9 + levelOfDifficulty;
							if (player2.health <= 0)
							{
								Respawn(player2);
								p2DeathHere(p2position);
								p2position = p2Start;
							}
							return;
						}
						else if (S1.rectangle.Intersects(player3Rect) && (player3.alive == true) && (newPlayer > 3) && (S1.alive == true))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							player3.health -= 9 + levelOfDifficulty;
							if (player3.health <= 0)
							{
								Respawn(player3);
								p3DeathHere(p3position);
								p3position = p3Start;
							}
							return;
						}
						else if (S1.rectangle.Intersects(player4Rect) && (player4.alive == true) && (newPlayer > 4) && (S1.alive == true))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							player4.health -= 9 + levelOfDifficulty;
							if (player4.health <= 0)
							{
								Respawn(player4);
								p4DeathHere(p4position);
								p4position = p4Start;
							}
							return;
						}
						else if (S1.rectangle.Intersects(player5Rect) && (player5.alive == true) && (keyBoardJoined >= 1) && (S1.alive == true))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							player5.health -= 9 + levelOfDifficulty;
							if (player5.health <= 0)
							{
								Respawn(player5);
								p5DeathHere(p5position);
								p5position = p5Start;
							}
							return;
						}
						else if (S1.rectangle.Intersects(player6Rect) && (player6.alive == true) && (keyBoardJoined == 2) && (S1.alive == true))
						{
							S1.alive = false;
							S1.timeLeft = S1.life;
							player6.health -= 9 + levelOfDifficulty;
							if (player6.health <= 0)
							{
								Respawn(player6);
								p6DeathHere(p6position);
								p6position = p6Start;
							}
							return;
						}
						else if (S1.rectangle.Intersects(planetRect) && (gameType == 8) && (alienStrong[enemyBulletIndex - 1].targetChoice <= 0) && (enemyStrongBullet[enemyBulletIndex - 1].alive == true))
						{
							// Reached only in gameType 8, when the alienStrong entry at the same
							// index has targetChoice 0 or below. The planet then loses 3 plus
							// levelOfDifficulty, so level 2 takes 5.
							S1.alive = false;
							S1.timeLeft = S1.life;
							planetHealth -= 3 + levelOfDifficulty;
							return;
						}
					}
				}
			}
		}
	}
}
