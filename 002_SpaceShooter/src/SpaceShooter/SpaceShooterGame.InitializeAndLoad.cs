/*
 * Loads the fonts and textures the game draws and works out where things sit on screen, with most
 * positions measured from the graphics device's title-safe area. LoadContent creates the sprite
 * batch and then runs four loaders in a fixed order, each filling texture or font fields on the
 * shared partial class. TSInitialize, MMInitialize and MPInitialize compute start points, menu and
 * score layouts, and circle bounds into fields that the drawing and update code read. Their
 * positions come from the viewport as it is at the moment they run. TSInitialize and MMInitialize
 * also load content, so the content manager must already be usable when they are called.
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
        /// Sets up the layout for the score table and the menu flare, and loads the fonts plus the
        /// health and cash icons for players one to four.
        /// </summary>
        private void TSInitialize(Rectangle screenRec)
        {
            // The corner markers sit exactly on the title-safe corners; for a safe area of (64,
            // 36, 1152, 648) they end up at (64, 36) and (1216, 684).
            screenSizerTLpos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Left, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top);
            screenSizerBRpos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Right, graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom);
            gameType = 4;
            TrialFont = Content.Load<SpriteFont>("TrialFont");
            menuFont = Content.Load<SpriteFont>("MenuFont");
            FinalScoreFont = Content.Load<SpriteFont>("FinalScoreFont");
            
            // Each player field gets the same asset; the content manager caches loads by asset
            // name, so the repeated calls share a single texture.
            p1HealthText = Content.Load<Texture2D>(@"Sprites\cash");
            p2HealthText = Content.Load<Texture2D>(@"Sprites\cash");
            p3HealthText = Content.Load<Texture2D>(@"Sprites\cash");
            p4HealthText = Content.Load<Texture2D>(@"Sprites\cash");
            p1CashText = Content.Load<Texture2D>(@"Sprites\realCash");
            p2CashText = Content.Load<Texture2D>(@"Sprites\realCash");
            p3CashText = Content.Load<Texture2D>(@"Sprites\realCash");
            p4CashText = Content.Load<Texture2D>(@"Sprites\realCash");
            
            menuFlare1 = Content.Load<Texture2D>(@"Sprites\menuFlare1");
            menuFlare2 = Content.Load<Texture2D>(@"Sprites\menuFlare2");
            menuFlare3 = Content.Load<Texture2D>(@"Sprites\menuFlare3");
            menuFlare4 = Content.Load<Texture2D>(@"Sprites\menuFlare4");
            menuFlare5 = Content.Load<Texture2D>(@"Sprites\menuFlare5");
            menuFlare6 = Content.Load<Texture2D>(@"Sprites\menuFlare6");
            menuFlare7 = Content.Load<Texture2D>(@"Sprites\menuFlare7");
            menuFlare8 = Content.Load<Texture2D>(@"Sprites\menuFlare8");

            // A fixed 1280x720 midpoint, (640, 360), that does not follow the viewport's real
            // size.
            menuFlarePos = new Vector2(1280 / 2, 720 / 2);
            menuFlareRot = 0;

            // Score-table grid: name, score and team columns start at safe X plus 325, 625 and
            // 775, with the header row at safe Y plus 270 and each row 30 pixels lower. With a
            // safe area starting at (64, 36), SSdrawScorePos2 is (689, 366).
            SSdrawPosTop = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 270);
            SSdrawScorePosTop = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 625, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 270);
            SSdrawTeamPosTop = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 775, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 270);
            SSdrawPos1 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 300);
            SSdrawScorePos1 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 625, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 300);
            SSdrawTeamPos1 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 775, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 300);
            SSdrawPos2 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 330);
            SSdrawScorePos2 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 625, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 330);
            SSdrawTeamPos2 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 775, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 330);
            SSdrawPos3 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 360);
            SSdrawScorePos3 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 625, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 360);
            SSdrawTeamPos3 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 775, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 360);
            SSdrawPos4 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 390);
            SSdrawScorePos4 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 625, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 390);
            SSdrawTeamPos4 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 775, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 390);
            // Rows five and six get only a name-column position, at offsets 420 and 450.
            SSdrawPos5 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 420);
            SSdrawPos6 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 325, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 450);
        }
        
        /// <summary>
        /// Sets the starting menu selection, loads the map previews and the HUD boxes, and places
        /// the online score boxes, health text and the team flags and bases.
        /// </summary>
        private void MMInitialize(Rectangle screenRec)
        {
            // The menu starts with entry 2 selected.
            MenuSelection = 2;
            mapPreview1 = Content.Load<Texture2D>(@"Sprites\mapPreview1");
            mapPreview2 = Content.Load<Texture2D>(@"Sprites\mapPreview2");
            mapPreview3 = Content.Load<Texture2D>(@"Sprites\mapPreview3");
            mapPreview4 = Content.Load<Texture2D>(@"Sprites\mapPreview4");
            mapPreview5 = Content.Load<Texture2D>(@"Sprites\mapPreview5");
            mapPreview6 = Content.Load<Texture2D>(@"Sprites\mapPreview6");
            gameDescriptionBox = Content.Load<Texture2D>(@"Sprites\gameDescriptionBox");
            inGameStatsBox = Content.Load<Texture2D>(@"Sprites\InGameStats");
            // All four energy-bar fields refer to one cached texture.
            p1EnergyBar = Content.Load<Texture2D>(@"Sprites\EnergyBarStrip1");
            p2EnergyBar = Content.Load<Texture2D>(@"Sprites\EnergyBarStrip1");
            p3EnergyBar = Content.Load<Texture2D>(@"Sprites\EnergyBarStrip1");
            p4EnergyBar = Content.Load<Texture2D>(@"Sprites\EnergyBarStrip1");

            // Positions the online boxes on top of the menu
            topGSscores = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 250, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y - 30);
            // These boxes are placed from the safe area's horizontal center, so they stay centered
            // at any safe-area width.
            topSSscores = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 225, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100);
            // Score rows are spaced 50 pixels apart, starting at safe Y plus 400.
            middleSSscore1 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 400);
            middleSSscore2 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 450);
            middleSSscore3 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 500);
            middleSSscore4 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 550);
            middleSSscore5 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 600);
            middleSSscore5 = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X - 200, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 650);

            //Positions the game description box in the menu screen
            gameDescriptionPos = new Vector2(300, 470);
            // Like the description box, the map preview uses absolute screen coordinates, not
            // title-safe offsets.
            mapPreviewPos = new Vector2(450, 275);

            // Positions the players' text for Health Bars
            p1HealthPos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 20, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 20);
            // The lower rows use the safe area's Height as a y value measured from the viewport
            // origin; a height of 648 gives y = 588.
            p2HealthPos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 20, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height - 60);
            // The right-hand entries sit at Width minus 190 from the origin; a width of 1152 gives
            // x = 962.
            p3HealthPos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width - 190, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 20);
            p4HealthPos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width - 190, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height - 60);
            // Players five and six are centered on the full viewport width, less 20 pixels, not on
            // the safe area.
            p5HealthPos = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 20, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height - 60);
            p6HealthPos = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 20, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 20);

            // Positions the Team Flags (colored) on the spawn point guide
            t1FlagStartPosition = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width * 0.6f + graphics.GraphicsDevice.Viewport.TitleSafeArea.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height * 0.5f + graphics.GraphicsDevice.Viewport.TitleSafeArea.Y);
            // Vector2 is a value type, so moving the flag later leaves its start position intact
            // for resets.
            t1FlagPosition = t1FlagStartPosition;
            t2FlagStartPosition = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width * 0.4f + graphics.GraphicsDevice.Viewport.TitleSafeArea.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height * 0.5f + graphics.GraphicsDevice.Viewport.TitleSafeArea.Y);
            t2FlagPosition = t2FlagStartPosition;
            t1BasePosition = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width * 0.2f + graphics.GraphicsDevice.Viewport.TitleSafeArea.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height * 0.5f + graphics.GraphicsDevice.Viewport.TitleSafeArea.Y);
            t2BasePosition = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width * 0.8f + graphics.GraphicsDevice.Viewport.TitleSafeArea.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height * 0.5f + graphics.GraphicsDevice.Viewport.TitleSafeArea.Y);
        }

        /// <summary>
        /// Sets the alien timer and places the player spawns, the central star, the team circles
        /// and their collision rectangles, and the planet.
        /// </summary>
        private void MPInitialize(Rectangle screenRec)
        {
            alienStartTimer = 10;
            // Spawns sit 60 pixels in from the left or right and 100 pixels from the top or
            // bottom, with players five and six at mid-width. Each current position starts as a
            // copy of its spawn point.
            p1Start = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 60, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100);
            p1position = p1Start;
            p2Start = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 60, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height - 100);
            p2position = p2Start;
            // Like the HUD layout, the right and bottom spawns use Width and Height as coordinates
            // from the origin.
            p3Start = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width - 60, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100);
            p3position = p3Start;
            p4Start = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width - 60, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height - 100);
            p4position = p4Start;
            p6Start = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height - 100);
            p6position = p6Start;
            p5Start = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100);
            p5position = p5Start;

            // Positions the game itself in relation to the title safe area
            starStartPosition = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.Y);
            starPosition = starStartPosition;
            mainCirclePos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Center.Y);
            // Uses the same 20% and 80% fractions as the bases in MMInitialize, so each team
            // circle lands on its base while the viewport is unchanged.
            t1CirclePos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width * 0.2f + graphics.GraphicsDevice.Viewport.TitleSafeArea.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height * 0.5f + graphics.GraphicsDevice.Viewport.TitleSafeArea.Y);
            t2CirclePos = new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Width * 0.8f + graphics.GraphicsDevice.Viewport.TitleSafeArea.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Height * 0.5f + graphics.GraphicsDevice.Viewport.TitleSafeArea.Y);
            // Each rectangle is the square bounding its circle: 110 either side of the center for
            // the main circle and 61 for the team circles. For a center of (640, 360), mainRect is
            // (530, 250, 220, 220). The casts drop any fractional part of a position.
            mainRect = new Rectangle((int)mainCirclePos.X - 110, (int)mainCirclePos.Y - 110, 220, 220);
            t1CircleRect = new Rectangle((int)t1CirclePos.X - 61, (int)t1CirclePos.Y - 61, 122, 122);
            t2CircleRect = new Rectangle((int)t2CirclePos.X - 61, (int)t2CirclePos.Y - 61, 122, 122);
            // The planet is centered on the whole viewport, not on the title-safe area.
            planetPosition = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // The sprite batch is created before any loader runs.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            TSContentLoad();
            MMContentLoad();
            MPContentLoad();
            // Loads only the font used for the winner display.
            SSContentLoad();
        }

        private void SSContentLoad()
        {
            winnerFont = Content.Load<SpriteFont>("winnerFont");
        }

        private void TSContentLoad()
        {
            // Loads the two corner markers positioned in TSInitialize, plus the first menu
            // background.
            screenSizerTL = Content.Load<Texture2D>(@"Sprites\screenResizerTL");
            screenSizerBR = Content.Load<Texture2D>(@"Sprites\screenResizerBR");
            TSbackground = Content.Load<Texture2D>(@"Sprites\spaceMenuBackground1a");
        }

        private void MMContentLoad()
        {
            MMbackground = Content.Load<Texture2D>(@"Sprites\spaceMenuBackground2a"); // Declare main background and load its sprite
            // Background images for the other screens, one field per screen.
            OSbackground = Content.Load<Texture2D>(@"Sprites\spaceOptionsBack");
            CSbackground = Content.Load<Texture2D>(@"Sprites\spaceBackCS");
            SSbackground = Content.Load<Texture2D>(@"Sprites\spaceBack7");
            EGbackground = Content.Load<Texture2D>(@"Sprites\spaceMenuBackExit");
            // The equipment screen image and four guide images are loaded here alongside the menu
            // backgrounds.
            CBFScreen = Content.Load<Texture2D>(@"Sprites\ChooseEquipmentScreen");
            guideTexture1 = Content.Load<Texture2D>(@"Sprites\GuideTexture1");
            guideTexture2 = Content.Load<Texture2D>(@"Sprites\GuideTexture2");
            guideTexture3 = Content.Load<Texture2D>(@"Sprites\GuideTexture3");
            guideTexture4 = Content.Load<Texture2D>(@"Sprites\GuideTexture4");
        }
    }
}
