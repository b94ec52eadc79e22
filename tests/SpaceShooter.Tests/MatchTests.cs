/*
 * Sets up and plays XNA matches through virtual gamepads and checks the rules a match keeps. These
 * cover game type cycling and score limits, the trial's mode limit, joining and equipment, the
 * upgrade shop, ship control, power weapons, pause and reconnection, match end, damage, the
 * planet, aliens, and score limits. Each [Fact] passes its iterator script to ScriptHost.Play.
 * Routes.ToOptions or Routes.ToMatch walks the menus first; the script then changes private fields
 * through GameDriver's Get and Set and yields frames for the game to react. Many checks plant a
 * live shot with zero velocity and a full lifetime on its target, yield one frame, and read what
 * the collision did.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace SpaceShooter.Tests
{
    /// <summary>Setting up and playing a match, and the rules a match rests on.</summary>
    [Collection("game window")]
    public class MatchTests
    {

        /// <summary>
        /// Reads the named array field, then the public alive field of each element by reflection,
        /// and returns true if any element is alive. It works for any shot type that has such a
        /// field.
        /// </summary>
        static bool AnyAlive(GameDriver game, string field) =>
            game.Get<System.Array>(field).Cast<object>().Any(b => (bool)b.GetType().GetField("alive").GetValue(b));

        [Fact]
        public void MatchSetup_GameTypesCycle_TrialKeepsTwoModes_PlayersJoin_ChooseEquipment_AndShop()
        {
            ScriptHost.Play(GetType(), nameof(MatchSetupScript));
        }

        static IEnumerable<int> MatchSetupScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToOptions(game, pad)) yield return f;
            // defaultScoreLimit is indexed by game type, and each step right must load that type's
            // own limit into scoreLimit.
            var limits = game.Get<int[]>("defaultScoreLimit");
            // From type 4, pressing right goes to 5, 6, 7 and 8, then wraps round to 0.
            foreach (int expected in new[] { 5, 6, 7, 8, 0 })
            {
                foreach (var f in pad.Press(VirtualPad.DPadRight)) yield return f;
                Assert.Equal(expected, game.Get<int>("gameType"));
                Assert.Equal(limits[expected], game.Get<int>("scoreLimit"));
            }
            foreach (var f in pad.Press(VirtualPad.DPadRight)) yield return f;     // Team Deathmatch

            // Back (row 9): the trial refuses a mode other than 0 and 4 and stays here.
            foreach (var f in pad.Press(VirtualPad.DPadUp)) yield return f;
            Assert.Equal(9, game.Get<int>("MenuSelection"));
            Assert.True(Guide.IsTrialMode);
            // Guide.IsTrialMode is on, so A on Back with Team Deathmatch selected keeps the game
            // on the options screen.
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("OptionsScreen", game.State);
            Guide.IsTrialMode = false;                                           // bought
            // With trial mode off, the same A now leaves through OStoMM.
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("OStoMM", game.State);
            foreach (var f in game.Until(() => game.State == "MainMenuScreen")) yield return f;
            yield return 5;

            // A second pad joins; Start Game leads both to equipment select.
            var second = new VirtualPad();
            yield return 5;
            foreach (var f in second.Press(VirtualPad.A)) yield return f;
            Assert.Equal(3, game.Get<int>("newPlayer"));
            foreach (var f in pad.Press(VirtualPad.DPadUp)) yield return f;
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("EquipmentSelect", game.State);
            // player1 is read once, and the same object is checked through the equipment and shop
            // steps.
            var player1 = game.Get<GameObject>("player1");
            // LeftShoulder sets LBOption to 1.
            foreach (var f in pad.Press(VirtualPad.LeftShoulder)) yield return f;
            Assert.Equal(1, player1.LBOption);
            // Player 1's A sets chosenEquipment, but the state stays on EquipmentSelect until the
            // second pad confirms too; only then does it move to ControlsBeforeGame.
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.True(player1.chosenEquipment);
            Assert.Equal("EquipmentSelect", game.State);
            foreach (var f in second.Press(VirtualPad.A)) yield return f;
            Assert.Equal("ControlsBeforeGame", game.State);
            // One more A from player 1 starts the match.
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("MPGameScreen", game.State);

            // Cash buys armour (Y), weapon (X) and engine (B) upgrades, 2 apiece in this mode.
            game.Set("cash1", 6);
            // Armour level 2 adds 10 to maxHealth.
            int health = player1.maxHealth;
            foreach (var f in pad.Press(VirtualPad.Y)) yield return f;
            Assert.Equal(2, player1.armorLevel);
            Assert.Equal(health + 10, player1.maxHealth);
            Assert.Equal(4, game.Get<int>("cash1"));
            // p1UpgradeArmor is set back to 0 before every later press, the weapon and engine
            // purchases included.
            game.Set("p1UpgradeArmor", 0);
            foreach (var f in pad.Press(VirtualPad.X)) yield return f;
            Assert.Equal(2, player1.weaponLevel);
            game.Set("p1UpgradeArmor", 0);
            foreach (var f in pad.Press(VirtualPad.B)) yield return f;
            Assert.Equal(2, player1.engineLevel);
            Assert.Equal(0, game.Get<int>("cash1"));
            game.Set("p1UpgradeArmor", 0);
            foreach (var f in pad.Press(VirtualPad.Y)) yield return f;
            Assert.Equal(2, player1.armorLevel);                                 // no cash left
        }

        [Fact]
        public void Play_TheShipTurnsThrustsAndFires_AndAPickedUpPowerWeaponFiresWithA()
        {
            ScriptHost.Play(GetType(), nameof(PlayScript));
        }

        static IEnumerable<int> PlayScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            var player1 = game.Get<GameObject>("player1");
            yield return 5;

            // Full right on the left stick for ten frames must change the ship's rotation.
            float rotation = player1.rotation;
            pad.Axis(VirtualPad.LeftX, 32767);
            yield return 10;
            pad.Axis(VirtualPad.LeftX, 0);
            Assert.NotEqual(rotation, player1.rotation);

            var position = game.Get<Vector2>("p1position");
            // Holding the left trigger for 30 frames must move p1position. Release sets the axis
            // back to its minimum, which SDL reads as released.
            pad.Axis(VirtualPad.LeftTrigger, 32767);
            yield return 30;
            pad.Axis(VirtualPad.LeftTrigger, VirtualPad.TriggerReleased);
            Assert.NotEqual(position, game.Get<Vector2>("p1position"));

            // No player 1 bullet is alive before the right trigger, and two frames of holding it
            // fire at least one.
            Assert.False(AnyAlive(game, "p1Bullet"));
            pad.Axis(VirtualPad.RightTrigger, 32767);
            yield return 2;
            pad.Axis(VirtualPad.RightTrigger, VirtualPad.TriggerReleased);
            Assert.True(AnyAlive(game, "p1Bullet"));

            // The radial pickup lands on the ship: A then fires the radial shot.
            var pickup = game.Get<PickUps>("RadialPickUp");
            // The radial pickup is made alive right on the ship. Within two frames it is
            // collected, and superWeapon becomes 1.
            pickup.alive = true;
            pickup.position = game.Get<Vector2>("p1position");
            yield return 2;
            Assert.False(pickup.alive);
            Assert.Equal(1, player1.superWeapon);
            Assert.False(AnyAlive(game, "p1Radial"));
            // With superWeapon at 1, A fires the radial shot.
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.True(AnyAlive(game, "p1Radial"));
        }

        [Fact]
        public void PowerWeapons_EachFiresItsOwnShots()
        {
            ScriptHost.Play(GetType(), nameof(PowerWeaponsScript));
        }

        static IEnumerable<int> PowerWeaponsScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            var player1 = game.Get<GameObject>("player1");

            // Picked-up super weapons fire with A (the death bullet costs 200 shield).
            foreach (var (weapon, shots) in new[] { (2, "p1SpreadShot"), (4, "p1DeathBullet"), (5, "p1Mine") })
            {
                // Each weapon number is set directly, with the shield at 400, above the 200 the
                // death bullet costs, so every one of them can fire.
                player1.superWeapon = weapon;
                player1.shieldPercent = 400;
                Assert.False(AnyAlive(game, shots));
                foreach (var f in pad.Press(VirtualPad.A)) yield return f;
                Assert.True(AnyAlive(game, shots), shots);
            }
            // Weapon 3 is held rather than pressed: with A down for two frames, the lightning
            // thrower must be shooting.
            player1.superWeapon = 3;
            player1.shieldPercent = 400;
            pad.Down(VirtualPad.A);
            yield return 2;
            Assert.True(game.Get<LightningThrower>("p1LightningThrower").shooting);
            pad.Up(VirtualPad.A);

            // The minigun and the big gun take the right trigger in place of the laser.
            foreach (var (weapon, shots) in new[] { (1, "p1Minigun"), (2, "p1Biggun") })
            {
                // Weapons 1 and 2 fire into their own arrays, the minigun's and the big gun's. The
                // trigger is held for three frames in all and released, and one frame later one of
                // their shots must be alive.
                player1.weapon = weapon;
                pad.Axis(VirtualPad.RightTrigger, 32767);
                yield return 1;
                yield return 2;
                pad.Axis(VirtualPad.RightTrigger, VirtualPad.TriggerReleased);
                yield return 1;
                Assert.True(AnyAlive(game, shots), shots);
            }
        }

        [Fact]
        public void Pause_ResumesAndQuits_AndALostPadOpensTheReconnectScreen()
        {
            ScriptHost.Play(GetType(), nameof(PauseScript));
        }

        static IEnumerable<int> PauseScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            yield return 5;
            // Start pauses the match. With the left trigger held for 20 frames, p1position must
            // not change.
            foreach (var f in pad.Press(VirtualPad.Start)) yield return f;
            Assert.Equal("PauseScreen", game.State);
            var position = game.Get<Vector2>("p1position");
            pad.Axis(VirtualPad.LeftTrigger, 32767);
            yield return 20;
            pad.Axis(VirtualPad.LeftTrigger, VirtualPad.TriggerReleased);
            Assert.Equal(position, game.Get<Vector2>("p1position"));        // nothing moves
            // Start again resumes the match.
            foreach (var f in pad.Press(VirtualPad.Start)) yield return f;
            Assert.Equal("MPGameScreen", game.State);

            // Unplugging the only pad sends the game to Reconnect within three frames, and a newly
            // attached pad brings it back to the match within five.
            pad.Unplug();
            yield return 3;
            Assert.Equal("Reconnect", game.State);
            var again = new VirtualPad();
            yield return 5;
            Assert.Equal("MPGameScreen", game.State);

            yield return 5;
            foreach (var f in again.Press(VirtualPad.Start)) yield return f;
            Assert.Equal("PauseScreen", game.State);
            // On the pause screen, Back leaves the match for the main menu.
            foreach (var f in again.Press(VirtualPad.Back)) yield return f;
            Assert.Equal("MainMenuScreen", game.State);
        }

        [Fact]
        public void AMatchThatEnds_CountsDownToTheScoreScreen_WhichLeadsBackToTheMenu()
        {
            ScriptHost.Play(GetType(), nameof(ScoreScreenScript));
        }

        static IEnumerable<int> ScoreScreenScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            game.Set("livesLeft", 0);                                       // Alien Invasion: no lives left
            yield return 1;
            // gameOver is set at once, but the match stays on MPGameScreen while it counts down.
            // Up to 400 frames are allowed to reach ScoreScreen, where gameTimeLeft reads 0.
            Assert.True(game.Get<bool>("gameOver"));
            Assert.Equal("MPGameScreen", game.State);
            foreach (var f in game.Until(() => game.State == "ScoreScreen", 400)) yield return f;
            Assert.Equal(0, game.Get<int>("gameTimeLeft"));
            yield return 5;
            // B on the score screen returns to the main menu and clears gameOver.
            foreach (var f in pad.Press(VirtualPad.B)) yield return f;
            Assert.Equal("MainMenuScreen", game.State);
            Assert.False(game.Get<bool>("gameOver"));
        }

        [Fact]
        public void AnEnemyShotCostsSixPlusTheDifficulty_AndADeathRespawnsForALife()
        {
            ScriptHost.Play(GetType(), nameof(DamageScript));
        }

        static IEnumerable<int> DamageScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            yield return 130;                                               // past the spawn invincibility
            var player1 = game.Get<GameObject>("player1");
            var shots = game.Get<EnemyBullet[]>("enemyMediumBullet");
            int lives = game.Get<int>("livesLeft");

            // Each medium shot costs 6 plus the difficulty: 6 at difficulty 0 and 8 at difficulty
            // 2.
            foreach (int difficulty in new[] { 0, 2 })
            {
                game.Set("levelOfDifficulty", difficulty);
                int health = player1.health;
                // The shot gets its full lifetime and zero velocity on the ship's position, so it
                // cannot expire or drift away before the next frame's hit check.
                shots[0].alive = true;
                shots[0].timeLeft = shots[0].life;
                shots[0].velocity = Vector2.Zero;
                shots[0].position = game.Get<Vector2>("p1position");
                yield return 1;
                Assert.Equal(health - 6 - difficulty, player1.health);
            }

            // At 1 health any hit kills: a life is lost, health refills to maxHealth, the ship
            // returns to p1Start, and superWeapon resets to 0.
            player1.health = 1;
            shots[0].alive = true;
            shots[0].position = game.Get<Vector2>("p1position");
            yield return 1;
            Assert.Equal(lives - 1, game.Get<int>("livesLeft"));
            Assert.Equal(player1.maxHealth, player1.health);
            Assert.Equal(game.Get<Vector2>("p1Start"), game.Get<Vector2>("p1position"));
            Assert.Equal(0, player1.superWeapon);
        }

        [Fact]
        public void ThePlanet_TakesTheShotsOfAliensAimingAtIt_PlusTheDifficulty()
        {
            ScriptHost.Play(GetType(), nameof(PlanetScript));
        }

        static IEnumerable<int> PlanetScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            // Game type 8 and difficulty 1 are set after the match has started, which turns it
            // into Planet Defense for this test.
            game.Set("gameType", 8);                                        // Planet Defense
            game.Set("levelOfDifficulty", 1);
            var medium = game.Get<AlienMedium[]>("alienMedium");
            var strong = game.Get<AlienStrong[]>("alienStrong");
            // Each shot belongs to the alien of the same number, the last one too; a strong
            // alien's shot costs one more.
            foreach (var (shots, aimAtPlanet, cost) in new (EnemyBullet[], System.Action<int>, int)[] {
                (game.Get<EnemyBullet[]>("enemyMediumBullet"), i => medium[i].targetChoice = 0, 3),
                (game.Get<EnemyBullet[]>("enemyStrongBullet"), i => strong[i].targetChoice = 0, 4) })
            foreach (int i in new[] { 0, shots.Length - 1 })
            {
                // At difficulty 1, a medium alien's shot costs the planet 3 and a strong alien's
                // shot costs 4. Index i runs over the first and last slot of each array.
                int health = game.Get<int>("planetHealth");
                // The alien with the shot's index gets targetChoice 0 before its shot is planted
                // on planetPosition.
                aimAtPlanet(i);
                shots[i].alive = true;
                shots[i].timeLeft = shots[i].life;
                shots[i].velocity = Vector2.Zero;
                shots[i].position = game.Get<Vector2>("planetPosition");
                yield return 1;
                // The hit removes the shot and takes exactly the cost off planetHealth.
                Assert.False(shots[i].alive);
                Assert.Equal(health - cost, game.Get<int>("planetHealth"));
            }
        }

        [Fact]
        public void AWeakAlienFliesIn_APlayerShotDamagesOneAlien_AndTheKillPaysScoreAndCash()
        {
            ScriptHost.Play(GetType(), nameof(AlienScript));
        }

        static IEnumerable<int> AlienScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            var alien = game.Get<AlienWeak[]>("alienWeak")[0];
            var shot = game.Get<Bullet[]>("p1Bullet")[0];
            game.Set("alienStartTimer", 5f);
            alien.alive = true;
            // With health 20, the loop below expects the first plain shot to damage without
            // killing and the second to kill.
            alien.health = 20;
            alien.angle = 0;
            alien.position = new Vector2(900, 500);
            // Before the start timer runs out, a weak alien flies along its angle.
            yield return 1;
            // At angle 0, one frame must carry the alien toward larger X.
            Assert.True(alien.position.X > 900);
            // Score and cash are recorded before the two hits. The kill must add pointsFromWeak to
            // score1 and 1 to cash1.
            int score = game.Get<int>("score1"), cash = game.Get<int>("cash1");
            foreach (bool killed in new[] { false, true })
            {
                shot.alive = true;
                shot.timeLeft = shot.life;
                shot.velocity = Vector2.Zero;
                shot.position = alien.position;
                yield return 1;
                Assert.False(shot.alive);
                Assert.Equal(!killed, alien.alive);
            }
            Assert.Equal(score + game.Get<int>("pointsFromWeak"), game.Get<int>("score1"));
            Assert.Equal(cash + 1, game.Get<int>("cash1"));

            // A minigun bullet over a swarm alien and a weak alien is spent on one of them.
            var swarm = game.Get<AlienWeak[]>("alienSwarm")[0];
            var weak = game.Get<AlienWeak[]>("alienWeak")[1];
            int damage = game.Get<int>("MinigunDamage");
            // The check runs for both players' miniguns.
            foreach (string minigun in new[] { "p1Minigun", "p2Minigun" })
            {
                foreach (var target in new[] { swarm, weak })
                {
                    // Both targets are put on one point with speed 0 and 100 health each, and the
                    // two frames that follow let their hit boxes catch up.
                    target.alive = true;
                    target.health = 100;
                    target.speed = 0;
                    target.position = new Vector2(600, 300);
                }
                yield return 2;                                             // their hit boxes follow
                var bullet = game.Get<MinigunBullet[]>(minigun)[0];
                bullet.alive = true;
                bullet.timeLeft = bullet.life;
                bullet.velocity = Vector2.Zero;
                bullet.position = new Vector2(600, 300);
                yield return 1;
                Assert.False(bullet.alive);
                // One bullet over two aliens damages only one of them: their health adds up to 200
                // minus MinigunDamage.
                Assert.Equal(200 - damage, swarm.health + weak.health);
            }
        }

        [Fact]
        public void TheScoreLimitEndsScoringModes_ForPlayersAndForTeams()
        {
            ScriptHost.Play(GetType(), nameof(ScoringScript));
        }

        static IEnumerable<int> ScoringScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToMatch(game, pad)) yield return f;
            // Free for all and the carrier count a player's score; team modes add up each team's
            // players (player 1 on team 1, then on team 2).
            foreach (var (type, team) in new[] { (0, 1), (5, 1), (1, 1), (7, 2) })
            {
                // Each pass clears gameOver and sets score1 one below a limit of 10, checks that
                // the match goes on, then reaches the limit. For types 1 and 7, p1Team decides
                // which team player 1's score counts for.
                game.Set("gameOver", false);
                game.Set("gameType", type);
                game.Set("p1Team", team);
                game.Set("scoreLimit", 10);
                game.Set("score1", 9);
                yield return 1;
                Assert.False(game.Get<bool>("gameOver"));
                game.Set("score1", 10);
                yield return 1;
                Assert.True(game.Get<bool>("gameOver"), $"game type {type}");
                // score1 goes back to 0 for one frame before the next type is tried.
                game.Set("score1", 0);
                yield return 1;
            }
            game.Set("gameOver", false);
            // Planet Defense ends once planetHealth is 0, whatever the score.
            game.Set("gameType", 8);
            game.Set("planetHealth", 0);
            yield return 1;
            Assert.True(game.Get<bool>("gameOver"));
        }
    }
}
