using System.Collections.Generic;
using Xunit;

namespace SpaceShooter.Tests
{
    /// <summary>The ways a player takes from the title screen, with the first pad.</summary>
    static class Routes
    {
        public static IEnumerable<int> ToMainMenu(GameDriver game, VirtualPad pad)
        {
            yield return 5;
            foreach (var f in pad.Press(VirtualPad.Start)) yield return f;
            foreach (var f in game.Until(() => game.State == "MainMenuScreen")) yield return f;
            yield return 5;
        }

        public static IEnumerable<int> ToOptions(GameDriver game, VirtualPad pad)
        {
            foreach (var f in ToMainMenu(game, pad)) yield return f;
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;          // "Game Modes"
            Assert.Equal("MMtoOS", game.State);
            foreach (var f in game.Until(() => game.State == "OptionsScreen")) yield return f;
            yield return 2;     // the options screen puts the highlight on its first row
        }

        /// <summary>From the title screen into an Alien Invasion match for one player.</summary>
        public static IEnumerable<int> ToMatch(GameDriver game, VirtualPad pad)
        {
            foreach (var f in ToMainMenu(game, pad)) yield return f;
            foreach (var f in pad.Press(VirtualPad.DPadUp)) yield return f;     // "Start Game"
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("EquipmentSelect", game.State);
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("ControlsBeforeGame", game.State);
            foreach (var f in pad.Press(VirtualPad.A)) yield return f;
            Assert.Equal("MPGameScreen", game.State);
        }
    }
}
