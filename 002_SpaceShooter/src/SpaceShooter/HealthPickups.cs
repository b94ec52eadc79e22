using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceShooter
{
    /// <summary>
    /// Health pickups for the player
    /// </summary>
    class HealthPickups
    {
        public Texture2D healthSprite;
        public Vector2 center;
        public Vector2 position;
        public Vector2 velocity = new Vector2(0, 0);

        //handles any healthpickups still playing through the level after the player has died
        public bool isAlive = false;
        /// <summary>
        /// Starts dead, so a pickup does nothing until it is placed and marked alive.
        /// </summary>
        public int healAmount = 10;


        public HealthPickups(Texture2D loadedSprite)
        {
            healthSprite = loadedSprite;

            // Integer division truncates odd sizes, so a 15x15 sprite gets center (7, 7); the
            // constructor throws if loadedSprite is null.
            center = new Vector2(healthSprite.Width / 2, healthSprite.Height / 2);
        }
    }
}
