/*
 * Runs one frame of the pre-game setup menu, where the controlling player picks the game type,
 * score limit, difficulty, map and music before starting or leaving. OSUpdate first puts the
 * selection back on a valid row and switches to the reconnect state if a joined controller has
 * dropped. It then reads either the controlling gamepad or the keyboard, as chosen by
 * controllingPlayerIsKeyboard. Both input paths compare this frame's state with the state saved
 * from the previous frame, so each press acts once. They move the selection with wrap-around,
 * change the setting on the selected row, and copy the chosen difficulty into the health of every
 * alien in the four alien collections. At the end the previous-frame states are saved, the
 * highlight flare is moved to the selected row, and menuFlareUpdate is called.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceShooter
{
    /// <summary>
    /// Main Game Class
    /// </summary>
    public partial class SpaceShooterGame : Game
    {
        /// <summary>
        /// Reads and writes shared game fields (MenuSelection, gameType, scoreLimit, mapSelected,
        /// levelOfDifficulty, musicOn, state), and relies on prevcpGamePad and prevcpKeyBoard
        /// holding the previous frame's input. In the opening check &amp;&amp; binds tighter than
        /// ||. A selection below Start is always reset, and one above Exit is reset unless it is
        /// Difficulty, which is exempt from the upper bound.
        /// </summary>
        private void OSUpdate(PlayerIndex controllingPlayer)
        {
            // If menu tries to select something weird such as logo, change to Start
            // Used for Alternative Starting Point using Keyboard, Default is 1 Player
            if (MenuSelection < (int)MenuState.Start || MenuSelection > (int)MenuState.Exit
                && MenuSelection != (int)MenuState.Difficulty)
                MenuSelection = (int)MenuState.Start;

            // Needed to avoid crash between controller port ports
            if (newPlayer > 1)
            {
                // Each check runs only when newPlayer is larger than the slot number. With
                // newPlayer at 3, for example, the pads in pOne and pTwo are checked and pThree
                // and pFour are not.
                if (!GamePad.GetState(pOne).IsConnected)
                {
                    // Records which pad must come back and that the reconnect screen should return
                    // to this menu afterwards.
                    pToReconnect = pOne;
                    returnToState = Gamestate.OptionsScreen;
                    // Setting state does not leave the method, so the rest of this frame's menu
                    // input is still processed. If several pads are missing, each later check
                    // overwrites pToReconnect, so the highest missing slot is the one recorded.
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 2)
            {
                // Same test for the second slot, run once newPlayer is at least 3.
                if (!GamePad.GetState(pTwo).IsConnected)
                {
                    pToReconnect = pTwo;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 3)
            {
                // Same test for the third slot, run once newPlayer is at least 4.
                if (!GamePad.GetState(pThree).IsConnected)
                {
                    pToReconnect = pThree;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 4)
            {
                // The fourth slot is checked only when newPlayer is above 4.
                if (!GamePad.GetState(pFour).IsConnected)
                {
                    pToReconnect = pFour;
                    returnToState = Gamestate.OptionsScreen;
                    state = Gamestate.Reconnect;
                }
            }

            // Get keyboard and GamePad state
            cpGamePad = GamePad.GetState(controllingPlayer);
            // Both devices are read every frame even though only one branch below uses them. Both
            // are stored as previous states at the end, so switching input mode never leaves a
            // stale previous state.
            cpKeyBoard = Keyboard.GetState();

            // Update Menu Selections
            if (!controllingPlayerIsKeyboard)
            {
                #region GamePad

                // Select Menu Item if "A" on GamePad or PC is Pressed
                if (cpGamePad.IsButtonDown(Buttons.A) && prevcpGamePad.IsButtonUp(Buttons.A))
                {
                    // Only PlayGame and Exit respond to A; every other row is changed with left
                    // and right instead. A counts only on the frame it goes down after being up in
                    // the previous frame, so holding it does not repeat the action.
                    if (MenuSelection == (int)MenuState.PlayGame)
                    {
                        soundBank.PlayCue("RealLaser2");
                        // selectMenu receives the row number and acts on it.
                        selectMenu(MenuSelection);
                    }
                    // Check if in Trial Mode
                    else if (MenuSelection == (int)MenuState.Exit && Guide.IsTrialMode)
                    {
                        // Only allowed for certain game types on the first map
                        if (gameType != 0 && gameType != 4 || mapSelected != 0)
                            soundBank.PlayCue("BiggunSnd2");
                        else
                        {
                            // Reached only when gameType is 0 or 4 and mapSelected is 0, because
                            // the test above reads as (not 0 and not 4) or map not 0. For example,
                            // gameType 4 on map 0 gets here. gameType 4 on map 1, or gameType 2 on
                            // map 0, plays the BiggunSnd2 cue instead, and nothing is selected.
                            soundBank.PlayCue("RealLaser2");
                            selectMenu(MenuSelection);
                        }
                    }
                    // Not in Trial Mode, play sound
                    else if (MenuSelection == (int)MenuState.Exit && !Guide.IsTrialMode)
                    {
                        // Outside trial mode Exit is accepted for any game type and map.
                        soundBank.PlayCue("RealLaser2");
                        selectMenu(MenuSelection);
                    }
                }

                // Check if down on GamePad is pressed and increment Menu Selection
                if ((cpGamePad.ThumbSticks.Left.Y < -0.6f && prevcpGamePad.ThumbSticks.Left.Y >= -0.6f)
                   || (cpGamePad.DPad.Down == ButtonState.Pressed && prevcpGamePad.DPad.Down == ButtonState.Released))
                {
                    // The stick counts only on the frame its Y value drops below -0.6 after being
                    // at or above it. Holding it down moves one row, not one row per frame. The
                    // D-pad uses the same pressed-now, released-before test.
                    soundBank.PlayCue("RealLaser1");

                    // Check if a game type with difficulty is selected, go to difficulty
                    if (MenuSelection == (int)MenuState.Start 
                        && (gameType == 4 || gameType == 8))
                    {
                        // Game types 4 and 8 have a difficulty setting. For them the row under
                        // Start is Difficulty, which the flare switch draws at the same height as
                        // OptionsScreen, so the score-limit row is not reachable by moving down.
                        MenuSelection = (int)MenuState.Difficulty;
                    }
                    // Else if on Difficulty, go Map Selection
                    else if (MenuSelection == (int)MenuState.Difficulty)
                    {
                        // Difficulty lies outside the Start..Exit run that ++ walks through, so it
                        // is left by an explicit jump to Map.
                        MenuSelection = (int)MenuState.Map;
                    }
                    // Within Boundary
                    else if (MenuSelection < (int)MenuState.Exit)
                    {
                        // Steps to the next row in the Start..Exit order.
                        MenuSelection++;
                    }
                    else
                    {
                        // Exit is the last row, so moving down from it wraps to Start.
                        MenuSelection = (int)MenuState.Start;
                    }
                }
                // Check if up on GamePad is pressed and decrement Menu Selection
                else if ((cpGamePad.ThumbSticks.Left.Y > 0.6f && prevcpGamePad.ThumbSticks.Left.Y <= 0.6f)
                        || (cpGamePad.DPad.Up == ButtonState.Pressed && prevcpGamePad.DPad.Up == ButtonState.Released))
                {
                    // Mirrors the downward move: the stick must rise above 0.6 from at or below
                    // it, or the D-pad up must be newly pressed.
                    soundBank.PlayCue("RealLaser1");

                    // Check if on Map and a game type with difficulty, go to Difficulty
                    if (MenuSelection == (int)MenuState.Map
                        && (gameType == 4 || gameType == 8))
                    {
                        // Going up from Map for game types 4 and 8 lands on Difficulty, which
                        // matches the downward route.
                        MenuSelection = (int)MenuState.Difficulty;
                    }
                    // Else if on Difficulty, go Start
                    else if (MenuSelection == (int)MenuState.Difficulty)
                    {
                        // Difficulty always returns to Start, whatever the game type.
                        MenuSelection = (int)MenuState.Start;
                    }
                    // Within Boundary
                    else if (MenuSelection > (int)MenuState.Start)
                    {
                        // Moving up from Start, the first row, wraps to Exit in the else branch.
                        MenuSelection--;
                    }
                    else
                        MenuSelection = (int)MenuState.Exit;
                }

                // Options Selection
                // Right selection from left controller stick
                if ((cpGamePad.ThumbSticks.Left.X > 0.6f && prevcpGamePad.ThumbSticks.Left.X <= 0.6f)
                    || (cpGamePad.DPad.Right == ButtonState.Pressed && prevcpGamePad.DPad.Right == ButtonState.Released))
                {
                    // Don't Play sound for PlayGame or Exit
                    if (MenuSelection < (int)MenuState.PlayGame
                        || MenuSelection == (int)MenuState.Difficulty)
                    {
                        // The vertical and horizontal tests are separate if blocks, so a diagonal
                        // input in one frame first moves the row and then changes the setting on
                        // the new row.
                        soundBank.PlayCue("RealLaser2");
                    }

                    // Rows without a case here, such as PlayGame and Exit, pass through the switch
                    // unchanged.
                    switch (MenuSelection)
                    {
                        case (int)MenuState.Start:		// Change Game Mode		
                            // Within Bounds, increment gametype
                            if (gameType < maxGameType)
                            {
                                // gameType ranges from 0 to maxGameType inclusive, so
                                // defaultScoreLimit, minScoreLimit and maxScoreLimit each need
                                // maxGameType + 1 entries.
                                gameType++;
                                // Changing the game type replaces scoreLimit with that type's
                                // default, so any limit picked earlier is discarded.
                                scoreLimit = defaultScoreLimit[gameType];
                            }
                            else
                            {
                                // Stepping past maxGameType wraps to type 0, which also loads type
                                // 0's default limit.
                                gameType = 0;
                                scoreLimit = defaultScoreLimit[gameType];
                            }
                            break;

                        case (int)MenuState.OptionsScreen:		// Change Max Kills
                            // Within Bounds, increment ScoreLimit
                            if (scoreLimit < maxScoreLimit[gameType])
                            {
                                // scoreLimit stays within
                                // minScoreLimit[gameType]..maxScoreLimit[gameType], and both
                                // bounds depend on the game type.
                                scoreLimit++;
                            }
                            else
                            {
                                // Single steps wrap around. With a minimum of 1 and a maximum of
                                // 50, one step up from 50 gives 1.
                                scoreLimit = minScoreLimit[gameType];
                            }
                            break;

                        case (int)MenuState.Map:		// Map Picture
                            // Within Bounds, increment MapSelected
                            if (mapSelected < maxMaps)
                            {
                                // mapSelected runs from 0 to maxMaps inclusive, so maxMaps is the
                                // highest map index, not a count of maps.
                                mapSelected++;
                            }
                            else
                            {
                                // Stepping past the last map wraps to map 0.
                                mapSelected = 0;
                            }
                            break;

                        case (int)MenuState.Music:		// Toggle Music
                            // Toggle Off and Stop
                            if (musicOn)
                            {
                                // The flag is cleared first, so other code that checks musicOn
                                // sees the song as off from this frame.
                                musicOn = false;
                                menuSong.Stop(AudioStopOptions.Immediate);
                                // An XACT cue that has been stopped cannot be played again. A
                                // fresh cue for the same song is fetched here, so the Play call in
                                // the branch below starts a playable cue.
                                menuSong = soundBank.GetCue("SpaceSong5");
                            }
                            // Toggle On and Play
                            else
                            {
                                musicOn = true;
                                // Plays the cue stored when the music was last turned off.
                                menuSong.Play();
                            }
                            break;

                        case (int)MenuState.Difficulty: // Change Difficulty Level
                            // Within Bounds, increment levelOfDifficulty
                            if (levelOfDifficulty < 2)
                                levelOfDifficulty++;
                            else
                                levelOfDifficulty = (int)Difficulty.Easy;
                            // levelOfDifficulty cycles 0, 1, 2 and then wraps to Easy. The literal
                            // 2 is the Hard value used by the health block below.
                            break;
                    }
                }
                // Left selection from left controller stick
                else if ((cpGamePad.ThumbSticks.Left.X < -0.6f && prevcpGamePad.ThumbSticks.Left.X >= -0.6f)
                        || (cpGamePad.DPad.Left == ButtonState.Pressed && prevcpGamePad.DPad.Left == ButtonState.Released))
                {
                    // Don't Play sound for PlayGame or Exit
                    if (MenuSelection < (int)MenuState.PlayGame || MenuSelection == (int)MenuState.Difficulty)
                    {
                        // The left branch runs only if the right branch did not, so both
                        // directions never apply in one frame.
                        soundBank.PlayCue("RealLaser2");
                    }

                    switch (MenuSelection)
                    {
                        case (int)MenuState.Start:		// Change Game Mode		
                            // Within Boundary, decrement gametype
                            if (gameType > 0)
                            {
                                gameType--;
                                // As on the right step, the new type's default score limit
                                // replaces the current one.
                                scoreLimit = defaultScoreLimit[gameType];
                            }
                            else
                            {
                                // Stepping left from type 0 wraps to maxGameType and loads its
                                // default limit.
                                gameType = maxGameType;
                                scoreLimit = defaultScoreLimit[gameType];
                            }

                            break;

                        case (int)MenuState.OptionsScreen:		// Change Max Kills
                            // Within Boundary, decrement ScoreLimit
                            if (scoreLimit > minScoreLimit[gameType])
                            {
                                // Steps the limit down while it is above the game type's minimum.
                                scoreLimit--;
                            }
                            else
                            {
                                // Stepping below the minimum wraps to the game type's maximum.
                                // With bounds 1 and 50, one step down from 1 gives 50.
                                scoreLimit = maxScoreLimit[gameType];
                            }
                            break;

                        case (int)MenuState.Map:		// Map Picture
                            // Within Boundary, decrement MapSelected
                            if (mapSelected > 0)
                            {
                                // Steps to the previous map while above map 0.
                                mapSelected--;
                            }
                            else
                            {
                                // Stepping left from map 0 wraps to the last map index, maxMaps.
                                mapSelected = maxMaps;
                            }
                            break;

                        case (int)MenuState.Music:		// Toggle Music
                            // Toggle Off and Stop
                            if (musicOn)
                            {
                                musicOn = false;
                                menuSong.Stop(AudioStopOptions.Immediate);
                                // A fresh cue replaces the stopped one, for the same reason as in
                                // the right-step branch.
                                menuSong = soundBank.GetCue("SpaceSong5");
                            }
                            // Toggle On and Play
                            else
                            {
                                musicOn = true;
                                // Restarts the song from the cue fetched when it was last stopped.
                                menuSong.Play();
                            }
                            break;

                        case (int)MenuState.Difficulty: // Change Difficulty Level
                            // Within Bounds, decrement levelOfDifficulty
                            if (levelOfDifficulty > (int)Difficulty.Easy)
                                levelOfDifficulty--;
                            else
                                levelOfDifficulty = 2;
                            // Difficulty wraps from Easy back to 2, the Hard value.
                            break;
                    }
                }

                // Update Alien Health / maxHealth based on Level Of Difficulty
                if (levelOfDifficulty == (int)Difficulty.Easy)	// Easy == 0
                {
                    // Set health for all enemies based on levelOfDifficulty
                    foreach (AlienWeak alien in alienSwarm)
                    {
                        // The block below runs on every menu frame, not only when the difficulty
                        // changes. foreach casts each element of alienSwarm to AlienWeak, so every
                        // swarm member must be an AlienWeak.
                        alien.maxHealth = alien.startMaxHealthEasy;
                        // health is set after maxHealth, so every alien starts at full health for
                        // the selected difficulty.
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienWeak alien in alienWeak)
                    {
                        alien.maxHealth = alien.startMaxHealthEasy;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienMedium alien in alienMedium)
                    {
                        alien.maxHealth = alien.startMaxHealthEasy;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienStrong alien in alienStrong)
                    {
                        alien.maxHealth = alien.startMaxHealthEasy;
                        alien.health = alien.maxHealth;
                    }
                }
                else if (levelOfDifficulty == (int)Difficulty.Normal)	// Normal == 1
                {
                    // Set health for all enemies based on levelOfDifficulty
                    foreach (AlienWeak alien in alienSwarm)
                    {
                        // Normal uses each alien's startMaxHealthNormal value in the same way.
                        alien.maxHealth = alien.startMaxHealthNormal;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienWeak alien in alienWeak)
                    {
                        alien.maxHealth = alien.startMaxHealthNormal;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienMedium alien in alienMedium)
                    {
                        alien.maxHealth = alien.startMaxHealthNormal;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienStrong alien in alienStrong)
                    {
                        alien.maxHealth = alien.startMaxHealthNormal;
                        alien.health = alien.maxHealth;
                    }
                }
                else	// Hard == 2
                {
                    // Set health for all enemies based on levelOfDifficulty
                    foreach (AlienWeak alien in alienSwarm)
                    {
                        // Any level other than 0 or 1 is treated as Hard here. Since
                        // levelOfDifficulty only cycles 0..2, that means 2.
                        alien.maxHealth = alien.startMaxHealthHard;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienWeak alien in alienWeak)
                    {
                        alien.maxHealth = alien.startMaxHealthHard;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienMedium alien in alienMedium)
                    {
                        alien.maxHealth = alien.startMaxHealthHard;
                        alien.health = alien.maxHealth;
                    }
                    foreach (AlienStrong alien in alienStrong)
                    {
                        alien.maxHealth = alien.startMaxHealthHard;
                        alien.health = alien.maxHealth;
                    }
                }

                // Right shoulder increases kills by 10, within bounds
                if (cpGamePad.IsButtonDown(Buttons.RightShoulder) && prevcpGamePad.IsButtonUp(Buttons.RightShoulder)
                    && MenuSelection == (int)MenuState.OptionsScreen)
                {
                    soundBank.PlayCue("RealLaser2");
                    // The ten-step move clamps instead of wrapping. With a maximum of 50 and a
                    // limit of 45, 45 + 10 = 55 exceeds 50, so the limit becomes 50.
                    if (scoreLimit + 10 <= maxScoreLimit[gameType])
                        scoreLimit += 10;
                    else scoreLimit = maxScoreLimit[gameType];
                }
                // Left shoulder decreases kills by 10, within bounds
                else if (cpGamePad.IsButtonDown(Buttons.LeftShoulder) && prevcpGamePad.IsButtonUp(Buttons.LeftShoulder)
                    && MenuSelection == (int)MenuState.OptionsScreen)
                {
                    // Fires only while the score-limit row is selected. It is an else-if, so both
                    // shoulders pressed together apply only the right one.
                    soundBank.PlayCue("RealLaser2");
                    // With a minimum of 1 and a limit of 5, 5 - 10 = -5 is below 1, so the limit
                    // becomes 1.
                    if (scoreLimit - 10 >= minScoreLimit[gameType])
                        scoreLimit -= 10;
                    else scoreLimit = minScoreLimit[gameType];
                }
                #endregion
            }
            else
            {
                #region Keyboard

                // Select Menu Item if "Enter"
                if (cpKeyBoard.IsKeyDown(Keys.Enter))
                {
                    // Enter is the keyboard's confirm key, and like A it only acts on the PlayGame
                    // and Exit rows.
                    if (MenuSelection == (int)MenuState.PlayGame)
                    {
                        soundBank.PlayCue("RealLaser2");
                        selectMenu(MenuSelection);
                    }
                    // Check if in Trial Mode
                    else if (MenuSelection == (int)MenuState.Exit && Guide.IsTrialMode)
                    {
                        // Only allowed for certain game types on the first map
                        if (gameType != 0 && gameType != 4 || mapSelected != 0)
                            soundBank.PlayCue("BiggunSnd2");
                        else
                        {
                            // Same trial rule as the gamepad path: only gameType 0 or 4 on map 0
                            // gets through.
                            soundBank.PlayCue("RealLaser2");
                            selectMenu(MenuSelection);
                        }
                    }
                    // Not in Trial Mode, play sound
                    else if (MenuSelection == (int)MenuState.Exit && !Guide.IsTrialMode)
                    {
                        soundBank.PlayCue("RealLaser2");
                        // Outside trial mode, Exit confirms from the keyboard for any setup.
                        selectMenu(MenuSelection);
                    }
                }

                // Check if "Down", "S", or "Num2" is pressed and increment Menu Selection
                if ((cpKeyBoard.IsKeyDown(Keys.Down) && prevcpKeyBoard.IsKeyUp(Keys.Down))
                   || (cpKeyBoard.IsKeyDown(Keys.NumPad2) && prevcpKeyBoard.IsKeyUp(Keys.NumPad2)) 
                   || (cpKeyBoard.IsKeyDown(Keys.S) && prevcpKeyBoard.IsKeyUp(Keys.S)))
                {
                    // Down, NumPad2 and S each use their own key's transition, so holding one key
                    // and pressing another still counts as a new press.
                    soundBank.PlayCue("RealLaser1");

                    // Check if a game type with difficulty is selected, go to difficulty
                    if (MenuSelection == (int)MenuState.Start 
                        && (gameType == 4 || gameType == 8))
                    {
                        // Same route as the gamepad path: for game types 4 and 8, Start leads down
                        // to Difficulty.
                        MenuSelection = (int)MenuState.Difficulty;
                    }
                    // Else if on Difficulty, go Map Selection
                    else if (MenuSelection == (int)MenuState.Difficulty)
                    {
                        // Difficulty continues down to Map, skipping the score-limit row.
                        MenuSelection = (int)MenuState.Map;
                    }
                    // Within Boundary
                    else if (MenuSelection < (int)MenuState.Exit)
                    {
                        // Ordinary step down; from Exit the else branch wraps to Start.
                        MenuSelection++;
                    }
                    else
                        MenuSelection = (int)MenuState.Start;
                }
                // Check if "Up", "W", or "Num8" is pressed and decrement Menu Selection
                else if ((cpKeyBoard.IsKeyDown(Keys.Up) && prevcpKeyBoard.IsKeyUp(Keys.Up))
                        || (cpKeyBoard.IsKeyDown(Keys.NumPad8) && prevcpKeyBoard.IsKeyUp(Keys.NumPad8))
                        || (cpKeyBoard.IsKeyDown(Keys.W) && prevcpKeyBoard.IsKeyUp(Keys.W)))
                {
                    // Up, NumPad8 and W are each tested for their own fresh press.
                    soundBank.PlayCue("RealLaser1");

                    // Check if on Map and a game type with difficulty, go to Difficulty
                    if (MenuSelection == (int)MenuState.Map
                        && (gameType == 4 || gameType == 8))
                    {
                        // Up from Map reaches Difficulty for game types 4 and 8.
                        MenuSelection = (int)MenuState.Difficulty;
                    }
                    // Else if on Difficulty, go Start
                    else if (MenuSelection == (int)MenuState.Difficulty)
                    {
                        // Difficulty returns to Start when moving up.
                        MenuSelection = (int)MenuState.Start;
                    }
                    // Within Boundary
                    else if (MenuSelection > (int)MenuState.Start)
                    {
                        // Ordinary step up; from Start the else branch wraps to Exit.
                        MenuSelection--;
                    }
                    else
                        MenuSelection = (int)MenuState.Exit;
                }

                // Options Selection

                // Check if "Right", "Num6", or "D" is pressed
                if (cpKeyBoard.IsKeyDown(Keys.Right) && prevcpKeyBoard.IsKeyUp(Keys.Right)
                    || (cpKeyBoard.IsKeyDown(Keys.NumPad6) && prevcpKeyBoard.IsKeyUp(Keys.NumPad6)) 
                    || (cpKeyBoard.IsKeyDown(Keys.D) && prevcpKeyBoard.IsKeyUp(Keys.D)))
                {
                    // Don't Play sound for PlayGame or Exit
                    if (MenuSelection < (int)MenuState.PlayGame 
                        || MenuSelection == (int)MenuState.Difficulty)
                    {
                        // The Right test has no parentheses of its own, but && binds tighter than
                        // ||, so each key still needs its own fresh press.
                        soundBank.PlayCue("RealLaser2");
                    }

                    // Right, NumPad6 and D share one handler, so any of them applies the same
                    // change as the gamepad's right input.
                    switch (MenuSelection)
                    {
                        case (int)MenuState.Start:		// Change Game Mode		
                            // Within Bounds, increment gametype
                            if (gameType < maxGameType)
                            {
                                gameType++;
                                // A new game type brings its default score limit.
                                scoreLimit = defaultScoreLimit[gameType];
                            }
                            else
                            {
                                gameType = 0;
                                scoreLimit = defaultScoreLimit[gameType];
                            }
                            break;

                        case (int)MenuState.OptionsScreen:		// Change Max Kills
                            // Within Bounds, increment ScoreLimit
                            if (scoreLimit < maxScoreLimit[gameType])
                            {
                                // Single step up within the game type's score range.
                                scoreLimit++;
                            }
                            else
                            {
                                // Wraps to the game type's minimum limit.
                                scoreLimit = minScoreLimit[gameType];
                            }
                            break;

                        case (int)MenuState.Map:		// Map Picture
                            // Within Bounds, increment MapSelected
                            if (mapSelected < maxMaps)
                            {
                                mapSelected++;
                            }
                            else
                            {
                                // Wraps from the last map index back to map 0.
                                mapSelected = 0;
                            }
                            break;

                        case (int)MenuState.Music:		// Toggle Music
                            // Toggle Off and Stop
                            if (musicOn)
                            {
                                musicOn = false;
                                menuSong.Stop(AudioStopOptions.Immediate);
                                // Replaces the stopped cue so the song can be played again later.
                                menuSong = soundBank.GetCue("SpaceSong5");
                            }
                            // Toggle On and Play
                            else
                            {
                                musicOn = true;
                                // Starts the stored song cue again.
                                menuSong.Play();
                            }
                            break;

                        case (int)MenuState.Difficulty: // Change Difficulty Level
                            // Within Bounds, increment levelOfDifficulty
                            if (levelOfDifficulty < 2)
                                levelOfDifficulty++;
                            else
                                levelOfDifficulty = (int)Difficulty.Easy;
                            // Cycles 0, 1, 2 and back to Easy.
                            break;
                    }
                }

                // Check if "Left", "Num4", or "A" is pressed
                else if (cpKeyBoard.IsKeyDown(Keys.Left) && prevcpKeyBoard.IsKeyUp(Keys.Left)
                        || (cpKeyBoard.IsKeyDown(Keys.NumPad4) && prevcpKeyBoard.IsKeyUp(Keys.NumPad4)) 
                        || (cpKeyBoard.IsKeyDown(Keys.A) && prevcpKeyBoard.IsKeyUp(Keys.A)))
                {
                    // Don't Play sound for PlayGame or Exit
                    if (MenuSelection < (int)MenuState.PlayGame || MenuSelection == (int)MenuState.Difficulty)
                    {
                        // Left, NumPad4 and A are tested only when no right key fired this frame.
                        soundBank.PlayCue("RealLaser2");
                    }

                    switch (MenuSelection)
                    {
                        case (int)MenuState.Start:		// Change Game Mode		
                            // Within Boundary, decrement gametype
                            if (gameType > 0)
                            {
                                gameType--;
                                // A new game type brings its default score limit.
                                scoreLimit = defaultScoreLimit[gameType];
                            }
                            else
                            {
                                // Wraps from type 0 to the highest game type.
                                gameType = maxGameType;
                                scoreLimit = defaultScoreLimit[gameType];
                            }

                            break;

                        case (int)MenuState.OptionsScreen:		// Change Max Kills
                            // Within Boundary, decrement ScoreLimit
                            if (scoreLimit > minScoreLimit[gameType])
                            {
                                scoreLimit--;
                            }
                            else
                            {
                                // Stepping below the minimum wraps to the maximum.
                                scoreLimit = maxScoreLimit[gameType];
                            }
                            break;

                        case (int)MenuState.Map:		// Map Picture
                            // Within Boundary, decrement MapSelected
                            if (mapSelected > 0)
                            {
                                mapSelected--;
                            }
                            else
                            {
                                // Wraps from map 0 to the last map index.
                                mapSelected = maxMaps;
                            }
                            break;

                        case (int)MenuState.Music:		// Toggle Music
                            // Toggle Off and Stop
                            if (musicOn)
                            {
                                musicOn = false;
                                menuSong.Stop(AudioStopOptions.Immediate);
                                // A fresh cue is fetched because the stopped one cannot restart.
                                menuSong = soundBank.GetCue("SpaceSong5");
                            }
                            // Toggle On and Play
                            else
                            {
                                musicOn = true;
                                // Starts the stored song cue again.
                                menuSong.Play();
                            }
                            break;

                        case (int)MenuState.Difficulty: // Change Difficulty Level
                            // Within Bounds, decrement levelOfDifficulty
                            if (levelOfDifficulty > (int)Difficulty.Easy)
                                levelOfDifficulty--;
                            else
                                levelOfDifficulty = 2;
                            // Wraps from Easy to the Hard value, 2.
                            break;
                    }
                }

                // Update Alien maxHealth based on Level Of Difficulty
                if (levelOfDifficulty == (int)Difficulty.Easy)	// Easy == 0
                {
                    // Set health for all enemies based on levelOfDifficulty
                    foreach (AlienWeak alien in alienSwarm)
                    {
                        // In the keyboard path only maxHealth is assigned; the aliens' current
                        // health values are not changed here.
                        alien.maxHealth = alien.startMaxHealthEasy;
                    }
                    foreach (AlienWeak alien in alienWeak)
                    {
                        alien.maxHealth = alien.startMaxHealthEasy;
                    }
                    foreach (AlienMedium alien in alienMedium)
                    {
                        alien.maxHealth = alien.startMaxHealthEasy;
                    }
                    foreach (AlienStrong alien in alienStrong)
                    {
                        alien.maxHealth = alien.startMaxHealthEasy;
                    }
                }
                else if (levelOfDifficulty == (int)Difficulty.Normal)	// Normal == 1
                {
                    // Set health for all enemies based on levelOfDifficulty
                    foreach (AlienWeak alien in alienSwarm)
                    {
                        // Normal uses each alien's startMaxHealthNormal value.
                        alien.maxHealth = alien.startMaxHealthNormal;
                    }
                    foreach (AlienWeak alien in alienWeak)
                    {
                        alien.maxHealth = alien.startMaxHealthNormal;
                    }
                    foreach (AlienMedium alien in alienMedium)
                    {
                        alien.maxHealth = alien.startMaxHealthNormal;
                    }
                    foreach (AlienStrong alien in alienStrong)
                    {
                        alien.maxHealth = alien.startMaxHealthNormal;
                    }
                }
                else	// Hard == 2
                {
                    // Set health for all enemies based on levelOfDifficulty
                    foreach (AlienWeak alien in alienSwarm)
                    {
                        // Any level other than 0 or 1 takes each alien's startMaxHealthHard value.
                        alien.maxHealth = alien.startMaxHealthHard;
                    }
                    foreach (AlienWeak alien in alienWeak)
                    {
                        alien.maxHealth = alien.startMaxHealthHard;
                    }
                    foreach (AlienMedium alien in alienMedium)
                    {
                        alien.maxHealth = alien.startMaxHealthHard;
                    }
                    foreach (AlienStrong alien in alienStrong)
                    {
                        alien.maxHealth = alien.startMaxHealthHard;
                    }
                }

                // Check if "E" or "PageDown" is pressed and increase kills by 10, within bounds
                if ((cpKeyBoard.IsKeyDown(Keys.E) && prevcpKeyBoard.IsKeyUp(Keys.E) ||
                     cpKeyBoard.IsKeyDown(Keys.PageDown) && prevcpKeyBoard.IsKeyUp(Keys.PageDown))
                    && MenuSelection == (int)MenuState.OptionsScreen)
                {
                    // With a maximum of 50 and a limit of 45, the limit is clamped to 50 rather
                    // than wrapped.
                    soundBank.PlayCue("RealLaser2");
                    if (scoreLimit + 10 <= maxScoreLimit[gameType])
                        scoreLimit += 10;
                    else scoreLimit = maxScoreLimit[gameType];
                }
                // Check if "Q" or "Delete" is pressed and decrease kills by 10, within bounds
                else if ((cpKeyBoard.IsKeyDown(Keys.Q) && prevcpKeyBoard.IsKeyUp(Keys.Q) ||
                         cpKeyBoard.IsKeyDown(Keys.Delete) && prevcpKeyBoard.IsKeyUp(Keys.Delete))
                    && MenuSelection == (int)MenuState.OptionsScreen)
                {
                    // With a minimum of 1 and a limit of 5, the limit is clamped to 1.
                    soundBank.PlayCue("RealLaser2");
                    if (scoreLimit - 10 >= minScoreLimit[gameType])
                        scoreLimit -= 10;
                    else scoreLimit = minScoreLimit[gameType];
                }
                #endregion
            }

            // Saved after both input paths, so next frame's edge tests compare against this frame.
            // If these ran before the checks, current and previous would match and no press would
            // ever register.
            prevcpGamePad = cpGamePad;			// Update GamePad StateOld
            prevcpKeyBoard = cpKeyBoard;		// Update Keyboard StateOld

            // Update Flare Position to reflect current Menu selection
            switch (MenuSelection)
            {
                case (int)MenuState.Start:			
                    // The flare keeps x at 768 and changes y per row, from 142 for Start down to
                    // 394 for Exit.
                    menuFlarePos = new Vector2(768, 142);
                    break;

                case (int)MenuState.OptionsScreen:
                    menuFlarePos = new Vector2(768, 193);
                    break;

                case (int)MenuState.Map:
                    menuFlarePos = new Vector2(768, 244);
                    break;

                case (int)MenuState.Music:	
                    menuFlarePos = new Vector2(768, 296);
                    break;

                case (int)MenuState.PlayGame:		
                    menuFlarePos = new Vector2(768, 344);
                    break;

                case (int)MenuState.Exit:			// Exit
                    menuFlarePos = new Vector2(768, 394);
                    break;

                case (int)MenuState.Difficulty:
                    // Difficulty uses the same y as OptionsScreen (193) because it takes that
                    // row's place for game types 4 and 8.
                    menuFlarePos = new Vector2(768, 193);
                    break;
            }

            // Called last, after menuFlarePos holds the position for this frame's selected row.
            menuFlareUpdate();
        }

    }
}
