/*
 * Checks the game's start in a separate process: the fact hands its script's name to
 * ScriptHost.Play, and the script asserts on game.State between the numbers it yields to
 * GameDriver.Play.
 */
using System.Collections.Generic;
using Xunit;

namespace SpaceShooter.Tests
{
    [Collection("game window")]
    public class StartTests
    {
        [Fact]
        public void TheGameLoadsItsContent_RunsItsTitleScreen_AndAPadPressBringsTheMainMenu()
        {
            ScriptHost.Play(GetType(), nameof(TheGameLoadsItsContent_RunsItsTitleScreen_AndAPadPressBringsTheMainMenuScript));
        }

        /// <summary>
        /// Must stay static: ScriptHost.Main finds it by name among static methods and invokes it
        /// with no target.
        /// </summary>
        static IEnumerable<int> TheGameLoadsItsContent_RunsItsTitleScreen_AndAPadPressBringsTheMainMenuScript(GameDriver game)
        {
            yield return 30;
            Assert.Equal("TitleScreen", game.State);
            Assert.NotNull(game.Get<object>("menuFont"));

            var pad = new VirtualPad();
            yield return 5;
            foreach (var frame in pad.Press(VirtualPad.Start)) yield return frame;
            Assert.Equal("TStoMM", game.State);
            foreach (var frame in game.Until(() => game.State == "MainMenuScreen")) yield return frame;
        }
    }
}
