/*
 * Holds the state of one medium alien as public fields that the game reads and changes from
 * outside: sprite, position, velocity, health with equal starting values for each difficulty,
 * reload counters starting at 305, and a 114 by 114 source rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter
{
    class AlienMedium
    {
        public Vector2 target;
        public int targetChoice = 1;
        public int move = 0;
        public int health = 0;
        public int startMaxHealthEasy = 15;
        public int startMaxHealthNormal = 15;
        public int startMaxHealthHard = 15;
        public int maxHealth = 0;
        public bool alive = false;
        public Texture2D sprite;
        public Vector2 center;
        public int speed = 4;
        public Vector2 velocity =  new Vector2(0, 0); //Speed and Direction
        public bool canAttack = true;
        public int startReloadTime = 305;
        public int reloadTime = 305;
        public int timeToReload = 305;
        public Vector2 position;
        public Rectangle textureRect = new Rectangle(0, 0, 114, 114);
        public int textureTimer = 0;
        public bool hasTarget = false;

        
        public double angle;
        public int distanceFromTarget;

        public AlienMedium(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            // Width and Height are ints, so halving truncates before conversion to float: a
            // 229-pixel-wide texture gives a center X of 114, not 114.5.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
