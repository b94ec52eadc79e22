using System;

/// <summary>
/// The program's entry point: Functions.Start runs the game.
/// </summary>
static class Program {
	[STAThread]
	static int Main(string[] args) {
		return Functions.Start(args);
	}
}
