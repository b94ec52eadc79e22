using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Xunit;

namespace SpaceShooter.Tests
{
    /// <summary>
    /// Runs the game as Program.Main does (new SpaceShooterGame, Run) with a component that plays a
    /// script: each step runs inside a frame's Update and yields how many frames to let pass.
    /// Input reaches the game the way SDL hands it over: virtual gamepads.
    /// </summary>
    sealed class GameDriver : GameComponent
    {
        const int MaxFrames = 20000;

        readonly IEnumerator<int> script;
        int wait;
        int frames;
        Exception failure;

        public SpaceShooterGame Shooter { get; }

        GameDriver(SpaceShooterGame game, Func<GameDriver, IEnumerable<int>> script) : base(game)
        {
            Shooter = game;
            this.script = script(this).GetEnumerator();
        }

        /// <summary>Starts the game from its title screen and plays the script to its end.</summary>
        public static void Play(Func<GameDriver, IEnumerable<int>> script)
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            using var game = new SpaceShooterGame();
            game.IsFixedTimeStep = false;
            var driver = new GameDriver(game, script);
            game.Components.Add(driver);
            try
            {
                game.Run();
            }
            finally
            {
                Sdl.DetachAll();
            }
            if (driver.failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(driver.failure).Throw();
        }

        public override void Update(GameTime gameTime)
        {
            if (failure != null)
                return;
            try
            {
                Assert.True(++frames < MaxFrames, "the script ran too long");
                if (wait > 0)
                {
                    wait--;
                    return;
                }
                if (script.MoveNext())
                    wait = script.Current;
                else
                    Game.Exit();
            }
            catch (Exception ex)
            {
                failure = ex;
                Game.Exit();
            }
        }

        public T Get<T>(string field) => (T)FieldOf(field).GetValue(Shooter);

        public void Set(string field, object value) => FieldOf(field).SetValue(Shooter, value);

        /// <summary>The game's private screen state, by name.</summary>
        public string State => FieldOf("state").GetValue(Shooter).ToString();

        static FieldInfo FieldOf(string name) =>
            typeof(SpaceShooterGame).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            ?? throw new ArgumentException("no field " + name);

        /// <summary>Frames to wait until the condition holds, for a script to yield while polling.</summary>
        public IEnumerable<int> Until(Func<bool> condition, int limit = 600)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < limit, "condition not reached in " + limit + " frames; state " + State);
                yield return 0;
            }
        }
    }

    /// <summary>A gamepad as SDL's virtual joystick API gives it: the game sees a real controller.</summary>
    sealed class VirtualPad
    {
        // SDL_GameControllerButton order, which SDL's virtual controllers follow.
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LeftShoulder = 9, RightShoulder = 10,
            DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14;
        // SDL_GameControllerAxis order.
        public const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, LeftTrigger = 4, RightTrigger = 5;
        // SDL maps a trigger's full axis range onto 0 to 1, so a released trigger sits at the minimum.
        public const short TriggerReleased = short.MinValue;

        readonly int deviceIndex;
        readonly IntPtr joystick;

        public VirtualPad()
        {
            deviceIndex = Sdl.SDL_JoystickAttachVirtual(1, 6, 15, 0);
            Assert.True(deviceIndex >= 0, "SDL could not attach a virtual gamepad");
            joystick = Sdl.SDL_JoystickOpen(deviceIndex);
            Axis(LeftTrigger, TriggerReleased);
            Axis(RightTrigger, TriggerReleased);
            Sdl.Attached.Add(this);
        }

        public void Down(int button) => Sdl.SDL_JoystickSetVirtualButton(joystick, button, 1);

        public void Up(int button) => Sdl.SDL_JoystickSetVirtualButton(joystick, button, 0);

        /// <summary>-32768 to 32767; SDL's Y axes point down, the game's up.</summary>
        public void Axis(int axis, short value) => Sdl.SDL_JoystickSetVirtualAxis(joystick, axis, value);

        /// <summary>Holds the button for a few frames, then lets it go.</summary>
        public IEnumerable<int> Press(int button)
        {
            Down(button);
            yield return 3;
            Up(button);
            yield return 3;
        }

        public void Unplug()
        {
            Sdl.SDL_JoystickClose(joystick);
            Sdl.SDL_JoystickDetachVirtual(deviceIndex);
            Sdl.Attached.Remove(this);
        }

        internal void Detach() => Sdl.SDL_JoystickDetachVirtual(deviceIndex);
    }

    /// <summary>The calls into MonoGame's own SDL library (the same loaded copy) that tests need.</summary>
    static class Sdl
    {
        const string Lib = "SDL2";
        internal static readonly List<VirtualPad> Attached = new();

        static Sdl()
        {
            NativeLibrary.SetDllImportResolver(typeof(Sdl).Assembly, (name, assembly, path) =>
                name == Lib ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0")) : IntPtr.Zero);
        }

        [DllImport(Lib)] public static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Lib)] public static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Lib)] public static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Lib)] public static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport(Lib)] public static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Lib)] public static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);


        internal static void DetachAll()
        {
            foreach (var pad in Attached)
                pad.Detach();
            Attached.Clear();
        }
    }
}
