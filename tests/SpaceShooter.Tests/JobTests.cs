/*
 * Plays the XNA game's menus with a virtual SDL gamepad, starting from the title screen. Each
 * [Fact] passes the name of its iterator script to ScriptHost.Play. The script takes a GameDriver,
 * and every number it yields is a count of frames to let pass before its next step, so the asserts
 * run inside the game loop. Routes.ToOptions first walks the script to the options screen. The
 * "game window" collection defined at the end turns off parallel runs, so only one game drives SDL
 * and the window at a time.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace SpaceShooter.Tests
{
    /// <summary>
    /// The XNA game's jobs, from its title screen, driven as a player with a gamepad drives them
    /// (the menus and matches read pads; a virtual SDL controller stands in for one).
    /// </summary>
    [Collection("game window")]
    public class JobTests
    {

        [Fact]
        public void Screens_LeadIntoEachOtherThroughTheirTransitions_AndTheExitScreenQuits()
        {
            ScriptHost.Play(GetType(), nameof(Screens_LeadIntoEachOtherThroughTheirTransitions_AndTheExitScreenQuitsScript));
        }

        static IEnumerable<int> Screens_LeadIntoEachOtherThroughTheirTransitions_AndTheExitScreenQuitsScript(GameDriver game)
        {
            var pad = new VirtualPad();
            // Later asserts show that ToOptions leaves the selection on the game type row, row 4.
            foreach (var f in Routes.ToOptions(game, pad)) yield return f;

            // Controls (row 8, up from the first row through Back) and back with B.
            for (int i = 0; i < 2; i++)
                foreach (var f in pad.Press(VirtualPad.DPadUp)) yield return f;
            Assert.Equal(8, game.Get<int>("MenuSelection"));
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            // Pressing A enters the OStoCS transition first; Until then waits, frame by frame, for
            // the controls screen itself.
            Assert.Equal("OStoCS", game.State);
            foreach (var f in game.Until(() => game.State == "ControlsScreen")) yield return f;
            foreach (var f in pad.Press(VirtualPad.B)) yield return f;
            Assert.Equal("CStoOS", game.State);
            // B starts the CStoOS transition, and the script waits until the options screen is
            // back.
            foreach (var f in game.Until(() => game.State == "OptionsScreen")) yield return f;

            // Back (row 9) to the main menu.
            foreach (var f in pad.Press(VirtualPad.DPadDown)) yield return f;
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("OStoMM", game.State);
            foreach (var f in game.Until(() => game.State == "MainMenuScreen")) yield return f;

            // Quit Game: the exit screen, B back, then A quits.
            foreach (var f in pad.Press(VirtualPad.DPadDown)) yield return f;
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            // Quit Game leads through MMtoEG to the exit screen, and B on that screen returns
            // through EGtoMM.
            Assert.Equal("MMtoEG", game.State);
            foreach (var f in game.Until(() => game.State == "ExitGameScreen")) yield return f;
            foreach (var f in pad.Press(VirtualPad.B)) yield return f;
            Assert.Equal("EGtoMM", game.State);
            foreach (var f in game.Until(() => game.State == "MainMenuScreen")) yield return f;
            yield return 5;
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            foreach (var f in game.Until(() => game.State == "ExitGameScreen")) yield return f;
            // A is held rather than pressed. Once the exit screen calls Game.Exit, Run returns and
            // the script is never resumed, so reaching Assert.Fail means the game did not quit
            // within ten frames.
            pad.Down(VirtualPad.A);
            yield return 10;
            Assert.Fail("the exit screen's A did not end the game");
        }

        [Fact]
        public void Options_ChangeDifficultyAndMap_TurnTheMusicOffAndOn()
        {
            ScriptHost.Play(GetType(), nameof(Options_ChangeDifficultyAndMap_TurnTheMusicOffAndOnScript));
        }

        static IEnumerable<int> Options_ChangeDifficultyAndMap_TurnTheMusicOffAndOnScript(GameDriver game)
        {
            var pad = new VirtualPad();
            foreach (var f in Routes.ToOptions(game, pad)) yield return f;
            Assert.Equal(4, game.Get<int>("MenuSelection"));      // the game type row
            Assert.Equal(4, game.Get<int>("gameType"));           // Alien Invasion has a difficulty

            // From the game type row, down goes to row 20, the difficulty row, and right raises
            // the difficulty to 1.
            foreach (var f in pad.Press(VirtualPad.DPadDown)) yield return f;
            Assert.Equal(20, game.Get<int>("MenuSelection"));
            foreach (var f in pad.Press(VirtualPad.DPadRight)) yield return f;
            Assert.Equal(1, game.Get<int>("levelOfDifficulty"));
            // The difficulty change resets the swarm aliens' maxHealth, which at difficulty 1
            // equals startMaxHealthNormal.
            var swarm = game.Get<AlienWeak[]>("alienWeak");
            Assert.Equal(swarm[0].startMaxHealthNormal, swarm[0].maxHealth);

            // Down again goes from row 20 to row 6, the map row. Right then left moves the map
            // from 0 to 1 and back.
            foreach (var f in pad.Press(VirtualPad.DPadDown)) yield return f;
            Assert.Equal(6, game.Get<int>("MenuSelection"));
            foreach (var f in pad.Press(VirtualPad.DPadRight)) yield return f;
            Assert.Equal(1, game.Get<int>("mapSelected"));
            foreach (var f in pad.Press(VirtualPad.DPadLeft)) yield return f;
            Assert.Equal(0, game.Get<int>("mapSelected"));

            foreach (var f in pad.Press(VirtualPad.DPadDown)) yield return f;
            Assert.True(game.Get<bool>("musicOn"));
            // The cue that is playing now is kept, so the check after turning the music off can
            // confirm it was stopped.
            var played = game.Get<Cue>("menuSong");
            foreach (var f in pad.Press(VirtualPad.DPadRight)) yield return f;
            Assert.False(game.Get<bool>("musicOn"));
            Assert.True(played.IsStopped);
            Assert.NotSame(played, game.Get<Cue>("menuSong"));      // a fresh cue waits, unplayed
            Assert.False(game.Get<Cue>("menuSong").IsPlaying);
            // Turning the music back on plays the waiting cue.
            foreach (var f in pad.Press(VirtualPad.DPadRight)) yield return f;
            Assert.True(game.Get<bool>("musicOn"));
            Assert.True(game.Get<Cue>("menuSong").IsPlaying);
        }
    }

    /// <summary>
    /// Every class in this collection runs with parallelization turned off.
    /// </summary>
    [CollectionDefinition("game window", DisableParallelization = true)]
    public class GameWindowCollection { }
}
