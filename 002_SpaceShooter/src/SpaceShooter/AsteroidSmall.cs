/*
 * Holds the state of a small asteroid. Health and maxHealth both start at 13, while speed,
 * rotation, scale and rectangle keep their default values until they are set from outside.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    class AsteroidSmall
    {

        public int health = 13;
        public int maxHealth = 13;
        public float rotation;
        public float rotationSpeed;
        public bool alive = false;
        public int speed;
        public Texture2D sprite;
        public Vector2 center;
        public Vector2 position;
        public Vector2 velocity;
        public float scale;
        public Rectangle rectangle;
        public bool enteredScreen;

        public AsteroidSmall(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            // Integer division halves the texture size, so a 25-pixel-wide texture gives a center
            // X of 12.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
