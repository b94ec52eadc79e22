/*
 * Holds the state of one strong alien as public fields. Its speed (1) is slower than the medium
 * alien's (4), its health values (25) are higher, its reload counters start at 405, and its source
 * rectangle is 126 by 126.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    class AlienStrong
    {
        public Vector2 target;
        public int targetChoice = 1;
        public int move = 0;
        public int health = 0;
        public int startMaxHealthEasy = 25;
        public int startMaxHealthNormal = 25;
        public int startMaxHealthHard = 25;
        public int maxHealth = 0;
        public bool alive = false;
        public Texture2D sprite;
        public Vector2 center;
        public int speed = 1;
        public Vector2 velocity = new Vector2(0, 0); //Speed and Direction
        public bool canAttack = true;
        public int startReloadTime = 405;
        public int reloadTime = 405;
        public int timeToReload = 405;
        public Vector2 position;
        public Rectangle textureRect = new Rectangle(0, 0, 126, 126);
        public int textureTimer = 0;
        public bool hasTarget = false;

        public double angle;
        public int distanceFromTarget;

        public AlienStrong(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            // The center comes from the whole texture, not the source rectangle, and odd sizes
            // round down: a 127-pixel-tall texture gives a center Y of 63.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
