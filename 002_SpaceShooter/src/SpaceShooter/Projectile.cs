using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceShooter
{
    /// <summary>
    /// Projectile class to handle all in-game ammunition
    /// </summary>
    class Projectile
    {
        public Texture2D sprite;
        public Vector2 center;
        public Vector2 position;
        /// <summary>
        /// Size and forward speed are per-instance fields, so changing one projectile does not
        /// change others.
        /// </summary>
        public Vector2 blueProjectileSize = new Vector2(10, 10);
        public Vector2 velocity = new Vector2(0, 0);

        //forward velocities of differently powered projectiles
        public int forwardVelocityOfBlueProjectile = 650;

        //states of projectile
        public bool isDead;

        public Projectile(Texture2D loadedSprite)
        {
            sprite = loadedSprite;

            isDead = false;

            // Center is half the sprite size with integer division, so an 11-pixel sprite gives 5,
            // not 5.5.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
