// Stand-in for Microsoft.Xna.Framework.GamerServices, the console's sign-in and guide service,
// which MonoGame does not have. It holds only the members the XNA game calls. Nobody is signed
// in and the guide never opens, so the game names its players itself. The purchase check answers
// trial (unpaid); only a test's own call may set it otherwise.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SpaceShooter.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        public static bool IsVisible => false;

        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowSignIn(int paneCount, bool onlineOnly) { }
    }

    public class SignedInGamer
    {
        public string Gamertag { get; set; }
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] => null;
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
