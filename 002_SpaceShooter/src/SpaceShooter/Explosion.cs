using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
    /// <summary>
    /// A class that stores the information of an explosion in the game
    /// </summary>
    class Explosion
    {
        /// <summary>
        /// Holds one explosion; alive marks whether this slot is in use, and it starts false.
        /// </summary>
        public Texture2D sprite;
        public float rotation;
        public Vector2 center;
        /// <summary>
        /// life and timeLeft both start at 40; timeLeft counts down so the explosion can fade.
        /// </summary>
        public int life = 40; //how long this object should live. (counts down) 
        public int timeLeft = 40; //time left to live for fading purposes
        public Vector2 velocity = new Vector2(0, 0); //Speed and Direction
        public Vector2 position;
        public float scale;
        public bool alive = false;

        public Explosion(Texture2D loadedTexture)
        {
            // Center is not set here, unlike the other sprite classes, so it stays zero until
            // assigned.
            rotation = 0;
            sprite = loadedTexture; //set sprite to passed in texture;
        }
    }
}
