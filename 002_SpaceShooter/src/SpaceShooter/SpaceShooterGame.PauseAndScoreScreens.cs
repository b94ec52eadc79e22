/*
 * Runs the per-frame input handling for two screens of the multiplayer shooter: the pause screen
 * and the game-over screen. PSUpdate pauses the background song and switches to the reconnect
 * state if a joined pad has dropped. It then lets a joined pad or the keyboard resume with Start
 * or Enter, or go to the main menu with Back or Escape after resetGame. SSUpdate stores every pad
 * and keyboard state as the previous state, then returns to the main menu when a joined player
 * holds B or the keyboard player holds Enter. Both methods act only by setting the shared state
 * field, so a later check can overwrite the state an earlier check chose in the same frame.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion // Using Statements

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        #region Update Methods

        /// <summary>
        /// Method for updating pause screen only
        /// </summary>
        private void PSUpdate()
        {
            // The flag is cleared here and set again only when play resumes, so the pause call
            // runs once per pause and later frames on this screen skip it.
            if (backSongPlaying == true && musicOn == true)
            {
                gameSong.Pause();
                backSongPlaying = false;
            }

            // Pad n is checked only when newPlayer exceeds n; with newPlayer at 3, pads one and
            // two are checked and pads three and four are skipped.
            if (newPlayer > 1) //code focusing on controller 1
            {
                if (GamePad.GetState(pOne).IsConnected == false)
                {
                    pToReconnect = pOne;
                    // If several pads are unplugged, each later block overwrites pToReconnect, so
                    // the highest-numbered missing pad is the one recorded, with the pause screen
                    // stored as the state to come back to.
                    returnToState = Gamestate.PauseScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 2) //controller 2
            {
                if (GamePad.GetState(pTwo).IsConnected == false)
                {
                    pToReconnect = pTwo;
                    returnToState = Gamestate.PauseScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 3) //controller 3
            {
                if (GamePad.GetState(pThree).IsConnected == false)
                {
                    pToReconnect = pThree;
                    returnToState = Gamestate.PauseScreen;
                    state = Gamestate.Reconnect;
                }
            }
            if (newPlayer > 4) //controller 4
            {
                if (GamePad.GetState(pFour).IsConnected == false)
                {
                    pToReconnect = pFour;
                    returnToState = Gamestate.PauseScreen;
                    state = Gamestate.Reconnect;
                }
            }
            // These states are read after the connection checks and are compared below against the
            // previous frame's states to detect new presses.
            gamePad1 = GamePad.GetState(pOne);
            gamePad2 = GamePad.GetState(pTwo);
            gamePad3 = GamePad.GetState(pThree);
            gamePad4 = GamePad.GetState(pFour);
            keyboard = Keyboard.GetState();



            // PauseScreen Controller Input
            if (newPlayer > 1) //code focusing on controller 1
            {
                // Start acts only on the frame it goes down (down now, up in the previous frame),
                // so holding it resumes play once rather than every frame.
                if (gamePad1.IsButtonDown(Buttons.Start) && prevGamePad1.IsButtonUp(Buttons.Start))
                {
                    if (musicOn == true)
                    {
                        gameSong.Resume();
                        backSongPlaying = true;
                    }
                    prevGamePad1 = GamePad.GetState(pOne);
                    state = Gamestate.MPGameScreen;
                }
                else if (gamePad1.IsButtonDown(Buttons.Back))
                {
                    // Back is checked without the previous state, so it acts on any frame it is
                    // held. It stops the song at once, before resetGame and the switch to the main
                    // menu.
                    if (musicOn == true) gameSong.Stop(AudioStopOptions.Immediate);

                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
            if (newPlayer > 2) //all the code below is simply repeated but for each player
            {
                if (gamePad2.IsButtonDown(Buttons.Start) && prevGamePad2.IsButtonUp(Buttons.Start))
                {
                    if (musicOn == true)
                    {
                        gameSong.Resume();
                        backSongPlaying = true;
                    }
                    prevGamePad1 = GamePad.GetState(pOne);
                    state = Gamestate.MPGameScreen;
                }
                else if (gamePad2.IsButtonDown(Buttons.Back))
                {
                    if (musicOn == true) gameSong.Stop(AudioStopOptions.Immediate);

                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
            if (newPlayer > 3)
            {
                if (gamePad3.IsButtonDown(Buttons.Start) && prevGamePad3.IsButtonUp(Buttons.Start))
                {
                    if (musicOn == true)
                    {
                        gameSong.Resume();
                        backSongPlaying = true;
                    }
                    prevGamePad1 = GamePad.GetState(pOne);
                    state = Gamestate.MPGameScreen;
                }
                else if (gamePad3.IsButtonDown(Buttons.Back))
                {
                    if (musicOn == true) gameSong.Stop(AudioStopOptions.Immediate);

                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
            if (newPlayer > 4)
            {
                if (gamePad4.IsButtonDown(Buttons.Start) && prevGamePad4.IsButtonUp(Buttons.Start))
                {
                    if (musicOn == true)
                    {
                        gameSong.Resume();
                        backSongPlaying = true;
                    }
                    prevGamePad1 = GamePad.GetState(pOne);
                    state = Gamestate.MPGameScreen;
                }
                else if (gamePad4.IsButtonDown(Buttons.Back))
                {
                    if (musicOn == true) gameSong.Stop(AudioStopOptions.Immediate);

                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }

            // PauseScreen Keyboard Input
            if (keyBoardJoined >= 1) //code which uses the keyboard for controls
            {
                // The keyboard counts as a player when keyBoardJoined is at least one. Enter uses
                // the same down-now, up-before test as Start, while Escape, like Back, acts
                // whenever it is held.
                if (keyboard.IsKeyDown(Keys.Enter) && prevKeyboardState.IsKeyUp(Keys.Enter))
                {
                    if (musicOn == true)
                    {
                        gameSong.Resume();
                        backSongPlaying = true;
                    }
                    prevKeyboardState = Keyboard.GetState();
                    state = Gamestate.MPGameScreen;
                }
                else if (keyboard.IsKeyDown(Keys.Escape))
                {
                    if (musicOn == true) gameSong.Stop(AudioStopOptions.Immediate);

                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }

            // All previous states are refreshed at the end of every pause frame, including frames
            // that changed the state. A later edge test against these fields therefore sees any
            // button pressed now as already held.
            prevGamePad1 = GamePad.GetState(pOne);
            prevGamePad2 = GamePad.GetState(pTwo);
            prevGamePad3 = GamePad.GetState(pThree);
            prevGamePad4 = GamePad.GetState(pFour);
            prevKeyboardState = Keyboard.GetState();

            return;
        }

        /// <summary>
        /// Method for updating gameOverScreen only
        /// </summary>
        private void SSUpdate()
        {
            // The previous states are captured before this frame's checks, from the indices held
            // in pOne to pFour. The prevMM fields below instead use the fixed PlayerIndex slots.
            prevGamePad1 = GamePad.GetState(pOne);
            prevGamePad2 = GamePad.GetState(pTwo);
            prevGamePad3 = GamePad.GetState(pThree);
            prevGamePad4 = GamePad.GetState(pFour);
            prevKeyboardState = Keyboard.GetState();
            // Because the main-menu previous states come from this frame, a B or Enter press that
            // leaves this screen is already recorded as held when those fields are next compared.
            prevMMgamePad1 = GamePad.GetState(PlayerIndex.One);
            prevMMgamePad2 = GamePad.GetState(PlayerIndex.Two);
            prevMMgamePad3 = GamePad.GetState(PlayerIndex.Three);
            prevMMgamePad4 = GamePad.GetState(PlayerIndex.Four);
            prevKeyboardState = Keyboard.GetState();

            // GameOverScreen Controller Input
            if (newPlayer > 1)
            {
                // B is read from a fresh poll with no previous-state test, so it acts on any frame
                // it is held. Any joined pad can leave the game-over screen.
                if (GamePad.GetState(pOne).IsButtonDown(Buttons.B))
                {
                    // Only gameOverSong is stopped here, immediately, so it cuts off before
                    // resetGame runs.
                    if (musicOn == true) gameOverSong.Stop(AudioStopOptions.Immediate);
                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
            if (newPlayer > 2)
            {
                if (GamePad.GetState(pTwo).IsButtonDown(Buttons.B))
                {
                    if (musicOn == true) gameOverSong.Stop(AudioStopOptions.Immediate);
                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
            if (newPlayer > 3)
            {
                if (GamePad.GetState(pThree).IsButtonDown(Buttons.B))
                {
                    if (musicOn == true) gameOverSong.Stop(AudioStopOptions.Immediate);
                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
            if (newPlayer > 4)
            {
                if (GamePad.GetState(pFour).IsButtonDown(Buttons.B))
                {
                    if (musicOn == true) gameOverSong.Stop(AudioStopOptions.Immediate);
                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }

            // GameOverScreen Keyboard Input
            if (keyBoardJoined >= 1)
            {
                // The keyboard player leaves with Enter rather than Escape. Like B, this is read
                // from a fresh poll and acts whenever the key is held.
                if (Keyboard.GetState().IsKeyDown(Keys.Enter))
                {
                    if (musicOn == true) gameOverSong.Stop(AudioStopOptions.Immediate);
                    resetGame();
                    state = Gamestate.MainMenuScreen;
                }
            }
        }

        #endregion
    }
}
