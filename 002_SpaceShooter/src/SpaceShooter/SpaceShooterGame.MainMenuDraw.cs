/*
 * Draws the main menu each frame: the background, a join/leave hint, three menu entries, and team
 * and name labels for players who have joined. Each entry is first drawn as black copies shifted a
 * few pixels apart, which form a shadow, and is then drawn again on top in white if it is selected
 * or dark gray if not. Team labels appear only for some gameType values, and the labels for player
 * N appear only once newPlayer is greater than N. SpriteBatch calls need an active Begin, so the
 * caller must open the batch before MMDraw and close it after.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceShooter
{
   public partial class SpaceShooterGame : Game
    {
        #region Menu Code
        /// <summary>
        /// Any out-of-range MenuSelection, such as 0 or 4, is set to 2, so the middle entry (Game
        /// Modes) becomes the selection rather than the nearest end.
        /// </summary>
        private void MMDraw()
        {
            //Ensure Menu Selection is within range
            if (MenuSelection > 3 || MenuSelection < 1)
                MenuSelection = 2;

            // The background is drawn before any text so that the text lies above it.
            spriteBatch.Draw(MMbackground, new Vector2(0, 0), Color.White);

            int quitvertpos = 320;      //quit game vertical postition

            // The black copy sits one pixel right of and one pixel above the yellow copy drawn
            // next, so it shows as an outline behind the yellow text.
            spriteBatch.DrawString(menuFont, "A to Join             B to Leave", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 220, screenSizerTLpos.Y + 3), Color.Black);
            spriteBatch.DrawString(menuFont, "A to Join             B to Leave", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 221, screenSizerTLpos.Y + 4), Color.Yellow);

            // These three black copies at +402, +404 and +406 make a wide shadow. The white or
            // gray copy is drawn later at +400, just left of them. gameTypeStr is indexed by
            // gameType, so gameType must be a valid index into it.
            spriteBatch.DrawString(menuFont, "Start Game " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.X + 402, 155), Color.Black);
            spriteBatch.DrawString(menuFont, "Start Game " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.X + 404, 155), Color.Black);
            spriteBatch.DrawString(menuFont, "Start Game " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.X + 406, 155), Color.Black);

            // This shadow uses the same three copies at X, X+2 and X+4, and the colored copy is
            // drawn later at X+5.
            spriteBatch.DrawString(menuFont, "Game Modes", new Vector2(screenSizerTLpos.X, graphics.GraphicsDevice.Viewport.Y + 235), Color.Black);
            spriteBatch.DrawString(menuFont, "Game Modes", new Vector2(screenSizerTLpos.X + 2, graphics.GraphicsDevice.Viewport.Y + 235), Color.Black);
            spriteBatch.DrawString(menuFont, "Game Modes", new Vector2(screenSizerTLpos.X + 4, graphics.GraphicsDevice.Viewport.Y + 235), Color.Black);

            // The Quit row is drawn 85 pixels below Game Modes (320 against 235).
            spriteBatch.DrawString(menuFont, "Quit Game", new Vector2(screenSizerTLpos.X, graphics.GraphicsDevice.Viewport.Y + quitvertpos), Color.Black);
            spriteBatch.DrawString(menuFont, "Quit Game", new Vector2(screenSizerTLpos.X + 2, graphics.GraphicsDevice.Viewport.Y + quitvertpos), Color.Black);
            spriteBatch.DrawString(menuFont, "Quit Game", new Vector2(screenSizerTLpos.X + 4, graphics.GraphicsDevice.Viewport.Y + quitvertpos), Color.Black);

            // Because of the range reset above, exactly one of these branches runs. It draws all
            // three entries again, the selected one in white and the rest in dark gray.
            if (MenuSelection == 1)
            {
                spriteBatch.DrawString(menuFont, "Start Game " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.X + 400, 155), Color.White);
                spriteBatch.DrawString(menuFont, "Game Modes", new Vector2(screenSizerTLpos.X + 5, graphics.GraphicsDevice.Viewport.Y + 235), Color.DarkGray);
                spriteBatch.DrawString(menuFont, "Quit Game", new Vector2(screenSizerTLpos.X + 5, graphics.GraphicsDevice.Viewport.Y + quitvertpos), Color.DarkGray);
            }

            else if (MenuSelection == 2)
            {
                spriteBatch.DrawString(menuFont, "Start Game " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.X + 400, 155), Color.DarkGray);
                spriteBatch.DrawString(menuFont, "Game Modes", new Vector2(screenSizerTLpos.X + 5, graphics.GraphicsDevice.Viewport.Y + 235), Color.White);
                spriteBatch.DrawString(menuFont, "Quit Game", new Vector2(screenSizerTLpos.X + 5, graphics.GraphicsDevice.Viewport.Y + quitvertpos), Color.DarkGray);
            }

            else if (MenuSelection == 3)
            {
                spriteBatch.DrawString(menuFont, "Start Game " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.X + 400, 155), Color.DarkGray);
                spriteBatch.DrawString(menuFont, "Game Modes", new Vector2(screenSizerTLpos.X + 5, graphics.GraphicsDevice.Viewport.Y + 235), Color.DarkGray);
                spriteBatch.DrawString(menuFont, "Quit Game", new Vector2(screenSizerTLpos.X + 5, graphics.GraphicsDevice.Viewport.Y + quitvertpos), Color.White);
            }

            //Shows Who Players are on what team
            if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
            {
                //Draw Team as player joins
                if (newPlayer > 1)
                    spriteBatch.DrawString(winnerFont, "Team " + p1Team, new Vector2(screenSizerTLpos.X + 20, screenSizerBRpos.Y - 150), p1TeamColor);

                // Team labels are spaced 235 pixels apart. Players 1 and 2 are placed relative to
                // screenSizerTLpos, while players 3 and 4 use fixed x values of 670 and 905.
                if (newPlayer > 2)
                    spriteBatch.DrawString(winnerFont, "Team " + p2Team, new Vector2(screenSizerTLpos.X + 255, screenSizerBRpos.Y - 150), p2TeamColor);

                if (newPlayer > 3)
                    spriteBatch.DrawString(winnerFont, "Team " + p3Team, new Vector2(670, screenSizerBRpos.Y - 150), p3TeamColor);

                if (newPlayer > 4)
                    spriteBatch.DrawString(winnerFont, "Team " + p4Team, new Vector2(905, screenSizerBRpos.Y - 150), p4TeamColor);
            }

            //Draw Player Names
            if (newPlayer > 1)
                spriteBatch.DrawString(winnerFont, player1.name, new Vector2(screenSizerTLpos.X + 15, screenSizerBRpos.Y - 50), Color.LightGreen);

            // Names are drawn 50 pixels above screenSizerBRpos.Y, below the team labels, which are
            // 150 pixels above it. Each player slot has its own fixed color.
            if (newPlayer > 2)
                spriteBatch.DrawString(winnerFont, player2.name, new Vector2(screenSizerTLpos.X + 250, screenSizerBRpos.Y - 50), Color.DarkBlue);

            if (newPlayer > 3)
                spriteBatch.DrawString(winnerFont, player3.name, new Vector2(665, screenSizerBRpos.Y - 50), Color.Firebrick);

            if (newPlayer > 4)
                spriteBatch.DrawString(winnerFont, player4.name, new Vector2(900, screenSizerBRpos.Y - 50), Color.Yellow);


            // menuFlareDraw is called last, so whatever it draws appears over the menu text.
            menuFlareDraw();      
            
        }
        #endregion Menu Code
 
    }
}
