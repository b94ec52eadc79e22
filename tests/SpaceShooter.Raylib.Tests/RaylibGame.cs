using System.Reflection;
using Raylib_cs;
using Xunit;
using static Raylib_cs.Raylib;

/// <summary>
/// The raylib game as Program.cs joins it: settings loaded, the window and audio opened, a Game
/// made. Frames are run one at a time (the body of Game.Run's loop: Update, then Draw), and input
/// reaches raylib through its own automation events between frames. Each instance works in a fresh
/// folder (config.txt) and a fresh temp folder (trial file, saved key, downloaded assets).
/// </summary>
sealed class RaylibGame : IDisposable
{
    // raylib's AutomationEventType values.
    const uint KeyUp = 1, KeyDown = 2, MouseButtonUp = 5, MouseButtonDown = 6, MousePosition = 7, WindowClose = 18;

    public static readonly string TempRoot = Path.Combine(Path.GetTempPath(), "SpaceShooter_Temp");
    readonly string folder = Directory.CreateTempSubdirectory("raylib-game-").FullName;

    public Game Game { get; private set; } = null!;

    public RaylibGame(string? config = null)
    {
        // As in the program, no synchronization context: Run waits on the downloads in place.
        SynchronizationContext.SetSynchronizationContext(null);
        if (Directory.Exists(TempRoot))
            Directory.Delete(TempRoot, true);
        Directory.CreateDirectory(TempRoot);    // as Game's static constructor leaves it
        Directory.SetCurrentDirectory(folder);
        if (config != null)
            File.WriteAllText(Settings.ConfigPath, config);
        ResetSettings();
        Settings.Load();
        SetTraceLogLevel(TraceLogLevel.Warning);
        InitWindow(Settings.DefaultWidth, Settings.DefaultHeight, "Space Shooter");
        InitAudioDevice();
        SetTargetFPS(60);
        Game = new Game();
        // The first frame takes the pointer where the X server has it; then it is parked on no
        // button, as a player's hand off the mouse.
        Frames(1);
        Play(MousePosition, 2, 2);
    }

    /// <summary>Starts a new Game in the same window, as the program's next start would.</summary>
    public void Restart() => Game = new Game();

    public void Dispose()
    {
        CloseAudioDevice();
        if (IsWindowReady())
            CloseWindow();
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(folder, true);
    }

    static void ResetSettings()
    {
        Settings.MoveLeft = KeyboardKey.A;
        Settings.MoveRight = KeyboardKey.D;
        Settings.Shoot = KeyboardKey.Space;
        Settings.Bomb = KeyboardKey.Q;
        Settings.Barrier = KeyboardKey.E;
        Settings.Pause = KeyboardKey.Escape;
        Settings.Back = KeyboardKey.Escape;
        Settings.Restart = KeyboardKey.R;
        Settings.Fullscreen = false;
    }

    /// <summary>
    /// Game.Run as the program calls it, ended after the given time by a window close. raylib
    /// takes the close flag from the window system at every poll, so the close event is repeated
    /// until the loop sees it.
    /// </summary>
    public void RunFor(TimeSpan time)
    {
        bool done = false;
        var closer = new Thread(() =>
        {
            Thread.Sleep(time);
            while (!Volatile.Read(ref done))
                Play(WindowClose);
        });
        closer.Start();
        try
        {
            Game.Run();
        }
        finally
        {
            Volatile.Write(ref done, true);
            closer.Join();
        }
    }

    public void Frames(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            Call("Update");
            if (IsWindowReady())
                Call("Draw");
        }
    }

    public void Press(KeyboardKey key)
    {
        Play(KeyDown, (int)key);
        Frames(2);
        Play(KeyUp, (int)key);
        Frames(2);
    }

    /// <summary>Puts the key down for the next frame (and leaves it down).</summary>
    public void Play(KeyboardKey key) => Play(KeyDown, (int)key);

    public void Release(KeyboardKey key) => Play(KeyUp, (int)key);

    public void Hold(KeyboardKey key, int frames)
    {
        Play(KeyDown, (int)key);
        Frames(frames);
        Play(KeyUp, (int)key);
        Frames(1);
    }

    public void Click(int x, int y)
    {
        Play(MousePosition, x, y);
        Play(MouseButtonDown, (int)MouseButton.Left);
        Frames(2);
        Play(MouseButtonUp, (int)MouseButton.Left);
        Play(MousePosition, 2, 2);
        Frames(2);
    }

    static unsafe void Play(uint type, int param0 = 0, int param1 = 0)
    {
        var ev = new AutomationEvent { Type = type };
        ev.Params[0] = param0;
        ev.Params[1] = param1;
        PlayAutomationEvent(ev);
    }

    public GameState State => Get<GameState>("state");

    public T Get<T>(string field) => (T)FieldOf(field).GetValue(Game)!;

    public void Set(string field, object? value) => FieldOf(field).SetValue(Game, value);

    public object? Call(string method, params object[] args) =>
        typeof(Game).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(Game, args);

    static FieldInfo FieldOf(string name) =>
        typeof(Game).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static)
        ?? throw new ArgumentException("no field " + name);

    public static string ConfigText() => File.ReadAllText(Settings.ConfigPath);
}

/// <summary>One window at a time: the raylib tests run one after another.</summary>
[CollectionDefinition("raylib window", DisableParallelization = true)]
public class RaylibWindowCollection { }
