using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    /// <summary>
    /// Alien bullet; 75 ticks of life, the longest of the bullet types.
    /// </summary>
    class EnemyBullet
    {
        public int life = 75; //how long this object should live. (counts down) 
        public int timeLeft = 75; //time left to live for fading purposes
        /// <summary>
        /// Starts at -100, -100 so an unused bullet sits off screen.
        /// </summary>
        public Vector2 position = new Vector2(-100, -100);
        public Vector2 velocity = new Vector2(0, 0); //Speed and Direction
        /// <summary>
        /// The speed fields go with alien tier, and a stronger shooter has a slower bullet: 10, 8,
        /// 6.
        /// </summary>
        public int weakSpeed = 10;
        public int mediumSpeed = 8;
        public int strongSpeed = 6;
        public float rotation;
        public Texture2D sprite;
        public Vector2 center;
        public bool alive = false;
		public Rectangle rectangle;
		/// <summary>
		/// reloaded, reloadTime of 70 and toReloaded make up the firing cooldown.
		/// </summary>
		public bool reloaded = true;
		public int reloadTime = 70;
		public int toReloaded = 1;

        public EnemyBullet(Texture2D loadedTexture)
        {
            rotation = 0;
            sprite = loadedTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
