/*
 * Runs one frame of the main menu. Each call refreshes team colors and restarts the menu music,
 * then sends any joined controller that has gone missing to the reconnect screen. It also moves
 * the three-entry menu selection, lets controllers join or leave four player slots, and calls
 * selectMenu with the chosen entry on a confirm press. Joined slots are tracked by newPlayer,
 * which is one more than the number joined, together with pOne to pFour, which map each slot to a
 * physical controller. Presses count only as edges against the states saved in the bookkeeping
 * near the end of the previous call, so that bookkeeping must run after all input checks.
 */
#region Using Statements
using System.Linq;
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
    /// Main/Core  documentation. 
    /// </summary>
    /// <remarks>
    /// The Game1.cs is dedicated to the main class
    /// of the SpaceShooter program. 
    /// 
    /// Responsible for:
    ///             Update();
    ///             Draw();
    ///             Initialize();
    ///             LoadContent();
    /// 
    /// 
    /// Date Created: 2/14/12
    /// Last Date Changed: 3/5/12
    /// </remarks>

    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        #region Update
            /// <summary>
            /// Updates the main menu: players joining and leaving, menu navigation,
            /// selecting a menu entry and the team color of each player.
            /// </summary>
            void MMUpdate()
            {
                // Keyboard control is cleared at the start of every menu frame, so the keyboard is
                // never counted as joined while this method runs.
                controllingPlayerIsKeyboard = false;
                keyBoardJoined = 0;
                // The fifth and sixth players are marked not alive on every menu frame, so only
                // the four controller slots below can be in play from the menu.
                player5.alive = false;
                player6.alive = false;

                //set color of joined player rocket fire
                #region player colors

                if (p1Team == 1)
                    p1TeamColor = Color.Purple;
                else
                    p1TeamColor = Color.Orange;
                // The same rule is used for each slot: a team value of 1 gives purple, and any
                // other value, including 0 or 2, gives orange. The colors are recomputed every
                // frame, so a team change made elsewhere shows up on the next call.
                if (p2Team == 1)
                    p2TeamColor = Color.Purple;
                else
                    p2TeamColor = Color.Orange;
                
                if (p3Team == 1)
                    p3TeamColor = Color.Purple;
                else
                    p3TeamColor = Color.Orange;
                
                if (p4Team == 1)
                    p4TeamColor = Color.Purple;
                else
                    p4TeamColor = Color.Orange;
                
                if (p5Team == 1)
                    p5TeamColor = Color.Purple;
                else
                    p5TeamColor = Color.Orange;

                if (p6Team == 1)
                    p6TeamColor = Color.Purple;
                else
                    p6TeamColor = Color.Orange;
                #endregion

                //turn music back on after returning from pause
                if (!menuSongPlaying && musicOn)
                {
                    // menuSongPlaying makes the restart happen once rather than every frame. With
                    // musicOn false the song is not restarted at all.
                    menuSong.Play();
                    menuSongPlaying = true;
                }

                // newPlayer counts joined slots plus one: 1 means nobody has joined, 2 means slot
                // one is filled, and 5 means all four are filled. So "newPlayer > 1" reads as
                // "slot one is joined", and only joined slots are checked for a lost controller.
                if (newPlayer > 1)
                {
                    if (!(GamePad.GetState(pOne)).IsConnected)
                    {
                        // The reconnect screen is told which controller to wait for and which
                        // state to return to. The state change takes effect next frame, and the
                        // rest of this method still runs now.
                        pToReconnect = pOne;
                        returnToState = Gamestate.MainMenuScreen;
                        state = Gamestate.Reconnect;
                    }
                }

                // Slot two is checked only when at least two players have joined, so unused slots
                // never trigger a reconnect.
                if (newPlayer > 2)
                {
                    if (!(GamePad.GetState(pTwo)).IsConnected)
                    {
                        pToReconnect = pTwo;
                        returnToState = Gamestate.MainMenuScreen;
                        state = Gamestate.Reconnect;
                    }
                }
                // If several joined controllers are disconnected at once, each later check
                // overwrites pToReconnect. For example, with slots two and four both unplugged,
                // slot four's controller is the one stored this frame.
                if (newPlayer > 3)
                {
                    if (!(GamePad.GetState(pThree)).IsConnected)
                    {
                        pToReconnect = pThree;
                        returnToState = Gamestate.MainMenuScreen;
                        state = Gamestate.Reconnect;
                    }
                }
                if (newPlayer > 4)
                {
                    if (!(GamePad.GetState(pFour)).IsConnected)
                    {
                        pToReconnect = pFour;
                        returnToState = Gamestate.MainMenuScreen;
                        state = Gamestate.Reconnect;
                    }
                }                                                                       

                //set gamePads
                MMgamePad1 = GamePad.GetState(PlayerIndex.One);
                // MMgamePad1 to 4 read the physical controllers by fixed index and drive joining
                // and selecting. gamePad1 to 4 read through the slot mapping and drive navigation
                // and leaving.
                MMgamePad2 = GamePad.GetState(PlayerIndex.Two);
                MMgamePad3 = GamePad.GetState(PlayerIndex.Three);
                MMgamePad4 = GamePad.GetState(PlayerIndex.Four);

                // The raw keyboard state is captured here and saved again in the bookkeeping, but
                // no menu decision in this method reads it.
                MMkeyBoard = Keyboard.GetState();

                #region PLAYER1
                if (newPlayer > 1)
                {
                    // The slot-one state is read through pOne. The stick must cross -0.3 (or +0.3)
                    // since the last frame to count, so holding the stick or D-pad moves the
                    // selection once rather than every frame.
                    gamePad1 = GamePad.GetState(pOne);

                    //move down
                    if ((gamePad1.ThumbSticks.Left.Y < -0.3f && 
                        prevGamePad1.ThumbSticks.Left.Y >= -0.3f) ||
                        (gamePad1.DPad.Down == ButtonState.Pressed && 
                        prevGamePad1.DPad.Down == ButtonState.Released))
                    {
                        // Moving down wraps around the three entries: 1 goes to 2, 2 goes to 3,
                        // and 3 goes back to 1.
                        soundBank.PlayCue("RealLaser1");
                        if (MenuSelection < 3)
                            MenuSelection++;
                        else
                            MenuSelection = 1;
                    }
                    else //move up
                        if ((gamePad1.ThumbSticks.Left.Y > 0.3f && 
                            prevGamePad1.ThumbSticks.Left.Y <= 0.3f) ||
                            (gamePad1.DPad.Up == ButtonState.Pressed && 
                            prevGamePad1.DPad.Up == ButtonState.Released))
                        {
                            soundBank.PlayCue("RealLaser1");
                            // Moving up wraps the other way: 3 goes to 2, 2 goes to 1, and 1 goes
                            // back to 3.
                            if (MenuSelection > 1)
                                MenuSelection--;
                            else
                                MenuSelection = 3;
                        }
                    //player 1 is pressing B to leave the game
                    if (gamePad1.Buttons.B == ButtonState.Pressed && 
                        prevGamePad1.Buttons.B == ButtonState.Released)
                    {
                        // When slot one leaves, the count drops and every later slot shifts down
                        // one place. pFour is not cleared, so pThree and pFour hold the same
                        // controller until a new join overwrites pFour. Example: slots (Two, Four,
                        // One, Three) with newPlayer 5 become (Four, One, Three, Three) with
                        // newPlayer 4.
                        soundBank.PlayCue("BiggunSnd1");
                        newPlayer--;                        
                        pOne = pTwo;
                        pTwo = pThree;
                        pThree = pFour;
                    }
                }
                #endregion

                #region PLAYER2
                // This check sees any decrement and shift made by slot one above in the same
                // frame. After slot one leaves, pTwo already points at the former slot-three
                // controller, and the highest slot is skipped until the next call.
                if (newPlayer > 2)
                {
                    gamePad2 = GamePad.GetState(pTwo);

                    //move down
                    if (gamePad2.ThumbSticks.Left.Y < -0.3f && 
                        prevGamePad2.ThumbSticks.Left.Y >= -0.3f || 
                        gamePad2.DPad.Down == ButtonState.Pressed && 
                        prevGamePad2.DPad.Down == ButtonState.Released)
                    {
                        // Every joined slot applies its own move, so two players pushing down in
                        // the same frame advance the selection by two. For example, 1 becomes 3,
                        // or 3 becomes 2 after wrapping.
                        soundBank.PlayCue("RealLaser1");
                        if (MenuSelection < 3)
                            MenuSelection++;
                        else
                            MenuSelection = 1;
                    }
                    else //move up
                        if (gamePad2.ThumbSticks.Left.Y > 0.3f && 
                            prevGamePad2.ThumbSticks.Left.Y <= 0.3f ||
                            gamePad2.DPad.Up == ButtonState.Pressed && 
                            prevGamePad2.DPad.Up == ButtonState.Released)
                        {
                            soundBank.PlayCue("RealLaser1");
                            if (MenuSelection > 1)
                                MenuSelection--;
                            else
                                MenuSelection = 3;
                        }
                    // When slot two leaves, only slots three and four shift down. Slot one keeps
                    // its controller.
                    if (gamePad2.Buttons.B == ButtonState.Pressed && 
                        prevGamePad2.Buttons.B == ButtonState.Released)
                    {
                        soundBank.PlayCue("BiggunSnd1");
                        newPlayer--;
                        pTwo = pThree;
                        pThree = pFour;
                    }
                }
                #endregion

                #region PLAYER3
                if (newPlayer > 3)
                {
                    // This state is read through pThree, which may already have been shifted by a
                    // leave earlier in this frame.
                    gamePad3 = GamePad.GetState(pThree);

                    //move down
                    if (gamePad3.ThumbSticks.Left.Y < -0.3f && 
                        prevGamePad3.ThumbSticks.Left.Y >= -0.3f || 
                        gamePad3.DPad.Down == ButtonState.Pressed && 
                        prevGamePad3.DPad.Down == ButtonState.Released)
                    {
                        soundBank.PlayCue("RealLaser1");
                        if (MenuSelection < 3)
                            MenuSelection++;
                        else
                            MenuSelection = 1;
                    }
                    else //move up
                        if (gamePad3.ThumbSticks.Left.Y > 0.3f && 
                            prevGamePad3.ThumbSticks.Left.Y <= 0.3f || 
                            gamePad3.DPad.Up == ButtonState.Pressed && 
                            prevGamePad3.DPad.Up == ButtonState.Released)
                        {
                            // Moving up wraps from 1 to 3, the same as for the other slots.
                            soundBank.PlayCue("RealLaser1");
                            if (MenuSelection > 1)
                                MenuSelection--;
                            else
                                MenuSelection = 3;
                        }
                    //player is pressing B to dejoin
                    if (gamePad3.Buttons.B == ButtonState.Pressed && 
                        prevGamePad3.Buttons.B == ButtonState.Released)
                    {
                        // When slot three leaves, slot four's controller moves into slot three,
                        // and pFour keeps its old value.
                        soundBank.PlayCue("BiggunSnd1");
                        newPlayer--;
                        pThree = pFour;
                    }
                }
                #endregion

                #region PLAYER4
                if (newPlayer > 4)
                {
                    // Slot four is read only when all four slots are filled (newPlayer 5).
                    gamePad4 = GamePad.GetState(pFour);

                    //move down
                    if (gamePad4.ThumbSticks.Left.Y < -0.3f && 
                        prevGamePad4.ThumbSticks.Left.Y >= -0.3f ||
                        gamePad4.DPad.Down == ButtonState.Pressed && 
                        prevGamePad4.DPad.Down == ButtonState.Released)
                    {
                        soundBank.PlayCue("RealLaser1");
                        if (MenuSelection < 3)
                            MenuSelection++;
                        else
                            MenuSelection = 1;
                    }
                    else //move up
                        if (gamePad4.ThumbSticks.Left.Y > 0.3f && 
                            prevGamePad4.ThumbSticks.Left.Y <= 0.3f || 
                            gamePad4.DPad.Up == ButtonState.Pressed && 
                            prevGamePad4.DPad.Up == ButtonState.Released)
                        {
                            soundBank.PlayCue("RealLaser1");
                            if (MenuSelection > 1)
                                MenuSelection--;
                            else
                                MenuSelection = 3;
                        }
                    //player is pressing B to dejoin
                    if (gamePad4.Buttons.B == ButtonState.Pressed && 
                        prevGamePad4.Buttons.B == ButtonState.Released)
                    {
                        // The last slot has nothing after it to shift, so leaving only lowers the
                        // count. pFour keeps its old value until it is overwritten by a later
                        // join.
                        soundBank.PlayCue("BiggunSnd1");
                        newPlayer--;
                    }
                }
                #endregion

                #region SET FLARE POSITION
                // Each entry has a fixed marker position with the same x of 328 and y values of
                // 184, 264 and 339. A selection outside 1 to 3 leaves menuFlarePos unchanged.
                switch (MenuSelection)
                {
                    case 1:
                        menuFlarePos = new Vector2(328, 184);
                        break;
                    case 2:
                        menuFlarePos = new Vector2(328, 264);
                        break;
                    case 3:
                        menuFlarePos = new Vector2(328, 339);
                        break;
                }
                #endregion

                #region PRESS START
                #region RETURN TO MENUSELECTION
                //if no one joined, go back to menuSelection
                if (newPlayer == 1 && keyBoardJoined == 0) //if keyboard is in disregard it
                    state = Gamestate.TitleScreen;                    
                #endregion
                //
                #region JOIN
                if (newPlayer == 1)
                {
                    // With no one joined, the first physical controller, checked in order One to
                    // Four, whose A or Start goes down this frame takes slot one. Because of the
                    // else chain, at most one controller joins per frame. The title-screen check
                    // above sees keyBoardJoined, which was zeroed at the start of this call, so
                    // that check depends only on newPlayer. It also does not stop this join test
                    // from running in the same frame.
                    if ((MMgamePad1.IsButtonDown(Buttons.A) && 
                        prevMMgamePad1.IsButtonUp(Buttons.A)) || 
                        (MMgamePad1.IsButtonDown(Buttons.Start) && 
                        prevMMgamePad1.IsButtonUp(Buttons.Start)))
                    {
                        soundBank.PlayCue("WeaponUpgrade");
                        pOne = PlayerIndex.One;
                        // Both slot-one states are seeded from the controller just mapped. The
                        // bookkeeping at the end of the method reads it again through pOne.
                        prevGamePad1 = GamePad.GetState(PlayerIndex.One);
                        gamePad1 = GamePad.GetState(PlayerIndex.One);
                        newPlayer++;
                    }
                    else
                        if ((MMgamePad2.IsButtonDown(Buttons.A) && 
                            prevMMgamePad2.IsButtonUp(Buttons.A)) || 
                            (MMgamePad2.IsButtonDown(Buttons.Start) && 
                            prevMMgamePad2.IsButtonUp(Buttons.Start)))
                        {
                            soundBank.PlayCue("WeaponUpgrade");
                            // Here controller Two becomes slot one. Slot numbers and physical
                            // controller numbers are independent, so slot one may be any
                            // controller.
                            pOne = PlayerIndex.Two;
                            gamePad1 = GamePad.GetState(PlayerIndex.Two);
                            prevGamePad1 = GamePad.GetState(PlayerIndex.Two);
                            newPlayer++;
                        }
                        else
                            if ((MMgamePad3.IsButtonDown(Buttons.A) && 
                                prevMMgamePad3.IsButtonUp(Buttons.A)) || 
                                (MMgamePad3.IsButtonDown(Buttons.Start) && 
                                prevMMgamePad3.IsButtonUp(Buttons.Start)))
                            {
                                soundBank.PlayCue("WeaponUpgrade");
                                pOne = PlayerIndex.Three;
                                gamePad1 = GamePad.GetState(PlayerIndex.Three);
                                prevGamePad1 = GamePad.GetState(PlayerIndex.Three);
                                newPlayer++;
                            }
                            else
                                if ((MMgamePad4.IsButtonDown(Buttons.A) && 
                                    prevMMgamePad4.IsButtonUp(Buttons.A)) || 
                                    (MMgamePad4.IsButtonDown(Buttons.Start) && 
                                    prevMMgamePad4.IsButtonUp(Buttons.Start)))
                                {
                                    soundBank.PlayCue("WeaponUpgrade");
                                    pOne = PlayerIndex.Four;
                                    gamePad1 = GamePad.GetState(PlayerIndex.Four);
                                    prevGamePad1 = GamePad.GetState(PlayerIndex.Four);
                                    newPlayer++;
                                }
                                        }
                else
                    if (newPlayer == 2)
                    {
                        //other player controllers press start to join
                        if ((MMgamePad1.IsButtonDown(Buttons.A) && 
                            prevMMgamePad1.IsButtonUp(Buttons.A)) || 
                            (MMgamePad1.IsButtonDown(Buttons.Start) && 
                            prevMMgamePad1.IsButtonUp(Buttons.Start)))
                        {
                            // A press from a controller already in slot one selects the current
                            // entry instead of joining again. Example: pOne is One and controller
                            // One presses Start, so selectMenu runs with MenuSelection and
                            // controllingPlayer becomes One.
                            if (pOne != PlayerIndex.One)
                            {
                                soundBank.PlayCue("WeaponUpgrade");
                                pTwo = PlayerIndex.One;
                                prevGamePad2 = GamePad.GetState(PlayerIndex.One);
                                gamePad2 = GamePad.GetState(PlayerIndex.One);
                                newPlayer++;
                            }
                            else
                            {
                                soundBank.PlayCue("RealLaser4");
                                selectMenu(MenuSelection);
                                // The controlling player is whichever joined controller confirmed.
                                // cpGamePad and prevcpGamePad are set to the same state, so an
                                // edge test comparing them sees no change, and the held A or Start
                                // is not read as a fresh press.
                                controllingPlayer = PlayerIndex.One;
                                cpGamePad = GamePad.GetState(controllingPlayer);
                                prevcpGamePad = cpGamePad;
                            }
                        }
                        else
                            if ((MMgamePad2.IsButtonDown(Buttons.A) && 
                                prevMMgamePad2.IsButtonUp(Buttons.A)) || 
                                (MMgamePad2.IsButtonDown(Buttons.Start) && 
                                prevMMgamePad2.IsButtonUp(Buttons.Start)))
                            {
                                // The same join-or-select choice applies to controller Two: it
                                // joins as slot two unless it already holds slot one.
                                if (pOne != PlayerIndex.Two)
                                {
                                    soundBank.PlayCue("WeaponUpgrade");
                                    pTwo = PlayerIndex.Two;
                                    gamePad2 = GamePad.GetState(PlayerIndex.Two);
                                    prevGamePad2 = GamePad.GetState(PlayerIndex.Two);
                                    newPlayer++;
                                }
                                else
                                {
                                    soundBank.PlayCue("RealLaser4");
                                    selectMenu(MenuSelection);
                                    controllingPlayer = PlayerIndex.Two;
                                    cpGamePad = GamePad.GetState(controllingPlayer);
                                    prevcpGamePad = cpGamePad;
                                }
                            }
                            else
                                if ((MMgamePad3.IsButtonDown(Buttons.A) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.A)) || 
                                    (MMgamePad3.IsButtonDown(Buttons.Start) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.Start)))
                                {
                                    // The check order One, Two, Three, Four sets priority. If two
                                    // controllers press in the same frame, the lower-numbered one
                                    // is handled and the other is ignored.
                                    if (pOne != PlayerIndex.Three)
                                    {
                                        soundBank.PlayCue("WeaponUpgrade");
                                        pTwo = PlayerIndex.Three;
                                        gamePad2 = GamePad.GetState(PlayerIndex.Three);
                                        prevGamePad2 = GamePad.GetState(PlayerIndex.Three);
                                        newPlayer++;
                                    }
                                    else
                                    {
                                        soundBank.PlayCue("RealLaser4");
                                        selectMenu(MenuSelection);
                                        controllingPlayer = PlayerIndex.Three;
                                        cpGamePad = GamePad.GetState(controllingPlayer);
                                        prevcpGamePad = cpGamePad;
                                    }
                                }
                                else
                                    if ((MMgamePad4.IsButtonDown(Buttons.A) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.A)) || 
                                        (MMgamePad4.IsButtonDown(Buttons.Start) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.Start)))
                                    {
                                        // A new controller joins as slot two and raises newPlayer
                                        // to 3, so the next frame uses the three-player branch.
                                        if (pOne != PlayerIndex.Four)
                                        {
                                            soundBank.PlayCue("WeaponUpgrade");
                                            pTwo = PlayerIndex.Four;
                                            gamePad2 = GamePad.GetState(PlayerIndex.Four);
                                            prevGamePad2 = GamePad.GetState(PlayerIndex.Four);
                                            newPlayer++;
                                        }
                                        else
                                        {
                                            soundBank.PlayCue("RealLaser4");
                                            selectMenu(MenuSelection);
                                            controllingPlayer = PlayerIndex.Four;
                                            cpGamePad = GamePad.GetState(controllingPlayer);
                                            prevcpGamePad = cpGamePad;
                                        }
                                    }
                    }
                else
                    if (newPlayer == 3)
                    {
                        //other player controllers press start to join
                        if ((MMgamePad1.IsButtonDown(Buttons.A) && 
                            prevMMgamePad1.IsButtonUp(Buttons.A)) || 
                            (MMgamePad1.IsButtonDown(Buttons.Start) && 
                            prevMMgamePad1.IsButtonUp(Buttons.Start)))
                        {
                            // With two slots filled, a controller joins only if it is neither pOne
                            // nor pTwo. A press from either joined controller selects the menu
                            // entry instead.
                            if (pOne != PlayerIndex.One && pTwo != PlayerIndex.One)
                            {
                                soundBank.PlayCue("WeaponUpgrade");
                                pThree = PlayerIndex.One;
                                prevGamePad3 = GamePad.GetState(PlayerIndex.One);
                                gamePad3 = GamePad.GetState(PlayerIndex.One);
                                newPlayer++;
                            }
                            else
                            {
                                soundBank.PlayCue("RealLaser4");
                                selectMenu(MenuSelection);
                                controllingPlayer = PlayerIndex.One;
                                cpGamePad = GamePad.GetState(controllingPlayer);
                                prevcpGamePad = cpGamePad;
                            }
                        }
                        else
                            if ((MMgamePad2.IsButtonDown(Buttons.A) && 
                                prevMMgamePad2.IsButtonUp(Buttons.A)) || 
                                (MMgamePad2.IsButtonDown(Buttons.Start) && 
                                prevMMgamePad2.IsButtonUp(Buttons.Start)))
                            {
                                // Controller Two, if already mapped to slot one or two, confirms
                                // the current entry rather than joining.
                                if (pOne != PlayerIndex.Two && pTwo != PlayerIndex.Two)
                                {
                                    soundBank.PlayCue("WeaponUpgrade");
                                    pThree = PlayerIndex.Two;
                                    gamePad3 = GamePad.GetState(PlayerIndex.Two);
                                    prevGamePad3 = GamePad.GetState(PlayerIndex.Two);
                                    newPlayer++;
                                }
                                else
                                {
                                    soundBank.PlayCue("RealLaser4");
                                    selectMenu(MenuSelection);
                                    controllingPlayer = PlayerIndex.Two;
                                    cpGamePad = GamePad.GetState(controllingPlayer);
                                    prevcpGamePad = cpGamePad;
                                }
                            }
                            else
                                if ((MMgamePad3.IsButtonDown(Buttons.A) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.A)) || 
                                    (MMgamePad3.IsButtonDown(Buttons.Start) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.Start)))
                                {
                                    // Both existing mappings are compared, so a controller cannot
                                    // take a second slot.
                                    if (pOne != PlayerIndex.Three && pTwo != PlayerIndex.Three)
                                    {
                                        soundBank.PlayCue("WeaponUpgrade");
                                        pThree = PlayerIndex.Three;
                                        gamePad3 = GamePad.GetState(PlayerIndex.Three);
                                        prevGamePad3 = GamePad.GetState(PlayerIndex.Three);
                                        newPlayer++;
                                    }
                                    else
                                    {
                                        soundBank.PlayCue("RealLaser4");
                                        selectMenu(MenuSelection);
                                        controllingPlayer = PlayerIndex.Three;
                                        cpGamePad = GamePad.GetState(controllingPlayer);
                                        prevcpGamePad = cpGamePad;
                                    }
                                }
                                else
                                    if ((MMgamePad4.IsButtonDown(Buttons.A) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.A)) || 
                                        (MMgamePad4.IsButtonDown(Buttons.Start) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.Start)))
                                    {
                                        // A fresh controller here becomes slot three, and
                                        // newPlayer moves to 4.
                                        if (pOne != PlayerIndex.Four && pTwo != PlayerIndex.Four)
                                        {
                                            soundBank.PlayCue("WeaponUpgrade");
                                            pThree = PlayerIndex.Four;
                                            gamePad3 = GamePad.GetState(PlayerIndex.Four);
                                            prevGamePad3 = GamePad.GetState(PlayerIndex.Four);
                                            newPlayer++;
                                        }
                                        else
                                        {
                                            soundBank.PlayCue("RealLaser4");
                                            selectMenu(MenuSelection);
                                            controllingPlayer = PlayerIndex.Four;
                                            cpGamePad = GamePad.GetState(controllingPlayer);
                                            prevcpGamePad = cpGamePad;
                                        }
                                    }
                    }
                else
                    if (newPlayer == 4)
                    {
                        //other player controllers press start to join
                        if ((MMgamePad1.IsButtonDown(Buttons.A) && 
                            prevMMgamePad1.IsButtonUp(Buttons.A)) || 
                            (MMgamePad1.IsButtonDown(Buttons.Start) && 
                            prevMMgamePad1.IsButtonUp(Buttons.Start)))
                        {
                            // With three slots filled, a controller joins only if it matches none
                            // of pOne, pTwo and pThree. Because pFour may hold a stale value left
                            // by an earlier leave, it is not part of this test.
                            if (pOne != PlayerIndex.One && pTwo != PlayerIndex.One && pThree != PlayerIndex.One)
                            {
                                soundBank.PlayCue("WeaponUpgrade");
                                pFour = PlayerIndex.One;
                                prevGamePad4 = GamePad.GetState(PlayerIndex.One);
                                gamePad4 = GamePad.GetState(PlayerIndex.One);
                                newPlayer++;
                            }
                            else
                            {
                                soundBank.PlayCue("RealLaser4");
                                selectMenu(MenuSelection);
                                controllingPlayer = PlayerIndex.One;
                                cpGamePad = GamePad.GetState(controllingPlayer);
                                prevcpGamePad = cpGamePad;
                            }
                        }
                        else
                            if ((MMgamePad2.IsButtonDown(Buttons.A) && 
                                prevMMgamePad2.IsButtonUp(Buttons.A)) || 
                                (MMgamePad2.IsButtonDown(Buttons.Start) && 
                                prevMMgamePad2.IsButtonUp(Buttons.Start)))
                            {
                                // Controller Two joins as slot four unless one of the first three
                                // slots already uses it. In that case it confirms the entry.
                                if (pOne != PlayerIndex.Two && pTwo != PlayerIndex.Two && pThree != PlayerIndex.Two)
                                {
                                    soundBank.PlayCue("WeaponUpgrade");
                                    pFour = PlayerIndex.Two;
                                    gamePad4 = GamePad.GetState(PlayerIndex.Two);
                                    prevGamePad4 = GamePad.GetState(PlayerIndex.Two);
                                    newPlayer++;
                                }
                                else
                                {
                                    soundBank.PlayCue("RealLaser4");
                                    selectMenu(MenuSelection);
                                    controllingPlayer = PlayerIndex.Two;
                                    cpGamePad = GamePad.GetState(controllingPlayer);
                                    prevcpGamePad = cpGamePad;
                                }
                            }
                            else
                                if ((MMgamePad3.IsButtonDown(Buttons.A) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.A)) || 
                                    (MMgamePad3.IsButtonDown(Buttons.Start) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.Start)))
                                {
                                    // A join here fills the last slot and raises newPlayer to 5,
                                    // after which presses only select.
                                    if (pOne != PlayerIndex.Three && pTwo != PlayerIndex.Three && pThree != PlayerIndex.Three)
                                    {
                                        soundBank.PlayCue("WeaponUpgrade");
                                        pFour = PlayerIndex.Three;
                                        gamePad4 = GamePad.GetState(PlayerIndex.Three);
                                        prevGamePad4 = GamePad.GetState(PlayerIndex.Three);
                                        newPlayer++;
                                    }
                                    else
                                    {
                                        soundBank.PlayCue("RealLaser4");
                                        selectMenu(MenuSelection);
                                        controllingPlayer = PlayerIndex.Three;
                                        cpGamePad = GamePad.GetState(controllingPlayer);
                                        prevcpGamePad = cpGamePad;
                                    }
                                }
                                else
                                    if ((MMgamePad4.IsButtonDown(Buttons.A) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.A)) || 
                                        (MMgamePad4.IsButtonDown(Buttons.Start) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.Start)))
                                    {
                                        // Controller Four joins or selects by the same rule.
                                        if (pOne != PlayerIndex.Four && pTwo != PlayerIndex.Four && pThree != PlayerIndex.Four)
                                        {
                                            soundBank.PlayCue("WeaponUpgrade");
                                            pFour = PlayerIndex.Four;
                                            gamePad4 = GamePad.GetState(PlayerIndex.Four);
                                            prevGamePad4 = GamePad.GetState(PlayerIndex.Four);
                                            newPlayer++;
                                        }
                                        else
                                        {
                                            soundBank.PlayCue("RealLaser4");
                                            selectMenu(MenuSelection);
                                            controllingPlayer = PlayerIndex.Four;
                                            cpGamePad = GamePad.GetState(controllingPlayer);
                                            // cpGamePad and prevcpGamePad are set to the same
                                            // state, as in every select branch, so the confirm
                                            // press is not seen as a new edge.
                                            prevcpGamePad = cpGamePad;
                                        }
                                    }
                    }
                else
                    if (newPlayer == 5)
                    {
                        //joined players press start to select the menu entry
                        if ((MMgamePad1.IsButtonDown(Buttons.A) && 
                            prevMMgamePad1.IsButtonUp(Buttons.A)) || 
                            (MMgamePad1.IsButtonDown(Buttons.Start) && 
                            prevMMgamePad1.IsButtonUp(Buttons.Start)))
                        {

                            // With all four slots filled there is no join check: an A or Start
                            // edge from any physical controller selects the current entry and
                            // makes that controller the controlling player.
                            soundBank.PlayCue("RealLaser4");
                            selectMenu(MenuSelection);
                            controllingPlayer = PlayerIndex.One;
                            cpGamePad = GamePad.GetState(controllingPlayer);
                            prevcpGamePad = cpGamePad;

                        }
                        else
                            if ((MMgamePad2.IsButtonDown(Buttons.A) && 
                                prevMMgamePad2.IsButtonUp(Buttons.A)) || 
                                (MMgamePad2.IsButtonDown(Buttons.Start) && 
                                prevMMgamePad2.IsButtonUp(Buttons.Start)))
                            {
                                soundBank.PlayCue("RealLaser4");

                                // Controller Two confirms here. Since selectMenu is called before
                                // controllingPlayer is assigned, that call runs while
                                // controllingPlayer still holds its previous value.
                                selectMenu(MenuSelection);
                                controllingPlayer = PlayerIndex.Two;
                                cpGamePad = GamePad.GetState(controllingPlayer);
                                prevcpGamePad = cpGamePad;

                            }
                            else
                                if ((MMgamePad3.IsButtonDown(Buttons.A) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.A)) || 
                                    (MMgamePad3.IsButtonDown(Buttons.Start) && 
                                    prevMMgamePad3.IsButtonUp(Buttons.Start)))
                                {
                                    soundBank.PlayCue("RealLaser4");

                                    // Controller Three confirms by the same rule, and
                                    // lower-numbered controllers win if several press together.
                                    selectMenu(MenuSelection);
                                    controllingPlayer = PlayerIndex.Three;
                                    cpGamePad = GamePad.GetState(controllingPlayer);
                                    prevcpGamePad = cpGamePad;

                                }
                                else
                                    if ((MMgamePad4.IsButtonDown(Buttons.A) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.A)) || 
                                        (MMgamePad4.IsButtonDown(Buttons.Start) && 
                                        prevMMgamePad4.IsButtonUp(Buttons.Start)))
                                    {
                                        // Controller Four is checked last, so it confirms only
                                        // when controllers One to Three did not press this frame.
                                        soundBank.PlayCue("RealLaser4");
                                        selectMenu(MenuSelection);
                                        controllingPlayer = PlayerIndex.Four;
                                        cpGamePad = GamePad.GetState(controllingPlayer);
                                        prevcpGamePad = cpGamePad;

                                    }
                    }
                #endregion //end of JOIN
                #endregion //end of PRESS START
                #region JOINED - CHOOSE PLANET AND REVIEW SHIP SETTINGS
                #region WRITE AND UPDATE PROFILE NAMES
                //write the gamertag of each joined profile
                if (newPlayer > 1)
                {
                    // Each slot's player is marked alive exactly while that slot is joined and not
                    // alive otherwise. This is recomputed every frame, so a leave above takes
                    // effect at once.
                    player1.alive = true;

                    #region SIGN INS
                    //sign ins
                    if (!playerSignedIn(pOne))
                        if (!Guide.IsVisible)
                            {                                   
                                // A slot whose controller is not signed in opens the sign-in guide
                                // with four panes, without requiring online profiles. The
                                // Guide.IsVisible test stops the guide from being opened again on
                                // every frame while it is already on screen.
                                Guide.ShowSignIn(4, false);
                            }  
                    #endregion

                    // The name is reassigned every frame from the slot's controller, so it follows
                    // both sign-in changes and slot shifts caused by leaves.
                    player1.name = gamertag(pOne);
                }
                else
                    player1.alive = false;
                // Slot two follows the same alive, sign-in and name rule, using pTwo.
                if (newPlayer > 2)
                {
                    player2.alive = true;

                    #region SIGN INS
                    //sign ins
                    if (!playerSignedIn(pTwo))
                        if (!Guide.IsVisible)
                            {                                   
                                Guide.ShowSignIn(4, false);
                            }  
                    #endregion

                    // pTwo may have been shifted by a leave earlier this frame, so the name comes
                    // from the current mapping.
                    player2.name = gamertag(pTwo);
                }
                else
                    player2.alive = false;
                // Slot three follows the same rule, using pThree.
                if (newPlayer > 3)
                {
                    player3.alive = true;

                    #region SIGN INS
                    //sign ins
                    if (!playerSignedIn(pThree))
                        if (!Guide.IsVisible)
                            {                                   
                                Guide.ShowSignIn(4, false);
                            }  
                    #endregion

                    player3.name = gamertag(pThree);
                }
                else
                    player3.alive = false;
                // Slot four follows the same rule, using pFour. Unfilled slots only lose alive,
                // and their names are left as they were.
                if (newPlayer > 4)
                {
                    player4.alive = true;

                    #region SIGN INS
                    //sign ins
                    if (!playerSignedIn(pFour))
                        if (!Guide.IsVisible)
                            {                                   
                                Guide.ShowSignIn(4, false);
                            }  
                    #endregion

                    player4.name = gamertag(pFour);
                }
                else
                    player4.alive = false;
                #endregion //end of WRITE AND UPDATE PROFILE NAMES
                #endregion //end of JOINED - WRITE AND UPDATE PROFILE
                #region BOOKEEPING
                // The previous slot states are read through the mapping as it stands after this
                // frame's joins and leaves. Next frame's edge tests then compare each slot against
                // the controller it now uses, so a shifted slot does not see a false edge from its
                // old controller.
                prevGamePad1 = GamePad.GetState(pOne);
                prevGamePad2 = GamePad.GetState(pTwo);
                prevGamePad3 = GamePad.GetState(pThree);
                prevGamePad4 = GamePad.GetState(pFour);

                // Both keyboard snapshots are refreshed here, so edge tests on the next frame
                // start from this frame's keys.
                prevKeyboardState = Keyboard.GetState();

                // The physical-controller snapshots are saved for the join and select edge tests
                // on the next call. Without them, a held A or Start would join or confirm again
                // every frame.
                prevMMgamePad1 = GamePad.GetState(PlayerIndex.One);
                prevMMgamePad2 = GamePad.GetState(PlayerIndex.Two);
                prevMMgamePad3 = GamePad.GetState(PlayerIndex.Three);
                prevMMgamePad4 = GamePad.GetState(PlayerIndex.Four);

                prevMMkeyBoard = Keyboard.GetState();
                #endregion //end of BOOKEEPING
                // The marker update runs after menuFlarePos has been set for the current
                // selection.
                menuFlareUpdate();
            }
        #endregion

   
    }
}
