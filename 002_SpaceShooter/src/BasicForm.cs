/*
 * Runs a vertical space shooter in one fixed 600 by 500 window, driven by timers on the UI thread.
 * StartGame builds or reuses the picture boxes for stars, player shots, enemies and enemy shots,
 * and the tick handlers move them and test for overlaps. Arrow keys start and stop one movement
 * timer per direction, and releasing Space flips a pause flag that the shot and enemy ticks check.
 * A hit on the player calls GameOver, which starts a one-second countdown whose last tick disposes
 * the enemies and enemy shots and calls StartGame again. The tick handlers index arrays that only
 * StartGame fills.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using WMPLib;
	
public class BasicForm : System.Windows.Forms.Form {

	protected Timer oMoveBgTimer;
	protected Timer oLeftMoveTimer;
	protected Timer oRightMoveTimer;
	protected Timer oDownMoveTimer;
	protected Timer oUpMoveTimer;
	protected Timer oMoveMunitionsTimer;
	protected Timer oMoveEnemiesTimer;
	protected Timer oEnemyMunitionTimer;
	/// <summary>
	/// Ticks every second all game long, but it only changes something while paused.
	/// </summary>
	protected Timer oPauseTimer;
	/// <summary>
	/// Stays off until GameOver starts it, then counts down nStartingAt once per second.
	/// </summary>
	protected Timer oStartGameTimer;
	protected Label oLblPause;
	protected Label oLblScore;
	protected PictureBox oPlayer;
	
	private int nBackgroundSpeed;
	private int nPlayerSpeed;
	private int nMunitionSpeed;
	private PictureBox[] oStars;
	private PictureBox[] oMunitions;
	private WMPLib.WindowsMediaPlayer oShootMedia;
	private WMPLib.WindowsMediaPlayer oExplosionMedia;
	private PictureBox[] oEnemies;
	private Random oRandom = new Random();
	/// <summary>
	/// While true, shots in flight finish their climb but are not re-armed, and collisions are no
	/// longer checked.
	/// </summary>
	private bool bGameOver;
	private string cShoot = Path.Combine(Environment.CurrentDirectory, "laser.wav");
	private string cExplosion = Path.Combine(Environment.CurrentDirectory, "explosion.wav");
	private PictureBox[] oEnemiesMunition;
	private int nEnemiesMunitionSpeed; 
	/// <summary>
	/// Grows by one for every ten enemies that fall past the bottom edge, and is reset to 4 by
	/// StartGame.
	/// </summary>
	private int nEnemySpeed = 4;
	/// <summary>
	/// Counts enemies that left through the bottom; MoveEnemies resets it to zero each time it
	/// reaches ten.
	/// </summary>
	private int nEnemyCounter;
	private int nScore;
	private bool bPaused;
	/// <summary>
	/// The countdown value shown after a game over, from 5 down to 0, with one step per
	/// StartGameTimer tick.
	/// </summary>
	private int nStartingAt = 5;
	
	public BasicForm() {
		InitializeForm();
	}
	
	/// <summary>
	/// Inicializa el Form y los controles
	/// </summary>
	public void InitializeForm() {
		
		// Images and the icon are looked up by file name in the embedded resource set with this
		// base name.
		ResourceManager oResources = new ResourceManager("Imagenes", Assembly.GetExecutingAssembly());
		
		oMoveBgTimer = new Timer();
		oLeftMoveTimer = new Timer();
		oRightMoveTimer = new Timer();
		oDownMoveTimer = new Timer();
		oUpMoveTimer = new Timer();
		oMoveMunitionsTimer = new Timer();
		oMoveEnemiesTimer = new Timer();
		oEnemyMunitionTimer = new Timer();
		oPauseTimer = new Timer();
		oStartGameTimer = new Timer();
		oLblPause = new Label();
		oLblScore = new Label();
		oPlayer = new PictureBox();
		
		// Background, shots, enemies, enemy shots and the pause blink run from construction on,
		// while the four movement timers wait for a key press.
		oMoveBgTimer.Enabled = true;
		oMoveBgTimer.Interval = 10;
		oMoveBgTimer.Tick += new EventHandler(MoveBgTimer_Tick);
		
		// At a 5 ms interval and nPlayerSpeed 4, a held key moves the ship 4 pixels per tick.
		oLeftMoveTimer.Interval = 5;
		oLeftMoveTimer.Tick += new EventHandler(LeftMoveTimer_Tick);
		
		oRightMoveTimer.Interval = 5;
		oRightMoveTimer.Tick += new EventHandler(RightMoveTimer_Tick);
		
		oDownMoveTimer.Interval = 5;
		oDownMoveTimer.Tick += new EventHandler(DownMoveTimer_Tick);
		
		oUpMoveTimer.Interval = 5;
		oUpMoveTimer.Tick += new EventHandler(UpMoveTimer_Tick);
		
		oMoveMunitionsTimer.Enabled = true;
		oMoveMunitionsTimer.Interval = 20;
		oMoveMunitionsTimer.Tick += new EventHandler(MoveMunitionsTimer_Tick);
		
		oMoveEnemiesTimer.Enabled = true;
		oMoveEnemiesTimer.Interval = 100;
		oMoveEnemiesTimer.Tick += new EventHandler(MoveEnemiesTimer_Tick);
		
		oEnemyMunitionTimer.Enabled = true;
		oEnemyMunitionTimer.Interval = 20;
		oEnemyMunitionTimer.Tick += new EventHandler(EnemyMunitionTimer_Tick);
		
		oPauseTimer.Enabled = true;
		oPauseTimer.Interval = 1000;
		oPauseTimer.Tick += new EventHandler(PauseTimer_Tick);
		
		oStartGameTimer.Enabled = false;
		oStartGameTimer.Interval = 1000;
		oStartGameTimer.Tick += new EventHandler(StartGameTimer_Tick);
		
		SuspendLayout();
		
		BackColor = System.Drawing.Color.Navy;
		ClientSize = new System.Drawing.Size(600, 500);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		Icon = (System.Drawing.Icon)oResources.GetObject("icon.ico");
		KeyDown += new System.Windows.Forms.KeyEventHandler(BasicForm_KeyDown);
		KeyUp += new System.Windows.Forms.KeyEventHandler(BasicForm_KeyUp);
		Load += new EventHandler(BasicForm_Load);
		Location = new System.Drawing.Point(100, 100);
		// Equal minimum, maximum and client size, plus a fixed dialog border, keep the play field
		// from being resized, so the edge checks that use Width and Height stay valid.
		MaximumSize = new System.Drawing.Size(600, 500);
		MinimumSize = new System.Drawing.Size(600, 500);
		Name = "BasicForm";
		SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Space Shooter";
		
		//LblPause
		oLblPause.AutoSize = false;
		oLblPause.BackColor = System.Drawing.Color.Transparent;
		oLblPause.BorderStyle = System.Windows.Forms.BorderStyle.None;
		oLblPause.Font = new System.Drawing.Font("FFF Forward", 21.75F, System.Drawing.FontStyle.Regular);
		oLblPause.ForeColor = System.Drawing.Color.FromArgb(255,255,255);
		oLblPause.Location = new System.Drawing.Point(0, 216);
		oLblPause.Name = "LblPause";
		oLblPause.Size = new System.Drawing.Size(600, 48);
		oLblPause.TabIndex = 2;
		oLblPause.Text = "PAUSE";
		oLblPause.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// Hidden until the pause blink or the restart countdown shows it; the countdown also
		// reuses this label for its digits.
		oLblPause.Visible = false;
		Controls.Add(oLblPause);	
		
		//LblScore
		oLblScore.AutoSize = true;
		oLblScore.BackColor = System.Drawing.Color.Transparent;
		oLblScore.BorderStyle = System.Windows.Forms.BorderStyle.None;
		oLblScore.Font = new System.Drawing.Font("FFF Forward", 12F, System.Drawing.FontStyle.Regular);
		oLblScore.ForeColor = System.Drawing.Color.FromArgb(255,255,255);
		oLblScore.Location = new System.Drawing.Point(4, 2);
		oLblScore.Name = "LblScore";
		oLblScore.Size = new System.Drawing.Size(92, 33);
		oLblScore.TabIndex = 1;
		oLblScore.Text = "Score: 0";
		Controls.Add(oLblScore);
		
		//Player
		oPlayer.BackColor = System.Drawing.Color.Transparent;
		oPlayer.Image = (System.Drawing.Bitmap)oResources.GetObject("player.png");
		// Starts with its centre near the horizontal middle: 275 plus half of 50 gives 300 of 600.
		oPlayer.Location = new System.Drawing.Point(275, 416);
		oPlayer.Name = "Player";
		oPlayer.Size = new System.Drawing.Size(50, 50);
		oPlayer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		Controls.Add(oPlayer);
		
		ResumeLayout();
	}
	
	public void BasicForm_Load(System.Object sender, System.EventArgs e) {
		StartGame();
	}
	
	/// <summary>
	/// Inicial las variables y el primer Match de la partida
	/// </summary>
	private void StartGame() {
		
		bGameOver = false;
		bPaused = false;
		
		// Resets every value that a previous round changed, so a restart after GameOver begins at
		// the same speeds and a score of zero.
		nStartingAt = 5;
		nBackgroundSpeed = 4;
		nMunitionSpeed = 10;
		nPlayerSpeed = 4;
		
		nEnemySpeed = 4;
		nEnemiesMunitionSpeed = 4;
		nScore = 0;
		
		oLblPause.Visible = false;
		oLblScore.Text = string.Format("Score: {0}", nScore);
		
		// The player must be placed before the shots below, because their starting points are
		// taken from this location.
		oPlayer.Location = new System.Drawing.Point(275, 416);
		oPlayer.Visible = true;
		
		// The arrays are created once, so in later rounds the null checks below reuse the
		// existing star and shot boxes.
		oStars = oStars ?? new PictureBox[15];
		oMunitions = oMunitions ?? new PictureBox[3];
		oRandom = new Random();
		
		// New player objects are created each round, with the laser quiet at volume 5 and the
		// explosion at 30.
		oShootMedia = new WMPLib.WindowsMediaPlayerClass();
		oShootMedia.URL = cShoot;
		oShootMedia.settings.volume = 5;
		
		oExplosionMedia = new WMPLib.WindowsMediaPlayerClass();
		oExplosionMedia.URL = cExplosion;
		oExplosionMedia.settings.volume = 30;
		
		oEnemies = new PictureBox[10];
		ResourceManager oResources = new ResourceManager("Imagenes", Assembly.GetExecutingAssembly());
		System.Drawing.Bitmap oE1 = (System.Drawing.Bitmap)oResources.GetObject("E1.png");
		System.Drawing.Bitmap oE2 = (System.Drawing.Bitmap)oResources.GetObject("E2.png");
		System.Drawing.Bitmap oE3 = (System.Drawing.Bitmap)oResources.GetObject("E3.png");
		System.Drawing.Bitmap oBoss1 = (System.Drawing.Bitmap)oResources.GetObject("Boss1.png");
		System.Drawing.Bitmap oBoss2 = (System.Drawing.Bitmap)oResources.GetObject("Boss2.png");
		
		for (int i = 1 ; i <= 10 ; i++) {
			oEnemies[i-1] = new PictureBox();
			PictureBox oPic = oEnemies[i-1];
			oPic.Size = new System.Drawing.Size(40, 40);
			oPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			oPic.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Enemies line up at x = 50, 100 ... 500, just above the top edge, and stay hidden
			// until the first MoveEnemies tick shows them.
			oPic.Location = new System.Drawing.Point(i * 50, -50);
			oPic.Visible = false;
			Controls.Add(oEnemies[i-1]);
		}
		// The two ends of the row get the boss images and the rest a fixed mix of the three enemy
		// images.
		oEnemies[0].Image = oBoss1;
		oEnemies[1].Image = oE2;
		oEnemies[2].Image = oE3;
		oEnemies[3].Image = oE3;
		oEnemies[4].Image = oE1;
		oEnemies[5].Image = oE3;
		oEnemies[6].Image = oE2;
		oEnemies[7].Image = oE3;
		oEnemies[8].Image = oE2;
		oEnemies[9].Image = oBoss2;

		for (int i = 1 ; i <= oMunitions.Length ; i++) {	
			if (oMunitions[i-1] == null) {
				oMunitions[i-1] = new PictureBox();
			}
			
			oMunitions[i-1].Image = (System.Drawing.Bitmap)oResources.GetObject("munition.png");
			oMunitions[i-1].Size = new System.Drawing.Size(8, 8);
			oMunitions[i-1].SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			oMunitions[i-1].BorderStyle = System.Windows.Forms.BorderStyle.None;
			oMunitions[i-1].Visible = true;
			// Shots start stacked above the ship; with the player at Y 416 they sit at 386, 356
			// and 326, so they reach the top on different ticks.
			oMunitions[i-1].Location = new System.Drawing.Point(oPlayer.Location.X + 20, oPlayer.Location.Y - ( i * 30 ));
			Controls.Add(oMunitions[i-1]);
		}
		
		for (int i = 1 ; i <= oStars.Length ; i++) {
			if (oStars[i-1] == null) {
				oStars[i-1] = new PictureBox();					
			}
			PictureBox oThisBox = oStars[i-1];
			oThisBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Top is between -499 and -1, so each star starts above the window and drifts in at a
			// different time.
			oThisBox.Top = -oRandom.Next(1, 500);		
			oThisBox.Left = oRandom.Next(10, this.Width - 10);
			// Odd positions get small wheat stars and even positions larger gray ones, which gives
			// two visual layers.
			if (i % 2 == 1) {
				oThisBox.Size = new System.Drawing.Size(2, 2);
				oThisBox.BackColor = System.Drawing.Color.Wheat;				
			} else {
				oThisBox.Size = new System.Drawing.Size(3, 3);
				oThisBox.BackColor = System.Drawing.Color.DarkGray;
			} 
			Controls.Add(oStars[i-1]);			
		}
			
		// This must follow the enemy loop, since each shot is placed relative to an enemy's
		// location.
		oEnemiesMunition = new PictureBox[10];

		for (int i = 1 ; i <= oEnemiesMunition.Length ; i++) {
			if (oEnemiesMunition[i-1] == null) {
				oEnemiesMunition[i-1] = new PictureBox();
			}
			PictureBox oEMun = oEnemiesMunition[i-1];
			oEMun.Size = new System.Drawing.Size(2, 25);
			oEMun.Visible = true;
			oEMun.BackColor = System.Drawing.Color.Yellow;
			// Next(1, 10) yields 1 to 9, so each shot starts 20 pixels above one of the enemies at
			// indexes 0 to 8.
			int nIndex = oRandom.Next(1, 10);
			oEMun.Location = new System.Drawing.Point(oEnemies[nIndex-1].Location.X, oEnemies[nIndex-1].Location.Y - 20);
			Controls.Add(oEnemiesMunition[i-1]);
		}		
	}
	
	/// <summary>
	/// Move el fondo de pantalla
	/// </summary>
	public void MoveBgTimer_Tick(System.Object sender, System.EventArgs e) {
		for (int i = 1 ; i <= 10 ; i++) {
			// With nBackgroundSpeed 4, Next(1, 4) gives a step of 1 to 3 pixels, so stars fall at
			// uneven speeds.
			oStars[i-1].Top += oRandom.Next(1, nBackgroundSpeed);		
			// A star that passes the bottom gets a new random column and height above the window.
			if (oStars[i-1].Top >= this.Height) {
				oStars[i-1].Left = oRandom.Next(10, this.Width - 10);
				oStars[i-1].Top = -oRandom.Next(1, 500);
			}
		}
	}
	
	/// <summary>
	/// Mueve la nave a la izquierda
	/// </summary>
	public void LeftMoveTimer_Tick(System.Object sender, System.EventArgs e) {
		// Each check tests the edge before the step, so the ship can pass the margin by up to one
		// step, e.g. Left 12 becomes 8 and then stops.
		if (oPlayer.Left > 10) {
			oPlayer.Left -= nPlayerSpeed;
		}
	}

	/// <summary>
	/// Mueve la nave a la derecha
	/// </summary>
	public void RightMoveTimer_Tick(System.Object sender, System.EventArgs e) {
		if (oPlayer.Right < this.Width - 15) {
			oPlayer.Left += nPlayerSpeed;
		}
	}

	/// <summary>
	/// Mueve la nave hacia abajo
	/// </summary>
	public void DownMoveTimer_Tick(System.Object sender, System.EventArgs e) {
		if (oPlayer.Bottom < this.Height - 35) {
			oPlayer.Top += nPlayerSpeed;
		}
	}
	
	/// <summary>
	/// Mueve la nave hacia arriba
	/// </summary>
	public void UpMoveTimer_Tick(System.Object sender, System.EventArgs e) {
		if (oPlayer.Top > 10) {
			oPlayer.Top -= nPlayerSpeed;
		}
	}
	
	/// <summary>
	/// Captura del evento keydown
	/// </summary>
	public void BasicForm_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
		// The four checks are independent, so two arrow keys held together run two timers and move
		// the ship diagonally.
		if (e.KeyCode == System.Windows.Forms.Keys.Left) {
			oLeftMoveTimer.Start();
		}
		if (e.KeyCode == System.Windows.Forms.Keys.Right) {
			oRightMoveTimer.Start();
		}
		if (e.KeyCode == System.Windows.Forms.Keys.Up) {
			oUpMoveTimer.Start();
		}
		if (e.KeyCode == System.Windows.Forms.Keys.Down) {
			oDownMoveTimer.Start();		
		}
	}
	
	/// <summary>
	/// Captura del evento KeyUp
	/// </summary>
	public void BasicForm_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
		// Movement timers are stopped on key release, also while paused.
		if (e.KeyCode == System.Windows.Forms.Keys.Left) {
			oLeftMoveTimer.Stop();
		}
		if (e.KeyCode == System.Windows.Forms.Keys.Right) {
			oRightMoveTimer.Stop();
		}
		if (e.KeyCode == System.Windows.Forms.Keys.Up) {
			oUpMoveTimer.Stop();
		}
		if (e.KeyCode == System.Windows.Forms.Keys.Down) {
			oDownMoveTimer.Stop();		
		}
		
		// Pause toggles on release rather than press, and it cannot change once the game is over.
		if (e.KeyCode == System.Windows.Forms.Keys.Space && !bGameOver) {
			bPaused = !bPaused;
		} 
	}
	
	/// <summary>
	/// Mueve las municiones del jugador y detecta la colision de estas
	/// </summary>
	public void MoveMunitionsTimer_Tick(System.Object sender, System.EventArgs e) {
		if (bPaused) {
		} else {
			if (!bGameOver) {
				// The shot sound is played on every 20 ms tick, and collision checking is driven
				// from this timer rather than from one of its own.
				oShootMedia.controls.play();
				CheckCollision();
				for (int i = 1; i <= oMunitions.Length; i++)	{
					// A shot keeps climbing by nMunitionSpeed while its top is above zero, and
					// once it reaches the top it is hidden and re-armed.
					if (oMunitions[i-1].Top > 0) {
						oMunitions[i-1].Visible = true;
						oMunitions[i-1].Top -= nMunitionSpeed;
					} else {
						oMunitions[i-1].Visible = false;
						// Centres the shot on the ship: with widths 50 and 8 it lands at Left +
						// (25 - 4), i.e. 21 pixels in; on the next tick Top > 0 makes it visible
						// and it climbs again.
						oMunitions[i-1].Left = oPlayer.Left + ((oPlayer.Width / 2) - (oMunitions[i-1].Width / 2));
						oMunitions[i-1].Top = oPlayer.Top;
					}
				}
			} else {
				// After game over, shots still in flight keep climbing, but none is re-armed, so
				// they stop at the top edge.
				for (int i = 1; i <= oMunitions.Length; i++)	{
					if (oMunitions[i-1].Top > 0) {
						oMunitions[i-1].Visible = true;
						oMunitions[i-1].Top -= nMunitionSpeed;
					} 
				}
			}
		}
	}
	
	/// <summary>
	/// Mueve los enemigos
	/// </summary>
	public void MoveEnemiesTimer_Tick(System.Object sender, System.EventArgs e) {
		if (bPaused) {
		} else {
			MoveEnemies();
		}
	}

	/// <summary>
	/// Funcion para mover los enemigos
	/// </summary>
	public void MoveEnemies() {
		for (int i = 1; i <= oEnemies.Length; i++)	{
			// Visibility is set on every tick, which reveals the enemies that StartGame created
			// hidden.
			oEnemies[i-1].Visible = true;
			oEnemies[i-1].Top += nEnemySpeed;
			// An enemy that falls past the bottom is moved back above the top in its own column,
			// e.g. index 3 returns to x = 200, y = -200.
			if (oEnemies[i-1].Top > this.Height) {
				nEnemyCounter++;
				// Every tenth enemy that escapes through the bottom raises nEnemySpeed by one
				// pixel per 100 ms tick, so the game speeds up over time.
				if (nEnemyCounter >= 10) {
					nEnemyCounter = 0;
					nEnemySpeed++;
				}
				oEnemies[i-1].Location = new System.Drawing.Point(i * 50, -200);			
			}
		}
	}

	/// <summary>
	/// Detecta la colision entre "Player - munitions - Enemies y enemies/enemies_munitions
	/// </summary>
	private void CheckCollision() {
		if (bPaused) {
		} else {
			for (int i = 1; i <= oEnemies.Length; i++) {
				for (int k = 1; k <= oMunitions.Length; k++) {
					// Each overlapping shot scores a point and sends the enemy back to y = -100 in
					// its column; the shot is not moved, so it keeps flying.
					if (oMunitions[k-1].Bounds.IntersectsWith(oEnemies[i-1].Bounds)) { 
						oExplosionMedia.controls.play();
						oEnemies[i-1].Location = new System.Drawing.Point(i * 50, -100);		
						nScore += 1;
						oLblScore.Text = string.Format("Score: {0}", nScore);
					}
				}
				// Touching any enemy or enemy shot hides the ship and ends the round; if several
				// overlap in one pass, GameOver runs once for each.
				if (oPlayer.Bounds.IntersectsWith(oEnemies[i-1].Bounds)) {
					oExplosionMedia.controls.play();
					oPlayer.Visible = false;
					GameOver();
				}
			}
			for (int i = 1; i <= oEnemiesMunition.Length; i++)	{
				if (oEnemiesMunition[i-1].Bounds.IntersectsWith(oPlayer.Bounds)) {
					oExplosionMedia.controls.play();
					oPlayer.Visible = false;
					GameOver();
				}
			}
		}
	}
	
	/// <summary>
	/// Se le indica al programa las acciones a realizar cuando la partida se termino
	/// </summary>
	private void GameOver() {
		bGameOver = true;
		// Only the background timer is stopped; enemies and enemy shots keep moving during the
		// countdown because their ticks check only bPaused.
		oMoveBgTimer.Stop();
		oStartGameTimer.Start();
	}
	
	/// <summary>
	/// Mueve las municiones de los enemigos
	/// </summary>
	public void EnemyMunitionTimer_Tick(System.Object sender, System.EventArgs e) {
		if (bPaused) {
		} else {
			for (int i = 1; i <= oEnemiesMunition.Length; i++) {
				// Enemy shots fall by nEnemiesMunitionSpeed until they pass the bottom, then they
				// are hidden and moved back above a random enemy from index 0 to 8.
				if (oEnemiesMunition[i-1].Top < this.Height) {
					oEnemiesMunition[i-1].Visible = true;
					oEnemiesMunition[i-1].Top += nEnemiesMunitionSpeed;
				} else {
					oEnemiesMunition[i-1].Visible = false;
					int nIndex = oRandom.Next(1, 10);
					oEnemiesMunition[i-1].Location = new System.Drawing.Point(oEnemies[nIndex-1].Location.X, oEnemies[nIndex-1].Location.Y - 20);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Timer encargado del efecto de padeo del texto en la pausa
	/// </summary>
	public void PauseTimer_Tick(System.Object sender, System.EventArgs e) {
		if (bPaused) {
			// Flipping visibility each second makes the label blink once per two seconds while
			// paused.
			oLblPause.Visible = !oLblPause.Visible;	
		}
	}
	
	/// <summary>
	/// Efecto para iniciar la partida nueva
	/// </summary>
	public void StartGameTimer_Tick(System.Object sender, System.EventArgs e) {
		// With nStartingAt at 5, the label shows 4, 3, 2, 1 and then 0, when the round is rebuilt.
		nStartingAt -= 1;
		oLblPause.Visible = true;
		oLblPause.Text = string.Format("{0}", nStartingAt);
		
		if (nStartingAt == 0) {
			oStartGameTimer.Stop();
			oStartGameTimer.Enabled = false;
			
			// Enemies and enemy shots are disposed and removed here because StartGame creates
			// fresh ones, while stars and player shots are kept and reused.
			for (int i = 1 ; i <= oEnemies.Length ; i++) {
				oEnemies[i-1].Dispose();
				this.Controls.Remove(oEnemies[i-1]);
				oEnemies[i-1] = null;
			}
			
			for (int i = 1 ; i <= oEnemiesMunition.Length ; i++) {
				oEnemiesMunition[i-1].Dispose();
				this.Controls.Remove(oEnemiesMunition[i-1]);
				oEnemiesMunition[i-1] = null;
			}
			
			// The background is restarted before StartGame, which resets nStartingAt to 5 and
			// hides the label.
			oMoveBgTimer.Start();
			StartGame();
		}
	}
}
