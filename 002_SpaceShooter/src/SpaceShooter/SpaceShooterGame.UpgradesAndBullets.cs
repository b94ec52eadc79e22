/*
 * Spends each gamepad player's cash on upgrades, and advances player 4's bullets one frame while
 * resolving their hits. allPlayersUpgrade reads up to four gamepads, comparing each with its
 * previous-frame state, and changes the matching player's levels, cash, countdown and message
 * fields. p4BulletUpdate moves, wraps and ages every bullet in p4Bullet. It subtracts health from
 * aliens, asteroids and other ships the bullets overlap, and credits kills to score4 and cash4,
 * which is the cash player 4 spends in allPlayersUpgrade. Both methods rely on fields of the
 * partial class that are filled elsewhere: the previous-frame pad states, the hit rectangles for
 * aliens and ships, teams, and the gameType mode number.
 */
#region Using Statements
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

        //New Methods
        void allPlayersUpgrade()
        {
            // Handles upgrade input for player 1. The pad is read only when newPlayer is above 1,
            // and player N's block below needs newPlayer above N. It is also read only while
            // p1UpgradeArmor is zero. Any upgrade or max-level message sets that counter to
            // UpgradeWriteTime, so this pad's buttons are ignored until it is back at zero. The
            // buttons form one else-if chain, so each pad gets at most one action per call. X is
            // tested first, then Y, B and RightShoulder.
            if (newPlayer > 1 && p1UpgradeArmor == 0)
            {
                // A press counts only on the frame the button goes down: it must be down now and
                // up in prevGamePad1, so holding X buys one level, not one per frame. cash1 >= 2
                // is the lowest price in any mode. The level test uses <= 4, so a player already
                // at level 4 still gets in here and receives the max-level message instead of a
                // purchase.
                if (gamePad1.IsButtonDown(Buttons.X) && prevGamePad1.IsButtonUp(Buttons.X) && cash1 >= 2 && player1.weaponLevel <= 4)
                {
                    // gameType 4 and 8 charge 5 cash per upgrade. In those modes, if cash1 is 2, 3
                    // or 4, this test fails and the else-if below also fails. The press then does
                    // nothing: no charge, no sound, no message and no countdown.
                    if ((gameType == 4 || gameType == 8) && cash1 >= 5)
                    {
                        // Level 4 is the weapon cap. Example: at level 3 with 6 cash in gameType
                        // 8, cash1 drops to 1, weaponLevel becomes 4 and maxBullet rises by one.
                        if (player1.weaponLevel < 4)
                        {
                            cash1 -= 5;
                            player1.weaponLevel += 1;
                            player1.maxBullet += 1;
                            // Starts the countdown that blocks this pad's upgrade input;
                            // p1UpgradeString is the message paired with it.
                            p1UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p1UpgradeString = "Weapon Upgraded to Level " + player1.weaponLevel + "!";
                        }
                        else
                        {
                            // At the cap nothing is charged and no sound plays. Only the message
                            // and countdown are set, and that countdown still blocks further input
                            // from this pad until it returns to zero.
                            p1UpgradeArmor = UpgradeWriteTime;
                            p1UpgradeString = "Weapon Level Max at " + player1.weaponLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        // Every mode other than 4 and 8 charges 2 cash. The outer test has already
                        // guaranteed cash1 >= 2, so this branch always either buys or reports the
                        // cap.
                        if (player1.weaponLevel < 4)
                        {
                            // Example: with cash1 2 at weapon level 1, cash1 becomes 0,
                            // weaponLevel 2, and maxBullet goes up by one.
                            cash1 -= 2;
                            player1.weaponLevel += 1;
                            player1.maxBullet += 1;
                            p1UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p1UpgradeString = "Weapon Upgraded to Level " + player1.weaponLevel + "!";
                        }
                        else
                        {
                            p1UpgradeArmor = UpgradeWriteTime;
                            p1UpgradeString = "Weapon Level Max at " + player1.weaponLevel;
                        }
                    }
                }
                else if (gamePad1.IsButtonDown(Buttons.Y) && prevGamePad1.IsButtonUp(Buttons.Y) && cash1 >= 2 && player1.armorLevel <= 20)
                {
                    // Armor uses the same edge detection and prices as the weapon branch, but its
                    // cap is level 20 instead of 4. This branch is reached only when the X
                    // condition above was false.
                    if ((gameType == 4 || gameType == 8) && cash1 >= 5)
                    {
                        // Example: at armorLevel 19 with 5 cash in gameType 4, cash1 drops to 0
                        // and armorLevel becomes 20. The next Y press then only shows the max
                        // message.
                        if (player1.armorLevel < 20)
                        {
                            cash1 -= 5;
                            player1.armorLevel += 1;
                            // Each armor level adds 10 to maxHealth only; player1.health itself is
                            // left unchanged here.
                            player1.maxHealth += 10;
                            p1UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p1UpgradeString = "Armor Upgraded to Level " + player1.armorLevel + "!";
                        }
                        else
                        {
                            p1UpgradeArmor = UpgradeWriteTime;
                            p1UpgradeString = "Armor Level Max at " + player1.armorLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player1.armorLevel < 20)
                        {
                            cash1 -= 2;
                            player1.armorLevel += 1;
                            player1.maxHealth += 10;
                            p1UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p1UpgradeString = "Armor Upgraded to Level " + player1.armorLevel + "!";
                        }
                        else
                        {
                            p1UpgradeArmor = UpgradeWriteTime;
                            p1UpgradeString = "Armor Level Max at " + player1.armorLevel;
                        }
                    }
                }
                else if (gamePad1.IsButtonDown(Buttons.B) && prevGamePad1.IsButtonUp(Buttons.B) && cash1 >= 2 && player1.engineLevel <= 4)
                {
                    // Engine upgrades also cap at level 4 and follow the same pricing. Each level
                    // adds 1 to forwardSpeed and reverseSpeed and subtracts 2 from rotationSpeed.
                    if ((gameType == 4 || gameType == 8) && cash1 >= 5)
                    {
                        if (player1.engineLevel < 4)
                        {
                            cash1 -= 5;
                            player1.engineLevel += 1;
                            // Example: four engine purchases in a row add 4 to both speeds and
                            // lower rotationSpeed by 8.
                            player1.forwardSpeed += 1;
                            player1.reverseSpeed += 1;
                            player1.rotationSpeed -= 2;
                            p1UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p1UpgradeString = "Engine Upgraded to Level " + player1.engineLevel + "!";
                        }
                        else
                        {
                            p1UpgradeArmor = UpgradeWriteTime;
                            p1UpgradeString = "Engine Level Max at " + player1.engineLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player1.engineLevel < 4)
                        {
                            cash1 -= 2;
                            player1.engineLevel += 1;
                            player1.forwardSpeed += 1;
                            player1.reverseSpeed += 1;
                            player1.rotationSpeed -= 2;
                            p1UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p1UpgradeString = "Engine Upgraded to Level " + player1.engineLevel + "!";
                        }
                        else
                        {
                            p1UpgradeArmor = UpgradeWriteTime;
                            p1UpgradeString = "Engine Level Max at " + player1.engineLevel;
                        }
                    }
                }
                else if (gamePad1.IsButtonDown(Buttons.RightShoulder) && prevGamePad1.IsButtonUp(Buttons.RightShoulder))
                {
                    // RightShoulder costs nothing and needs no level. It steps weapon 0 to 1 to 2
                    // and back to 0, and any value of 2 or more resets to 0. It does not set
                    // p1UpgradeArmor, so switching never starts the countdown, though a running
                    // countdown still blocks it.
                    if (player1.weapon < 2) player1.weapon++;
                    else player1.weapon = 0;
                }
            }

            // Player 2's block follows the same rules with gamePad2, cash2, player2,
            // p2UpgradeArmor and p2UpgradeString, and runs only when newPlayer is above 2.
            if (newPlayer > 2 && p2UpgradeArmor == 0)
            {
                // The edge test uses prevGamePad2, so player 2's held buttons are tracked
                // separately from the other pads.
                if (gamePad2.IsButtonDown(Buttons.X) && prevGamePad2.IsButtonUp(Buttons.X) && cash2 >= 2 && player2.weaponLevel <= 4)
                {
                    // Example: cash2 3 in gameType 4 skips both pricing branches, so nothing
                    // happens.
                    if ((gameType == 4 || gameType == 8) && cash2 >= 5)
                    {
                        if (player2.weaponLevel < 4)
                        {
                            cash2 -= 5;
                            player2.weaponLevel += 1;
                            player2.maxBullet += 1;
                            p2UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p2UpgradeString = "Weapon Upgraded to Level " + player2.weaponLevel + "!";
                        }
                        else
                        {
                            p2UpgradeArmor = UpgradeWriteTime;
                            p2UpgradeString = "Weapon Level Max at " + player2.weaponLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player2.weaponLevel < 4)
                        {
                            cash2 -= 2;
                            player2.weaponLevel += 1;
                            player2.maxBullet += 1;
                            p2UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p2UpgradeString = "Weapon Upgraded to Level " + player2.weaponLevel + "!";
                        }
                        else
                        {
                            p2UpgradeArmor = UpgradeWriteTime;
                            p2UpgradeString = "Weapon Level Max at " + player2.weaponLevel;
                        }
                    }
                }
                else if (gamePad2.IsButtonDown(Buttons.Y) && prevGamePad2.IsButtonUp(Buttons.Y) && cash2 >= 2 && player2.armorLevel <= 20)
                {
                    // Armor for player 2: 5 cash in modes 4 and 8, otherwise 2, with a cap of 20.
                    if ((gameType == 4 || gameType == 8) && cash2 >= 5)
                    {
                        if (player2.armorLevel < 20)
                        {
                            cash2 -= 5;
                            player2.armorLevel += 1;
                            player2.maxHealth += 10;
                            p2UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p2UpgradeString = "Armor Upgraded to Level " + player2.armorLevel + "!";
                        }
                        else
                        {
                            p2UpgradeArmor = UpgradeWriteTime;
                            p2UpgradeString = "Armor Level Max at " + player2.armorLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player2.armorLevel < 20)
                        {
                            cash2 -= 2;
                            player2.armorLevel += 1;
                            player2.maxHealth += 10;
                            p2UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p2UpgradeString = "Armor Upgraded to Level " + player2.armorLevel + "!";
                        }
                        else
                        {
                            p2UpgradeArmor = UpgradeWriteTime;
                            p2UpgradeString = "Armor Level Max at " + player2.armorLevel;
                        }
                    }
                }
                else if (gamePad2.IsButtonDown(Buttons.B) && prevGamePad2.IsButtonUp(Buttons.B) && cash2 >= 2 && player2.engineLevel <= 4)
                {
                    // Engine for player 2 at the same price and cap of 4, changing the same three
                    // speed fields.
                    if ((gameType == 4 || gameType == 8) && cash2 >= 5)
                    {
                        if (player2.engineLevel < 4)
                        {
                            cash2 -= 5;
                            player2.engineLevel += 1;
                            player2.forwardSpeed += 1;
                            player2.reverseSpeed += 1;
                            player2.rotationSpeed -= 2;
                            p2UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p2UpgradeString = "Engine Upgraded to Level " + player2.engineLevel + "!";
                        }
                        else
                        {
                            p2UpgradeArmor = UpgradeWriteTime;
                            p2UpgradeString = "Engine Level Max at " + player2.engineLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player2.engineLevel < 4)
                        {
                            cash2 -= 2;
                            player2.engineLevel += 1;
                            player2.forwardSpeed += 1;
                            player2.reverseSpeed += 1;
                            player2.rotationSpeed -= 2;
                            p2UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p2UpgradeString = "Engine Upgraded to Level " + player2.engineLevel + "!";
                        }
                        else
                        {
                            p2UpgradeArmor = UpgradeWriteTime;
                            p2UpgradeString = "Engine Level Max at " + player2.engineLevel;
                        }
                    }
                }
                else if (gamePad2.IsButtonDown(Buttons.RightShoulder) && prevGamePad2.IsButtonUp(Buttons.RightShoulder))
                {
                    // Weapon cycling for player 2, wrapping after 2 back to 0.
                    if (player2.weapon < 2) player2.weapon++;
                    else player2.weapon = 0;
                }
            }

            // Player 3's block needs newPlayer above 3 and uses gamePad3, cash3, player3 and the
            // p3 countdown and message fields.
            if (newPlayer > 3 && p3UpgradeArmor == 0)
            {
                // Same edge test and 2-cash minimum as the other pads.
                if (gamePad3.IsButtonDown(Buttons.X) && prevGamePad3.IsButtonUp(Buttons.X) && cash3 >= 2 && player3.weaponLevel <= 4)
                {
                    if ((gameType == 4 || gameType == 8) && cash3 >= 5)
                    {
                        if (player3.weaponLevel < 4)
                        {
                            cash3 -= 5;
                            player3.weaponLevel += 1;
                            player3.maxBullet += 1;
                            p3UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p3UpgradeString = "Weapon Upgraded to Level " + player3.weaponLevel + "!";
                        }
                        else
                        {
                            p3UpgradeArmor = UpgradeWriteTime;
                            p3UpgradeString = "Weapon Level Max at " + player3.weaponLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player3.weaponLevel < 4)
                        {
                            cash3 -= 2;
                            player3.weaponLevel += 1;
                            player3.maxBullet += 1;
                            p3UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p3UpgradeString = "Weapon Upgraded to Level " + player3.weaponLevel + "!";
                        }
                        else
                        {
                            p3UpgradeArmor = UpgradeWriteTime;
                            p3UpgradeString = "Weapon Level Max at " + player3.weaponLevel;
                        }
                    }
                }
                else if (gamePad3.IsButtonDown(Buttons.Y) && prevGamePad3.IsButtonUp(Buttons.Y) && cash3 >= 2 && player3.armorLevel <= 20)
                {
                    // Armor purchase for player 3, capped at 20 with 10 maxHealth per level.
                    if ((gameType == 4 || gameType == 8) && cash3 >= 5)
                    {
                        if (player3.armorLevel < 20)
                        {
                            cash3 -= 5;
                            player3.armorLevel += 1;
                            player3.maxHealth += 10;
                            p3UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p3UpgradeString = "Armor Upgraded to Level " + player3.armorLevel + "!";
                        }
                        else
                        {
                            p3UpgradeArmor = UpgradeWriteTime;
                            p3UpgradeString = "Armor Level Max at " + player3.armorLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player3.armorLevel < 20)
                        {
                            cash3 -= 2;
                            player3.armorLevel += 1;
                            player3.maxHealth += 10;
                            p3UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p3UpgradeString = "Armor Upgraded to Level " + player3.armorLevel + "!";
                        }
                        else
                        {
                            p3UpgradeArmor = UpgradeWriteTime;
                            p3UpgradeString = "Armor Level Max at " + player3.armorLevel;
                        }
                    }
                }
                else if (gamePad3.IsButtonDown(Buttons.B) && prevGamePad3.IsButtonUp(Buttons.B) && cash3 >= 2 && player3.engineLevel <= 4)
                {
                    // Engine purchase for player 3, capped at 4.
                    if ((gameType == 4 || gameType == 8) && cash3 >= 5)
                    {
                        if (player3.engineLevel < 4)
                        {
                            cash3 -= 5;
                            player3.engineLevel += 1;
                            player3.forwardSpeed += 1;
                            player3.reverseSpeed += 1;
                            player3.rotationSpeed -= 2;
                            p3UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p3UpgradeString = "Engine Upgraded to Level " + player3.engineLevel + "!";
                        }
                        else
                        {
                            p3UpgradeArmor = UpgradeWriteTime;
                            p3UpgradeString = "Engine Level Max at " + player3.engineLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player3.engineLevel < 4)
                        {
                            cash3 -= 2;
                            player3.engineLevel += 1;
                            player3.forwardSpeed += 1;
                            player3.reverseSpeed += 1;
                            player3.rotationSpeed -= 2;
                            p3UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p3UpgradeString = "Engine Upgraded to Level " + player3.engineLevel + "!";
                        }
                        else
                        {
                            p3UpgradeArmor = UpgradeWriteTime;
                            p3UpgradeString = "Engine Level Max at " + player3.engineLevel;
                        }
                    }
                }
                else if (gamePad3.IsButtonDown(Buttons.RightShoulder) && prevGamePad3.IsButtonUp(Buttons.RightShoulder))
                {
                    // Free weapon cycling 0, 1, 2 for player 3.
                    if (player3.weapon < 2) player3.weapon++;
                    else player3.weapon = 0;
                }
            }

            // Player 4's block needs newPlayer above 4. cash4 spent here is earned in
            // p4BulletUpdate below from kills made by player 4's bullets.
            if (newPlayer > 4 && p4UpgradeArmor == 0)
            {
                // Weapon purchase for player 4, capped at 4, each level adding one to maxBullet.
                if (gamePad4.IsButtonDown(Buttons.X) && prevGamePad4.IsButtonUp(Buttons.X) && cash4 >= 2 && player4.weaponLevel <= 4)
                {
                    if ((gameType == 4 || gameType == 8) && cash4 >= 5)
                    {
                        if (player4.weaponLevel < 4)
                        {
                            cash4 -= 5;
                            player4.weaponLevel += 1;
                            player4.maxBullet += 1;
                            p4UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p4UpgradeString = "Weapon Upgraded to Level " + player4.weaponLevel + "!";
                        }
                        else
                        {
                            p4UpgradeArmor = UpgradeWriteTime;
                            p4UpgradeString = "Weapon Level Max at " + player4.weaponLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player4.weaponLevel < 4)
                        {
                            cash4 -= 2;
                            player4.weaponLevel += 1;
                            player4.maxBullet += 1;
                            p4UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("WeaponUpgrade");
                            p4UpgradeString = "Weapon Upgraded to Level " + player4.weaponLevel + "!";
                        }
                        else
                        {
                            p4UpgradeArmor = UpgradeWriteTime;
                            p4UpgradeString = "Weapon Level Max at " + player4.weaponLevel;
                        }
                    }
                }
                else if (gamePad4.IsButtonDown(Buttons.Y) && prevGamePad4.IsButtonUp(Buttons.Y) && cash4 >= 2 && player4.armorLevel <= 20)
                {
                    // Armor purchase for player 4, capped at 20.
                    if ((gameType == 4 || gameType == 8) && cash4 >= 5)
                    {
                        if (player4.armorLevel < 20)
                        {
                            cash4 -= 5;
                            player4.armorLevel += 1;
                            player4.maxHealth += 10;
                            p4UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p4UpgradeString = "Armor Upgraded to Level " + player4.armorLevel + "!";
                        }
                        else
                        {
                            p4UpgradeArmor = UpgradeWriteTime;
                            p4UpgradeString = "Armor Level Max at " + player4.armorLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player4.armorLevel < 20)
                        {
                            cash4 -= 2;
                            player4.armorLevel += 1;
                            player4.maxHealth += 10;
                            p4UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("ArmorUpgrade");
                            p4UpgradeString = "Armor Upgraded to Level " + player4.armorLevel + "!";
                        }
                        else
                        {
                            p4UpgradeArmor = UpgradeWriteTime;
                            p4UpgradeString = "Armor Level Max at " + player4.armorLevel;
                        }
                    }
                }
                else if (gamePad4.IsButtonDown(Buttons.B) && prevGamePad4.IsButtonUp(Buttons.B) && cash4 >= 2 && player4.engineLevel <= 4)
                {
                    // Engine purchase for player 4, capped at 4.
                    if ((gameType == 4 || gameType == 8) && cash4 >= 5)
                    {
                        if (player4.engineLevel < 4)
                        {
                            cash4 -= 5;
                            player4.engineLevel += 1;
                            player4.forwardSpeed += 1;
                            player4.reverseSpeed += 1;
                            player4.rotationSpeed -= 2;
                            p4UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p4UpgradeString = "Engine Upgraded to Level " + player4.engineLevel + "!";
                        }
                        else
                        {
                            p4UpgradeArmor = UpgradeWriteTime;
                            p4UpgradeString = "Engine Level Max at " + player4.engineLevel;
                        }
                    }
                    else if (gameType != 4 && gameType != 8)
                    {
                        if (player4.engineLevel < 4)
                        {
                            cash4 -= 2;
                            player4.engineLevel += 1;
                            player4.forwardSpeed += 1;
                            player4.reverseSpeed += 1;
                            player4.rotationSpeed -= 2;
                            p4UpgradeArmor = UpgradeWriteTime;
                            soundBank.PlayCue("EngineUpgrade");
                            p4UpgradeString = "Engine Upgraded to Level " + player4.engineLevel + "!";
                        }
                        else
                        {
                            p4UpgradeArmor = UpgradeWriteTime;
                            p4UpgradeString = "Engine Level Max at " + player4.engineLevel;
                        }
                    }
                }
                else if (gamePad4.IsButtonDown(Buttons.RightShoulder) && prevGamePad4.IsButtonUp(Buttons.RightShoulder))
                {
                    // Free weapon cycling for player 4.
                    if (player4.weapon < 2) player4.weapon++;
                    else player4.weapon = 0;
                }
            }
        }

        /// <summary>
        /// Runs one frame for player 4's bullets. Every bullet counts down its reload. Live bullets
        /// move, wrap at the screen edges, then are tested against aliens and asteroids, then
        /// against shields of players 1 to 3, then against the other ships. Each hit removes 10
        /// health and kills the bullet. Kills are paid into score4 and cash4. A shield or ship hit
        /// ends the whole foreach with break.
        /// </summary>
        void p4BulletUpdate()
        {
            // X and Y are the top-left corner. The width term reduces to screenSizerBRpos.X and
            // the height term to screenSizerBRpos.Y, so Width and Height hold the right and bottom
            // edge coordinates, not sizes. Example: TL (40,30) and BR (1240,690) give X=40, Y=30,
            // Width=1240, Height=690. The wrap tests below compare positions with these values as
            // edges.
            Rectangle screenOutline = new Rectangle((int)screenSizerTLpos.X, (int)screenSizerTLpos.Y, (int)(screenSizerBRpos.X - screenSizerTLpos.X + screenSizerTLpos.X), (int)(screenSizerBRpos.Y - screenSizerTLpos.Y + screenSizerTLpos.Y));

            // Loops over dead bullets too, because the reload countdown below runs whether or not
            // a bullet is alive. Fields are assigned through the foreach variable, which C# allows
            // only because Bullet is a reference type.
            foreach (Bullet bullet in p4Bullet)
            {
                // toReloaded counts down to 1, and at 1 reloaded is set true. The value is never
                // lowered past 1, so each later call sets reloaded true again, and a value of 0
                // does nothing. Example: toReloaded 3 becomes 2, then 1, and the third call sets
                // reloaded.
                if (bullet.toReloaded > 1) bullet.toReloaded--;
                else if (bullet.toReloaded == 1) bullet.reloaded = true;

                if (bullet.alive)
                {
                    // Y is subtracted, so a positive velocity.Y moves the bullet up the screen,
                    // since XNA screen Y grows downward.
                    bullet.position.X += bullet.velocity.X;
                    bullet.position.Y -= bullet.velocity.Y;

                    //Code to wrap bullets around the screen
                    if (bullet.position.X >= screenOutline.Width)
                    {
                        // A bullet past the right edge moves to the left edge. With the example
                        // outline, X 1245 becomes 40.
                        bullet.position.X = screenOutline.X;

                    }
                    else if (bullet.position.X <= screenOutline.X)
                    {
                        // A bullet past the left edge reappears at the right edge coordinate
                        // stored in Width. This test uses <=, so a bullet exactly at X 40 jumps to
                        // 1240.
                        bullet.position.X = screenOutline.Width;
                    }

                    // Vertical wrap mirrors the horizontal one.
                    if (bullet.position.Y >= screenOutline.Height)
                    {
                        // Example: Y 700 with bottom 690 becomes the top value 30.
                        bullet.position.Y = screenOutline.Y;
                    }
                    else if (bullet.position.Y < screenOutline.Y)
                    {
                        // The top test uses < rather than <=, so a bullet exactly on the top edge
                        // is not moved. Y 25 with top 30 becomes 690.
                        bullet.position.Y = screenOutline.Height;
                    }

                    // The hit box treats position as the sprite's top-left corner, truncates it to
                    // int, and sizes it to the sprite.
                    Rectangle bulletRectangle = new Rectangle((int)bullet.position.X, (int)bullet.position.Y, bullet.sprite.Width, bullet.sprite.Height);

                    // Tests against aliens and asteroids. Each group's break leaves only that
                    // group's loop. Later groups test the same bulletRectangle without rechecking
                    // bullet.alive, so one bullet can damage one target in each group during the
                    // same frame.
                    if (bullet.alive)
                    {
                        // The first live swarm alien that overlaps is hit. alienSwarmRect[a] is
                        // read with the same index as alienSwarm[a], so the two arrays must line
                        // up and hold at least maxAlienSwarmRect entries.
                        for (int a = 0; a < maxAlienSwarmRect; a++)
                        {
                            if (alienSwarm[a].alive)
                            {
                                if (bulletRectangle.Intersects(alienSwarmRect[a]))
                                {
                                    // The reward is paid on any hit that leaves health at 0 or
                                    // below while the alien is still flagged alive. For example,
                                    // an alien with 20 health pays on the second hit. A swarm kill
                                    // pays pointsFromWeak plus 1 cash.
                                    alienSwarm[a].health -= 10;
                                    bullet.alive = false;
                                    // Whenever a bullet dies, in this branch and every other,
                                    // timeLeft is restored to life.
                                    bullet.timeLeft = bullet.life;
                                    if (alienSwarm[a].health <= 0)
                                    {
                                        score4 += pointsFromWeak;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }
                        }

                        // Weak, medium and strong aliens share index a and bound maxAlienRect, so
                        // all six arrays need at least that many entries. A break in any of the
                        // three exits this whole loop. Once the weak alien at index a is hit, the
                        // medium and strong aliens at a and at higher indices are not tested.
                        for (int a = 0; a < maxAlienRect; a++)
                        {

                            if (alienWeak[a].alive)
                            {
                                if (bulletRectangle.Intersects(alienWeakRect[a]))
                                {
                                    // Weak aliens take the same 10 damage and pay pointsFromWeak
                                    // and 1 cash on a kill.
                                    alienWeak[a].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienWeak[a].health <= 0)
                                    {
                                        score4 += pointsFromWeak;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }

                            if (alienMedium[a].alive)
                            {
                                if (bulletRectangle.Intersects(alienMediumRect[a]))
                                {
                                    // Medium aliens pay pointsFromMedium but the same 1 cash as
                                    // the other kinds.
                                    alienMedium[a].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienMedium[a].health <= 0)
                                    {
                                        score4 += pointsFromMedium;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }

                            if (alienStrong[a].alive)
                            {
                                if (bulletRectangle.Intersects(alienStrongRect[a]))
                                {
                                    // Strong aliens pay pointsFromStrong and 1 cash.
                                    alienStrong[a].health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    if (alienStrong[a].health <= 0)
                                    {
                                        score4 += pointsFromStrong;
                                        cash4 += 1;
                                    }
                                    break;
                                }
                            }
                        }

                        //Check if asteroid hits bullet
                        foreach (AsteroidSmall asts in asteroidSmall)
                        {
                            // Asteroids are tested for overlap first and for alive second. A hit
                            // removes 10 health but adds no score and no cash.
                            if (bulletRectangle.Intersects(asts.rectangle))
                            {
                                if (asts.alive)
                                {
                                    asts.health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    break;
                                }
                            }
                        }
                        // Medium asteroids: same rule. The break leaves only this list, so the big
                        // asteroids are still tested.
                        foreach (AsteroidMedium astm in asteroidMedium)
                        {
                            if (bulletRectangle.Intersects(astm.rectangle))
                            {
                                if (astm.alive)
                                {
                                    astm.health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    break;
                                }
                            }
                        }

                        // Big asteroids: same 10 damage and no reward.
                        foreach (AsteroidBig astb in asteroidBig)
                        {
                            if (bulletRectangle.Intersects(astb.rectangle))
                            {
                                if (astb.alive)
                                {
                                    astb.health -= 10;
                                    bullet.alive = false;
                                    bullet.timeLeft = bullet.life;
                                    break;
                                }
                            }
                        }
                    }

                    // Active shields of players 1 to 3 absorb the bullet regardless of team;
                    // player 4's own shield is not among them. This break leaves the foreach over
                    // p4Bullet, so bullets later in the list are not counted down, moved or tested
                    // this frame. The same applies to every ship hit below.
                    if (bulletRectangle.Intersects(p1ShieldRect) && p1ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        break;
                    }
                    else if (bulletRectangle.Intersects(p2ShieldRect) && p2ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        break;
                    }
                    else if (bulletRectangle.Intersects(p3ShieldRect) && p3ShieldOn)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        break;
                    }
                    else if (bulletRectangle.Intersects(player1Rect) && player1.alive && (gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p1Team))
                    {
                        // A ship can be hit only when it is alive and either gameType is outside
                        // 1, 2, 3, 4, 6, 7, 8 (for example 0 or 5) or its team differs from
                        // p4Team. Player 4's own ship is never tested. Only the first match in
                        // this chain is hit.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        // Each hit removes 10 health, so a ship with 30 health dies on the third.
                        player1.health -= 10;

                        if (player1.health <= 0)
                        {
                            // Kill rewards depend on the mode. gameType 0 or 1 adds 1 to score4.
                            // In gameType 5 or 6, killing the current carrier (id 1 here) makes
                            // player 4 the carrier and refills player4's health to maxHealth.
                            // cash4 rises by 1 in every mode.
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 1)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            // Order matters here: p1DeathHere receives p1position before it is
                            // reset to p1Start, so it gets the place of death rather than the
                            // spawn point.
                            Respawn(player1);
                            p1DeathHere(p1position);
                            p1position = p1Start;
                        }
                        break;
                    }
                    else if (bulletRectangle.Intersects(player2Rect) && player2.alive && (gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p2Team))
                    {
                        // Player 2 is handled like player 1, with p2Team and carrier id 2.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player2.health -= 10;

                        if (player2.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 2)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player2);
                            // p2DeathHere is called before p2position is reset to the start point.
                            p2DeathHere(p2position);
                            p2position = p2Start;
                        }
                        break;
                    }
                    else if (bulletRectangle.Intersects(player3Rect) && player3.alive && (gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p3Team))
                    {
                        // Player 3 is handled the same way, with p3Team and carrier id 3.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player3.health -= 10;

                        if (player3.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 3)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player3);
                            p3DeathHere(p3position);
                            p3position = p3Start;
                        }
                        break;
                    }
                    else if (bulletRectangle.Intersects(player5Rect) && player5.alive && keyBoardJoined >= 1 && (gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p5Team))
                    {
                        // Player 5's ship is tested only when keyBoardJoined is at least 1.
                        // Otherwise the rules are those of player 1, with carrier id 5.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player5.health -= 10;

                        if (player5.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 5)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player5);
                            p5DeathHere(p5position);
                            p5position = p5Start;
                        }
                        break;
                    }
                    else if (bulletRectangle.Intersects(player6Rect) && player6.alive && keyBoardJoined == 2 && (gameType != 1 && gameType != 2 && gameType != 3 && gameType != 4 && gameType != 6 && gameType != 7 && gameType != 8 || p4Team != p6Team))
                    {
                        // Player 6's ship is tested only when keyBoardJoined equals 2, with
                        // carrier id 6.
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                        player6.health -= 10;

                        if (player6.health <= 0)
                        {
                            if (gameType == 0 || gameType == 1)
                            {
                                score4 += 1;
                            }
                            else if ((gameType == 5 || gameType == 6) && currentCarrier == 6)
                            {
                                currentCarrier = 4;
                                player4.health = player4.maxHealth;
                            }
                            cash4 += 1;
                            Respawn(player6);
                            p6DeathHere(p6position);
                            p6position = p6Start;
                        }
                        break;
                    }

                    // This point is reached only if no shield or ship was hit. Each frame alive
                    // costs one tick, and at zero the bullet dies with timeLeft restored. Example:
                    // a bullet at timeLeft 40 dies on the fortieth update that gets here.
                    bullet.timeLeft--;
                    if (bullet.timeLeft <= 0)
                    {
                        bullet.alive = false;
                        bullet.timeLeft = bullet.life;
                    }
                }
            }
        }
    }
}
