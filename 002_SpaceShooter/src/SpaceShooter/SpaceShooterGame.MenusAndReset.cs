/*
 * Holds the menu-navigation and new-match helpers of the game class: sign-in lookups by
 * PlayerIndex, a pulsing prompt color while waiting for a controller, the menu-choice switch and
 * the full match reset. selectMenu turns a numeric menu choice into a Gamestate transition and
 * always sets transitionPhase to 1; for choices 1 and 9 it runs resetGame first, so the next state
 * starts from fresh values. resetGame writes many shared fields of the partial class, including
 * pools of bullets, particles, aliens and asteroids, per-player ship stats, scores, timers and
 * flags. It reads levelOfDifficulty, newPlayer and the graphics viewport to do so. rand, the
 * player objects, every pool and the graphics device must already exist when it runs.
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Game
    {
        // Methods/////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Checks if a designated player profile is signed in and has a gamertag
        /// </summary>
        /// <param name="player">The chosen PlayerIndex</param>
        /// <returns>Returns true or false depending on the status of the profile</returns>
        private bool playerSignedIn(PlayerIndex player)
        {
            // Indexing SignedInGamers by PlayerIndex gives null when no profile is signed in on
            // that slot; only that null test decides the result, so any non-null SignedInGamer
            // yields true.
            SignedInGamer Temp = Gamer.SignedInGamers[player];
            if (Temp == null) return false;
            return true;
        }

        /// <summary>
        /// Returns the gamertag of the designated player. If no gamertag is present, will return Player n
        /// </summary>
        /// <param name="player">PlayerIndex to be checked with</param>
        /// <returns>The player's gamertag or Player n if no gamertag</returns>
        private string gamertag(PlayerIndex player)
        {
            SignedInGamer Temp = Gamer.SignedInGamers[player];
            // For an empty slot the literal text "Player n" is returned as is, the same for every
            // index; otherwise the signed-in gamer's Gamertag is returned.
            if (Temp == null) return "Player n";
            return Temp.Gamertag;
        }

        /// <summary>
        /// Checks if the controller of the designated player is currently connected
        /// </summary>
        /// <param name="pIndex">The player profile to check</param>
        /// <param name="gamestate">The state to change to following successful reconnection</param>
        private void reconnectController(PlayerIndex pIndex, Gamestate gamestate)
        {
            // Each call moves reconColor one step: R, G and B rise together by 1 up to 255, then
            // fall by 1 down to 0. R alone decides the direction, and a call made while R is
            // already at a bound only flips increasing without changing the color, so a full cycle
            // from 0 back to 0 takes 255 + 1 + 255 + 1 = 512 calls.
            if (increasing)
            {
                // Checked before adding, so the byte R stops at 255 instead of wrapping round to
                // 0.
                if (reconColor.R < 255)
                {
                    reconColor.R += 1;
                    reconColor.G += 1;
                    reconColor.B += 1;
                }
                else increasing = false;
            }
            else if (!increasing)
            {
                // Mirror of the rise: checked before subtracting, so R stops at 0 instead of
                // wrapping round to 255.
                if (reconColor.R > 0)
                {
                    reconColor.R -= 1;
                    reconColor.G -= 1;
                    reconColor.B -= 1;
                }
                else increasing = true;
            }
            // The state switch does not depend on the color step: on the first call that finds the
            // pad at pIndex connected, state becomes the given gamestate, and the color keeps
            // whatever value it had reached.
            if (GamePad.GetState(pIndex).IsConnected) state = gamestate;
        }

        /// <summary>
        /// Sets the draw state to allow transition between menus
        /// </summary>
        /// <param name="MenuSelection">The menu state to change to</param>
        private void selectMenu(int MenuSelection)
        {
            // Set before the switch, so a choice that matches no case (any value but 1, 2, 3, 8,
            // 9, 10 or 11) still sets transitionPhase to 1 while leaving state unchanged.
            transitionPhase = 1;
            switch (MenuSelection)
            {
                case 1:
                    {
                        transitionPhase = 1;
                        // resetGame runs before the state change, so EquipmentSelect opens with
                        // chosenEquipment false for players 1 to 4 and the baseline ship stats
                        // restored.
                        resetGame();
                        state = Gamestate.EquipmentSelect;
                    }
                    break;
                case 2:
                    {
                        transitionPhase = 1;
                        state = Gamestate.MMtoOS;
                    }
                    break;
                case 3:
                    {
                        transitionPhase = 1;
                        state = Gamestate.MMtoEG;
                    }
                    break;
                case 8:
                    {
                        transitionPhase = 1;
                        state = Gamestate.OStoCS;
                    }
                    break;
                case 9:
                    {
                        transitionPhase = 1;
                        // The match is also wiped here before OStoMM, so taking this path drops
                        // the current scores, pools, timers and ship stats.
                        resetGame();
                        state = Gamestate.OStoMM;
                    }
                    break;
                case 10: // Credits Screen to Options Screen
                    {
                        transitionPhase = 1;
                        state = Gamestate.CStoOS;
                    }
                    break;
                case 11: // Exit Game Confirm to Main Menus
                    {
                        transitionPhase = 1;
                        state = Gamestate.EGtoMM;
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets the game for a new game
        /// </summary>
        private void resetGame()
        {
            // Death smoke is switched off for players 1 to 4; players 5 and 6 are not touched by
            // this step.
            foreach (Smoke smoke in player1.smokeDeath)
            {
                smoke.alive = false;
            }
            foreach (Smoke smoke in player2.smokeDeath)
            {
                smoke.alive = false;
            }
            foreach (Smoke smoke in player3.smokeDeath)
            {
                smoke.alive = false;
            }
            foreach (Smoke smoke in player4.smokeDeath)
            {
                smoke.alive = false;
            }

            // chosenEquipment is cleared for players 1 to 4; selectMenu choice 1 calls this method
            // just before entering EquipmentSelect.
            player1.chosenEquipment = false;
            player2.chosenEquipment = false;
            player3.chosenEquipment = false;
            player4.chosenEquipment = false;
            // All four spawn-circle rectangles go back to the same 300 by 300 box at (1500, 0),
            // and their timers restart at 0.
            p1SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p2SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p3SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p4SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p1SpawnCircleRectTimer = 0;
            p2SpawnCircleRectTimer = 0;
            p3SpawnCircleRectTimer = 0;
            p4SpawnCircleRectTimer = 0;
            // Both song flags go false, so neither song counts as playing when the new match
            // begins.
            backSongPlaying = false;
            gameOverSongPlaying = false;
            // planetHealth, alienStartTimer and level take their new-match values; level must be
            // set before the timer rolls below, which divide by 4 * level.
            planetHealth = 255;
            alienStartTimer = 10;
            level = 1;
            // Uses level 1, set just above, for the first level of the new match.
            // Integer division means level must be non-zero. With level 1 and
            // levelOfDifficulty 0, the bounds are (3000-16)/4+99+5 = 850 and (5500-16)/4+99+5 =
            // 1475, and Random.Next never returns the upper bound.
            alienSwarmTimer = rand.Next((3000 - 4 * (4 + levelOfDifficulty)) / (4 * level) + (100 - level) + 5, (5500 - 4 * (4 + levelOfDifficulty)) / (4 * level) + (100 - level) + 5);
            // Same formula as the swarm timer on a smaller base. With level 1 and
            // levelOfDifficulty 0: (350-16)/4 = 83 by integer division, plus 99 + 5 gives 187;
            // (600-16)/4 = 146, plus 104 gives 250, so the roll lands in 187 to 249. A higher
            // levelOfDifficulty lowers both bounds a little; 2 gives 185 to 247.
            alienSpawnTimer = rand.Next((350 - 4 * (4 + levelOfDifficulty)) / (4 * level) + (100 - level) + 5, (600 - 4 * (4 + levelOfDifficulty)) / (4 * level) + (100 - level) + 5);

            // Big asteroids are switched off and given a fresh random spin: rotation in [0, 2π)
            // and rotationSpeed in [-0.1, 0.1).
            foreach (AsteroidBig asteroid in asteroidBig)
            {
                asteroid.alive = false;
                asteroid.rotation = ((float)rand.NextDouble()) * MathHelper.Pi * 2;
                asteroid.rotationSpeed = ((float)rand.NextDouble() - 0.5f) * 0.2f;
                // Each component is a factor in [1, 2) times 2 or 3 times -1, 0 or 1. Only the
                // last factor can make it zero, so the loop redraws until that sign is nonzero
                // (two chances in three per try), giving a magnitude in [2, 6) with either sign.
                do
                {
                    asteroid.velocity.X = ((float)rand.NextDouble() + 1) * rand.Next(2, 4) * rand.Next(-1, 2);
                }
                while (asteroid.velocity.X == 0f);

                do
                {
                    asteroid.velocity.Y = ((float)rand.NextDouble() + 1) * rand.Next(2, 4) * rand.Next(-1, 2);
                } while (asteroid.velocity.Y == 0f);
            }
            foreach (AsteroidSmall asteroid in asteroidSmall)
            {
                asteroid.alive = false;
                asteroid.rotation = ((float)rand.NextDouble()) * MathHelper.Pi * 2;
                asteroid.rotationSpeed = ((float)rand.NextDouble() - 0.5f) * 0.2f;
                do
                {
                    // Small asteroids use Next(2, 6), a multiplier of 2 to 5, so each velocity
                    // component has a magnitude in [2, 10), faster than the big ones.
                    asteroid.velocity.X = ((float)rand.NextDouble() + 1) * rand.Next(2, 6) * rand.Next(-1, 2);
                }
                while (asteroid.velocity.X == 0f);

                do
                {
                    asteroid.velocity.Y = ((float)rand.NextDouble() + 1) * rand.Next(2, 6) * rand.Next(-1, 2);
                } while (asteroid.velocity.Y == 0f);
            }
            foreach (AsteroidMedium asteroid in asteroidMedium)
            {
                asteroid.alive = false;
                asteroid.rotation = ((float)rand.NextDouble()) * MathHelper.Pi * 2;
                asteroid.rotationSpeed = ((float)rand.NextDouble() - 0.5f) * 0.2f;
                do
                {
                    // Medium asteroids use a multiplier of 2 to 4, giving each component a
                    // magnitude in [2, 8).
                    asteroid.velocity.X = ((float)rand.NextDouble() + 1) * rand.Next(2, 5) * rand.Next(-1, 2);
                }
                while (asteroid.velocity.X == 0f);

                do
                {
                    asteroid.velocity.Y = ((float)rand.NextDouble() + 1) * rand.Next(2, 5) * rand.Next(-1, 2);
                } while (asteroid.velocity.Y == 0f);
            }
            // Rock particles are not switched off like the asteroids; each is re-rolled with a new
            // spin (rotationSpeed in [-0.15, 0.15)), velocity, position, scale and alive value.
            foreach (RockParticles rock in rockParticle)
            {
                rock.rotation = ((float)rand.NextDouble()) * MathHelper.Pi * 2;
                rock.rotationSpeed = ((float)rand.NextDouble() - 0.5f) * 0.3f;

                do
                {
                    // A factor in [0.7, 1.7) times 1 or 2 times a sign, redrawn until the sign is
                    // nonzero, so each component has a magnitude in [0.7, 3.4).
                    rock.velocity.X = ((float)rand.NextDouble() + 0.7f) * rand.Next(1, 3) * rand.Next(-1, 2);
                }
                while (rock.velocity.X == 0f);

                do
                {
                    rock.velocity.Y = ((float)rand.NextDouble() + 0.7f) * rand.Next(1, 3) * rand.Next(-1, 2);
                } while (rock.velocity.Y == 0f);
                // Rocks are scattered over the current viewport; Next excludes its upper bound, so
                // X lies in 1 to Width - 1 and Y in 1 to Height - 1. This reads
                // graphics.GraphicsDevice, so the device must exist by the time resetGame runs.
                rock.position.X = rand.Next(1, graphics.GraphicsDevice.Viewport.Width);
                rock.position.Y = rand.Next(1, graphics.GraphicsDevice.Viewport.Height);

                // scale lands in [0.8, 1.8).
                rock.scale = (float)rand.NextDouble() + 0.8f;
                // alive here is an integer rolled from 0, 1 or 2, not the bool the asteroids use.
                rock.alive = rand.Next(0, 3);

            }
            // level is set to 1 a second time; with livesLeft back at 5 and the transition and
            // draw counters at 0, the match restarts from its first level.
            level = 1;
            livesLeft = 5;
            levelTransition = 0;
            lifeAddedDraw = 0;
            planetHealedDraw = 0;

            // All four enemy bullet pools (swarm, weak, medium, strong) are emptied.
            foreach (EnemyBullet bullet in enemySwarmBullet)
            {
                bullet.alive = false;
            }

            foreach (EnemyBullet bullet in enemyWeakBullet)
            {
                bullet.alive = false;
            }

            foreach (EnemyBullet bullet in enemyMediumBullet)
            {
                bullet.alive = false;
            }

            foreach (EnemyBullet bullet in enemyStrongBullet)
            {
                bullet.alive = false;
            }

            // alienSwarm holds AlienWeak objects but resets them to speed 7, faster than the
            // alienWeak pool's 5. levelOfDifficulty 0 picks the easy starting max health, 1 the
            // normal one, and any other value the hard one.
            foreach (AlienWeak alien in alienSwarm)
            {
                alien.alive = false;
                if (levelOfDifficulty == 0) alien.maxHealth = alien.startMaxHealthEasy;
                else if (levelOfDifficulty == 1) alien.maxHealth = alien.startMaxHealthNormal;
                else alien.maxHealth = alien.startMaxHealthHard;
                // reloadTime goes back to the alien's own startReloadTime and any current target
                // is dropped.
                alien.reloadTime = alien.startReloadTime;
                alien.hasTarget = false;
                alien.speed = 7;
                // health is copied only after maxHealth has been chosen, so each alien starts at
                // full health for the current difficulty.
                alien.health = alien.maxHealth;
            }
            foreach (AlienWeak alien in alienWeak)
            {
                alien.alive = false;
                if (levelOfDifficulty == 0) alien.maxHealth = alien.startMaxHealthEasy;
                else if (levelOfDifficulty == 1) alien.maxHealth = alien.startMaxHealthNormal;
                else alien.maxHealth = alien.startMaxHealthHard;
                alien.reloadTime = alien.startReloadTime;
                alien.hasTarget = false;
                alien.speed = 5;
                alien.health = alien.maxHealth;
            }

            foreach (AlienMedium alien in alienMedium)
            {
                alien.alive = false;
                if (levelOfDifficulty == 0) alien.maxHealth = alien.startMaxHealthEasy;
                else if (levelOfDifficulty == 1) alien.maxHealth = alien.startMaxHealthNormal;
                else alien.maxHealth = alien.startMaxHealthHard;
                alien.reloadTime = alien.startReloadTime;
                alien.hasTarget = false;
                // Speed falls with alien strength across the pools: 7 swarm, 5 weak, 3 medium, 1
                // strong.
                alien.speed = 3;
                alien.health = alien.maxHealth;
            }

            foreach (AlienStrong alien in alienStrong)
            {
                alien.alive = false;
                if (levelOfDifficulty == 0) alien.maxHealth = alien.startMaxHealthEasy;
                else if (levelOfDifficulty == 1) alien.maxHealth = alien.startMaxHealthNormal;
                else alien.maxHealth = alien.startMaxHealthHard;
                alien.reloadTime = alien.startReloadTime;
                alien.hasTarget = false;
                alien.speed = 1;
                alien.health = alien.maxHealth;
            }

            // The five capture timers, p1 to p5, restart at 70.
            p1CaptureTime = 70;
            p2CaptureTime = 70;
            p3CaptureTime = 70;
            p4CaptureTime = 70;
            p5CaptureTime = 70;

            // Score and cash for all six slots return to 0, followed by each team's total and its
            // six per-slot scores.
            this.score1 = 0;
            cash1 = 0;
            this.score2 = 0;
            cash2 = 0;
            this.score3 = 0;
            cash3 = 0;
            this.score4 = 0;
            cash4 = 0;
            this.score5 = 0;
            cash5 = 0;
            this.score6 = 0;
            cash6 = 0;

            team1Score = 0;
            team1Score1 = 0;
            team1Score2 = 0;
            team1Score3 = 0;
            team1Score4 = 0;
            team1Score5 = 0;
            team1Score6 = 0;
            team2Score = 0;
            team2Score1 = 0;
            team2Score2 = 0;
            team2Score3 = 0;
            team2Score4 = 0;
            team2Score5 = 0;
            team2Score6 = 0;

            // All six ships go back to their start positions and rotations, including players 5
            // and 6, which are set not alive at the end of this method.
            p1position = p1Start;
            p2position = p2Start;
            p3position = p3Start;
            p4position = p4Start;
            p5position = p5Start;
            p6position = p6Start;
            player1.rotation = p1StartRotation;
            player2.rotation = p2StartRotation;
            player3.rotation = p3StartRotation;
            player4.rotation = p4StartRotation;
            player5.rotation = p5StartRotation;
            player6.rotation = p6StartRotation;
            // The star is released: no carrier, not drawn, and back at its start position.
            currentCarrier = 0;
            drawStar = false;
            starPosition = starStartPosition;
            gameOver = false;
            // gameOver is cleared and gameTimeLeft restarts at 300.
            gameTimeLeft = 300;

            // Super weapons are cleared for all six players; shields and the shield and jump
            // meters are handled for players 1 to 4 only.
            player1.superWeapon = 0;
            player2.superWeapon = 0;
            player3.superWeapon = 0;
            player4.superWeapon = 0;
            player5.superWeapon = 0;
            player6.superWeapon = 0;
            p1ShieldOn = false;
            p2ShieldOn = false;
            p3ShieldOn = false;
            p4ShieldOn = false;
            // Shield and jump meters refill to the shared maxShieldPercent and maxJumpPercent
            // values.
            player1.shieldPercent = maxShieldPercent;
            player2.shieldPercent = maxShieldPercent;
            player3.shieldPercent = maxShieldPercent;
            player4.shieldPercent = maxShieldPercent;
            player1.jumpPercent = maxJumpPercent;
            player2.jumpPercent = maxJumpPercent;
            player3.jumpPercent = maxJumpPercent;
            player4.jumpPercent = maxJumpPercent;
            pictureCounter = 0;

            // Both team flags lose their carriers, stop being drawn and return to their start
            // positions.
            t1FlagCarrier = 0;
            t2FlagCarrier = 0;
            drawFlag1 = false;
            drawFlag2 = false;
            t1FlagPosition = t1FlagStartPosition;
            t2FlagPosition = t2FlagStartPosition;

            //Player 1 Equipment
            player1.maxHealth = 100;
            // Players 1 to 4 each get the same baseline: 100 health and max health, armor, engine
            // and weapon level 1, forward speed 5, reverse speed 2, 3 max bullets, weapon 0,
            // rotation speed 15, zero velocity and canAttack true.
            player1.health = 100;
            player1.armorLevel = 1;
            player1.forwardSpeed = 5;
            player1.reverseSpeed = 2;
            player1.engineLevel = 1;
            player1.maxBullet = 3;
            player1.weapon = 0;
            player1.weaponLevel = 1;
            player1.rotationSpeed = 15;
            player1.velocity = new Vector2(0, 0);
            player1.canAttack = true;

            // Both special-weapon attack counters start at 0.
            player1.radialCanAttack = 0;
            player1.spreadShotCanAttack = 0;

            //Player 2 Equipment
            player2.maxHealth = 100;
            player2.health = 100;
            player2.armorLevel = 1;
            player2.forwardSpeed = 5;
            player2.reverseSpeed = 2;
            player2.engineLevel = 1;
            player2.maxBullet = 3;
            player2.weapon = 0;
            player2.weaponLevel = 1;
            player2.rotationSpeed = 15;
            player2.velocity = new Vector2(0, 0);
            player2.canAttack = true;

            player2.radialCanAttack = 0;
            player2.spreadShotCanAttack = 0;

            //Player 3 Equipment
            player3.maxHealth = 100;
            player3.health = 100;
            player3.armorLevel = 1;
            player3.forwardSpeed = 5;
            player3.reverseSpeed = 2;
            player3.engineLevel = 1;
            player3.maxBullet = 3;
            player3.weapon = 0;
            player3.weaponLevel = 1;
            player3.rotationSpeed = 15;
            player3.velocity = new Vector2(0, 0);
            player3.canAttack = true;

            player3.radialCanAttack = 0;
            player3.spreadShotCanAttack = 0;

            //Player 4 Equipment
            player4.maxHealth = 100;
            player4.health = 100;
            player4.armorLevel = 1;
            player4.forwardSpeed = 5;
            player4.reverseSpeed = 2;
            player4.engineLevel = 1;
            player4.maxBullet = 3;
            player4.weapon = 0;
            player4.weaponLevel = 1;
            player4.rotationSpeed = 15;
            player4.velocity = new Vector2(0, 0);
            player4.canAttack = true;

            player4.radialCanAttack = 0;
            player4.spreadShotCanAttack = 0;

            // Jump target and jump position are both placed on each player's start point, matching
            // the position the ship was just moved to.
            player1.jumpTargetPosition = p1Start;
            player2.jumpTargetPosition = p2Start;
            player3.jumpTargetPosition = p3Start;
            player4.jumpTargetPosition = p4Start;

            player1.jumpPosition = p1Start;
            player2.jumpPosition = p2Start;
            player3.jumpPosition = p3Start;
            player4.jumpPosition = p4Start;

            // Cargo and armor upgrades start at 0 for players 1 to 4.
            p1Cargo = 0;
            p2Cargo = 0;
            p3Cargo = 0;
            p4Cargo = 0;
            p1UpgradeArmor = 0;
            p2UpgradeArmor = 0;
            p3UpgradeArmor = 0;
            p4UpgradeArmor = 0;

            // transitionPhase is set here as well, so callers in selectMenu end with 1 whether or
            // not they set it themselves.
            transitionPhase = 1;

            // Radial, spread-shot and death-bullet pools for players 1 to 4 are emptied and each
            // bullet is marked reloaded.
            foreach (MinigunBullet minigunBullet in p1Radial)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p2Radial)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p3Radial)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p4Radial)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p1SpreadShot)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p2SpreadShot)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p3SpreadShot)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (MinigunBullet minigunBullet in p4SpreadShot)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (Bullet minigunBullet in p1DeathBullet)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (Bullet minigunBullet in p2DeathBullet)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (Bullet minigunBullet in p3DeathBullet)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (Bullet minigunBullet in p4DeathBullet)
            {
                minigunBullet.alive = false;
                minigunBullet.reloaded = true;
            }

            foreach (Mines mine in p1Mine)
            {
                mine.alive = false;
            }

            foreach (Mines mine in p2Mine)
            {
                mine.alive = false;
            }

            foreach (Mines mine in p3Mine)
            {
                mine.alive = false;
            }

            foreach (Mines mine in p4Mine)
            {
                mine.alive = false;
            }

            // Each of the four lightning throwers is refuelled, allowed to shoot again and stopped
            // from shooting.
            p1LightningThrower.fuel = p1LightningThrower.maxFuel;
            p1LightningThrower.canShoot = true;
            p1LightningThrower.shooting = false;
            p2LightningThrower.fuel = p1LightningThrower.maxFuel;
            p2LightningThrower.canShoot = true;
            p2LightningThrower.shooting = false;
            p3LightningThrower.fuel = p1LightningThrower.maxFuel;
            p3LightningThrower.canShoot = true;
            p3LightningThrower.shooting = false;
            p4LightningThrower.fuel = p1LightningThrower.maxFuel;
            p4LightningThrower.canShoot = true;
            p4LightningThrower.shooting = false;
            // Spark pools are emptied for the star, all six players and both team flags.
            foreach (Sparks particle in starSpark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in p1Spark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in p2Spark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in p3Spark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in p4Spark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in p5Spark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in p6Spark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in t1FlagSpark)
            {
                particle.alive = false;
            }

            foreach (Sparks particle in t2FlagSpark)
            {
                particle.alive = false;
            }

            // The plain bullet, big-gun and minigun pools for players 1 to 4 only have alive
            // cleared; reloaded keeps whatever value it had.
            foreach (Bullet bullet in p1Bullet)
            {
                bullet.alive = false;
            }

            foreach (Bullet bullet in p2Bullet)
            {
                bullet.alive = false;
            }

            foreach (Bullet bullet in p3Bullet)
            {
                bullet.alive = false;
            }

            foreach (Bullet bullet in p4Bullet)
            {
                bullet.alive = false;
            }

            foreach (BiggunBullet bullet in p1Biggun)
            {
                bullet.alive = false;
            }

            foreach (BiggunBullet bullet in p2Biggun)
            {
                bullet.alive = false;
            }

            foreach (BiggunBullet bullet in p3Biggun)
            {
                bullet.alive = false;
            }

            foreach (BiggunBullet bullet in p4Biggun)
            {
                bullet.alive = false;
            }

            foreach (MinigunBullet minigunBullet in p1Minigun)
            {
                minigunBullet.alive = false;
            }

            foreach (MinigunBullet minigunBullet in p2Minigun)
            {
                minigunBullet.alive = false;
            }

            foreach (MinigunBullet minigunBullet in p3Minigun)
            {
                minigunBullet.alive = false;
            }

            foreach (MinigunBullet minigunBullet in p4Minigun)
            {
                minigunBullet.alive = false;
            }

            // All five pickups are hidden at the start of the match.
            MinePickUp.alive = false;
            RadialPickUp.alive = false;
            SpreadShotPickUp.alive = false;
            LightningPickUp.alive = false;
            DeathBulletPickUp.alive = false;

            // newPlayer sets how many of players 1 to 4 are alive: player k lives only when
            // newPlayer > k. With newPlayer = 3, players 1 and 2 are alive, while 3 and 4 are
            // switched off and their rectangles parked at (-1400, -1400) with zero size. A
            // newPlayer of 1 or less leaves all four off.
            if (newPlayer > 1) player1.alive = true;
            else
            {
                player1.alive = false;
                player1Rect = new Rectangle(-1400, -1400, 0, 0);
            }

            if (newPlayer > 2) player2.alive = true;
            else
            {
                player2.alive = false;
                player2Rect = new Rectangle(-1400, -1400, 0, 0);
            }

            if (newPlayer > 3) player3.alive = true;
            else
            {
                player3.alive = false;
                player3Rect = new Rectangle(-1400, -1400, 0, 0);
            }

            if (newPlayer > 4) player4.alive = true;
            else
            {
                player4.alive = false;
                player4Rect = new Rectangle(-1400, -1400, 0, 0);
            }

            // Players 5 and 6 are switched off whatever newPlayer holds, and their rectangles are
            // parked at (-400, -400) with zero size.
            player5.alive = false;
            player5Rect = new Rectangle(-400, -400, 0, 0);
            player6.alive = false;
            player6Rect = new Rectangle(-400, -400, 0, 0);
        }
    }
}
