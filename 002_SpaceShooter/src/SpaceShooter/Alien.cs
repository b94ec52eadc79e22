/*
 * Alien holds an enemy's sprite, position, velocity, health and speed presets. The constructor
 * sets only the sprite and its center, so whatever spawns it must set health, speed and alive.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SpaceShooter
{
    /// <summary>
    /// Alien class handles all enemy mechanics
    /// </summary>
    class Alien
    {
        public Texture2D sprite;
        public Vector2 center;
        public Vector2 position;

        public int health,
                    healthWeak = 10,
                    healthMed = 22,
                    healthStrong = 35;
        public int maxHealth,
                    speed,
                    forwardSpeedWeak = 5,
                    forwardSpeedMedium = 4,
                    forwardSpeedStrong = 2;
        public bool alive = false;

        public Vector2 velocity = new Vector2(0, 0);

        public bool canAttack = true;


        public Alien(Texture2D loadedTexture)
        {
            sprite = loadedTexture;

            // Integer division halves each side, so a 65x40 sprite gives (32, 20).
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
