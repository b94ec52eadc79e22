using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    /// <summary>
    /// A single spark; spriteType picks its look and color tints it.
    /// </summary>
    class Sparks
    {
        public Texture2D sprite;
        public int spriteType;
        public Color color;
        public float rotation;
        public Vector2 center;
        /// <summary>
        /// Both counters start at 40; timeLeft is kept for fading.
        /// </summary>
        public int life = 40; //how long this object should live. (counts down) 
        public int timeLeft = 40; //for fading purposes
        public Vector2 velocity = new Vector2(0, 0); //Speed and Direction
        public Vector2 position;
        public float scale;
        public bool alive = false;

        public Sparks(Texture2D loadedTexture)
        {
            rotation = 0;
            sprite = loadedTexture; //set sprite to passed in texture;
            // Center is half the texture size, used as the origin for rotation and scale.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
