/*
 * Declares the screens and the transitions between screens that the game can be in, as an enum
 * nested in SpaceShooterGame and private to it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceShooter
{
    public partial class SpaceShooterGame : Game
    {
		enum Gamestate
		{
			/// <summary>
			/// TitleScreen is the first member, so it has the value 0 and is the default for any
			/// Gamestate field that is never assigned.
			/// </summary>
			TitleScreen,
			MainMenuScreen,
			OptionsScreen,
			ControlsScreen,
			MPGameScreen,
			ScoreScreen,
			ExitGameScreen,
			PauseScreen,
			TStoMM,
			MMtoTS,
			MMtoEG,
			EGtoMM,
			MMtoOS,
			OStoMM,
			MMtoMP,
			OStoCS,
			CStoOS,
			Reconnect,
			EquipmentSelect,
			ControlsBeforeGame
		}
    }
}
