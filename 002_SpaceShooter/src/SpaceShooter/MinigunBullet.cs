using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    /// <summary>
    /// Player minigun bullet; 35 ticks of life and a reload time of 40.
    /// </summary>
    class MinigunBullet
    {
        public int life = 35; //how long this object should live. (counts down) 
        public int timeLeft = 35; //time left to live for fading purposes
        public Vector2 velocity = new Vector2(0, 0); //Speed and Direction
        public Vector2 position;
        public float rotation;
        public Texture2D sprite;
        public Vector2 center;
        public bool alive = false;
		/// <summary>
		/// reloaded and toReloaded track the cooldown between shots.
		/// </summary>
		public bool reloaded = true;
		public int reloadTime = 40;
		public int toReloaded = 1;

        public MinigunBullet(Texture2D loadedTexture)
        {
            rotation = 0;
            sprite = loadedTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
