/*
 * Drives the raylib game from its start through several features: asset download and integrity
 * checks, bosses from the server, the trial countdown and its saved file, and the licence-key
 * screen with its checks. Tests that need assets open an AssetServer before the game so the first
 * start has something to fetch. RunFor runs the game for real time, and Restart starts it again
 * over the same files, so a later run reads what an earlier one left. Files live under
 * RaylibGame.TempRoot. Key checks run against a licence server that does not answer in time, or
 * against a connection string read from SPACESHOOTER_KEYS_DB.
 */
using Raylib_cs;
using Xunit;

/// <summary>The raylib game's trial, licence-key screen and asset download, from its start.</summary>
[Collection("raylib window")]
public class TrialKeyAndAssetTests
{
    /// <summary>
    /// These are where the game keeps its downloaded assets and its saved trial time, both under
    /// the test temp root.
    /// </summary>
    static readonly string Assets = Path.Combine(RaylibGame.TempRoot, "assets");
    static readonly string TrialFile = Path.Combine(RaylibGame.TempRoot, "trial_time.dat");

    [Fact]
    public void FirstStartDownloadsTheAssets_TheNextVerifiesThem_AChangedOrMissingFileIsFetchedAgain()
    {
        using var server = new AssetServer();
        using var game = new RaylibGame();
        // One second of running is enough for the first start to download the server's files.
        game.RunFor(TimeSpan.FromSeconds(1));

        string shoot = Path.Combine(Assets, "sounds", "shoot.wav");
        string boss = Path.Combine(Assets, "bosses", "Kraken", "boss.png");
        Assert.True(File.Exists(shoot));
        Assert.True(File.Exists(Path.Combine(Assets, "images", "wall.png")));
        Assert.True(File.Exists(boss));
        // The manifest on disk lists the Vortex boss's files too, not only the files checked
        // above.
        Assert.Contains("bosses/Vortex/burla.wav", File.ReadAllText(Path.Combine(Assets, "manifest.json")));
        Assert.True(AssetDownloader.VerifyIntegrityAsync().GetAwaiter().GetResult());
        Assert.True(File.Exists(TrialFile));           // the trial time is saved at exit

        // One file is altered and another deleted, so VerifyIntegrityAsync fails until the restart
        // fetches both again.
        File.WriteAllText(shoot, "changed");
        File.Delete(boss);
        Assert.False(AssetDownloader.VerifyIntegrityAsync().GetAwaiter().GetResult());
        game.Restart();
        game.RunFor(TimeSpan.FromSeconds(1));
        // The fetched file must match the server's copy byte for byte; existing is not enough.
        Assert.Equal(File.ReadAllBytes(Path.Combine(server.Folder, "sounds", "shoot.wav")), File.ReadAllBytes(shoot));
        Assert.True(File.Exists(boss));
        Assert.True(AssetDownloader.VerifyIntegrityAsync().GetAwaiter().GetResult());
    }

    [Fact]
    public void ABossFromTheServerComesAtLevelFive_UnderItsName()
    {
        using var server = new AssetServer();
        using var game = new RaylibGame();
        game.RunFor(TimeSpan.FromSeconds(1));
        // Both server bosses are listed. Sorting them makes the check independent of the order
        // they were found in.
        Assert.Equal(new[] { "Kraken", "Vortex" }, game.Get<List<string>>("availableBosses").OrderBy(n => n));

        game.Press(KeyboardKey.Enter);
        // With the score set to 400, one frame brings in a boss. Its name is one of the server's
        // bosses, and its texture is loaded, so the texture Id is non-zero.
        game.Set("score", 400);
        game.Frames(1);
        var boss = game.Get<Boss?>("boss");
        Assert.NotNull(boss);
        Assert.Contains(boss!.Name, new[] { "Kraken", "Vortex" });
        Assert.NotEqual(0u, game.Get<Texture2D>("currentBossTexture").Id);
    }

    [Fact]
    public void TheTrialCountsDownWhilePlaying_IsSavedEveryTenSeconds_AndItsEndOpensTheKeyScreen()
    {
        using var game = new RaylibGame();
        // With no trial file on disk, LoadTrialTime gives the full 300 seconds.
        game.Call("LoadTrialTime");
        Assert.Equal(300f, game.Get<float>("trialTimeRemaining"));
        game.Press(KeyboardKey.Enter);
        // Thirty frames of play take a little time off; the assert allows anywhere from 0.1 to 2
        // seconds.
        game.Frames(30);
        Assert.InRange(game.Get<float>("trialTimeRemaining"), 298f, 299.9f);

        Assert.False(File.Exists(TrialFile));
        // Setting the save timer just under ten seconds makes the next frames cross that mark, so
        // the file is written now instead of after ten seconds of play.
        game.Set("trialTimeSaveTimer", 9.99f);
        game.Frames(2);
        // The file holds the remaining seconds and a Unix time in seconds, separated by '|'. The
        // stamp must fall within the last five seconds.
        string[] saved = File.ReadAllText(TrialFile).Split('|');
        Assert.InRange(float.Parse(saved[0]), 298f, 300f);
        Assert.InRange(long.Parse(saved[1]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds());

        // With a thousandth of a second left, the trial runs out within two frames and moves the
        // state to EnterKey.
        game.Set("trialTimeRemaining", 0.001f);
        game.Frames(2);
        Assert.Equal(GameState.EnterKey, game.State);
    }

    [Fact]
    public void TheTrialFile_IsReadBackLessTheTimePassed_ClampedTo300_AndResetWhenEmptyOrCorrupt()
    {
        using var game = new RaylibGame();
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Each case writes the file, restarts the game, reloads it and checks the range. For
        // example, 120 seconds saved 30 seconds ago reads back as about 90.
        foreach (var (content, low, high) in new[]
        {
            ($"120|{now - 30}", 89f, 90f),      // time passed since it was saved is taken off
            ($"999|{now}", 299f, 300f),         // too large: clamped
            ("", 300f, 300f),                   // empty: a fresh trial
            ("abc|def", 300f, 300f),            // corrupt: a fresh trial
            ($"100|{now - 500}", 0f, 0f),       // the trial ran out while the game was closed
        })
        {
            File.WriteAllText(TrialFile, content);
            game.Restart();
            game.Call("LoadTrialTime");
            Assert.InRange(game.Get<float>("trialTimeRemaining"), low, high);
        }

        // An expired trial opens the key screen as soon as play starts.
        game.Press(KeyboardKey.Enter);
        // The last table case left zero seconds, so one frame after Enter reaches EnterKey.
        game.Frames(1);
        Assert.Equal(GameState.EnterKey, game.State);
    }

    [Fact]
    public void TheKeyScreen_EditsAndPastesTheKey_IgnoresAnEmptyEnter_RefusesAKey_AndEscapeLeaves()
    {
        using var game = new RaylibGame();
        // The state is set straight to EnterKey, without waiting for the trial to run out.
        game.Set("state", GameState.EnterKey);

        // Enter on an empty field starts no validation and leaves the message empty.
        game.Press(KeyboardKey.Enter);
        Assert.False(game.Get<bool>("keyValidating"));
        Assert.Equal("", game.Get<string>("keyMessage"));

        game.Set("keyInput", "ABC-12");             // what typing has put in the field
        game.Press(KeyboardKey.Backspace);
        Assert.Equal("ABC-1", game.Get<string>("keyInput"));

        // The clipboard text has spaces around it. The result shows they are trimmed before the
        // text is appended to the field.
        Raylib.SetClipboardText("  3456  ");
        // Left Control is held through the V press and released after it, which gives Ctrl+V.
        game.Play(KeyboardKey.LeftControl);
        game.Press(KeyboardKey.V);
        game.Release(KeyboardKey.LeftControl);
        Assert.Equal("ABC-13456", game.Get<string>("keyInput"));

        game.Press(KeyboardKey.Enter);
        // Validation runs while frames pass. The loop allows up to 600 frames for keyValidating to
        // clear.
        for (int i = 0; game.Get<bool>("keyValidating"); i++)
        {
            Assert.True(i < 600, "the licence server's refusal took too long");
            game.Frames(1);
        }
        // A refused key shows this message, empties the field, stays on the key screen and leaves
        // IsKeyValid false.
        Assert.Equal("Key inválida o ya usada. Intenta otra.", game.Get<string>("keyMessage"));
        Assert.Equal("", game.Get<string>("keyInput"));
        Assert.Equal(GameState.EnterKey, game.State);
        Assert.False(game.Get<KeyManager>("keyManager").IsKeyValid);

        // Escape leaves the key screen for the main menu.
        game.Press(KeyboardKey.Escape);
        Assert.Equal(GameState.MainMenu, game.State);
    }

    [Fact]
    public void KeyChecks_AreRefusedWithTheirReason_WhenTheLicenceServerCannotAnswer()
    {
        using var game = new RaylibGame();
        var keys = new KeyManager();
        // With no licence server answering, the check fails with the reason "timeout" and sets no
        // validated key.
        Assert.False(keys.ValidateKeyAsync("ABC").GetAwaiter().GetResult());
        Assert.Equal("timeout", keys.KeyValidationError);
        Assert.False(keys.IsKeyValid);
        Assert.Null(keys.ValidatedKey);

        // A value that is not a connection string makes the check fail with an "error: " reason
        // instead. The finally block clears the variable again, so later KeyManagers see the
        // default.
        Environment.SetEnvironmentVariable("SPACESHOOTER_KEYS_DB", "not a connection string");
        try
        {
            var misconfigured = new KeyManager();
            Assert.False(misconfigured.ValidateKeyAsync("ABC").GetAwaiter().GetResult());
            Assert.StartsWith("error: ", misconfigured.KeyValidationError);
        }
        finally
        {
            Environment.SetEnvironmentVariable("SPACESHOOTER_KEYS_DB", null);
        }
    }

    [Fact]
    public void ASavedKey_IsCheckedWhenTheMenuOpens_AndAnUnreachableServerOnlyKeepsTheTrial()
    {
        using var game = new RaylibGame();
        // The saved key file ends in a newline; after the restart the manager holds the key
        // without it.
        File.WriteAllText(Path.Combine(RaylibGame.TempRoot, "license_key.dat"), "SAVED-KEY\n");
        game.Restart();
        var keys = game.Get<KeyManager>("keyManager");
        Assert.Equal("SAVED-KEY", keys.ValidatedKey);

        // keyValidationDone turns true once the check started when the menu opened has finished;
        // up to 900 frames are allowed.
        for (int i = 0; !game.Get<bool>("keyValidationDone"); i++)
        {
            Assert.True(i < 900, "the saved key's check took too long");
            game.Frames(1);
        }
        Assert.Equal("timeout", keys.KeyValidationError);
        Assert.False(keys.IsKeyValid);
        // A timed-out check closes nothing: the window stays ready, the game stays on the main
        // menu, and the trial goes on.
        Assert.True(Raylib.IsWindowReady());
        Assert.Equal(GameState.MainMenu, game.State);
    }
}
