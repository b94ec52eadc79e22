using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
    /// <summary>
    /// Class handling the player shield sprite. When hit by alien projectile the
    /// shield image is displayed for a short time.
    /// </summary>
    class Shield
    {
        public Texture2D sprite;
        public Vector2 center;
        public Vector2 position;

        /// <summary>
        /// Counts frames rather than seconds, so at 60 frames per second the shield shows for about
        /// one second.
        /// </summary>
        public int drawTime = 60;

        public Shield(Texture2D loadedSprite)
        {
            sprite = loadedSprite;

            // Halves truncate, so a 25-pixel sprite gives a center of 12; a null sprite throws
            // here.
            center.X = sprite.Width / 2;
            center.Y = sprite.Height / 2;
        }
    }
}
