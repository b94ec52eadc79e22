using System.Collections.Generic;
using Xunit;

namespace SpaceShooter.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheGameLoadsItsContent_RunsItsTitleScreen_AndAPadPressBringsTheMainMenu()
        {
            GameDriver.Play(Script);

            static IEnumerable<int> Script(GameDriver game)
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
}
