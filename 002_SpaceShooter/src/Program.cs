/*
 * Loads settings, opens the window and audio at 60 FPS, runs the game until it returns, then
 * closes audio and the window if still open.
 */
using System.Net.NetworkInformation;

Settings.Load();

Raylib_cs.Raylib.InitWindow(Settings.DefaultWidth, Settings.DefaultHeight, "Space Shooter");
if (Settings.Fullscreen)
    Raylib_cs.Raylib.ToggleFullscreen();
Raylib_cs.Raylib.InitAudioDevice();
Raylib_cs.Raylib.SetTargetFPS(60);

var game = new Game();
game.Run();

Raylib_cs.Raylib.CloseAudioDevice();
if (Raylib_cs.Raylib.IsWindowReady()) // "Salir" may have closed it already
    Raylib_cs.Raylib.CloseWindow();
