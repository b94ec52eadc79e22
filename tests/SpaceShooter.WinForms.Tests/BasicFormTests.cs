/*
 * Drives the Windows Forms game by calling its key and timer handlers directly, then reads its
 * private fields by name through reflection to check the outcome. Each test gets a form that is
 * shown in the constructor and disposed afterwards. Most round-ending tests overlap an enemy with
 * the ship and run one munition tick.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The Windows Forms game as Functions.Start builds it: a BasicForm whose Load starts the round.
/// Timers are not left to tick; their handlers are called directly, one tick at a time.
/// </summary>
public class BasicFormTests : IDisposable {
	/// <summary>
	/// xUnit builds a new instance for each fact, so each test starts from a freshly loaded round.
	/// </summary>
	readonly BasicForm form = new BasicForm();

	public BasicFormTests() {
		// Showing the form raises Load, which starts the round; no message loop runs, so the
		// timers never tick by themselves.
		form.Show();
	}

	public void Dispose() {
		form.Dispose();
	}

	/// <summary>
	/// A renamed or missing field makes GetField return null, and the GetValue call on it then
	/// throws.
	/// </summary>
	T Field<T>(string name) {
		return (T)typeof(BasicForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
	}

	void SetField(string name, object value) {
		typeof(BasicForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
	}

	PictureBox Player { get { return Field<PictureBox>("oPlayer"); } }
	PictureBox[] Enemies { get { return Field<PictureBox[]>("oEnemies"); } }
	PictureBox[] Shots { get { return Field<PictureBox[]>("oMunitions"); } }
	PictureBox[] EnemyShots { get { return Field<PictureBox[]>("oEnemiesMunition"); } }
	Label PauseLabel { get { return Field<Label>("oLblPause"); } }

	/// <summary>
	/// Passes the form itself as sender; down picks the KeyDown handler, otherwise KeyUp.
	/// </summary>
	void Key(Keys key, bool down) {
		if (down)
			form.BasicForm_KeyDown(form, new KeyEventArgs(key));
		else
			form.BasicForm_KeyUp(form, new KeyEventArgs(key));
	}

	[Fact]
	public void ArrowKeys_MoveTheShip_WhichStopsAtTheEdges() {
		Key(Keys.Left, true);
		Assert.True(Field<Timer>("oLeftMoveTimer").Enabled);
		form.LeftMoveTimer_Tick(form, EventArgs.Empty);
		Assert.Equal(271, Player.Left);
		for (int i = 0; i < 200; i++)
			form.LeftMoveTimer_Tick(form, EventArgs.Empty);
		// Two hundred ticks would carry the ship far past the border, so landing a few pixels
		// inside shows that the move is clamped.
		Assert.InRange(Player.Left, 6, 10);
		Key(Keys.Left, false);
		Assert.False(Field<Timer>("oLeftMoveTimer").Enabled);

		for (int i = 0; i < 200; i++) {
			form.RightMoveTimer_Tick(form, EventArgs.Empty);
			form.UpMoveTimer_Tick(form, EventArgs.Empty);
		}
		// Right and bottom limits are measured from the form's Width and Height, so their margins
		// differ from the left and top ones.
		Assert.InRange(Player.Right, form.Width - 15, form.Width - 11);
		Assert.InRange(Player.Top, 6, 10);
		for (int i = 0; i < 200; i++)
			form.DownMoveTimer_Tick(form, EventArgs.Empty);
		Assert.InRange(Player.Bottom, form.Height - 35, form.Height - 31);
	}

	[Fact]
	public void Shots_ClimbFromTheShip_AndReloadThereOnceTheyLeaveTheTop() {
		int start = Shots[0].Top;
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		Assert.Equal(start - 10, Shots[0].Top);

		while (Shots[0].Top > 0)
			form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		// One extra tick after the shot reaches the top reloads it at the ship: at its top, 21
		// pixels right of its left edge, and hidden.
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		Assert.Equal(Player.Top, Shots[0].Top);
		Assert.Equal(Player.Left + 21, Shots[0].Left);
		Assert.False(Shots[0].Visible);
	}

	[Fact]
	public void EnemiesFall_AndEveryTenThatPassSpeedThemUp() {
		form.MoveEnemies();
		// The restart test shows the speed is 4 in a new round, so one move lowers an enemy by 4.
		Assert.Equal(-46, Enemies[3].Top);

		// Enemy 0 only moves back above -46 when it is reset; the tick guard turns a hang into a
		// failure after 1000 moves.
		for (int tick = 0; Enemies[0].Top >= -46; tick++) {
			Assert.True(tick < 1000);
			form.MoveEnemies();
		}
		// All ten passed the bottom together: back at -200 above their columns, one faster.
		Assert.Equal(-200, Enemies[0].Top);
		// Columns are 50 pixels apart: enemy 0 at x 50 after a restart, enemy 1 at 100 here, and
		// enemy 4 at 250 after a hit.
		Assert.Equal(new Point(100, -200), Enemies[1].Location);
		// Ten passes raised the speed from 4 to 5 and set the pass counter back to zero.
		Assert.Equal(5, Field<int>("nEnemySpeed"));
		Assert.Equal(0, Field<int>("nEnemyCounter"));
	}

	[Fact]
	public void AShotThatMeetsAnEnemy_Scores_AndSendsTheEnemyBackToTheTop() {
		// Places enemy 4 10 pixels left of and 20 above the shot's corner, so the two overlap
		// before the tick.
		Enemies[4].Location = new Point(Shots[0].Left - 10, Shots[0].Top - 20);
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);

		Assert.Equal(1, Field<int>("nScore"));
		Assert.Equal("Score: 1", Field<Label>("oLblScore").Text);
		// A hit enemy returns to its own column at -100, and the round goes on.
		Assert.Equal(new Point(250, -100), Enemies[4].Location);
		Assert.False(Field<bool>("bGameOver"));
	}

	[Fact]
	public void AnEnemyOrAnEnemyShotMeetingTheShip_EndsTheRound() {
		Enemies[2].Location = Player.Location;
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		AssertRoundOver();

		// A second form checks the enemy-shot case from an untouched round; the using block
		// disposes it.
		using (var second = new BasicFormTests()) {
			second.EnemyShots[0].Location = new Point(second.Player.Left + 10, second.Player.Top + 10);
			second.form.MoveMunitionsTimer_Tick(second.form, EventArgs.Empty);
			second.AssertRoundOver();
		}
	}

	void AssertRoundOver() {
		Assert.True(Field<bool>("bGameOver"));
		Assert.False(Player.Visible);
		Assert.True(Field<Timer>("oStartGameTimer").Enabled);
		Assert.False(Field<Timer>("oMoveBgTimer").Enabled);
	}

	[Fact]
	public void TheCountdownAfterARoundEnds_StartsANewRound() {
		Enemies[2].Location = Player.Location;
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		// Score and speed are changed so that the restart can be seen to reset them to 0 and 4.
		SetField("nScore", 7);
		SetField("nEnemySpeed", 6);
		PictureBox oldEnemy = Enemies[0];
		int controls = form.Controls.Count;

		// Four ticks count 4, 3, 2, 1 on the pause label while the round stays over; the fifth
		// starts the new round.
		for (int shown = 4; shown >= 1; shown--) {
			form.StartGameTimer_Tick(form, EventArgs.Empty);
			Assert.Equal(shown.ToString(), PauseLabel.Text);
			Assert.True(Field<bool>("bGameOver"));
		}
		form.StartGameTimer_Tick(form, EventArgs.Empty);

		Assert.False(Field<bool>("bGameOver"));
		Assert.False(Field<Timer>("oStartGameTimer").Enabled);
		Assert.True(Field<Timer>("oMoveBgTimer").Enabled);
		Assert.Equal(0, Field<int>("nScore"));
		Assert.Equal(4, Field<int>("nEnemySpeed"));
		Assert.True(Player.Visible);
		Assert.Equal(new Point(275, 416), Player.Location);
		// Enemies are rebuilt as new picture boxes, and the old ones are disposed.
		Assert.True(oldEnemy.IsDisposed);
		Assert.Equal(new Point(50, -50), Enemies[0].Location);
		// The stars and shots of the last round are reused, not left behind.
		Assert.Equal(controls, form.Controls.Count);
	}

	[Fact]
	public void Space_PausesTheRound_WhilePauseBlinks_AndResumesIt() {
		Key(Keys.Left, true);
		// Space takes effect on key up, so only KeyUp is sent.
		Key(Keys.Space, false);
		Assert.True(Field<bool>("bPaused"));
		// An arrow key let go during the pause stops the ship.
		Key(Keys.Left, false);
		Assert.False(Field<Timer>("oLeftMoveTimer").Enabled);
		int enemyTop = Enemies[0].Top, shotTop = Shots[0].Top, enemyShotTop = EnemyShots[0].Top;
		// While paused, ticks of the enemy, shot and enemy-shot timers move nothing.
		form.MoveEnemiesTimer_Tick(form, EventArgs.Empty);
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		form.EnemyMunitionTimer_Tick(form, EventArgs.Empty);
		Assert.Equal(enemyTop, Enemies[0].Top);
		Assert.Equal(shotTop, Shots[0].Top);
		Assert.Equal(enemyShotTop, EnemyShots[0].Top);

		// Each pause tick flips the label's visibility, which makes it blink.
		form.PauseTimer_Tick(form, EventArgs.Empty);
		Assert.True(PauseLabel.Visible);
		form.PauseTimer_Tick(form, EventArgs.Empty);
		Assert.False(PauseLabel.Visible);

		Key(Keys.Space, false);
		Assert.False(Field<bool>("bPaused"));
		form.MoveEnemiesTimer_Tick(form, EventArgs.Empty);
		Assert.Equal(enemyTop + 4, Enemies[0].Top);
	}

	[Fact]
	public void Space_DoesNotPauseTheCountdownAfterARoundEnds() {
		// Ends the round first, so the Space below falls in the countdown.
		Enemies[2].Location = Player.Location;
		form.MoveMunitionsTimer_Tick(form, EventArgs.Empty);
		Key(Keys.Space, false);
		Assert.False(Field<bool>("bPaused"));
	}
}

/// <summary>
/// The program's own start: Functions.Start runs the form until it closes.
/// </summary>
public class FunctionsTests {
	[Fact]
	public void FunctionsStart_OpensTheGameWindow_AndReturnsZeroWhenItCloses() {
		// The Idle handler runs once the message loop is idle; it records the window's title and
		// ship image, removes itself so it runs only once, and closes the form so that Start
		// returns.
		string title = null;
		Image ship = null;
		EventHandler closeWhenIdle = null;
		closeWhenIdle = delegate {
			Application.Idle -= closeWhenIdle;
			Form open = Application.OpenForms[0];
			title = open.Text;
			ship = ((PictureBox)open.Controls.Find("Player", false)[0]).Image;
			open.Close();
		};
		Application.Idle += closeWhenIdle;

		Assert.Equal(0, Functions.Start(new string[0]));
		Assert.Equal("Space Shooter", title);
		Assert.NotNull(ship);
	}
}
