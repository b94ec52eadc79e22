/*
 * Checks the raylib game's rules one at a time: settings parsing, the score-driven level and spawn
 * pace, the wall's damage and healing, pickups, shields and barriers, and weapon upgrades. Each
 * test opens a RaylibGame in a using block, so its window is disposed when the test ends, and the
 * shared "raylib window" collection stops these tests from running in parallel. Tests reach
 * private state by name through the game's Get, Set and Call, press keys with Press, and advance
 * time with Frames. Most tests press Enter before they touch match state. Reload measures a
 * player's cooldown by polling TryShoot frame by frame.
 */
using System.Numerics;
using Raylib_cs;
using Xunit;

/// <summary>The rules the raylib game's jobs rest on.</summary>
[Collection("raylib window")]
public class RuleTests
{
    [Fact]
    public void SettingsLoad_SplitsAtTheFirstEquals_SkipsEmptyUnknownAndBadEntries()
    {
        // Each config line tests one parsing rule. A binding that isn't overridden keeps its
        // default, and the asserts show those defaults: Space for Shoot, Q for Bomb and E for
        // Barrier.
        using var game = new RaylibGame(config: string.Join("\n",
            "MoveLeft = j",        // names match in any case, spaces trimmed
            "Shoot=",              // empty value: skipped
            "=K",                  // empty key: skipped
            "Bomb=Z=X",            // split at the first '=': "Z=X" is no key, binding kept
            "Barrier=NotAKey",     // bad value: binding kept
            "Colour=Red",          // unknown key: ignored
            "Pause=P",
            "Pause=O",             // a repeated key takes its last value
            "Fullscreen=TRUE"));

        Assert.Equal(KeyboardKey.J, Settings.MoveLeft);
        // "Shoot=" has an empty value, so Shoot falls back to its default, Space.
        Assert.Equal(KeyboardKey.Space, Settings.Shoot);
        Assert.Equal(KeyboardKey.Q, Settings.Bomb);
        Assert.Equal(KeyboardKey.E, Settings.Barrier);
        Assert.Equal(KeyboardKey.O, Settings.Pause);
        // "TRUE" in capitals still counts as true.
        Assert.True(Settings.Fullscreen);

        // Each pass rewrites the config and calls Settings.Load again. Of these four values, only
        // "1" and "true" turn Fullscreen on; "yes" does not.
        foreach (var (value, expected) in new[] { ("1", true), ("true", true), ("yes", false), ("0", false) })
        {
            // WriteAllText replaces the whole file, so in each pass Fullscreen is the only entry
            // Load sees.
            File.WriteAllText(Settings.ConfigPath, "Fullscreen=" + value);
            Settings.Load();
            Assert.Equal(expected, Settings.Fullscreen);
        }
    }

    [Fact]
    public void LevelAndSpawnInterval_FollowTheScore_DownToTheFloor()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);

        // At a score just under 100, the level is still 1 and the interval stays at its starting
        // 1.2.
        game.Set("score", 99);
        game.Call("UpdateLevelAndSpeed");
        Assert.Equal(1, game.Get<int>("level"));
        // The last argument compares floats to three decimal places, since the interval is a
        // computed float.
        Assert.Equal(1.2f, game.Get<float>("spawnInterval"), 3);

        // At 450 the level is 5, the interval is 0.12 below 1.2, and enemies move at 1.32 times
        // their speed.
        game.Set("score", 450);
        game.Call("UpdateLevelAndSpeed");
        Assert.Equal(5, game.Get<int>("level"));
        Assert.Equal(1.08f, game.Get<float>("spawnInterval"), 3);
        Assert.Equal(1.32f, (float)game.Call("GetEnemySpeedMultiplier")!, 3);

        // This score would take the interval lower, but the assert shows it held at the 0.7 floor.
        game.Set("score", 5000);
        game.Call("UpdateLevelAndSpeed");
        Assert.Equal(0.7f, game.Get<float>("spawnInterval"), 3);
    }

    [Fact]
    public void Wall_TakesDamageToZero_HealsAShareRoundedUpButNotPastFull_AndRestores()
    {
        using var game = new RaylibGame();
        var wall = new Wall(25);
        wall.TakeDamage(10);
        wall.HealPercent(15f);          // 15 % of 25 = 3.75, so 4: 19
        // 19 minus 18 leaves 1 point, so the wall still stands; the next single point brings it to
        // zero.
        wall.TakeDamage(18);
        Assert.False(wall.IsDestroyed);
        wall.TakeDamage(1);
        Assert.True(wall.IsDestroyed);

        // After FullRestore, healing from full must not go past 25, so exactly 25 damage destroys
        // the wall.
        wall.FullRestore();
        wall.HealPercent(15f);
        wall.TakeDamage(25);
        Assert.True(wall.IsDestroyed);
        // The bottom edge of the wall's bounds, Y plus Height, equals Settings.DefaultHeight.
        Assert.Equal(Settings.DefaultHeight, (int)(wall.GetBounds().Y + wall.GetBounds().Height));
    }

    [Fact]
    public void ADropThatReachesTheWallHealsIt_ACaughtOneGivesAReward()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        game.Set("spawnTimer", 100f);
        var wall = game.Get<Wall>("wall");
        var pickups = game.Get<List<WeaponPickup>>("pickups");

        wall.TakeDamage(10);
        // A WallHeal drop is placed 5 pixels above the wall's top edge. One frame later it has
        // left the list, and its heal has been applied.
        pickups.Add(new WeaponPickup(30, wall.GetBounds().Y - 5, WeaponPickup.Type.WallHeal, 1f));
        game.Frames(1);
        Assert.Empty(pickups);
        wall.TakeDamage(18);            // 15 + 4 healed leaves 1; unhealed, 15 would be gone
        Assert.False(wall.IsDestroyed);

        // Caught: with a bomb and a barrier already held, the reward is a shield or a weapon upgrade.
        var player = game.Get<Player>("player");
        player.ApplyPickup(WeaponPickup.Type.Bomb);
        player.ApplyPickup(WeaponPickup.Type.Barrier);
        var body = player.GetBounds();
        // Twelve drops are stacked on the top centre of the ship's bounds, and all of them are
        // caught in the next frame.
        for (int i = 0; i < 12; i++)
            pickups.Add(new WeaponPickup(body.X + body.Width / 2, body.Y, WeaponPickup.Type.WallHeal, 0f));
        game.Frames(1);
        Assert.Empty(pickups);
        Assert.True(player.HasBomb && player.HasBarrier);
        // Three bullets from one TryShoot mark the spread upgrade, as the weapon test shows.
        // Either that or a shield count above zero passes.
        bool upgraded = player.TryShoot(true).Count == 3;
        Assert.True(player.ShieldCount > 0 || upgraded);

        // A caught bomb, barrier or shield drop is that reward itself.
        var fresh = new Player();
        fresh.ApplyPickup(WeaponPickup.Type.Shield);
        Assert.True(fresh.ConsumeShield());
        Assert.False(fresh.ConsumeShield());
    }

    [Fact]
    public void TheShieldAndTheBarrier_AbsorbABossShot_OtherwiseItCostsALife()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        game.Set("spawnTimer", 100f);
        var player = game.Get<Player>("player");
        var bullets = game.Get<List<Bullet>>("bullets");
        var body = player.GetBounds();
        // The point sits inside the ship's bounds, centred and 5 pixels below the top, so a bullet
        // placed there hits within one frame.
        var onShip = new Vector2(body.X + body.Width / 2, body.Y + 5);

        // A lone shield takes the hit: lives stay at 3 and the shield count falls to 0.
        player.ApplyPickup(WeaponPickup.Type.Shield);
        bullets.Add(new Bullet(onShip, false));
        game.Frames(1);
        Assert.Equal(3, game.Get<int>("lives"));
        Assert.Equal(0, player.ShieldCount);

        // With the barrier raised by its key, the barrier takes the shot ahead of the shield, so
        // lives stay at 3 and the one shield is kept.
        player.ApplyPickup(WeaponPickup.Type.Barrier);
        player.ApplyPickup(WeaponPickup.Type.Shield);
        game.Press(Settings.Barrier);
        Assert.True(player.BarrierActive);
        bullets.Add(new Bullet(onShip, false));
        game.Frames(1);
        Assert.Equal(3, game.Get<int>("lives"));
        Assert.Equal(1, player.ShieldCount);

        game.Frames(130);               // the barrier lasts two seconds
        Assert.False(player.BarrierActive);
        // With the shield spent and the barrier down, nothing absorbs the shot, and lives go from
        // 3 to 2.
        player.ConsumeShield();
        bullets.Add(new Bullet(onShip, false));
        game.Frames(1);
        Assert.Equal(2, game.Get<int>("lives"));
    }

    [Fact]
    public void WeaponUpgrades_RapidFireShortensTheCooldown_SpreadFiresThreeWays()
    {
        using var game = new RaylibGame();
        var player = new Player();
        // A new player fires one bullet at once, then none while cooling down, and none at all
        // with the trigger released.
        Assert.Single(player.TryShoot(true));
        Assert.Empty(player.TryShoot(true));            // cooling down
        Assert.Empty(new Player().TryShoot(false));     // trigger not held

        var slow = new Player();
        slow.TryShoot(true);
        var fast = new Player();
        fast.ApplyWeaponUpgrade(Player.WeaponUpgrade.Rapid);
        fast.TryShoot(true);
        // Reload counts the frames until the next shot, so fewer frames under Rapid means a
        // shorter cooldown.
        Assert.True(Reload(game, fast).Frames < Reload(game, slow).Frames);

        player.ApplyWeaponUpgrade(Player.WeaponUpgrade.Spread);
        // After Spread, the first shot once the cooldown ends fires three bullets.
        Assert.Equal(3, Reload(game, player).Shots);
    }

    /// <summary>
    /// Steps one game frame and the player's Update at a time until TryShoot returns bullets. It
    /// returns the frames waited and the size of that volley.
    /// </summary>
    static (int Frames, int Shots) Reload(RaylibGame game, Player player)
    {
        int frames = 0;
        List<Bullet> shots;
        while ((shots = player.TryShoot(true)).Count == 0)
        {
            game.Frames(1);
            player.Update();
            frames++;
        }
        return (frames, shots.Count);
    }
}
