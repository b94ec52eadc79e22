/*
 * Drives the raylib game through its menus and play, one test per job. Each test builds a
 * RaylibGame, which opens the window in a fresh folder and resets the static Settings. The test
 * then feeds keys and clicks as raylib automation events and steps frames with Update and Draw. It
 * reads or sets Game's private fields by name through reflection to set up a case or check its
 * result. The "raylib window" collection keeps these tests from running in parallel, since they
 * share one window and the static Settings.
 */
using System.Numerics;
using Raylib_cs;
using Xunit;

/// <summary>The raylib game's jobs, played from its main menu with keys and mouse.</summary>
[Collection("raylib window")]
public class JobTests
{
    [Fact]
    public void MainMenu_GuideAndControlsOpenAndReturn_FullscreenIsSaved()
    {
        using var game = new RaylibGame();
        game.Frames(2);
        Assert.Equal(GameState.MainMenu, game.State);

        // From the top entry, one Down and Enter opens the Guide, the second entry.
        game.Press(KeyboardKey.Down);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.Guide, game.State);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.MainMenu, game.State);

        // A click at y 394 opens Settings, as two Downs do in the rebind test. The spot 52 pixels
        // lower toggles fullscreen.
        game.Click(640, 290 + 52 * 2);
        Assert.Equal(GameState.Settings, game.State);
        game.Press(KeyboardKey.Escape);
        Assert.Equal(GameState.MainMenu, game.State);
        game.Click(640, 290 + 52 * 3);
        // Each toggle writes config.txt at once, so ConfigText sees the new value without a
        // restart.
        Assert.True(Settings.Fullscreen);
        Assert.Contains("Fullscreen=1", RaylibGame.ConfigText());
        game.Click(640, 290 + 52 * 3);
        Assert.False(Settings.Fullscreen);
        Assert.Contains("Fullscreen=0", RaylibGame.ConfigText());

        // Salir, just below the entry the mouse left highlighted, closes the window; Game.Run's
        // loop then ends without drawing on it.
        game.Press(KeyboardKey.Down);
        // Play rather than Press: the key stays down and no frames run here, so Game.Run's own
        // loop reads the Enter.
        game.Play(KeyboardKey.Enter);
        game.Game.Run();
        Assert.False(Raylib.IsWindowReady());
        Assert.True(Raylib.WindowShouldClose());
    }

    [Fact]
    public void Play_TheShipMovesAndShoots_EnemiesFallAndHurtTheWall()
    {
        using var game = new RaylibGame();
        game.Frames(1);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.Playing, game.State);

        var player = game.Get<Player>("player");
        float startX = player.GetBounds().X;
        game.Hold(Settings.MoveRight, 10);
        Assert.True(player.GetBounds().X > startX);

        game.Hold(Settings.Shoot, 2);
        Assert.Contains(game.Get<List<Bullet>>("bullets"), b => b.IsPlayerBullet);

        // Enemies keep coming; one about to pass the bottom costs the wall a point.
        Assert.NotEmpty(game.Get<List<Enemy>>("enemies"));
        var wall = game.Get<Wall>("wall");
        var enemies = game.Get<List<Enemy>>("enemies");
        enemies.Clear();
        // Spawned below the bottom edge, this enemy is removed in one frame and the wall loses a
        // point.
        enemies.Add(new Enemy(100, Settings.DefaultHeight + 25, 1f));
        game.Frames(1);
        Assert.Empty(enemies);
        // That first escape took one point and this loop takes 23 more, 24 in all, and the wall
        // still stands. The next escape is the 25th point and ends the game.
        for (int hp = 24; hp > 1; hp--)
            wall.TakeDamage(1);
        Assert.False(wall.IsDestroyed);
        enemies.Add(new Enemy(100, Settings.DefaultHeight + 25, 1f));
        game.Frames(2);
        Assert.True(wall.IsDestroyed);
        Assert.Equal(GameState.GameOver, game.State);
    }

    [Fact]
    public void Play_AShotThatHitsAnEnemyScores_AndEveryHundredPointsIsALevel()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        var enemies = game.Get<List<Enemy>>("enemies");
        var bullets = game.Get<List<Bullet>>("bullets");
        // The list is emptied, so the enemy at (300, 300) is the only target, and the player
        // bullet five pixels below it overlaps it. One kill scores 10.
        game.Set("spawnTimer", 100f);
        enemies.Clear();
        enemies.Add(new Enemy(300, 300, 1f));
        bullets.Add(new Bullet(new Vector2(300, 305), true));
        game.Frames(1);
        Assert.Empty(enemies);
        Assert.Equal(10, game.Get<int>("score"));

        // 90 plus one more kill's 10 makes 100, which the test expects to be level 2.
        game.Set("score", 90);
        enemies.Add(new Enemy(300, 300, 1f));
        bullets.Add(new Bullet(new Vector2(300, 305), true));
        game.Frames(2);
        Assert.Equal(2, game.Get<int>("level"));
    }

    [Fact]
    public void Play_BombClearsTheEnemies_BarrierProtectsTheWall()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        var player = game.Get<Player>("player");
        var enemies = game.Get<List<Enemy>>("enemies");
        // Granting both pickups directly skips waiting for drops.
        player.ApplyPickup(WeaponPickup.Type.Bomb);
        player.ApplyPickup(WeaponPickup.Type.Barrier);
        enemies.Add(new Enemy(300, 200, 1f));
        enemies.Add(new Enemy(600, 200, 1f));

        game.Press(Settings.Bomb);
        Assert.Empty(enemies);
        Assert.False(player.HasBomb);

        game.Press(Settings.Barrier);
        Assert.False(player.HasBarrier);
        Assert.True(game.Get<float>("wallProtectedTimer") > 0f);
        var wall = game.Get<Wall>("wall");
        // 24 hits, the amount the wall survived in the play test. The escape that follows would be
        // the 25th point, but the barrier's timer keeps the wall standing.
        for (int hp = 24; hp > 0; hp--)
            wall.TakeDamage(1);
        enemies.Add(new Enemy(100, Settings.DefaultHeight + 25, 1f));
        game.Frames(2);
        Assert.False(wall.IsDestroyed);
    }

    [Fact]
    public void ABossComesAtLevelFive_WithItsHealthFromTheLevel_AndKillingItRestoresTheWall()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        // 400 points gives level 5, by the same rule that made 100 points level 2. The next frame
        // brings the boss.
        game.Set("score", 400);
        game.Frames(1);
        var boss = game.Get<Boss?>("boss");
        Assert.NotNull(boss);
        Assert.Equal(5, game.Get<int>("level"));
        Assert.Equal(new Boss(0, 0, 5, "x").MaxHP, boss!.MaxHP);
        Assert.Equal("default", boss.Name);
        Assert.True(new Boss(0, 0, 10, "x").MaxHP > boss.MaxHP);

        var wall = game.Get<Wall>("wall");
        wall.TakeDamage(10);
        boss.TakeDamage(boss.MaxHP);
        game.Frames(1);
        Assert.Null(game.Get<Boss?>("boss"));
        // 400 + 150 + 5 × 25 = 675, so a boss kill is worth 150 plus 25 per level.
        Assert.Equal(400 + 150 + 5 * 25, game.Get<int>("score"));
        // The wall took 10 points before the kill. Surviving 24 more shows those 10 were restored.
        for (int hp = 24; hp > 0; hp--)
            wall.TakeDamage(1);
        Assert.False(wall.IsDestroyed);
    }

    [Fact]
    public void PauseMenu_Resumes_Restarts_OpensControls_AndGoesToTheMainMenu()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        game.Press(Settings.Pause);
        Assert.Equal(GameState.Paused, game.State);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.Playing, game.State);

        game.Set("score", 50);
        game.Press(Settings.Pause);
        // The pause cursor starts on Resume. One Down selects Restart, which zeroes the score.
        game.Press(KeyboardKey.Down);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.Playing, game.State);
        Assert.Equal(0, game.Get<int>("score"));

        game.Press(Settings.Pause);
        // Only one Down reaches Controls, so the cursor kept its place on Restart from the last
        // opening.
        game.Press(KeyboardKey.Down);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.Settings, game.State);
        game.Press(KeyboardKey.Escape);
        Assert.Equal(GameState.Paused, game.State);

        game.Press(KeyboardKey.Down);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.MainMenu, game.State);
    }

    [Fact]
    public void GameOver_WhenTheLastLifeIsLost_OffersRestartAndTheMainMenu()
    {
        using var game = new RaylibGame();
        game.Press(KeyboardKey.Enter);
        game.Set("lives", 1);
        var player = game.Get<Player>("player");
        var bounds = player.GetBounds();
        // The enemy sits at the player's centre with zero speed, so the collision takes the last
        // life.
        game.Get<List<Enemy>>("enemies").Add(new Enemy(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0f));
        game.Frames(2);
        Assert.Equal(0, game.Get<int>("lives"));
        Assert.Equal(GameState.GameOver, game.State);

        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.Playing, game.State);
        Assert.Equal(3, game.Get<int>("lives"));

        // Setting the flag skips another death. The frame lets Update act on it before the menu
        // keys, and the second entry leads to the main menu.
        game.Set("gameOver", true);
        game.Frames(1);
        game.Press(KeyboardKey.Down);
        game.Press(KeyboardKey.Enter);
        Assert.Equal(GameState.MainMenu, game.State);
    }

    [Fact]
    public void Controls_ARebindIsSavedToConfig_AndReadAgainAtTheNextStart()
    {
        using var game = new RaylibGame();
        {
            // Two Downs select the third entry, Controls. There, Enter starts rebinding the first
            // row, MoveLeft, and the next key pressed becomes the binding.
            game.Press(KeyboardKey.Down);
            game.Press(KeyboardKey.Down);
            game.Press(KeyboardKey.Enter);
            Assert.Equal(GameState.Settings, game.State);
            game.Press(KeyboardKey.Enter);
            game.Press(KeyboardKey.J);
            Assert.Equal(KeyboardKey.J, Settings.MoveLeft);
            Assert.Contains("MoveLeft=J", RaylibGame.ConfigText());

            game.Press(KeyboardKey.Down);
            game.Press(KeyboardKey.Enter);
            game.Press(KeyboardKey.L);
            Assert.Contains("MoveRight=L", RaylibGame.ConfigText());
        }
        // The next start reads config.txt before the window opens.
        Settings.MoveLeft = KeyboardKey.A;
        // MoveLeft is put back to A first, so J can only come from the saved file.
        Settings.Load();
        Assert.Equal(KeyboardKey.J, Settings.MoveLeft);
        Assert.Equal("J", Settings.KeyName(Settings.MoveLeft));
    }
}
