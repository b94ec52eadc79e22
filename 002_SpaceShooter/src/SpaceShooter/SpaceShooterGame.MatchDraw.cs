/*
 * Renders one frame of a running multiplayer match. It issues SpriteBatch draw calls in a fixed
 * order: map background, rock particles and mode objectives, asteroids, mines and pickups, every
 * player's projectiles, enemies, ships, the per-player HUD, and finally score, flag, game-over and
 * banner text. It only draws into an already begun batch, so the caller must call Begin first and
 * End afterwards. All input is shared state in fields of this partial class. gameType selects
 * which mode layers appear, and newPlayer decides which controller players are shown. Some
 * animation values are also advanced here.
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
		/// Takes no arguments and returns nothing. Each block below is gated by its own flags and
		/// reads fields only. Reordering blocks changes which sprite paints over which, unless the
		/// batch was begun with a depth-sorting mode; in that case the layerDepth values 0 and 1
		/// passed below decide overlap instead. mapSelected picks one of six full-screen
		/// backgrounds drawn at the origin. Any value outside 0 to 5 draws no background from this
		/// method.
		/// </summary>
		private void MPDraw()
		{
			//draws the background
			if (mapSelected == 0)
				spriteBatch.Draw(background0, new Vector2(0,0), Color.White);
			else if (mapSelected == 1)
				spriteBatch.Draw(background1, new Vector2(0,0), Color.White);
			else if (mapSelected == 2)
				spriteBatch.Draw(background2, new Vector2(0,0), Color.White);
			else if (mapSelected == 3)
				spriteBatch.Draw(background3, new Vector2(0,0), Color.White);
			else if (mapSelected == 4)
				spriteBatch.Draw(background4, new Vector2(0,0), Color.White);
			else if (mapSelected == 5)
				spriteBatch.Draw(background5, new Vector2(0,0), Color.White);

			//draws the rockparticles
			foreach (RockParticles r in rockParticle)
			{
				// alive is a number here rather than a bool; any non-zero value counts as alive,
				// so a particle with alive of 0 is skipped even though it stays in the list.
				if (r.alive != 0)
				spriteBatch.Draw (r.sprite, r.position, null, Color.White, r.rotation, r.center, r.scale, SpriteEffects.None, 0);
			}
			//draw the planet
			if (gameType == 8)
			{
				// Tint for the planet health bar, built with Color's int constructor, which clamps
				// each channel to 0..255. At planetHealth 255 it gives (0, 190, 0), a green. At
				// 100 it gives (50, 35, 0), and at 65 it gives (85, 0, 0). So the bar drifts from
				// green toward red as health falls.
				Color h = new Color(150 - planetHealth, planetHealth-65, 0);
				// The planet texture is drawn at its own size with planetPosition as its centre,
				// by subtracting half its width and height from that point.
				spriteBatch.Draw(planetSprite, new Vector2(planetPosition.X - planetSprite.Width/2, planetPosition.Y - planetSprite.Height/2), Color.White);
				// The bar is anchored 128 pixels left of and 130 above the planet centre. It is
				// scaled horizontally by planetHealth/255, so 255 fills it and 51 shows a fifth.
				// The code treats planetHealth as a 0..255 range here.
				spriteBatch.Draw (planetHealthBar, new Vector2(planetPosition.X - 128, planetPosition.Y - 130), null, h, 0 , new Vector2(0,0), new Vector2((float)(planetHealth/255f), 1), SpriteEffects.None, 0);
				// The border is drawn after the bar at the same spot, so its frame sits on top of
				// the coloured fill.
				spriteBatch.Draw (planetHealthBorder, new Vector2(planetPosition.X - 128, planetPosition.Y - 130), Color.White);
			}
			//draws all spawn circles
			if (p1SpawnCircleRect.X != 1500)
			{
				// A spawn circle whose source rectangle X is exactly 1500 is skipped, so that
				// value acts as the hidden marker. Visible circles are centred through the
				// (150,150) origin, unrotated, at 80 percent size.
				spriteBatch.Draw(p1SpawnCircle, p1SpawnCirclePos,  new Rectangle(p1SpawnCircleRect.X, p1SpawnCircleRect.Y, p1SpawnCircleRect.Width, p1SpawnCircleRect.Height), Color.White, 0, new Vector2(150, 150), .8f, SpriteEffects.None, 0);
			}
			// Player 2's circle follows the same 1500 rule; the four blocks differ only in
			// texture, position and rectangle fields.
			if (p2SpawnCircleRect.X != 1500)
			{
				spriteBatch.Draw(p2SpawnCircle, p2SpawnCirclePos,  new Rectangle(p2SpawnCircleRect.X, p2SpawnCircleRect.Y, p2SpawnCircleRect.Width, p2SpawnCircleRect.Height), Color.White, 0, new Vector2(150, 150), .8f, SpriteEffects.None, 0);
			}
			// Player 3's spawn circle, same hidden-marker test and placement.
			if (p3SpawnCircleRect.X != 1500)
			{
				spriteBatch.Draw(p3SpawnCircle, p3SpawnCirclePos,  new Rectangle(p3SpawnCircleRect.X, p3SpawnCircleRect.Y, p3SpawnCircleRect.Width, p3SpawnCircleRect.Height), Color.White, 0, new Vector2(150, 150), .8f, SpriteEffects.None, 0);
			}
			// Player 4's spawn circle, same hidden-marker test and placement.
			if (p4SpawnCircleRect.X != 1500)
			{
				spriteBatch.Draw(p4SpawnCircle, p4SpawnCirclePos,  new Rectangle(p4SpawnCircleRect.X, p4SpawnCircleRect.Y, p4SpawnCircleRect.Width, p4SpawnCircleRect.Height), Color.White, 0, new Vector2(150, 150), .8f, SpriteEffects.None, 0);
			}

			//draws the base if needed
			if (drawFlag1)
			{
				// Base spin is advanced inside the draw pass by 0.1 radian per call, about 63
				// calls per full turn. The spin rate therefore depends on how often this method is
				// called, not on elapsed time.
				t1BaseRot += .1f;
				// The float remainder keeps the angle in 0..2π, so it never grows without bound
				// over a long match.
				t1BaseRot %= (float)(Math.PI*2);
				// Frames in the base texture are 60 pixels apart. The source X steps one frame
				// only on calls where pictureCounter is a multiple of 30 and X is still below 420;
				// any other call sets it back to frame 0.
				if (t1BaseTexRect.X < 420 && pictureCounter%30 == 0)
					t1BaseTexRect.X += 60;
				else
					t1BaseTexRect.X = 0;
				// Team 2's base uses the same spin step and frame rule with its own fields, so the
				// two bases stay in step when both start together.
				t2BaseRot += .1f;
				t2BaseRot %= (float)(Math.PI*2);
				if (t2BaseTexRect.X < 420 && pictureCounter%30 == 0)
					t2BaseTexRect.X += 60;
				else
					t2BaseTexRect.X = 0;
				// Both bases rotate about (30,30), the middle of a 60-pixel frame, so they spin in
				// place at their positions. The base drawing shares the drawFlag1 gate with the
				// first flag further below.
				spriteBatch.Draw(t1BaseSprite, t1BasePosition,  new Rectangle(t1BaseTexRect.X, t1BaseTexRect.Y, t1BaseTexRect.Width, t1BaseTexRect.Height), Color.White, t1BaseRot, new Vector2(30,30), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(t2BaseSprite, t2BasePosition, new Rectangle(t2BaseTexRect.X, t2BaseTexRect.Y, t2BaseTexRect.Width, t2BaseTexRect.Height), Color.White, t2BaseRot, new Vector2(30,30), 1, SpriteEffects.None, 0);
			}

			//draw play area if in closing in mode
			if (gameType == 2)
			{
				// In gameType 2 the main play circle is drawn rotated about the centre of its
				// current source rectangle at full scale. Each team's circle follows the same form
				// with its own rotation.
				spriteBatch.Draw(mainCircTex, mainCirclePos, new Rectangle(circleTexRect.X, circleTexRect.Y, circleTexRect.Width, circleTexRect.Height), Color.White, mainCircleRot, new Vector2(circleTexRect.Width/2, circleTexRect.Height/2), 1, SpriteEffects.None, 0);
				// Team 1's circle, rotated by t1CircRot about its own frame centre.
				spriteBatch.Draw(t1CircTex, t1CirclePos, new Rectangle(t1CircTexRect.X, t1CircTexRect.Y, t1CircTexRect.Width, t1CircTexRect.Height), Color.White, t1CircRot, new Vector2(t1CircTexRect.Width/2, t1CircTexRect.Height/2), 1, SpriteEffects.None, 0);
				// Team 2's circle, rotated by t2CircRot about its own frame centre.
				spriteBatch.Draw(t2CircTex, t2CirclePos, new Rectangle(t2CircTexRect.X, t2CircTexRect.Y, t2CircTexRect.Width, t2CircTexRect.Height), Color.White, t2CircRot, new Vector2(t2CircTexRect.Width/2, t2CircTexRect.Height/2), 1, SpriteEffects.None, 0);

			}

			//draw the asteroids and their explosions
			foreach (AsteroidSmall a in asteroidSmall)
			{
				// Only live asteroids are drawn. Each carries its own sprite, rotation, centre
				// origin and scale, so the small, medium and big lists share one draw form.
				if(a.alive)
				{
					spriteBatch.Draw(a.sprite, a.position, null, Color.White, a.rotation, a.center, a.scale, SpriteEffects.None, 0);
				}
			}
			// Medium asteroids, drawn with the same fields as the small ones.
			foreach (AsteroidMedium a in asteroidMedium)
			{
				if(a.alive)
				{
					spriteBatch.Draw(a.sprite, a.position, null, Color.White, a.rotation, a.center, a.scale, SpriteEffects.None, 0);
				}
			}
			// Big asteroids, drawn with the same fields as the small ones.
			foreach (AsteroidBig a in asteroidBig)
			{
				if(a.alive)
				{
					spriteBatch.Draw(a.sprite, a.position, null, Color.White, a.rotation, a.center, a.scale, SpriteEffects.None, 0);
				}
			}
			// Explosion slots run to three times maxAsteroid. drawAsteroidExplosion,
			// asteroidExplosion, asteroidExplosionPosition and asteroidExplosionRect must each
			// hold at least that many entries, or the indexing throws.
			for (int j = 0; j < maxAsteroid*3; j++)
			{
				// A non-zero drawAsteroidExplosion entry marks a slot as playing. The frame comes
				// from asteroidExplosionRect, is centred on its own half size and is drawn at 90
				// percent of that explosion's scale.
				if (drawAsteroidExplosion[j] != 0)
				{
					spriteBatch.Draw(asteroidExplosion[j].sprite, asteroidExplosionPosition[j], new Rectangle(asteroidExplosionRect[j].X, asteroidExplosionRect[j].Y, asteroidExplosionRect[j].Width, asteroidExplosionRect[j].Height), Color.White, asteroidExplosion[j].rotation, new Vector2(asteroidExplosionRect[j].Width/2, asteroidExplosionRect[j].Height/2), asteroidExplosion[j].scale * 0.9f, SpriteEffects.None, 0);
				}
			}
			// Explosion debris reuses the rock particle type, with the same numeric alive value,
			// but is tinted red instead of white.
			foreach(RockParticles r in asteroidExplosionDebris)
			{
				if (r.alive != 0)
					spriteBatch.Draw (r.sprite, r.position, null, Color.Red, r.rotation, r.center, r.scale, SpriteEffects.None, 0);
			}

			//draws the mines
			foreach (Mines m in p1Mine)
			{
				// A live mine is drawn from its current animation frame, unrotated, with
				// layerDepth 1. The explosion is checked separately, so a mine no longer alive can
				// still show its blast.
				if (m.alive)
				{
					spriteBatch.Draw(m.sprite, m.position, new Rectangle(m.textureRect.X,m.textureRect.Y,m.textureRect.Width, m.textureRect.Height), Color.White, 0, new Vector2(m.textureRect.Width/2, m.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
				// drawExplosion is numeric; any non-zero value draws the blast frame at the mine's
				// position at 40 percent of the explosion scale.
				if (m.drawExplosion != 0)
				{
					spriteBatch.Draw(m.explosion.sprite, m.position, new Rectangle(m.explosionRect.X,m.explosionRect.Y,m.explosionRect.Width, m.explosionRect.Height), Color.White, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(m.explosionRect.Width/2, m.explosionRect.Height/2), m.explosion.scale*.4f, SpriteEffects.None, 0);
				}
			}
			// Player 2's mines repeat the player 1 rules with their own list.
			foreach (Mines m in p2Mine)
			{
				if (m.alive)
				{
					spriteBatch.Draw(m.sprite, m.position, new Rectangle(m.textureRect.X,m.textureRect.Y,m.textureRect.Width, m.textureRect.Height), Color.White, 0, new Vector2(m.textureRect.Width/2, m.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
				if (m.drawExplosion != 0)
				{
					spriteBatch.Draw(m.explosion.sprite, m.position, new Rectangle(m.explosionRect.X,m.explosionRect.Y,m.explosionRect.Width, m.explosionRect.Height), Color.White, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(m.explosionRect.Width/2, m.explosionRect.Height/2), m.explosion.scale*.4f, SpriteEffects.None, 0);
				}
			}
			// Player 3's mines repeat the player 1 rules with their own list.
			foreach (Mines m in p3Mine)
			{
				if (m.alive)
				{
					spriteBatch.Draw(m.sprite, m.position, new Rectangle(m.textureRect.X,m.textureRect.Y,m.textureRect.Width, m.textureRect.Height), Color.White, 0, new Vector2(m.textureRect.Width/2, m.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
				if (m.drawExplosion != 0)
				{
					spriteBatch.Draw(m.explosion.sprite, m.position, new Rectangle(m.explosionRect.X,m.explosionRect.Y,m.explosionRect.Width, m.explosionRect.Height), Color.White, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(m.explosionRect.Width/2, m.explosionRect.Height/2), m.explosion.scale*.4f, SpriteEffects.None, 0);
				}
			}
			// Player 4's mines repeat the player 1 rules with their own list.
			foreach (Mines m in p4Mine)
			{
				if (m.alive)
				{
					spriteBatch.Draw(m.sprite, m.position, new Rectangle(m.textureRect.X,m.textureRect.Y,m.textureRect.Width, m.textureRect.Height), Color.White, 0, new Vector2(m.textureRect.Width/2, m.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
				if (m.drawExplosion != 0)
				{
					spriteBatch.Draw(m.explosion.sprite, m.position, new Rectangle(m.explosionRect.X,m.explosionRect.Y,m.explosionRect.Width, m.explosionRect.Height), Color.White, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(m.explosionRect.Width/2, m.explosionRect.Height/2), m.explosion.scale*.4f, SpriteEffects.None, 0);
				}
			}

			//draws the picks ups
			if (MinePickUp.alive)
			{
				// The bottom ring's source X runs the strip in reverse against the top ring. A top
				// X of 0 gives 416 (32 × 13), and a top X of 64 gives 352, so the two rings
				// animate in opposite directions. The fixed 32×32 source assumes 32-pixel frames
				// in PickUpRingBottom.
				spriteBatch.Draw(MinePickUp.PickUpRingBottom, MinePickUp.position, new Rectangle(32*13-MinePickUp.textureRect.X, 0, 32, 32), Color.White, 0, MinePickUp.center,1,SpriteEffects.None, 1);
				// Drawing order is bottom ring, icon, then top ring, so the icon sits between the
				// two ring layers when the batch draws in call order.
				spriteBatch.Draw(MinePickUp.sprite, MinePickUp.position, null, Color.White, 0, MinePickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(MinePickUp.PickUpRingTop, MinePickUp.position, new Rectangle(MinePickUp.textureRect.X,MinePickUp.textureRect.Y,MinePickUp.textureRect.Width, MinePickUp.textureRect.Height), Color.White, 0, MinePickUp.center,1,SpriteEffects.None, 1);
			}
			// Each pickup is a single shared object, not a list, so at most one of each kind shows
			// at a time. All five use the same three-layer draw.
			if(RadialPickUp.alive)
			{
				spriteBatch.Draw(RadialPickUp.PickUpRingBottom, RadialPickUp.position, new Rectangle(32*13-RadialPickUp.textureRect.X, 0, 32, 32), Color.White, 0, RadialPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(RadialPickUp.sprite, RadialPickUp.position, null, Color.White, 0, RadialPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(RadialPickUp.PickUpRingTop, RadialPickUp.position, new Rectangle(RadialPickUp.textureRect.X,RadialPickUp.textureRect.Y,RadialPickUp.textureRect.Width, RadialPickUp.textureRect.Height), Color.White, 0, RadialPickUp.center,1,SpriteEffects.None, 1);
			}
			if (SpreadShotPickUp.alive)
			{
				spriteBatch.Draw(SpreadShotPickUp.PickUpRingBottom, SpreadShotPickUp.position, new Rectangle(32*13-SpreadShotPickUp.textureRect.X, 0, 32, 32), Color.White, 0, SpreadShotPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(SpreadShotPickUp.sprite, SpreadShotPickUp.position, null, Color.White, 0, SpreadShotPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(SpreadShotPickUp.PickUpRingTop, SpreadShotPickUp.position, new Rectangle(SpreadShotPickUp.textureRect.X,SpreadShotPickUp.textureRect.Y,SpreadShotPickUp.textureRect.Width, SpreadShotPickUp.textureRect.Height), Color.White, 0, SpreadShotPickUp.center,1,SpriteEffects.None, 1);
			}
			if (LightningPickUp.alive)
			{
				spriteBatch.Draw(LightningPickUp.PickUpRingBottom, LightningPickUp.position, new Rectangle(32*13-LightningPickUp.textureRect.X, 0, 32, 32), Color.White, 0, LightningPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(LightningPickUp.sprite, LightningPickUp.position, null, Color.White, 0, LightningPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(LightningPickUp.PickUpRingTop, LightningPickUp.position, new Rectangle(LightningPickUp.textureRect.X,LightningPickUp.textureRect.Y,LightningPickUp.textureRect.Width, LightningPickUp.textureRect.Height), Color.White, 0, LightningPickUp.center,1,SpriteEffects.None, 1);
			}
			if (DeathBulletPickUp.alive)
			{
				spriteBatch.Draw(DeathBulletPickUp.PickUpRingBottom, DeathBulletPickUp.position, new Rectangle(32*13-DeathBulletPickUp.textureRect.X, 0, 32, 32), Color.White, 0, DeathBulletPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(DeathBulletPickUp.sprite, DeathBulletPickUp.position, null, Color.White, 0, DeathBulletPickUp.center,1,SpriteEffects.None, 1);
				spriteBatch.Draw(DeathBulletPickUp.PickUpRingTop, DeathBulletPickUp.position, new Rectangle(DeathBulletPickUp.textureRect.X,DeathBulletPickUp.textureRect.Y,DeathBulletPickUp.textureRect.Width, DeathBulletPickUp.textureRect.Height), Color.White, 0, DeathBulletPickUp.center,1,SpriteEffects.None, 1);
			}

			//draws the trailers
			foreach (BGTrailers p in p1Trailer)
			{
				// Trail pieces are centred on their sprite and drawn unrotated at full scale with
				// layerDepth 0. Players 2 to 4 repeat this with their own lists.
				if (p.alive)
				spriteBatch.Draw(p.sprite, p.position, null, Color.White, 0, new Vector2(p.sprite.Width/2, p.sprite.Height/2), 1,SpriteEffects.None,0);
			}
			foreach (BGTrailers p in p2Trailer)
			{
				if (p.alive)
				spriteBatch.Draw(p.sprite, p.position, null, Color.White, 0, new Vector2(p.sprite.Width/2, p.sprite.Height/2), 1,SpriteEffects.None,0);
			}
			foreach (BGTrailers p in p3Trailer)
			{
				if (p.alive)
				spriteBatch.Draw(p.sprite, p.position, null, Color.White, 0, new Vector2(p.sprite.Width/2, p.sprite.Height/2), 1,SpriteEffects.None,0);
			}
			foreach (BGTrailers p in p4Trailer)
			{
				if (p.alive)
				spriteBatch.Draw(p.sprite, p.position, null, Color.White, 0, new Vector2(p.sprite.Width/2, p.sprite.Height/2), 1,SpriteEffects.None,0);
			}

			// draw minigun
			foreach (MinigunBullet p in p1Minigun)
			{
				// Every player's projectile lists below follow one pattern: a live projectile is
				// drawn whole, rotated about its own centre at full scale, with layerDepth 1.
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p2Minigun)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1,SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p3Minigun)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p4Minigun)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1,  SpriteEffects.None, 1);
				}
			}
			// draw secondary weapon
			foreach (Bullet p in p1Bullet)
			{
				// Secondary-weapon bullets use the same draw form as the minigun bullets, one list
				// per player.
				if (p.alive)
				{spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);}
			}
			foreach (Bullet p in p2Bullet)
			{
				if (p.alive)
				{spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);}
			}
			foreach (Bullet p in p3Bullet)
			{
				if (p.alive)
				{spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);}
			}
			foreach (Bullet p in p4Bullet)
			{
				if (p.alive)
				{spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);}
			}
			//draw biggun
			foreach (BiggunBullet p in p1Biggun)
			{
				// Biggun bullets, same form, one list per player.
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);
				}
			}
			foreach (BiggunBullet p in p2Biggun)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);
				}
			}
			foreach (BiggunBullet p in p3Biggun)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);
				}
			}
			foreach (BiggunBullet p in p4Biggun)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1,SpriteEffects.None, 1);
				}
			}
			//draw radial shots
			foreach (MinigunBullet p in p1Radial)
			{
				// Radial shots are stored as MinigunBullet objects and drawn exactly like minigun
				// fire.
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p2Radial)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p3Radial)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None,1);
				}
			}
			foreach (MinigunBullet p in p4Radial)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);
				}
			}
			//draw spread shots
			foreach (MinigunBullet p in p1SpreadShot)
			{
				// Spread shots also reuse MinigunBullet and its draw form.
				if (p.alive)
				{
					if (p.alive)spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p2SpreadShot)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None, 1);
				}
			}
			foreach (MinigunBullet p in p3SpreadShot)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center,1, SpriteEffects.None,1);
				}
			}
			foreach (MinigunBullet p in p4SpreadShot)
			{
				if (p.alive)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White,p.rotation, p.center, 1, SpriteEffects.None, 1);
				}

			}
			//draw death bullets
			foreach (Bullet p in p1DeathBullet)
			{
				if (p.alive)
				{
					// Death bullets are animated. The source rectangle selects the current frame,
					// and the origin uses half the frame width with the rectangle's Center.Y.
					// Rotation follows the bullet.
					spriteBatch.Draw(p.sprite, p.position, new Rectangle(p.textureRect.X,p.textureRect.Y,p.textureRect.Width, p.textureRect.Height), Color.White, p.rotation, new Vector2 (p.textureRect.Width/2, p.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
			}
			foreach (Bullet p in p2DeathBullet)
			{
				if (p.alive)
				{
					spriteBatch.Draw(p.sprite, p.position, new Rectangle(p.textureRect.X,p.textureRect.Y,p.textureRect.Width, p.textureRect.Height), Color.White, p.rotation, new Vector2 (p.textureRect.Width/2, p.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
			}
			foreach (Bullet p in p3DeathBullet)
			{
				if (p.alive)
				{
					spriteBatch.Draw(p.sprite, p.position, new Rectangle(p.textureRect.X,p.textureRect.Y,p.textureRect.Width, p.textureRect.Height), Color.White, p.rotation, new Vector2 (p.textureRect.Width/2, p.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
			}
			foreach (Bullet p in p4DeathBullet)
			{
				if (p.alive)
				{
					spriteBatch.Draw(p.sprite, p.position, new Rectangle(p.textureRect.X,p.textureRect.Y,p.textureRect.Width, p.textureRect.Height), Color.White, p.rotation, new Vector2 (p.textureRect.Width/2, p.textureRect.Center.Y), 1, SpriteEffects.None, 1);
				}
			}
			//draw enemy bullets and enemies if swarm or planet defence
			if (gameType == 4 || gameType == 8)
			{
				// Enemy bullets and aliens are drawn only in gameType 4 and 8. In other modes
				// these lists are ignored here, whatever they contain.
				foreach (EnemyBullet p in enemySwarmBullet)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White, p.rotation, p.center, 1,SpriteEffects.None,0);
				}
				foreach (EnemyBullet p in enemyWeakBullet)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White, p.rotation, p.center, 1,SpriteEffects.None,0);
				}
				foreach (EnemyBullet p in enemyMediumBullet)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White, p.rotation, p.center, 1,SpriteEffects.None,0);
				}
				foreach (EnemyBullet p in enemyStrongBullet)
				{
					if (p.alive)
					spriteBatch.Draw(p.sprite, p.position, null, Color.White, p.rotation, p.center,1, SpriteEffects.None,0);
				}

				foreach (AlienWeak e in alienSwarm)
					{if (e.alive){
						// A swarm alien is drawn only while its horizontal velocity is non-zero,
						// so one that is still or moving straight up or down is not shown. Its
						// rotation is its heading angle plus MathHelper.ToRadians(90), a quarter
						// turn.
						if (e.velocity.X != 0)
						spriteBatch.Draw(e.sprite, e.position, null, Color.White, (float)(e.angle + MathHelper.ToRadians(90)), new Vector2(e.sprite.Width/2, e.sprite.Height/2), 1,SpriteEffects.None, 0);
					}}
				foreach (AlienWeak a in alienWeak)
				{
					// Weak, medium and strong aliens draw their current animation frame, centred
					// on the frame and unrotated.
					if (a.alive)
					spriteBatch.Draw(a.sprite, a.position, new Rectangle(a.textureRect.X,a.textureRect.Y,a.textureRect.Width, a.textureRect.Height), Color.White, 0, new Vector2(a.textureRect.Width/2, a.textureRect.Height/2), 1,SpriteEffects.None, 0);
				}
				foreach (AlienMedium a in alienMedium)
				{
					if (a.alive)
					spriteBatch.Draw(a.sprite, a.position, new Rectangle(a.textureRect.X,a.textureRect.Y,a.textureRect.Width, a.textureRect.Height), Color.White, 0, new Vector2(a.textureRect.Width/2, a.textureRect.Height/2), 1,SpriteEffects.None, 0);
				}
				foreach (AlienStrong a in alienStrong)
				{
					if (a.alive)
					spriteBatch.Draw(a.sprite, a.position, new Rectangle(a.textureRect.X,a.textureRect.Y,a.textureRect.Width, a.textureRect.Height), Color.White, 0, new Vector2(a.textureRect.Width/2, a.textureRect.Height/2), 1,SpriteEffects.None, 0);
				}
			}

			//draws player lightning thrower
			if (p1LightningThrower.shooting && p1LightningThrower.fuel > 0 && p1LightningThrower.canShoot && player1.superWeapon == 3)
			{
				// The beam shows only while all four hold: firing, fuel above 0, allowed to shoot,
				// and superWeapon 3 selected. Its origin is the bottom centre of the frame, so the
				// sprite pivots at the ship end and extends away along its rotation.
				spriteBatch.Draw(p1LightningThrower.sprite,p1LightningThrower.position, new Rectangle(p1LightningThrower.textureRect.X, p1LightningThrower.textureRect.Y, p1LightningThrower.textureRect.Width, p1LightningThrower.textureRect.Height), Color.White, p1LightningThrower.rotation, new Vector2(p1LightningThrower.textureRect.Width/2, p1LightningThrower.textureRect.Height), 1, SpriteEffects.None, 1);
			}
			// Player 2's thrower, same four checks against its own thrower and player objects.
			if (p2LightningThrower.shooting && p2LightningThrower.fuel > 0 && p2LightningThrower.canShoot && player2.superWeapon == 3)
			{
				spriteBatch.Draw(p2LightningThrower.sprite,p2LightningThrower.position, new Rectangle(p2LightningThrower.textureRect.X, p2LightningThrower.textureRect.Y, p2LightningThrower.textureRect.Width, p2LightningThrower.textureRect.Height), Color.White, p2LightningThrower.rotation, new Vector2(p2LightningThrower.textureRect.Width/2, p2LightningThrower.textureRect.Height), 1, SpriteEffects.None, 1);
			}
			// Player 3's thrower, same four checks.
			if (p3LightningThrower.shooting && p3LightningThrower.fuel > 0 && p3LightningThrower.canShoot && player3.superWeapon == 3)
			{
				spriteBatch.Draw(p3LightningThrower.sprite,p3LightningThrower.position, new Rectangle(p3LightningThrower.textureRect.X, p3LightningThrower.textureRect.Y, p3LightningThrower.textureRect.Width, p3LightningThrower.textureRect.Height), Color.White, p3LightningThrower.rotation, new Vector2(p3LightningThrower.textureRect.Width/2, p3LightningThrower.textureRect.Height), 1, SpriteEffects.None, 1);
			}
			// Player 4's thrower, same four checks.
			if (p4LightningThrower.shooting && p4LightningThrower.fuel > 0 && p4LightningThrower.canShoot && player4.superWeapon == 3)
			{
				spriteBatch.Draw(p4LightningThrower.sprite,p4LightningThrower.position, new Rectangle(p4LightningThrower.textureRect.X, p4LightningThrower.textureRect.Y, p4LightningThrower.textureRect.Width, p4LightningThrower.textureRect.Height), Color.White, p4LightningThrower.rotation, new Vector2(p4LightningThrower.textureRect.Width/2, p4LightningThrower.textureRect.Height), 1, SpriteEffects.None, 1);
			}

			//draws the player ship and explosions
			if (player1.boostOn)
			{
				// With boost on, the flame is drawn at 1.5 scale, rotated with the ship, with its
				// origin Y set to boostRect.Y minus 9. It is drawn before the ship so the hull
				// paints over it.
				spriteBatch.Draw(p1Boost, p1position, new Rectangle(player1.boostRect.X, player1.boostRect.Y, player1.boostRect.Width, player1.boostRect.Height), Color.White, player1.rotation, new Vector2(player1.boostRect.Width/2,player1.boostRect.Y - 9), 1.5f, SpriteEffects.None, 0);
			}
			else if (gamePad1.Triggers.Left > .05f && newPlayer > 1)
			{
				// Without boost, a left trigger past 0.05 on a joined player shows a partial
				// flame. Its scale equals the trigger value, and its origin Y is boostRect.Y minus
				// 15.5 times that value. At a half press this gives scale 0.5 and boostRect.Y −
				// 7.75. The full-boost branch above does not check newPlayer.
				spriteBatch.Draw(p1Boost, p1position, new Rectangle(player1.boostRect.X, player1.boostRect.Y, player1.boostRect.Width, player1.boostRect.Height), Color.White, player1.rotation, new Vector2(player1.boostRect.Width/2,player1.boostRect.Y - 15.5f*gamePad1.Triggers.Left), gamePad1.Triggers.Left, SpriteEffects.None, 0);
			}
			// newPlayer must exceed a player's number for that ship to appear, so it runs one
			// ahead of the joined count: newPlayer 3 shows players 1 and 2 only.
			if (newPlayer > 1)
			{
				// Modes 0, 4, 5 and 8 use each player's own sprite. Every other mode picks a hull
				// from the team number: team 2 gets orange, and any other value purple.
				if (gameType == 0 || gameType == 4 || gameType == 5 || gameType == 8)
					spriteBatch.Draw(player1.sprite, p1position, null, Color.White, player1.rotation, player1.center,1, SpriteEffects.None, 0);
				else
				{
					if (p1Team == 2)
						spriteBatch.Draw(p1Orange, p1position, null, Color.White, player1.rotation, player1.center, 1, SpriteEffects.None, 0);
					else
						spriteBatch.Draw(p1Purple, p1position, null, Color.White, player1.rotation, player1.center, 1, SpriteEffects.None, 0);
				}
				// While almostDead, each live smoke puff is drawn from its own frame rectangle
				// with the origin at its top-left. The flame overlay follows at the ship position,
				// unrotated, about (20,20) at 1.3 scale.
				if (player1.almostDead)
				{
					foreach(Smoke s in player1.smokeDeath)
					{
						// The puff's alpha and extra scale both come from TextRect.X divided by
						// the texture width in integer arithmetic before being turned into a
						// colour and a float.
						if(s.alive)
						spriteBatch.Draw(s.texture, s.position, new Rectangle(s.TextRect.X, s.TextRect.Y, s.TextRect.Width, s.TextRect.Height), new Color(255,255,255, (255 - (s.TextRect.X/s.texture.Width)*100)), 0, new Vector2(0,0), 1.65f + (s.TextRect.X/s.texture.Width)*8, SpriteEffects.None, 0);
					}
					spriteBatch.Draw(player1.flame, p1position, new Rectangle(player1.flameTextRect.X, player1.flameTextRect.Y, player1.flameTextRect.Width, player1.flameTextRect.Height), Color.White, 0, new Vector2(20,20), 1.3f, SpriteEffects.None, 0);
				}
			}
			//death explosions
			if (p1DrawExplosion != 0)
			{
				// Player 1's death explosion is tinted green and drawn at its scale plus 0.7.
				// Players 2, 3 and 4 use blue, red and yellow and add 0.4.
				spriteBatch.Draw(explosion.sprite, explosion.position, new Rectangle(p1ExplosionRect.X,p1ExplosionRect.Y,p1ExplosionRect.Width, p1ExplosionRect.Height), Color.Green, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(p1ExplosionRect.Width/2, p1ExplosionRect.Height/2), explosion.scale + .7f, SpriteEffects.None, 0);
			}
			// Sparks carry their own colour and scale, unlike the white-tinted effects above, and
			// are drawn even when the ship itself is hidden.
			foreach (Sparks s in p1Spark)
			{if (s.alive)spriteBatch.Draw(s.sprite, s.position, null, s.color, 0, s.center, s.scale, SpriteEffects.None, 0);}

			//p2
			if (player2.boostOn)
			{
				// Player 2's boost mirrors player 1's, except that the trigger branch shifts the
				// origin by 17 times the trigger rather than 15.5.
				spriteBatch.Draw(p2Boost, p2position, new Rectangle(player2.boostRect.X, player2.boostRect.Y, player2.boostRect.Width, player2.boostRect.Height), Color.White, player2.rotation, new Vector2(player2.boostRect.Width/2,player2.boostRect.Y - 9), 1.5f, SpriteEffects.None, 0);
			}
			else if (gamePad2.Triggers.Left > .05f && newPlayer > 2)
			{
				spriteBatch.Draw(p2Boost, p2position, new Rectangle(player2.boostRect.X, player2.boostRect.Y, player2.boostRect.Width, player2.boostRect.Height), Color.White, player2.rotation, new Vector2(player2.boostRect.Width/2,player2.boostRect.Y - 17*gamePad2.Triggers.Left), gamePad2.Triggers.Left, SpriteEffects.None, 0);
			}
			// Player 2 needs newPlayer above 2; the hull choice, smoke and flame rules match
			// player 1's.
			if (newPlayer > 2)
			{
				if (gameType == 0 || gameType == 4 || gameType == 5 || gameType == 8)
					spriteBatch.Draw(player2.sprite, p2position, null, Color.White, player2.rotation, player2.center,1, SpriteEffects.None, 0);
				else
				{
					if (p2Team == 2)
						spriteBatch.Draw(p2Orange, p2position, null, Color.White, player2.rotation, player2.center, 1, SpriteEffects.None, 0);
					else
						spriteBatch.Draw(p2Purple, p2position, null, Color.White, player2.rotation, player2.center, 1, SpriteEffects.None, 0);
				}
				if (player2.almostDead)
				{
					foreach(Smoke s in player2.smokeDeath)
					{
						if(s.alive)
						spriteBatch.Draw(s.texture, s.position, new Rectangle(s.TextRect.X, s.TextRect.Y, s.TextRect.Width, s.TextRect.Height), new Color(255,255,255, (255 - (s.TextRect.X/s.texture.Width)*100)), 0, new Vector2(0,0), 1.65f + (s.TextRect.X/s.texture.Width)*8, SpriteEffects.None, 0);
					}
					spriteBatch.Draw(player2.flame, p2position, new Rectangle(player2.flameTextRect.X, player2.flameTextRect.Y, player2.flameTextRect.Width, player2.flameTextRect.Height), Color.White, 0, new Vector2(20,20), 1.3f, SpriteEffects.None, 0);
				}
			}
			if (p2DrawExplosion != 0)
			{
				// Player 2's death explosion is tinted blue.
				spriteBatch.Draw(explosion2.sprite, explosion2.position, new Rectangle(p2ExplosionRect.X,p2ExplosionRect.Y,p2ExplosionRect.Width, p2ExplosionRect.Height), Color.Blue, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(p2ExplosionRect.Width/2, p2ExplosionRect.Height/2), explosion2.scale + .4f, SpriteEffects.None, 0);
			}
			foreach (Sparks s in p2Spark)
			{if (s.alive)spriteBatch.Draw(s.sprite, s.position, null, s.color, 0, s.center, s.scale, SpriteEffects.None, 0);}

			//p3
			if (player3.boostOn)
			{
				spriteBatch.Draw(p3Boost, p3position, new Rectangle(player3.boostRect.X, player3.boostRect.Y, player3.boostRect.Width, player3.boostRect.Height), Color.White, player3.rotation, new Vector2(player3.boostRect.Width/2,player3.boostRect.Y - 9), 1.5f, SpriteEffects.None, 0);
			}
			else if (gamePad3.Triggers.Left > .05f && newPlayer > 3)
			{
				spriteBatch.Draw(p3Boost, p3position, new Rectangle(player3.boostRect.X, player3.boostRect.Y, player3.boostRect.Width, player3.boostRect.Height), Color.White, player3.rotation, new Vector2(player3.boostRect.Width/2,player3.boostRect.Y - 17*gamePad3.Triggers.Left), gamePad3.Triggers.Left, SpriteEffects.None, 0);
			}
			// Player 3 needs newPlayer above 3; same hull, smoke and flame rules.
			if (newPlayer > 3)
			{
				if (gameType == 0 || gameType == 4 || gameType == 5 || gameType == 8)
					spriteBatch.Draw(player3.sprite, p3position, null, Color.White, player3.rotation, player3.center,1, SpriteEffects.None, 0);
				else
				{
					if (p3Team == 2)	
						spriteBatch.Draw(p3Orange, p3position, null, Color.White, player3.rotation, player3.center, 1, SpriteEffects.None, 0);
					else
						spriteBatch.Draw(p3Purple, p3position, null, Color.White, player3.rotation, player3.center, 1, SpriteEffects.None, 0);
				}
				if (player3.almostDead)
				{
					foreach(Smoke s in player3.smokeDeath)
					{
						if(s.alive)
						spriteBatch.Draw(s.texture, s.position, new Rectangle(s.TextRect.X, s.TextRect.Y, s.TextRect.Width, s.TextRect.Height), new Color(255,255,255, (255 - (s.TextRect.X/s.texture.Width)*100)), 0, new Vector2(0,0), 1.65f + (s.TextRect.X/s.texture.Width)*8, SpriteEffects.None, 0);
					}
					spriteBatch.Draw(player3.flame, p3position, new Rectangle(player3.flameTextRect.X, player3.flameTextRect.Y, player3.flameTextRect.Width, player3.flameTextRect.Height), Color.White, 0, new Vector2(20,20), 1.3f, SpriteEffects.None, 0);
				}
			}
			if (p3DrawExplosion != 0)
			{
				// Player 3's death explosion is tinted red.
				spriteBatch.Draw(explosion3.sprite, explosion3.position, new Rectangle(p3ExplosionRect.X,p3ExplosionRect.Y,p3ExplosionRect.Width, p3ExplosionRect.Height), Color.Red, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(p3ExplosionRect.Width/2, p3ExplosionRect.Height/2), explosion3.scale + .4f, SpriteEffects.None, 0);
			}
			foreach (Sparks s in p3Spark)
			{if (s.alive)spriteBatch.Draw(s.sprite, s.position, null, s.color, 0, s.center, s.scale, SpriteEffects.None, 0);}

			//p4
			if (player4.boostOn)
			{
				spriteBatch.Draw(p4Boost, p4position, new Rectangle(player4.boostRect.X, player4.boostRect.Y, player4.boostRect.Width, player4.boostRect.Height), Color.White, player4.rotation, new Vector2(player4.boostRect.Width/2,player4.boostRect.Y - 9), 1.5f, SpriteEffects.None, 0);
			}
			else if (gamePad4.Triggers.Left > .05f && newPlayer > 4)
			{
				spriteBatch.Draw(p4Boost, p4position, new Rectangle(player4.boostRect.X, player4.boostRect.Y, player4.boostRect.Width, player4.boostRect.Height), Color.White, player4.rotation, new Vector2(player4.boostRect.Width/2,player4.boostRect.Y - 17*gamePad4.Triggers.Left), gamePad4.Triggers.Left, SpriteEffects.None, 0);
			}
			// Player 4 needs newPlayer above 4; same hull, smoke and flame rules.
			if (newPlayer > 4)
			{
				if (gameType == 0 || gameType == 4 || gameType == 5 || gameType == 8)
					spriteBatch.Draw(player4.sprite, p4position, null, Color.White, player4.rotation, player4.center,1, SpriteEffects.None, 0);
				else
				{
					if (p4Team == 2)
						spriteBatch.Draw(p4Orange, p4position, null, Color.White, player4.rotation, player4.center, 1, SpriteEffects.None, 0);
					else
						spriteBatch.Draw(p4Purple, p4position, null, Color.White, player4.rotation, player4.center, 1, SpriteEffects.None, 0);
				}
				if (player4.almostDead)
				{foreach(Smoke s in player4.smokeDeath)
					{
						if(s.alive)
						spriteBatch.Draw(s.texture, s.position, new Rectangle(s.TextRect.X, s.TextRect.Y, s.TextRect.Width, s.TextRect.Height), new Color(255,255,255, (255 - (s.TextRect.X/s.texture.Width)*100)), 0, new Vector2(0,0), 1.65f + (s.TextRect.X/s.texture.Width)*8, SpriteEffects.None, 0);
					}
					spriteBatch.Draw(player4.flame, p4position, new Rectangle(player4.flameTextRect.X, player4.flameTextRect.Y, player4.flameTextRect.Width, player4.flameTextRect.Height), Color.White, 0, new Vector2(20,20), 1.3f, SpriteEffects.None, 0);
				}
			}
			if (p4DrawExplosion != 0)
			{
				// Player 4's death explosion is tinted yellow.
				spriteBatch.Draw(explosion4.sprite, explosion4.position, new Rectangle(p4ExplosionRect.X,p4ExplosionRect.Y,p4ExplosionRect.Width, p4ExplosionRect.Height), Color.Yellow, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(p4ExplosionRect.Width/2, p4ExplosionRect.Height/2), explosion4.scale + .4f, SpriteEffects.None, 0);
			}
			foreach (Sparks s in p4Spark)
			{if (s.alive)spriteBatch.Draw(s.sprite, s.position, null, s.color, 0, s.center, s.scale, SpriteEffects.None, 0);}

			//draws alien death explosions if needed
			for (int i = 0; i < maxAlienSwarm; i++)
			{
				// drawSwarmExplosion is numeric per swarm slot; a non-zero value plays that
				// alien's explosion at 80 percent scale. The loop relies on maxAlienSwarm entries
				// in each of the three parallel collections.
				if (drawSwarmExplosion[i] != 0)
				{
					spriteBatch.Draw(alienSwarmExplosion[i].sprite, alienSwarmExplosion[i].position, new Rectangle(swarmExplosionRect[i].X,swarmExplosionRect[i].Y,swarmExplosionRect[i].Width, swarmExplosionRect[i].Height), Color.White, (int)rand.NextDouble()*2*(float)Math.PI, new Vector2(swarmExplosionRect[i].Width/2, swarmExplosionRect[i].Height/2), alienSwarmExplosion[i].scale*.8f, SpriteEffects.None, 0);
				}
			}
			// Alien sparks are kept in 45 groups indexed 0 to 44. A group is handed to
			// alienSparksDraw only when alienAllSparksDead(i) returns false.
			for (int i = 0; i < 45; i++)
			{
				if (!(alienAllSparksDead(i)))
				{
					alienSparksDraw(i);
				}
			}

			//Health bar stuff
			//p1
			if (newPlayer > 1)
			{
				int shield = player1.shieldPercent/4;
				int cash;
				// cash is the displayed value. In modes 4 and 8 the stored cash is divided by 5,
				// and elsewhere by 3, both in integer arithmetic. A stored 29 therefore shows 5 in
				// those two modes and 9 otherwise.
				if (gameType == 4 || gameType == 8)
					cash = cash1/5;
				else
					cash = cash1/3;
				Color CutColor = Color.Green;
				// The health bar colour comes from the health ratio in three bands. At 0.7 and
				// above it lerps yellow to green by the ratio itself, so 0.8 is 80 percent of the
				// way to green. From 0.3 it lerps orange to yellow by ratio × 0.75, so 0.5 gives
				// 0.375. Below 0.3 it lerps red to orange by half the ratio, so 0.2 gives 0.1.
				if ((float)player1.health/(float)player1.maxHealth >= .7)
				{
				CutColor = Color.Lerp(Color.Yellow, Color.Green, (float)player1.health/(float)player1.maxHealth);
				}
				else if ((float)player1.health/(float)player1.maxHealth >= .3)
				{
				CutColor = Color.Lerp(Color.Orange, Color.Yellow, ((float)(player1.health/(float)player1.maxHealth))*(3.0f/4.0f));
				}
				else
				{CutColor = Color.Lerp(Color.Red, Color.Orange, ((float)(player1.health/(float)player1.maxHealth))*(1f/2f));}
				// The fade alpha is the distance from a point 30 pixels right and down of the HUD
				// anchor to the ship, plus 30, capped at 255. A ship right on that point gives 30,
				// one 100 pixels away gives 130, and 225 or more gives 255. So the HUD turns
				// see-through when its own ship flies under it.
				int a = (int)Math.Sqrt((double)((p1HealthPos.X + 30 - p1position.X)*(p1HealthPos.X + 30 - p1position.X) + (p1HealthPos.Y + 30 - p1position.Y)*(p1HealthPos.Y + 30 - p1position.Y))) + 30;
				if (a>255)
					a=255;
				// The cut colour takes the same alpha, so the fill fades together with the frame
				// around it.
				CutColor.A = (byte)a;
				spriteBatch.Draw(player1.HealthBarBoundary, new Vector2(p1HealthPos.X + 30, p1HealthPos.Y - 2), null, new Color(255,255,255,a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				// The bar's origin is its bottom edge, and it is placed one bar height below the
				// boundary's top. Scaling Y by the health ratio therefore shrinks it toward the
				// bottom: at half health only the lower half is filled.
				spriteBatch.Draw(player1.HealthBar, new Vector2(p1HealthPos.X + 30, p1HealthPos.Y - 2 + player1.HealthBar.Height), null, CutColor, 0, new Vector2(0,player1.HealthBar.Height), new Vector2(1,(float)player1.health/(float)player1.maxHealth), SpriteEffects.None, 0);
				// The health label sits just under the bar and fades with it.
				spriteBatch.Draw(p1HealthText, new Vector2(p1HealthPos.X + 33, p1HealthPos.Y + player1.HealthBar.Height + 4), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				//energy bar
				spriteBatch.Draw(player1.EnergyBarBoundary, new Vector2(p1HealthPos.X - 10, p1HealthPos.Y - 2), null, new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				// The energy bar uses the same bottom-anchored scaling with shieldPercent over
				// maxShieldPercent, in player 1's green. Players 2, 3 and 4 use blue, red and
				// yellow, matching their explosion tints.
				spriteBatch.Draw(player1.EnergyBar, new Vector2(p1HealthPos.X - 10, p1HealthPos.Y - 2 + player1.EnergyBar.Height), null, new Color((byte)(60), (byte)(200), (byte)(0), (byte)a), 0, new Vector2(0,player1.EnergyBar.Height), new Vector2(1,(float)player1.shieldPercent/(float)maxShieldPercent), SpriteEffects.None, 0);
				// The bolt icon is placed just under the energy frame at 90 percent size.
				spriteBatch.Draw(player1.EnergyBoltTexture, new Vector2(p1HealthPos.X - 13, p1HealthPos.Y + player1.EnergyBarBoundary.Height), null, new Color((byte)255,(byte)255,(byte)255,(byte)a), 0, new Vector2(0,0), .9f, SpriteEffects.None, 0);

				// The cash label, score, cash figure and name sit at fixed offsets right of the
				// anchor, all sharing the fade alpha so the whole panel clears together.
				spriteBatch.Draw(p1CashText, new Vector2(p1HealthPos.X + 60, p1HealthPos.Y + 35), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, score1.ToString(), new Vector2(p1HealthPos.X + 75, p1HealthPos.Y + 60), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, cash.ToString(), new Vector2(p1HealthPos.X + 80, p1HealthPos.Y + 30), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));

				spriteBatch.DrawString(font, player1.name, new Vector2(p1HealthPos.X + 70, p1HealthPos.Y), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
			}

			//p2
			if (newPlayer > 2)
			{
				// Player 2's panel uses the same layout, divisors, colour bands and fading as
				// player 1, driven by player 2's fields and anchor.
				int shield = player2.shieldPercent/4;
				int cash;
				if (gameType == 4 || gameType == 8)
					cash = cash2/5;
				else
					cash = cash2/3;
				Color CutColor = Color.Green;
				if ((float)player2.health/(float)player2.maxHealth >= .7)
				{
					CutColor = Color.Lerp(Color.Yellow, Color.Green, (float)player2.health/(float)player2.maxHealth);
				}
				else if ((float)player2.health/(float)player2.maxHealth >= .3)
				{
					CutColor = Color.Lerp(Color.Orange, Color.Yellow, ((float)(player2.health/(float)player2.maxHealth))*(3.0f/4.0f));
				}
				else
				{CutColor = Color.Lerp(Color.Red, Color.Orange, ((float)(player2.health/(float)player2.maxHealth))*(1f/2f));}
				int a = (int)Math.Sqrt((double)((p2HealthPos.X + 30 - p2position.X)*(p2HealthPos.X + 30 - p2position.X) + (p2HealthPos.Y + 30 - p2position.Y)*(p2HealthPos.Y + 30 - p2position.Y))) + 30;
				if (a>255)
					a=255;
				CutColor.A = (byte)a;
				spriteBatch.Draw(player2.HealthBarBoundary, new Vector2(p2HealthPos.X + 30, p2HealthPos.Y - 2), null, new Color(255,255,255,a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(player2.HealthBar, new Vector2(p2HealthPos.X + 30, p2HealthPos.Y - 2 + player2.HealthBar.Height), null, CutColor, 0, new Vector2(0,player2.HealthBar.Height), new Vector2(1,(float)player2.health/(float)player2.maxHealth), SpriteEffects.None, 0);
				spriteBatch.Draw(p2HealthText, new Vector2(p2HealthPos.X + 33, p2HealthPos.Y + player2.HealthBar.Height + 4), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				//energy bar
				spriteBatch.Draw(player2.EnergyBarBoundary, new Vector2(p2HealthPos.X - 10, p2HealthPos.Y - 2), null, new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(player2.EnergyBar, new Vector2(p2HealthPos.X - 10, p2HealthPos.Y - 2 + player2.EnergyBar.Height), null, new Color((byte)(0), (byte)(0), (byte)(200), (byte)a), 0, new Vector2(0,player2.EnergyBar.Height), new Vector2(1,(float)player2.shieldPercent/(float)maxShieldPercent), SpriteEffects.None, 0);
				spriteBatch.Draw(player2.EnergyBoltTexture, new Vector2(p2HealthPos.X - 13, p2HealthPos.Y + player2.EnergyBarBoundary.Height), null, new Color((byte)255,(byte)255,(byte)255,(byte)a), 0, new Vector2(0,0), .9f, SpriteEffects.None, 0);
				spriteBatch.Draw(p2CashText, new Vector2(p2HealthPos.X + 60, p2HealthPos.Y + 35), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, score2.ToString(), new Vector2(p2HealthPos.X + 75, p2HealthPos.Y + 60), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, cash.ToString(), new Vector2(p2HealthPos.X + 80, p2HealthPos.Y + 30), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
				spriteBatch.DrawString(font, player2.name, new Vector2(p2HealthPos.X + 70, p2HealthPos.Y), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
			}

			//p3
			if (newPlayer > 3)
			{
				// Player 3's panel, same layout and rules with player 3's fields.
				int shield = player3.shieldPercent/4;
				int cash;
				if (gameType == 4 || gameType == 8)
					cash = cash3/5;
				else
					cash = cash3/3;
				Color CutColor = Color.Green;
				if ((float)player3.health/(float)player3.maxHealth >= .7)
				{
					CutColor = Color.Lerp(Color.Yellow, Color.Green, (float)player3.health/(float)player3.maxHealth);
				}
				else if ((float)player3.health/(float)player3.maxHealth >= .3)
				{
					CutColor = Color.Lerp(Color.Orange, Color.Yellow, ((float)(player3.health/(float)player3.maxHealth))*(3.0f/4.0f));
				}
				else
				{CutColor = Color.Lerp(Color.Red, Color.Orange, ((float)(player3.health/(float)player3.maxHealth))*(1f/2f));}
				int a = (int)Math.Sqrt((double)((p3HealthPos.X + 30 - p3position.X)*(p3HealthPos.X + 30 - p3position.X) + (p3HealthPos.Y + 30 - p3position.Y)*(p3HealthPos.Y + 30 - p3position.Y))) + 30;
				if (a>255)
					a=255;
				CutColor.A = (byte)a;
				spriteBatch.Draw(player3.HealthBarBoundary, new Vector2(p3HealthPos.X + 30, p3HealthPos.Y - 2), null, new Color(255,255,255,a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(player3.HealthBar, new Vector2(p3HealthPos.X + 30, p3HealthPos.Y - 2 + player3.HealthBar.Height), null, CutColor, 0, new Vector2(0,player3.HealthBar.Height), new Vector2(1,(float)player3.health/(float)player3.maxHealth), SpriteEffects.None, 0);
				spriteBatch.Draw(p3HealthText, new Vector2(p3HealthPos.X + 33, p3HealthPos.Y + player3.HealthBar.Height + 4), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				//energy bar
				spriteBatch.Draw(player3.EnergyBarBoundary, new Vector2(p3HealthPos.X - 10, p3HealthPos.Y - 2), null, new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(player3.EnergyBar, new Vector2(p3HealthPos.X - 10, p3HealthPos.Y - 2 + player3.EnergyBar.Height), null, new Color((byte)(200), (byte)(0), (byte)(0), (byte)a), 0, new Vector2(0,player3.EnergyBar.Height), new Vector2(1,(float)player3.shieldPercent/(float)maxShieldPercent), SpriteEffects.None, 0);
				spriteBatch.Draw(player3.EnergyBoltTexture, new Vector2(p3HealthPos.X - 13, p3HealthPos.Y + player3.EnergyBarBoundary.Height), null, new Color((byte)255,(byte)255,(byte)255,(byte)a), 0, new Vector2(0,0), .9f, SpriteEffects.None, 0);
				spriteBatch.Draw(p3CashText, new Vector2(p3HealthPos.X + 60, p3HealthPos.Y + 35), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, score3.ToString(), new Vector2(p3HealthPos.X + 75, p3HealthPos.Y + 60), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, cash.ToString(), new Vector2(p3HealthPos.X + 80, p3HealthPos.Y + 30), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
				spriteBatch.DrawString(font, player3.name, new Vector2(p3HealthPos.X + 70, p3HealthPos.Y), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
			}

			//p4
			if (newPlayer > 4)
			{
				// Player 4's panel, same layout and rules with player 4's fields.
				int shield = player4.shieldPercent/4;
				int cash;
				if (gameType == 4 || gameType == 8)
					cash = cash4/5;
				else
					cash = cash4/3;
				Color CutColor = Color.Green;

				if ((float)player4.health/(float)player4.maxHealth >= .7)
				{
					CutColor = Color.Lerp(Color.Yellow, Color.Green, (float)player4.health/(float)player4.maxHealth);
				}
				else if ((float)player4.health/(float)player4.maxHealth >= .3)
				{
					CutColor = Color.Lerp(Color.Orange, Color.Yellow, ((float)(player4.health/(float)player4.maxHealth))*(3.0f/4.0f));
				}
				else
				{
					CutColor = Color.Lerp(Color.Red, Color.Orange, ((float)(player4.health/(float)player4.maxHealth))*(1f/2f));
				}
				int a = (int)Math.Sqrt((double)((p4HealthPos.X + 30 - p4position.X)*(p4HealthPos.X + 30 - p4position.X) + (p4HealthPos.Y + 30 - p4position.Y)*(p4HealthPos.Y + 30 - p4position.Y))) + 30;
				if (a>255)
					a=255;
				CutColor.A = (byte)a;
				spriteBatch.Draw(player4.HealthBarBoundary, new Vector2(p4HealthPos.X + 30, p4HealthPos.Y - 2), null, new Color(255,255,255,a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(player4.HealthBar, new Vector2(p4HealthPos.X + 30, p4HealthPos.Y - 2 + player4.HealthBar.Height), null, CutColor, 0, new Vector2(0,player4.HealthBar.Height), new Vector2(1,(float)player4.health/(float)player4.maxHealth), SpriteEffects.None, 0);
				spriteBatch.Draw(p4HealthText, new Vector2(p4HealthPos.X + 33, p4HealthPos.Y + player4.HealthBar.Height + 4), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				//energy bar
				spriteBatch.Draw(player4.EnergyBarBoundary, new Vector2(p4HealthPos.X - 10, p4HealthPos.Y - 2), null, new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a), 0, new Vector2(0,0), 1, SpriteEffects.None, 0);
				spriteBatch.Draw(player4.EnergyBar, new Vector2(p4HealthPos.X - 10, p4HealthPos.Y - 2 + player4.EnergyBar.Height), null, new Color((byte)(200), (byte)(200), (byte)(0), (byte)a), 0, new Vector2(0,player4.EnergyBar.Height), new Vector2(1,(float)player4.shieldPercent/(float)maxShieldPercent), SpriteEffects.None, 0);
				spriteBatch.Draw(player4.EnergyBoltTexture, new Vector2(p4HealthPos.X - 13, p4HealthPos.Y + player4.EnergyBarBoundary.Height), null, new Color((byte)255,(byte)255,(byte)255,(byte)a), 0, new Vector2(0,0), .9f, SpriteEffects.None, 0);
				spriteBatch.Draw(p4CashText, new Vector2(p4HealthPos.X + 60, p4HealthPos.Y + 35), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, score4.ToString(), new Vector2(p4HealthPos.X + 75, p4HealthPos.Y + 60), new Color((byte)255,(byte)255,(byte)255,(byte)a));
				spriteBatch.DrawString(font, cash.ToString(), new Vector2(p4HealthPos.X + 80, p4HealthPos.Y + 30), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
				spriteBatch.DrawString(font, player4.name, new Vector2(p4HealthPos.X + 70, p4HealthPos.Y), new Color((byte)(0x90), (byte)(0xEE), (byte)(0x90), (byte)a));
			}

			//Upgrade estimate
			if (p1UpgradeArmor != 0)
			{
				// Upgrade text is shown for as many calls as p1UpgradeArmor holds, counting down
				// by one each call. Players 1 and 3 place it 130 pixels below their anchor.
				spriteBatch.DrawString(font, p1UpgradeString, new Vector2(p1HealthPos.X, p1HealthPos.Y + 130), Color.White);
				p1UpgradeArmor--;
			}
			if (p2UpgradeArmor != 0)
			{
				// Players 2 and 4 place the same text 60 pixels above their anchor instead, with
				// the same countdown.
				spriteBatch.DrawString(font, p2UpgradeString, new Vector2(p2HealthPos.X, p2HealthPos.Y - 60), Color.White);
				p2UpgradeArmor--;
			}
			if (p3UpgradeArmor != 0)
			{
				spriteBatch.DrawString(font, p3UpgradeString, new Vector2(p3HealthPos.X, p3HealthPos.Y + 130), Color.White);
				p3UpgradeArmor--;
			}
			if (p4UpgradeArmor != 0)
			{
				spriteBatch.DrawString(font, p4UpgradeString, new Vector2(p4HealthPos.X, p4HealthPos.Y - 60), Color.White);
				p4UpgradeArmor--;
			}


			//draw score for other modes
			if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
			{
				// Team modes 1, 2, 3, 6 and 7 show both team scores near the top of the title-safe
				// area, 430 pixels right of its edge and 15 down.
				spriteBatch.DrawString(scoreFont2, "Team1: " + team1Score + "   Team2: " + team2Score, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 430, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 15), Color.White);
				if (gameType == 2)
				{
					//draw cargo in closing in mode
					if (newPlayer > 1)
					{
						// In gameType 2 each joined player's cargo count is written 30 pixels
						// below their ship position.
						spriteBatch.DrawString(scoreFont2, p1Cargo.ToString(), new Vector2(p1position.X, p1position.Y + 30), Color.White);
					}
					if (newPlayer > 2)
					{
						spriteBatch.DrawString(scoreFont2, p2Cargo.ToString(), new Vector2(p2position.X, p2position.Y + 30), Color.White);
					}
					if (newPlayer > 3)
					{
						spriteBatch.DrawString(scoreFont2, p3Cargo.ToString(), new Vector2(p3position.X, p3position.Y + 30), Color.White);
					}
					if (newPlayer > 4)
					{
						spriteBatch.DrawString(scoreFont2, p4Cargo.ToString(), new Vector2(p4position.X, p4position.Y + 30), Color.White);
					}
					// Keyboard players are keyed by keyBoardJoined: 1 shows player 5's cargo and 2
					// shows player 6's, so only one of them is written in a frame.
					if (keyBoardJoined == 1)
					{
						spriteBatch.DrawString(scoreFont2, p5Cargo.ToString(), new Vector2(p5position.X, p5position.Y + 30), Color.White);
					}
					if (keyBoardJoined == 2)
					{
						spriteBatch.DrawString(scoreFont2, p6Cargo.ToString(), new Vector2(p6position.X, p6position.Y + 30), Color.White);
					}
				}
			}
			else if (gameType == 4 || gameType == 8)
			{
				// Modes 4 and 8 show score, level and lives on one line, starting 135 pixels left
				// of the safe area's horizontal middle.
				spriteBatch.DrawString(scoreFont2, "Score: " + team1Score + "   Level: " + level + "   Lives Left: " + livesLeft, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width/2 - 135, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 15), Color.White);
			}

			//draw the shields if needed
			if (p1ShieldOn)
			{
				// Shields are drawn after the HUD, centred on the ship and unrotated, so they
				// cover the hull and its effects.
				spriteBatch.Draw(p1Shield, p1position, null, Color.White, 0, new Vector2(p1Shield.Width/2, p1Shield.Height/2), 1, SpriteEffects.None, 0);
			}

			if (p2ShieldOn)
			{
				spriteBatch.Draw(p2Shield, p2position, null, Color.White, 0, new Vector2(p2Shield.Width/2, p2Shield.Height/2), 1, SpriteEffects.None, 0);
			}

			if (p3ShieldOn)
			{
				spriteBatch.Draw(p3Shield, p3position, null, Color.White, 0, new Vector2(p3Shield.Width/2, p3Shield.Height/2), 1, SpriteEffects.None, 0);
			}

			if (p4ShieldOn)
			{
				spriteBatch.Draw(p4Shield, p4position, null, Color.White, 0, new Vector2(p4Shield.Width/2, p4Shield.Height/2), 1, SpriteEffects.None, 0);
			}

			//draw star if needed
			if (drawStar)
			{
				// The star frame is centred on starPosition. Its sparks are drawn white at half
				// size, not with their own colour.
				spriteBatch.Draw(star, starPosition, new Rectangle(starRect.X,starRect.Y,starRect.Width, starRect.Height), Color.White, 0, new Vector2(starRect.Width/2, starRect.Height/2), 1, SpriteEffects.None, 0);
				foreach (Sparks s in starSpark)
				{
					if (s.alive)
						spriteBatch.Draw(s.sprite, s.position, null, Color.White, 0, new Vector2(s.sprite.Width/2, s.sprite.Height/2), .5f, SpriteEffects.None, 0);
				}
			}

			//drawing all the flags
			if (drawFlag1)
			{
				// In gameType 3 the first flag slot changes its look with t1FlagCarrier. A value
				// of 10 draws team 1's flag with its sparks, 20 draws team 2's flag texture, and
				// any other value draws the star texture.
				if (gameType == 3)
				{
					if (t1FlagCarrier == 10)
					{
					spriteBatch.Draw(t1Flag, t1FlagPosition, new Rectangle(t1FlagTexRect.X,t1FlagTexRect.Y,t1FlagTexRect.Width, t1FlagTexRect.Height), Color.White, .4f, new Vector2(150, 150), 1, SpriteEffects.None, 0);
					foreach (Sparks s in t1FlagSpark)
					{
						spriteBatch.Draw(s.sprite, s.position, null, Color.White, 0, s.center, 1, SpriteEffects.None, 0);
					}
					}
					else if (t1FlagCarrier == 20)
					{
						// This branch uses team 2's flag and spark sprites but keeps team 1's flag
						// position and spark positions.
						spriteBatch.Draw(t2Flag,t1FlagPosition, new Rectangle(t1FlagTexRect.X,t1FlagTexRect.Y,t1FlagTexRect.Width, t1FlagTexRect.Height), Color.White, .4f, new Vector2(150, 150), 1, SpriteEffects.None, 0);
						// Indexing runs to maxStarSparks, so t1FlagSpark, t2FlagSpark and
						// starSpark must each hold that many entries.
						for (int i = 0; i < maxStarSparks; i++)
						{
							spriteBatch.Draw(t2FlagSpark[i].sprite, t1FlagSpark[i].position, null , Color.White, 0, t2FlagSpark[i].center, 1, SpriteEffects.None, 0);
						}
					}
					else
					{
						// The star source takes twice the flag rectangle's X and Y with a fixed
						// 600×600 size, centred through (300,300). A flag frame at (300,0)
						// therefore picks the star region at (600,0).
						spriteBatch.Draw(star, t1FlagPosition, new Rectangle(t1FlagTexRect.X * 2,t1FlagTexRect.Y * 2,600, 600), Color.White, .4f, new Vector2(300, 300), 1, SpriteEffects.None, 0);
						for (int i = 0; i < maxStarSparks; i++)
						{
							spriteBatch.Draw(starSpark[i].sprite, t1FlagSpark[i].position, null , Color.White, 0, starSpark[i].center, .5f, SpriteEffects.None, 0);
						}
					}
				}
				else
				{
					// Outside gameType 3 the first slot always shows team 1's flag and sparks,
					// tilted 0.4 radian about (150,150).
					spriteBatch.Draw(t1Flag, t1FlagPosition, new Rectangle(t1FlagTexRect.X,t1FlagTexRect.Y,t1FlagTexRect.Width, t1FlagTexRect.Height), Color.White, .4f, new Vector2(150, 150), 1, SpriteEffects.None, 0);
				foreach (Sparks s in t1FlagSpark)
				{
					spriteBatch.Draw(s.sprite, s.position, null, Color.White, 0, s.center, 1, SpriteEffects.None, 0);
				}
				}
			}

			if (drawFlag2)
			{
				// The second flag is drawn unrotated, unlike the first, which is tilted by 0.4.
				spriteBatch.Draw(t2Flag, t2FlagPosition, new Rectangle(t2FlagTexRect.X,t2FlagTexRect.Y,t2FlagTexRect.Width, t2FlagTexRect.Height), Color.White, 0, new Vector2(150, 150), 1, SpriteEffects.None, 0);
				foreach (Sparks s in t2FlagSpark)
				{
					spriteBatch.Draw(s.sprite, s.position, null, Color.White, 0, s.center, 1, SpriteEffects.None, 0);
				}
			}

			//draw game over screen
			if (gameOver)
			{
				// A negative livesLeft is reset to 0 inside the draw pass, which changes the
				// stored value, not only what is shown.
				if (livesLeft < 0)
					livesLeft = 0;
				// The haze texture is drawn at the origin over everything drawn so far, and the
				// result text goes on top of it.
				spriteBatch.Draw(gameHaze, new Vector2(0,0), Color.White);
				if (gameType == 0 || gameType == 5)
				{
					// In free-for-all modes 0 and 5 the winner is the first player whose score
					// equals scoreLimit exactly, checked from player 1 to 6. If no score matches,
					// only the haze appears.
					if (score1 == scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, player1.name + " Wins!", topSSscores, Color.Yellow);
					}
					else if (score2 == scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, player2.name + " Wins!", topSSscores, Color.Yellow);
					}
					else if (score3 == scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, player3.name + " Wins!", topSSscores, Color.Yellow);
					}
					else if (score4 == scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, player4.name + " Wins!", topSSscores, Color.Yellow);
					}
					else if (score5 == scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, "Player5 Wins!", topSSscores, Color.Yellow);
					}
					else if (score6 == scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, "Player6 Wins!", topSSscores, Color.Yellow);
					}
				}
				else if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
				{
					// Team modes test at or above the limit, checking team 1 first, so team 1's
					// text wins if both qualify.
					if (team1Score >= scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, "Team1 Wins!", topSSscores, Color.Yellow);
					}
					else if (team2Score >= scoreLimit)
					{
						spriteBatch.DrawString(FinalScoreFont, "Team2 Wins!", topSSscores, Color.Yellow);
					}
				}
				else if (gameType == 4 || gameType == 8)
				{
					// Modes 4 and 8 show only the shared final score.
					spriteBatch.DrawString(FinalScoreFont, "Final Score: " + team1Score, topSSscores, Color.Yellow);
				}
			}

			//draw timers over people in hill control mode
			if (gameType == 3 || gameType == 7)
			{
				if (p1CaptureTime != 70)
				{
					// A capture timer of exactly 70 hides the number; otherwise (t + 70) / 70 is
					// shown in integers. So 0..69 shows 1 and 71..139 shows 2. The text scale is t
					// % 70 / 7 + 1, also integer, so t = 35 draws at 6 and t = 69 at 10.
					spriteBatch.DrawString(scoreFont2, ((p1CaptureTime + 70)/70).ToString(), p1position, Color.LightGreen, 0, new Vector2(0,0), p1CaptureTime%70/7 + 1, SpriteEffects.None, 0);
				}
				if (p2CaptureTime != 70)
				{
					spriteBatch.DrawString(scoreFont2, ((p2CaptureTime + 70)/70).ToString(), p2position, Color.RoyalBlue, 0, new Vector2(0,0), p2CaptureTime%70/7 + 1, SpriteEffects.None, 0);
				}
				if (p3CaptureTime != 70)
				{
					spriteBatch.DrawString(scoreFont2, ((p3CaptureTime + 70)/70).ToString(), p3position, Color.Firebrick, 0, new Vector2(0,0), p3CaptureTime%70/7 + 1, SpriteEffects.None, 0);
				}
				if (p4CaptureTime != 70)
				{
					spriteBatch.DrawString(scoreFont2, ((p4CaptureTime + 70)/70).ToString(), p4position, Color.Yellow, 0, new Vector2(0,0), p4CaptureTime%70/7 + 1, SpriteEffects.None, 0);
				}
				// Player 5's timer follows the same rules in pink, and player 6's in purple.
				if (p5CaptureTime != 70)
				{
					spriteBatch.DrawString(scoreFont2, ((p5CaptureTime + 70)/70).ToString(), p5position, Color.Pink, 0, new Vector2(0,0), p5CaptureTime%70/7 + 1, SpriteEffects.None, 0);
				}
				if (p6CaptureTime != 70)
				{
					spriteBatch.DrawString(scoreFont2, ((p6CaptureTime + 70)/70).ToString(), p6position, Color.Purple, 0, new Vector2(0,0), p6CaptureTime%70/7 + 1, SpriteEffects.None, 0);
				}
			}

			//draw the level transition and timer
			if (levelTransition > 0)
			{
				// The banner colour flips between black and white on each call where
				// levelTransition is a multiple of 20. If the counter drops by one per frame, that
				// gives one flash every 20 frames.
				if (levelTransition % 20 == 0)
				{
					if (levelTransitionColor == Color.Black)
						levelTransitionColor = Color.White;
					else
						levelTransitionColor = Color.Black;
				}
				// The level banner is drawn 20 pixels above topSSscores in the current flash
				// colour.
				spriteBatch.DrawString(LevelFont, "Level " + level, new Vector2(topSSscores.X, topSSscores.Y - 20), levelTransitionColor);
			}
			// Once the transition ends, modes 4 and 8 show the level with the start countdown
			// below it, truncated to a whole number, so 2.7 shows 2.
			if (levelTransition == 0 && alienStartTimer > 0 && (gameType == 4 || gameType == 8))
			{
				spriteBatch.DrawString(LevelFont, "Level " + level + "\n   " + ((int)alienStartTimer).ToString(), new Vector2(topSSscores.X - 40, topSSscores.Y + 50), Color.Yellow);
			}
			//draw the life added
			if (lifeAddedDraw > 0)
			{
				// Life Added flashes yellow and black under the same multiple-of-20 rule, 50
				// pixels below topSSscores.
				if (lifeAddedDraw % 20 == 0)
				{
					if (lifeAddedColor == Color.Black)
						lifeAddedColor = Color.Yellow;
					else
						lifeAddedColor = Color.Black;
				}
				spriteBatch.DrawString(LevelFont, "Life Added!", new Vector2(topSSscores.X, topSSscores.Y + 50), lifeAddedColor);
			}
			//draw the planet repaired stuff
			if (planetHealedDraw > 0)
			{
				// Planet Repaired flashes green and black the same way, 120 pixels below
				// topSSscores, below the life banner's spot.
				if (planetHealedDraw % 20 == 0)
				{
					if (planetHealedColor == Color.Black)
						planetHealedColor = Color.Green;
					else
						planetHealedColor = Color.Black;
				}
				spriteBatch.DrawString(LevelFont, "Planet Repaired!", new Vector2(topSSscores.X, topSSscores.Y + 120), planetHealedColor);
			}
		}
	}
}
