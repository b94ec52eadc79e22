/*
 * Holds smoke-puff data with no constructor. The texture stays null until it is assigned, and
 * smokeTimer starts at 8.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    class Smoke
    {
        public Texture2D texture;
        public int smokeTimer = 8;
        public Rectangle TextRect;
        public Vector2 position;
        public bool alive = false;
    }
}
