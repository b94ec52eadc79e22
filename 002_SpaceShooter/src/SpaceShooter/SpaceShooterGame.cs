using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        #region initializing
        /// <summary>
        /// The switch statements match on these exact strings, so renaming an entry means changing
        /// the matching case too.
        /// </summary>
        string[] equipmentStr = new string[] {    //I create a string arrays so I can use switch statements
                                    "Shield", "Jump", "Boost",
                                    };

        Texture2D background0;
        Texture2D background1;
        Texture2D background2;
        Texture2D background3;
        Texture2D background4;
        Texture2D background5;
        Texture2D TSbackground;
        Texture2D MMbackground;
        Texture2D OSbackground;
        Texture2D CSbackground;
        Texture2D SSbackground;
        Texture2D EGbackground;
        Texture2D CBFScreen;
        Texture2D gameHaze;

        Texture2D mapPreview1;
        Texture2D mapPreview2;
        Texture2D mapPreview3;
        Texture2D mapPreview4;
        Texture2D mapPreview5;
        Texture2D mapPreview6;
        Texture2D gameDescriptionBox;
        Texture2D inGameStatsBox;

        Texture2D p1EnergyBar;
        Texture2D p2EnergyBar;
        Texture2D p3EnergyBar;
        Texture2D p4EnergyBar;

        Texture2D p1SpawnCircle;
        Texture2D p2SpawnCircle;
        Texture2D p3SpawnCircle;
        Texture2D p4SpawnCircle;
        Rectangle p1SpawnCircleRect;
        Rectangle p2SpawnCircleRect;
        Rectangle p3SpawnCircleRect;
        Rectangle p4SpawnCircleRect;
        Vector2 p1SpawnCirclePos;
        Vector2 p2SpawnCirclePos;
        Vector2 p3SpawnCirclePos;
        Vector2 p4SpawnCirclePos;
        int p1SpawnCircleRectTimer;
        int p2SpawnCircleRectTimer;
        int p3SpawnCircleRectTimer;
        int p4SpawnCircleRectTimer;

        Texture2D p1Orange;
        Texture2D p1Purple;
        Texture2D p2Orange;
        Texture2D p2Purple;
        Texture2D p3Orange;
        Texture2D p3Purple;
        Texture2D p4Orange;
        Texture2D p4Purple;

        Texture2D screenSizerTL;
        Texture2D screenSizerBR;
        Vector2 screenSizerTLpos;
        Vector2 screenSizerBRpos;

        Texture2D p1HealthText;
        Texture2D p2HealthText;
        Texture2D p3HealthText;
        Texture2D p4HealthText;

        Texture2D p1CashText;
        Texture2D p2CashText;
        Texture2D p3CashText;
        Texture2D p4CashText;

        Vector2 middleSSscore1;
        Vector2 middleSSscore2;
        Vector2 middleSSscore3;
        Vector2 middleSSscore4;
        Vector2 middleSSscore5;
        Vector2 middleSSscore6;

        Vector2 mapPreviewPos;

        Texture2D p1Target;
        Texture2D p2Target;
        Texture2D p3Target;
        Texture2D p4Target;

        Texture2D p1Shield;
        Texture2D p2Shield;
        Texture2D p3Shield;
        Texture2D p4Shield;

        Texture2D p1Boost;
        Texture2D p2Boost;
        Texture2D p3Boost;
        Texture2D p4Boost;

        Rectangle p1ShieldRect;
        Rectangle p2ShieldRect;
        Rectangle p3ShieldRect;
        Rectangle p4ShieldRect;

        bool p1ShieldOn = false;
        bool p2ShieldOn = false;
        bool p3ShieldOn = false;
        bool p4ShieldOn = false;

        /// <summary>
        /// Per player, so with four shooters up to 24 regular bullets can be live at once.
        /// </summary>
        int maxBullet = 6;  //maxBullet is the max bullets allowed on the screen for each player at the same time
        float bulletSpeed = 12.5f;  //bullet speed for regular weapons
        Bullet[] p1Bullet;
        Bullet[] p2Bullet;
        Bullet[] p3Bullet;
        Bullet[] p4Bullet;

        /// <summary>
        /// Per player, giving up to 24 minigun bullets across four shooters.
        /// </summary>
        int maxMinigun = 6; //maxMinigun is the max minigun bullets allowed on the screen for each player at the same time
        int MinigunDamage = 5;
        float minigunSpeed = 15f;
        MinigunBullet[] p1Minigun;
        MinigunBullet[] p2Minigun;
        MinigunBullet[] p3Minigun;
        MinigunBullet[] p4Minigun;

        /// <summary>
        /// Per player, giving up to 20 big-gun bullets across four shooters.
        /// </summary>
        int maxBiggun = 5; //maxBiggun is the max Biggun bullets allowed on the screen for each player at the same time
        int BiggunDamage = 15;
        float biggunSpeed = 10.5f;
        BiggunBullet[] p1Biggun;
        BiggunBullet[] p2Biggun;
        BiggunBullet[] p3Biggun;
        BiggunBullet[] p4Biggun;

        int p1canShoot = 1; //int p1canShoot is the regular bullets shot key; 0 = false, 1 = true
        int p2canShoot = 1;
        int p3canShoot = 1;
        int p4canShoot = 1;

        int p1MinigunRecharge = 6; //int p1minigunRecharge is the minigun shot key; 0 = false, 1 = true
        int p2MinigunRecharge = 6;
        int p3MinigunRecharge = 6;
        int p4MinigunRecharge = 6;

        /// <summary>
        /// At 60 updates a second, 400 ticks is about 6.7 seconds of Shield before it refreshes.
        /// </summary>
        int maxShieldPercent = 400; //the maxShieldPercent is the amount of time (1/60 seconds) the player Shield or Jump could stay "ON" before it refreshes
        /// <summary>
        /// Same 400-tick budget as the shield, about 6.7 seconds at 60 updates a second.
        /// </summary>
        int maxJumpPercent = 400;   

        /// <summary>
        /// Six ships exist, but only four PlayerIndex values, four gamepads and four sets of
        /// weapons, shields and trailers are declared. Ships 5 and 6 carry only the position,
        /// rotation, rectangle, team, score, spark and explosion state declared for all six.
        /// </summary>
        GameObject player1;     //the 6 globally-named players are created here
        GameObject player2;
        GameObject player3;
        GameObject player4;
        GameObject player5;
        GameObject player6;

        /// <summary>
        /// Only four controller slots exist, matching the cap of four in newPlayer.
        /// </summary>
        PlayerIndex pOne;
        PlayerIndex pTwo;
        PlayerIndex pThree;
        PlayerIndex pFour;

        Texture2D guideTexture1;
        Texture2D guideTexture2;
        Texture2D guideTexture3;
        Texture2D guideTexture4;

        /// <summary>
        /// Whichever pad first pressed on the title screen drives the menus after that. Before it
        /// is set, the MM gamepad states below are read instead.
        /// </summary>
        PlayerIndex controllingPlayer;  //controllingPlayer reads whatever players button was first pressed on the start-up screen
        Vector2 p1Start; //p#Start and p#position take in the p#X and p#Y inputs from SpaceShooter.Settings for the start location of the player
        Vector2 p2Start;//p#Start stays constant between resets and p#position is the location that is manipulated for the player
        Vector2 p3Start;
        Vector2 p4Start;
        Vector2 p5Start;
        Vector2 p6Start;
        Vector2 p1position;
        Vector2 p2position;
        Vector2 p3position;
        Vector2 p4position;
        Vector2 p5position;
        Vector2 p6position;
        float p1StartRotation;  //p#StartRotation and playerRotation work similarly to the two above "Start" and "position" manipulators except for rotations. 
        float p2StartRotation;
        float p3StartRotation;
        float p4StartRotation;
        float p5StartRotation;
        float p6StartRotation;
        int team1Score;     //scoring for team game modes
        int team2Score;

        Color p1TeamColor;  //because the team colors of players can change, this allows the color of the player to be used in other parts of the code
        Color p2TeamColor;
        Color p3TeamColor;
        Color p4TeamColor;
        Color p5TeamColor;
        Color p6TeamColor;

        SpriteFont font;    //general player and other stats font
        SpriteFont FinalScoreFont;
        SpriteFont LevelFont;

        Rectangle player1Rect;  //the player rectangles are used for collision detection and collision reactions
        Rectangle player2Rect;
        Rectangle player3Rect;
        Rectangle player4Rect;
        Rectangle player5Rect;
        Rectangle player6Rect;

        GamePadState prevGamePad1;  //early code from the developer. the prevGamePad is used to monitor controller presses from the previous frame 
        GamePadState prevGamePad2;  //and compare to the current if letting go of a button will function how the programmer wants. specifically used for shooting
        GamePadState prevGamePad3;
        GamePadState prevGamePad4;
        GamePadState gamePad1;  //gamePad1-4 get the indexed players gamepad states. the first controller connected will have an index of 1 and so on
        GamePadState gamePad2;
        GamePadState gamePad3;
        GamePadState gamePad4;
        KeyboardState keyboard; //(not used, the created prevKeyboardState is used instead) keyboard is used to get the indexed keyboard right before an input is read
        /// <summary>
        /// A field initializer runs once when the game object is constructed. The first frame's
        /// comparison against the previous keyboard state therefore has a real baseline instead of
        /// a default state.
        /// </summary>
        KeyboardState prevKeyboardState = Keyboard.GetState(); //like the prevGamePad, this "prev" type state is used to return back to the state that the button is not being pressed

        /// <summary>
        /// Once a keyboard has joined, it is not offered to another ship.
        /// </summary>
        int keyBoardJoined = 0; //keyBoardJoined is to make sure certain keyboards cannot control any other ships after connecting once. important for multiplayer
        bool controllingPlayerIsKeyboard = false;   //this will be true if the player controlling selects the game by the keyboard or another player controlling the game with the keyboard

        AudioEngine audioEngine;    //these three objects are part of the C# library that handles sounds for XNA. all the songs are in the soundbank and wavebank and only "cued" up to play.
        SoundBank soundBank;        //most sounds are programmed not to overlap except for game sound like damage, explosions or shooting
        WaveBank waveBank;
        Cue menuSong;
        Cue gameSong;
        Cue gameOverSong;
        bool menuSongPlaying;
        bool backSongPlaying = false;
        bool gameOverSongPlaying;

        Vector2 SSdrawPosTop;   //used to draw portraits of the ships in the end game board. 
        Vector2 SSdrawPos1;
        Vector2 SSdrawPos2;
        Vector2 SSdrawPos3;
        Vector2 SSdrawPos4;
        Vector2 SSdrawPos5;
        Vector2 SSdrawPos6;

        Vector2 SSdrawScorePosTop;  //same as the above, but these set the location of the scoring font
        Vector2 SSdrawScorePos1;
        Vector2 SSdrawScorePos2;
        Vector2 SSdrawScorePos3;
        Vector2 SSdrawScorePos4;

        Vector2 SSdrawTeamPosTop;   //same as the portraits but for the portrait border color
        Vector2 SSdrawTeamPos1;
        Vector2 SSdrawTeamPos2;
        Vector2 SSdrawTeamPos3;
        Vector2 SSdrawTeamPos4;

        Sparks[] p1Spark;   //each ship that could damage this player has their own player spark effect
        Sparks[] p2Spark;
        Sparks[] p3Spark;
        Sparks[] p4Spark;
        Sparks[] p5Spark;
        Sparks[] p6Spark;

        /// <summary>
        /// Per damaged ship. Six ships can hold up to 360 sparks in the p#Spark arrays.
        /// </summary>
        int maxSparks = 60; //the max sparks on the screen per player -- used for array creation

        /// <summary>
        /// Jagged, one inner array per group, so each group can be sized on its own when the player
        /// spark arrays are full.
        /// </summary>
        Sparks[][] alienSparks; //the alien sparks variable stores the sparks when all the p#Sparks arrays above are occupied

        Explosion explosion;    //these are the objects of an explosion sprite
        Explosion explosion2;
        Explosion explosion3;
        Explosion explosion4;
        Explosion explosion5;
        Explosion explosion6;

        Explosion[] alienExplosion; //asteroids and aliens cannot have their own spark effects due to many aliens on the screen so
        Explosion[] alienSwarmExplosion;    //there is one set of explosions and sparks created for those
        /// <summary>
        /// drawSwarmExplosion and swarmExplosionRect are kept per swarm slot, alongside
        /// alienSwarmExplosion.
        /// </summary>
        int[] drawSwarmExplosion;
        Rectangle[] swarmExplosionRect;

        int p1DrawExplosion;    //the integer here determines if that player ship is exploded or not, and if so gives an amount of time to draw the sprite
        int p2DrawExplosion;
        int p3DrawExplosion;
        int p4DrawExplosion;
        int p5DrawExplosion;
        int p6DrawExplosion;
        /// <summary>
        /// One countdown per alien explosion slot, paired with alienExplosionRect at the same
        /// index.
        /// </summary>
        int[] drawAlienExplosion;

        Rectangle p1ExplosionRect;
        Rectangle p2ExplosionRect;
        Rectangle p3ExplosionRect;
        Rectangle p4ExplosionRect;
        Rectangle p5ExplosionRect;
        Rectangle p6ExplosionRect;
        Rectangle[] alienExplosionRect;

        Vector2 deathPosition;  

        Random rand;

        int scoreToNextLevel;   //used for the 3 (updated to 4) level change system in the find your station game mode

        BGTrailers[] p1Trailer;     //each player ship has their own background trailer effect that is attached to the back
        BGTrailers[] p2Trailer;     //these arrays create ellipse or square like effects around the player ships when moving
        BGTrailers[] p3Trailer;
        BGTrailers[] p4Trailer;

        int maxTrailers = 60;   //the max BGTrailers to be on the screen at once per player

        #endregion
        #region Title Screen

        int MenuSelection = 0;    // the name says it all

        SpriteFont menuFont;    //used for writing the selections of modes
        SpriteFont TrialFont;   //writing for the "Trial of Golo" and the transition from title to the main menu

        int levelTransition = 0;    //the int is for a draw-for-time function and the color var makes the text show up
        int maxLevelTransition = 120;
        /// <summary>
        /// Black is the starting color for the level banner. It is drawn only while levelTransition
        /// counts toward maxLevelTransition's 120.
        /// </summary>
        Color levelTransitionColor = Color.Black;

        int lifeAddedDraw = 0;  //same draw-for-time function for writing "+1 Life" when acquired
        int lifeAddedDrawMax = 120;
        /// <summary>
        /// Same pattern as the level banner: 120 ticks, starting black.
        /// </summary>
        Color lifeAddedColor = Color.Black;

        //MM credits are for "Main Menu Credits", font variables:
        SpriteFont winnerFont;
        SpriteFont scoreFont2;
        SpriteFont gameDescriptionFont;
        SpriteFont CSFont;
        SpriteFont pauseFont;
        Vector2 gameDescriptionPos;

        Texture2D menuFlare1;   //the banging parts of the cool text on the main menu
        Texture2D menuFlare2;
        Texture2D menuFlare3;
        Texture2D menuFlare4;
        Texture2D menuFlare5;
        Texture2D menuFlare6;
        Texture2D menuFlare7;
        Texture2D menuFlare8;

        Vector2 menuFlarePos;   //the following menuFlare# variables were used for the banging part of the text. they control part positioning and returning 
        float menuFlareRot;     // after the transition phase of the title screen
        int menuFlareSprite;
        int menuFlareSpriteCounter;

        int transitionPhase = 0;    //makes the transition from title to main menu

        int maxPlanetHealedDraw = 120;  //for the draw-for-time function
        int planetHealedDraw = 0;
        /// <summary>
        /// Same 120-tick draw-for-time pattern as the other banners.
        /// </summary>
        Color planetHealedColor = Color.Black;
        #endregion
        #region Add in Star Stuff

        bool drawStar = false;  //makes the star appear in the Star Hold mode by location
        Sparks[] starSpark;
        int maxStarSparks = 15; //16 really
        Texture2D star;
        Vector2 starPosition;
        Vector2 starStartPosition;
        Rectangle starRect;
        /// <summary>
        /// 0 means the star is free. A single carrier number keeps two ships from holding it at
        /// once.
        /// </summary>
        int currentCarrier = 0; //the currentCarrier makes sure multible ships do not attempt to carry the star in Star Carrier Mode
        
        int pictureCounter = 0; //pictureCounter allows a "trick" animation for the star to spin in the same direction. no setting controls this number.
        #endregion
        #region Gather Colors of Death
        Texture2D t1Flag;
        Texture2D t2Flag;
        Rectangle t1FlagTexRect;
        Rectangle t2FlagTexRect;
        Sparks[] t1FlagSpark;
        Sparks[] t2FlagSpark;
        Vector2 t1FlagPosition;
        Vector2 t1FlagStartPosition;
        Vector2 t2FlagPosition;
        Vector2 t2FlagStartPosition;
        Texture2D t1BaseSprite;
        Texture2D t2BaseSprite;
        Vector2 t1BasePosition;
        Vector2 t2BasePosition;
        /// <summary>
        /// 0 means nobody carries the flag. Otherwise it names the carrying ship, so only one ship
        /// holds each flag at a time.
        /// </summary>
        int t1FlagCarrier = 0;
        int t2FlagCarrier = 0;
        bool drawFlag1 = false;
        bool drawFlag2 = false;
        Rectangle flag1Rect;
        Rectangle flag2Rect;
        Rectangle t1BaseRect;
        Rectangle t2BaseRect;
        /// <summary>
        /// Both base source rectangles start as a single 60x60 frame at the top left of the base
        /// sprite.
        /// </summary>
        Rectangle t1BaseTexRect = new Rectangle(0,0,60,60);
        Rectangle t2BaseTexRect = new Rectangle(0,0,60,60);
        float t1BaseRot = 0.0f;
        float t2BaseRot = 0.0f;

        float mainCircleRot = 0.0f;
        float t1CircRot = 0.0f;
        float t2CircRot = 0.0f;

        Vector2 mainCirclePos;
        Vector2 t1CirclePos;
        Vector2 t2CirclePos;
        Texture2D mainCircTex;
        Texture2D t1CircTex;
        Texture2D t2CircTex;

        Rectangle mainRect;
        Rectangle t1CircleRect;
        Rectangle t2CircleRect;
        Rectangle circleTexRect;
        Rectangle t1CircTexRect;
        Rectangle t2CircTexRect;

        /// <summary>
        /// Each of the six ships gets its own capture countdown, all starting at 70.
        /// </summary>
        int p1CaptureTime = 70;
        int p2CaptureTime = 70;
        int p3CaptureTime = 70;
        int p4CaptureTime = 70;
        int p5CaptureTime = 70;
        int p6CaptureTime = 70;

        #endregion
        #region Alien stuff
        int maxAlienSwarm = 20; //max swarm aliens on the screen
        int maxAlien = 15;  //max aliens of each type on the screen
        /// <summary>
        /// Planet Defense begins with 5 lives.
        /// </summary>
        int livesLeft = 5;  //used for the over-10 point bonus lives system in Planet Defense Mode
        int level = 1;

        string[] gameTypeStr = new string[] {   //the game mode selection string array :[]
                                    "Free for All", "Team Deathmatch", "Merchant Race", "Star Hold", "Alien Invasion", "Star Carrier", "Team Star Carrier", "Star Thief", "Planet Defense",
                                    };

        /// <summary>
        /// Index 4 in gameTypeStr is "Alien Invasion", the mode selected when the menu first opens.
        /// </summary>
        int gameType = 4; //the default game type index is set here
        /// <summary>
        /// This is the highest valid index into gameTypeStr, not the count. Nine names give indices
        /// 0 to 8, so adding a mode means raising this by one.
        /// </summary>
        int maxGameType = 8; //this selects the max index. total index in array is 9 
        int levelOfDifficulty = 0;
        /// <summary>
        /// levelOfDifficulty indexes this array, so it ranges from 0 ("Easy") to 2 ("Hard").
        /// </summary>
        string[] levelOfDifficultyStr = new string[] { "Easy", "Normal", "Hard", }; //same as the game type string

        int scoreLimit = 10;    //starting score limit in game (number to type in will show up here)
        /// <summary>
        /// Indexed by gameType in the same order as gameTypeStr, so the nine entries line up one to
        /// one. For example, index 4 ("Alien Invasion") starts at a limit of 1 and index 7 ("Star
        /// Thief") at 3. A new mode needs a new entry here in the matching slot.
        /// </summary>
        int[] defaultScoreLimit = new int[] { 10, 20, 30, 50, 1, 120, 200, 3, 1, }; //each game mode has their own custom default score limit
        /// <summary>
        /// Indexed by gameType like defaultScoreLimit. The entry for "Star Hold" (index 3) allows
        /// from 15 to 500.
        /// </summary>
        int[] maxScoreLimit = new int[] { 50, 100, 100, 500, 1, 1000, 1000, 30}; //...and max
        /// <summary>
        /// Lower bound per gameType, read alongside maxScoreLimit at the same index.
        /// </summary>
        int[] minScoreLimit = new int[] { 1, 1, 1, 15, 1, 10, 10, 1}; //and min

        /// <summary>
        /// This has the same value as maxAlien, one collision rectangle per alien slot of a type.
        /// </summary>
        int maxAlienRect = 15;
        /// <summary>
        /// This has the same value as maxAlienSwarm, one rectangle per swarm slot.
        /// </summary>
        int maxAlienSwarmRect = 20;
        int maxEnemyBullets = 15;
        int maxSwarmBullets = 20;

        /// <summary>
        /// Weak, medium and strong aliens are worth 10, 15 and 20 points.
        /// </summary>
        int pointsFromWeak = 10;    //point system for chart screen and powerups
        int pointsFromMedium = 15;
        int pointsFromStrong = 20;

        /// <summary>
        /// 255 is the full bar. The existing rule says health never drops below 1.
        /// </summary>
        int planetHealth = 255; //planets health bar is 255 maximum and cannot go lower than 1
        int rockTimer = 1800;   //timing the asteroids spawns on an interval
        /// <summary>
        /// Caps large asteroids at 5 at a time.
        /// </summary>
        int maxAsteroid = 5;    //maximum of 5 large asteroids can be on the screen at once in Star Hold mode

        Vector2 topGSscores;    //score board stuff/positioning for drawing
        Vector2 topSSscores;
        Vector2 p1HealthPos;
        Vector2 p2HealthPos;
        Vector2 p3HealthPos;
        Vector2 p4HealthPos;
        Vector2 p5HealthPos;
        Vector2 p6HealthPos;

        int p1UpgradeArmor;     //each upgrade variable has a subtracted number that is added to the base stat (like maxBullet) to get the actual new stat like "5 + ???". max = +3 
        int p2UpgradeArmor;     //added to the actual ?? number is if the ship collides into something it will "Upgrade" the player stat by +1.
        int p3UpgradeArmor;     //if not "upgraded" the player upgrade stat returns to 0. The upgrade will reset to original stat if enemy, other player, or you die.
        int p4UpgradeArmor;

        /// <summary>
        /// At 60 updates a second, 180 ticks shows the upgrade text for about 3 seconds.
        /// </summary>
        int UpgradeWriteTime = 180;   //draw-for-time function
        string p1UpgradeString;
        string p2UpgradeString;
        string p3UpgradeString;
        string p4UpgradeString;

        /// <summary>
        /// Read at construction for the same reason as prevKeyboardState. The current and previous
        /// menu states start equal, so a button already held at start-up does not count as a fresh
        /// press.
        /// </summary>
        GamePadState MMgamePad1 = GamePad.GetState(PlayerIndex.One); //(in the main menu game pad 1) these gamePad states are for reading in controller inputs for the 
        GamePadState MMgamePad2 = GamePad.GetState(PlayerIndex.Two); //title screen and main menu where the controllingPlayer variable is not assigned
        GamePadState MMgamePad3 = GamePad.GetState(PlayerIndex.Three);
        GamePadState MMgamePad4 = GamePad.GetState(PlayerIndex.Four);
        GamePadState prevMMgamePad1 = GamePad.GetState(PlayerIndex.One); //ditto ^^ except the prev versions of them
        GamePadState prevMMgamePad2 = GamePad.GetState(PlayerIndex.Two);
        GamePadState prevMMgamePad3 = GamePad.GetState(PlayerIndex.Three);
        GamePadState prevMMgamePad4 = GamePad.GetState(PlayerIndex.Four);

        bool viewGamePadControls = false; //on the character stats screen, setting this to true = you can view the controller controls. Most versions of this 
                                            //game will not have this. The button is still left in though.
        bool musicOn = true;

        /// <summary>
        /// Index into mapSelectedStr. 0 is "The Edge".
        /// </summary>
        int mapSelected = 0;
        /// <summary>
        /// This is the highest index into mapSelectedStr. Six map names give indices 0 to 5.
        /// </summary>
        int maxMaps = 5;
        string[] mapSelectedStr = new string[] {
                                        "The Edge", "The Ring", "The Colors of Death", "Sieged Planet", "Stranded", "Red Galaxy",};

        AlienWeak[] alienWeak;  //levels of alien strength classes are setup here
        AlienMedium[] alienMedium;
        AlienStrong[] alienStrong;
        AlienWeak[] alienSwarm;

        int alienSpawnTimer;    //aliens have many frame-ignorant timers
        int alienSpawnTimer2;
        int alienSwarmTimer;
        float alienStartTimer;
        int alienChoice;

        Rectangle[] alienWeakRect;  //once generated these rectangles are always present for collision detection
        Rectangle[] alienMediumRect;
        Rectangle[] alienStrongRect;
        Rectangle[] alienSwarmRect;

        EnemyBullet[] enemyWeakBullet;
        EnemyBullet[] enemyMediumBullet;
        EnemyBullet[] enemyStrongBullet;
        EnemyBullet[] enemySwarmBullet;

        AsteroidSmall[] asteroidSmall;
        AsteroidMedium[] asteroidMedium;
        AsteroidBig[] asteroidBig;

        Texture2D planetSprite; 
        Texture2D planetHealthBar;
        Texture2D planetHealthBorder;
        Rectangle planetRect;

        RockParticles[] rockParticle;   //this is the particle effect for asteroid trails/debris
        int numOfRockParticles = 35;
        Explosion[] asteroidExplosion;   //same as the debris but also needs a sprite effect
        RockParticles[] asteroidExplosionDebris;
        /// <summary>
        /// One countdown per asteroid explosion, paired by index with asteroidExplosionPosition and
        /// asteroidExplosionRect.
        /// </summary>
        int[] drawAsteroidExplosion;    //draw-for-time function
        Vector2[] asteroidExplosionPosition;

        Rectangle[] asteroidExplosionRect;
        Vector2 planetPosition;

        #endregion
        #region Command Center stuff
        KeyboardState MMkeyBoard;   //Main Menu keyboard state
        KeyboardState prevMMkeyBoard;   //Main Menu prev keyboard state
        GamePadState cpGamePad;     //command center gamepad index states
        GamePadState prevcpGamePad;
        KeyboardState cpKeyBoard;   //command center index keyboard states
        KeyboardState prevcpKeyBoard;

        #endregion
        #region Final Score stuff

        PlayerIndex pToReconnect;   //this is the player index who needs to reconnect their index to their ship
        Color reconColor = new Color(0, 0, 0);
        Gamestate returnToState;   //the state to return to after the game over board
        bool increasing = false;    //used in the FSstate function for the LEDs drawing

        #endregion

        //These players score and cargo count are static per map/game session.  Only changes or resets once the program has reloaded.
        #region Static Scores, Cargo, Teams and Cash
        int score1 = 0;
        int score2 = 0;
        int score3 = 0;
        int score4 = 0;
        int score5 = 0;
        int score6 = 0;
        int p1Cargo = 0;
        int p2Cargo = 0;
        int p3Cargo = 0;
        int p4Cargo = 0;
        int p5Cargo = 0;
        int p6Cargo = 0;

        int team1Score1 = 0;
        int team1Score2 = 0;
        int team1Score3 = 0;
        int team1Score4 = 0;
        int team1Score5 = 0;
        int team1Score6 = 0;

        int team2Score1 = 0;
        int team2Score2 = 0;
        int team2Score3 = 0;
        int team2Score4 = 0;
        int team2Score5 = 0;
        int team2Score6 = 0;

        /// <summary>
        /// Every ship starts on team 1 until teams are reassigned.
        /// </summary>
        int p1Team = 1;
        int p2Team = 1;
        int p3Team = 1;
        int p4Team = 1;
        int p5Team = 1;
        int p6Team = 1;

        int cash1 = 0;
        int cash2 = 0;
        int cash3 = 0;
        int cash4 = 0;
        int cash5 = 0;
        int cash6 = 0;
        #endregion

        /// <summary>
        /// Every run begins on the title screen. The menu and gameplay states are reached from
        /// here.
        /// </summary>
        Gamestate state = Gamestate.TitleScreen;

        //number of players in game
        int newPlayer = 1;  //1 = starting player,4 = max
        #region Miscellaneous stuff i didn't feel like organizing yet
        int maxSpreadShot = 15;
        int lightningThrowerDamage = 1;
        int maxDeathBullet = 1;
        int maxMines = 5;
        int mineDamage = 30;
        int maxRadial = 20;
        int radialDamage = 4;

        bool gameOver = false;
        int gameTimeLeft = 300;

        int pickUpTimer = 0;
        Bullet[] p1DeathBullet;
        Bullet[] p2DeathBullet;
        Bullet[] p3DeathBullet;
        Bullet[] p4DeathBullet;

        
        #endregion
        #region Pickups

        Mines[] p1Mine;    //mine
        Mines[] p2Mine;
        Mines[] p3Mine;
        Mines[] p4Mine;

        MinigunBullet[] p1Radial;    //radial
        MinigunBullet[] p2Radial;    
        MinigunBullet[] p3Radial;    
        MinigunBullet[] p4Radial;        

        MinigunBullet[] p1SpreadShot;    //spread shot 
        MinigunBullet[] p2SpreadShot;    
        MinigunBullet[] p3SpreadShot;    
        MinigunBullet[] p4SpreadShot;    

        LightningThrower p1LightningThrower;    //lightning beam
        LightningThrower p2LightningThrower;    
        LightningThrower p3LightningThrower;    
        LightningThrower p4LightningThrower;  

        PickUps MinePickUp;
        PickUps RadialPickUp;
        PickUps SpreadShotPickUp;
        PickUps LightningPickUp;
        PickUps NukePickUp;
        PickUps DeathBulletPickUp;

        
        
        #endregion

        #region Upper Character stat screen initialization
        public SpaceShooterGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // The game starts full screen at a fixed 1280x720 buffer. Positions computed from the
            // viewport in Initialize depend on these two values.
            graphics.IsFullScreen = true;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // The gamer services component is added here in the constructor so that
            // base.Initialize can initialize it along with the rest of the Components collection.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The viewport already reflects the 1280x720 back buffer requested in the constructor.
            // Every screen initializer below gets this same rectangle, so the layout follows
            // whatever size the device actually granted.
            Rectangle screenSize = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            // Title screen, then main menu, then play setup. They only receive the screen
            // rectangle, so the order matters just where one reads a field the other sets.
            TSInitialize(screenSize);
            MMInitialize(screenSize);
            MPInitialize(screenSize);  

            // base.Initialize runs after the three screen initializers. It initializes the
            // components and then calls LoadContent, so TSInitialize, MMInitialize and
            // MPInitialize run before any texture or font is loaded and must not touch them.
            base.Initialize();
        }

        #endregion
    }
}
