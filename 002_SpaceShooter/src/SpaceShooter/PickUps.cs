/*
 * Holds one pick-up item: a main sprite, two ring textures, a 32 by 32 source rectangle and a
 * collision rectangle. It starts inactive.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    class PickUps
    {
        public Rectangle textureRect = new Rectangle (0, 0, 32, 32);
        public Vector2 position;
        public Texture2D sprite;
        public Texture2D PickUpRingTop;
        public Texture2D PickUpRingBottom;
        public Vector2 center;
        public Rectangle collisionRect;
        public bool alive;

        public PickUps(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
