/*
 * Holds the key bindings and fullscreen flag as shared static state, starting from defaults. Load
 * reads config.txt as key=value lines and overrides only entries that parse, while Save writes
 * every setting back in that same format, so a saved file reloads to the same values. Program
 * calls Load before the window opens, so the fullscreen flag is known at startup.
 */
using System;
using System.IO;
using Raylib_cs;

public static class Settings
{
    public static KeyboardKey MoveLeft = KeyboardKey.A;
    public static KeyboardKey MoveRight = KeyboardKey.D;
    public static KeyboardKey Shoot = KeyboardKey.Space;
    public static KeyboardKey Bomb = KeyboardKey.Q;
    public static KeyboardKey Barrier = KeyboardKey.E;
    public static KeyboardKey Pause = KeyboardKey.Escape;
    public static KeyboardKey Back = KeyboardKey.Escape;
    public static KeyboardKey Restart = KeyboardKey.R;

    public static bool Fullscreen { get; set; } = false;

    public const string ConfigPath = "config.txt";
    public const int DefaultWidth = 1280;
    public const int DefaultHeight = 720;

    public static void Load()
    {
        // A missing file leaves every default in place.
        if (!File.Exists(ConfigPath))
            return;

        var lines = File.ReadAllLines(ConfigPath);
        foreach (var line in lines)
        {
            // Splitting into at most two parts keeps any later '=' inside the value;
            // RemoveEmptyEntries leaves one part for lines like "Shoot=" or "=A", so they are
            // skipped, and blank lines give none.
            var parts = line.Trim().Split('=', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
                continue;

            var key = parts[0].Trim();
            var value = parts[1].Trim();

            if (key == "Fullscreen")
            {
                // Only "1" or "true" in any letter case turn it on; any other value, such as
                // "yes", turns it off.
                Fullscreen = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
                continue;
            }

            // Parsing ignores case, so "space" gives KeyboardKey.Space; a value that fails to
            // parse leaves the binding unchanged, and an unrecognised key name falls through the
            // switch.
            if (!Enum.TryParse<KeyboardKey>(value, true, out var kbKey))
                continue;

            switch (key)
            {
                case "MoveLeft": MoveLeft = kbKey; break;
                case "MoveRight": MoveRight = kbKey; break;
                case "Shoot": Shoot = kbKey; break;
                case "Bomb": Bomb = kbKey; break;
                case "Barrier": Barrier = kbKey; break;
                case "Pause": Pause = kbKey; break;
                case "Back": Back = kbKey; break;
                case "Restart": Restart = kbKey; break;
            }
        }
    }

    public static void Save()
    {
        var lines = new[]
        {
            $"Fullscreen={(Fullscreen ? "1" : "0")}",
            $"MoveLeft={MoveLeft}",
            $"MoveRight={MoveRight}",
            $"Shoot={Shoot}",
            $"Bomb={Bomb}",
            $"Barrier={Barrier}",
            $"Pause={Pause}",
            $"Back={Back}",
            $"Restart={Restart}"
        };
        // Replaces the whole file, storing Fullscreen as 1 or 0, which Load reads back.
        File.WriteAllLines(ConfigPath, lines);
    }

    /// <summary>
    /// The key's name for display. Raylib-cs spells keys without a prefix, so the enum name shows
    /// as it is (KeyboardKey.Space shows as "Space", the same name config.txt holds); the "KEY_"
    /// prefix of the older spelling never occurs, and would be stripped.
    /// </summary>
    public static string KeyName(KeyboardKey k)
    {
        var s = k.ToString();
        return s.StartsWith("KEY_") ? s[4..] : s;
    }
}

public enum GameState
{
    MainMenu,
    Playing,
    Paused,
    GameOver,
    Settings,
    Guide,
    EnterKey,
    KeyBlocked
}
