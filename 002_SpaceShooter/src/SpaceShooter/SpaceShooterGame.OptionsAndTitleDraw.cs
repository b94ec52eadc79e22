/*
 * Draws two menu screens, plus an animated flare shared by both, through spriteBatch; as with any
 * SpriteBatch, Begin must already have been called. OSDraw renders the options screen: a preview
 * of the chosen map, a box describing the chosen game type, six menu rows, and trial-mode
 * warnings. Each row is built from black shadow copies with one highlight copy drawn over them.
 * TSDraw renders the title screen, with a "Press Start" prompt and two corner markers. Both
 * screens call menuFlareDraw, which picks one of eight flare textures from menuFlareSprite. No
 * method here assigns any field; all state is only read.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the options screen from the current gameType, mapSelected, scoreLimit,
        /// levelOfDifficulty, musicOn and MenuSelection values. Order matters: background, then
        /// preview and description, then shadows, then highlights, then flare, then warnings.
        /// </summary>
        void OSDraw()
        {
            // The background is drawn first and unscaled at the screen origin, so every later draw
            // in this method lands on top of it.
            spriteBatch.Draw(OSbackground, new Vector2(0, 0), Color.White);

            // mapSelected picks one of six preview textures for the values 0 through 5; any other
            // value leaves the preview area empty. Each preview is scaled by 0.75 from its
            // top-left corner, so a 400-pixel-wide texture covers 300 pixels starting at
            // mapPreviewPos.
            if (mapSelected == 0)
            {
                spriteBatch.Draw(mapPreview1, mapPreviewPos, null, Color.White, 0.0f, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.0f);

            }
            else if (mapSelected == 1)
            {
                spriteBatch.Draw(mapPreview2, mapPreviewPos, null, Color.White, 0.0f, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.0f);

            }
            else if (mapSelected == 2)
            {
                spriteBatch.Draw(mapPreview3, mapPreviewPos, null, Color.White, 0.0f, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.0f);

            }
            else if (mapSelected == 3)
            {
                spriteBatch.Draw(mapPreview4, mapPreviewPos, null, Color.White, 0.0f, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.0f);

            }
            else if (mapSelected == 4)
            {
                spriteBatch.Draw(mapPreview5, mapPreviewPos, null, Color.White, 0.0f, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.0f);

            }
            else if (mapSelected == 5)
            {
                spriteBatch.Draw(mapPreview6, mapPreviewPos, null, Color.White, 0.0f, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0.0f);

            }
            // The box starts 15 pixels left of and 10 pixels above the description text, so the
            // text sits inside its margin. It is stretched 1.4 times horizontally and left at its
            // own height, so a 200-pixel-wide box texture spans 280 pixels.
            spriteBatch.Draw(gameDescriptionBox, new Vector2(gameDescriptionPos.X - 15, gameDescriptionPos.Y - 10), null, Color.White, 0.0f, new Vector2(0, 0), new Vector2(1.4f, 1.0f), SpriteEffects.None, 0.0f);

            // gameType picks a description for values 0 through 8. The line breaks are written
            // into each string because DrawString does not wrap, so longer text must be broken by
            // hand to stay inside the box.
            if (gameType == 0)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Free For All: Earn points by\nkilling other players. The\nfirst player to reach the\nscore limit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 1)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Team Deathmatch: Earn points by\nkilling players on the opposite\nteam. The first team to reach\nthe score limit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 2)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Merchant Race: Earn points by\ncarrying cargo from the main\ncircle to your team's circle.\nThe first team to reach the\nscore limit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 3)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Star Hold: Earn points by\ncarrying the star to your\nteam's base and holding it\nthere. The first team to\nreach the score limit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 4)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Alien Invasion: Fly alone or\nwith friends and see how long\nyou can survive the alien\ninvasion.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 5)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Star Carrier: Earn points by\ncarrying the star. The first\nplayer to reach the score\nlimit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 6)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Team Star Carrier: Earn points\nfor your team by carrying\nthe star. The first team to\nreach the score limit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 7)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Star Thief: Earn points for\nyour team by stealing the\nother team's star and carrying\nit to your base. The first\nteam to reach the score\nlimit wins.", gameDescriptionPos, Color.White);
            }
            else if (gameType == 8)
            {
                spriteBatch.DrawString(gameDescriptionFont, "Planet Defense: Defend the\nplanet from aliens and \nasteroids for as long as\nyou can.", gameDescriptionPos, Color.White);
            }


            // Each menu row is first drawn three times in black at X offsets of +1, +3 and +5 from
            // the title safe edge. With the batch drawing in call order, the later copy at +7
            // covers these and leaves a dark edge trailing to its left. X follows the title safe
            // area while Y follows the viewport top, with rows 50 pixels apart from Y+100 to
            // Y+350.
            spriteBatch.DrawString(menuFont, "Game Type: "+gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 100), Color.Black);
            spriteBatch.DrawString(menuFont, "Game Type: " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 100), Color.Black);
            spriteBatch.DrawString(menuFont, "Game Type: " + gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 100), Color.Black);

            // Game types 4 and 8 show a difficulty setting in the second row instead of a score
            // limit. The highlight pass repeats this same test, and both tests must stay in step
            // or the shadow and highlight text will differ.
            if (gameType != 4 && gameType != 8)
            {
                spriteBatch.DrawString(menuFont, "Score Limit: " + scoreLimit, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 150), Color.Black);
                spriteBatch.DrawString(menuFont, "Score Limit: " + scoreLimit, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 150), Color.Black);
                spriteBatch.DrawString(menuFont, "Score Limit: " + scoreLimit, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 150), Color.Black);
            }
            else
            {
                spriteBatch.DrawString(menuFont, "Difficulty Level: " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 150), Color.Black);
                spriteBatch.DrawString(menuFont, "Difficulty Level: " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 150), Color.Black);
                spriteBatch.DrawString(menuFont, "Difficulty Level: " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 150), Color.Black);
            }

            // The map name is looked up by mapSelected in mapSelectedStr, the same index that
            // chose the preview above.
            spriteBatch.DrawString(menuFont, "Map: " + mapSelectedStr[mapSelected], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 200), Color.Black);
            spriteBatch.DrawString(menuFont, "Map: " + mapSelectedStr[mapSelected], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 200), Color.Black);
            spriteBatch.DrawString(menuFont, "Map: " + mapSelectedStr[mapSelected], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 200), Color.Black);

            // The music row's three shadow copies are written as three separate On/Off choices,
            // one for each X offset.
            if (musicOn)
                spriteBatch.DrawString(menuFont, "Music: On", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 250), Color.Black);
            else
                spriteBatch.DrawString(menuFont, "Music: Off", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 250), Color.Black);

            if (musicOn)
                spriteBatch.DrawString(menuFont, "Music: On", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 250), Color.Black);
            else
                spriteBatch.DrawString(menuFont, "Music: Off", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 250), Color.Black);

            if (musicOn)
                spriteBatch.DrawString(menuFont, "Music: On", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 250), Color.Black);
            else
                spriteBatch.DrawString(menuFont, "Music: Off", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 250), Color.Black);

            // The Controls and Back rows carry no value, so their shadows are fixed labels.
            spriteBatch.DrawString(menuFont, "Controls", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 300), Color.Black);
            spriteBatch.DrawString(menuFont, "Controls", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 300), Color.Black);
            spriteBatch.DrawString(menuFont, "Controls", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 300), Color.Black);

            spriteBatch.DrawString(menuFont, "Back", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 1, graphics.GraphicsDevice.Viewport.Y + 350), Color.Black);
            spriteBatch.DrawString(menuFont, "Back", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 3, graphics.GraphicsDevice.Viewport.Y + 350), Color.Black);
            spriteBatch.DrawString(menuFont, "Back", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 5, graphics.GraphicsDevice.Viewport.Y + 350), Color.Black);

            // Highlight pass: MenuSelection values 4 through 9 map to the rows from top to bottom.
            // The matching row is drawn in White and every other row in DarkGray, at X+7, over its
            // shadows.
            if (MenuSelection == 4)
            {
                spriteBatch.DrawString(menuFont, "Game Type: "+gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 100), Color.White);
            }
            else
            {
                spriteBatch.DrawString(menuFont, "Game Type: "+gameTypeStr[gameType], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 100), Color.DarkGray);   
            }

            if (gameType != 4 && gameType != 8)
            {
                // With a score limit showing, the second row is highlighted when MenuSelection is
                // 5.
                if (MenuSelection == 5)
                {
                    spriteBatch.DrawString(menuFont, "Score Limit: " + scoreLimit, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 150), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(menuFont, "Score Limit: " + scoreLimit, new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 150), Color.DarkGray);
                }
            }
            else
            {
                // When the difficulty row is showing, it is highlighted by MenuSelection 20 rather
                // than 5. The same screen row therefore answers to a different selection number
                // depending on gameType.
                if (MenuSelection == 20)
                {
                    spriteBatch.DrawString(menuFont, "Difficulty Level: " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 150), Color.White);
                }
                else
                {
                    spriteBatch.DrawString(menuFont, "Difficulty Level: " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 150), Color.DarkGray);   
                }
            }

            if (MenuSelection == 6)
            {
                spriteBatch.DrawString(menuFont, "Map: " + mapSelectedStr[mapSelected], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 200), Color.White);
            }
            else
            {
                spriteBatch.DrawString(menuFont, "Map: " + mapSelectedStr[mapSelected], new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 200), Color.DarkGray);
            }

            // The music highlight repeats the On/Off choice inside each color branch, so the text
            // always matches musicOn whichever color is used.
            if (MenuSelection == 7)
            {
                if (musicOn)
                    spriteBatch.DrawString(menuFont, "Music: On", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 250), Color.White);
                else
                    spriteBatch.DrawString(menuFont, "Music: Off", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 250), Color.White);
            }
            else
            {
                if (musicOn)
                    spriteBatch.DrawString(menuFont, "Music: On", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 250), Color.DarkGray);
                else
                    spriteBatch.DrawString(menuFont, "Music: Off", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 250), Color.DarkGray);
            }

            if (MenuSelection == 8)
            {
                spriteBatch.DrawString(menuFont, "Controls", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 300), Color.White);
            }
            else
            {
                spriteBatch.DrawString(menuFont, "Controls", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 300), Color.DarkGray);
            }

            if (MenuSelection == 9)
            {
                spriteBatch.DrawString(menuFont, "Back", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 350), Color.White);
            }
            else
            {
                spriteBatch.DrawString(menuFont, "Back", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 7, graphics.GraphicsDevice.Viewport.Y + 350), Color.DarkGray);
            }

            // The hint appears whenever MenuSelection is 5, placed 400 pixels right of the title
            // safe edge. Its height is taken from screenSizerTLpos rather than from the viewport,
            // so it moves with that marker's position.
            if (MenuSelection == 5)
            {
                spriteBatch.DrawString(pauseFont, "Use LB and RB to change score quickly", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 400, screenSizerTLpos.Y + 5), Color.Orange);
            }
            // The flare is drawn after all menu text, so it overlays the rows. It comes before the
            // trial warnings so those stay visible on top.
            menuFlareDraw();
            // Guide.IsTrialMode reports whether the game runs as a trial. In trial mode only map 0
            // is allowed, so any other selection shows this warning lower on the screen.
            if (Guide.IsTrialMode == true && mapSelected != 0)
            {
                spriteBatch.DrawString(TrialFont, "Current map selection\nunavailable in trial mode", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 400), Color.Firebrick);
            }
            // In trial mode only game types 0 and 4 are allowed; any other type shows a second
            // warning higher up. Both warnings can appear at once because they use different
            // heights.
            if (Guide.IsTrialMode == true && gameType != 0 && gameType != 4)
            {
                spriteBatch.DrawString(TrialFont, "Current game mode\nunavailable in trial mode", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 200), Color.Firebrick);
            }
        }

        /// <summary>
        /// Draws the title screen: background, prompt, corner markers, then the flare over
        /// everything.
        /// </summary>
        void TSDraw()
        {
            spriteBatch.Draw(TSbackground, new Vector2(0, 0), Color.White);
            // Three black copies sit 6, 4 and 2 pixels below the prompt, and the white copy is
            // drawn last at the base point so it covers them. This gives a shadow that extends
            // downward. The prompt's position is a fixed pixel point, not tied to the title safe
            // area.
            spriteBatch.DrawString(menuFont, "Press Start", new Vector2(540, 410) + new Vector2(0, 6), Color.Black);
            spriteBatch.DrawString(menuFont, "Press Start", new Vector2(540, 410) + new Vector2(0, 4), Color.Black);
            spriteBatch.DrawString(menuFont, "Press Start", new Vector2(540, 410) + new Vector2(0, 2), Color.Black);
            spriteBatch.DrawString(menuFont, "Press Start", new Vector2(540, 410), Color.White);

            // The top-left marker uses a zero origin, so its top-left corner lands exactly on
            // screenSizerTLpos.
            spriteBatch.Draw(screenSizerTL, screenSizerTLpos, null, Color.White, 0.0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 0.0f);
            // The origin is set to the texture's full width and height, so its bottom-right corner
            // lands on screenSizerBRpos. For a 64×64 texture at (1200, 700), it covers 1136–1200
            // across and 636–700 down.
            spriteBatch.Draw(screenSizerBR, screenSizerBRpos, null, Color.White, 0.0f, new Vector2(screenSizerBR.Width, screenSizerBR.Height), 1.0f, SpriteEffects.None, 0.0f);

            menuFlareDraw();
        }

        /// <summary>
        /// Draws one frame of the flare chosen by menuFlareSprite at menuFlarePos, rotated by
        /// menuFlareRot. Both menu screens call this, so the flare looks the same on each.
        /// </summary>
        void menuFlareDraw()
        {
            // Values 1 through 8 pick a texture; any other value, such as 0, draws nothing. Every
            // frame rotates in radians about texel (250, 250), which is placed on menuFlarePos,
            // and is scaled 3 times. A texel 100 pixels from that point therefore appears 300
            // pixels away on screen.
            if (menuFlareSprite == 1)
                spriteBatch.Draw(menuFlare1, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 2)
                spriteBatch.Draw(menuFlare2, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 3)
                spriteBatch.Draw(menuFlare3, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 4)
                spriteBatch.Draw(menuFlare4, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 5)
                spriteBatch.Draw(menuFlare5, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 6)
                spriteBatch.Draw(menuFlare6, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 7)
                spriteBatch.Draw(menuFlare7, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
            else if (menuFlareSprite == 8)
                spriteBatch.Draw(menuFlare8, menuFlarePos, null, Color.White, menuFlareRot, new Vector2(250, 250), 3.0f, SpriteEffects.None, 0.0f);
        }
    }
}
