/*
 * Builds the fight's result machinery for each test: a GameManager with its win text, final and
 * continue screens, the two name lists and inactive Controls. Two PlayerHealth bars are wired back
 * to it. Tests set Health to 0, or place the legs for a foul, and count frames until the manager
 * shows the result. A knockout is credited under the key named by the fallen bar's OpponentID and
 * shown on that bar as wins.
 */
using UnityEngine;
using Xunit;

// The round's result: the health bars, the manager and the foul watcher, as the fight joins them.
public class ResultTests : SceneTest
{
	private readonly GameManager manager;
	private readonly PlayerHealth health1, health2;

	/// <summary>
	/// xUnit creates a new instance per test, so every test gets its own freshly built manager and
	/// bars.
	/// </summary>
	public ResultTests()
	{
		manager = Make("GameManager").AddComponent<GameManager>();
		manager.WinText = Make("WinText");
		manager.WinText.AddComponent<GUIText>();
		manager.WinText.SetActive(false);
		manager.Final = Make("Final");
		manager.Final.SetActive(false);
		manager.Continue = Make("Continue");
		manager.Pause = Make("Pause");
		manager.AndroidGUI = Make("AndroidGUI");
		manager.Players = new[] { "Игрок 1", "Игрок 2", "Ничья", "Фол" };
		manager.PlayersEng = new[] { "Player 1", "Player 2", "Draw", "Foul" };
		manager.Control1 = Make("Controls1").AddComponent<Controls>();
		manager.Control2 = Make("Controls2").AddComponent<Controls>();
		manager.Control1.gameObject.SetActive(false);
		manager.Control2.gameObject.SetActive(false);
		// health1 carries OpponentID 1 and health2 carries 0. A knockout of health1 counts in
		// Player1Deaths and names Player 2; a knockout of health2 does the reverse.
		manager.Health1 = health1 = Health(1);
		manager.Health2 = health2 = Health(0);
	}

	// A health bar 200 wide; its legs stand still (their Balance does not run).
	private PlayerHealth Health(int opponentId)
	{
		GameObject bar = Make("Bar");
		PlayerHealth health = bar.AddComponent<PlayerHealth>();
		health.GuiFiller = bar.AddComponent<GUITexture>();
		// Full health fills the 200 pixels, and 50 health gives 100.
		health.GuiFiller.pixelInset = new Rect { width = 200 };
		health.DeathsIndicator = bar.AddComponent<GUIText>();
		health.Manager = manager;
		health.OpponentID = opponentId;
		GameObject legs = Make("Legs");
		health.Legs = legs.AddComponent<Balance>();
		health.Legs.Visualizer = legs.AddComponent<BoneVisualizer>();
		health.Legs.Health = health;
		health.Legs.IsHolding = health.Legs.IsStanding = true;
		legs.SetActive(false);
		return health;
	}

	[Fact]
	public void KnockOutCountsTheOpponentsWinAndEndsTheRound()
	{
		Host.Frame();
		Assert.Equal("Wins: 0", health1.DeathsIndicator.text);
		health1.Health = 50;
		Host.Frame();
		Assert.Equal(100, health1.GuiFiller.pixelInset.width);
		health1.Health = 0;
		Host.Frame();
		Assert.Equal(0, health1.GuiFiller.pixelInset.width);
		Assert.False(health1.Legs.IsHolding);
		Assert.True(manager.Get);
		Assert.Equal(1, manager.Gets);
		// The knockout frame plus 49 more leave the result unset. The next frame records the win,
		// shows the text and disables the controls, the health bars and the in-game buttons.
		Host.Frame(49);
		Assert.False(manager.Set);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Player1Deaths"));
		Assert.Equal("Wins: 1", health1.DeathsIndicator.text);
		Assert.True(manager.WinText.activeInHierarchy);
		Assert.Equal("Player 2", manager.WinText.guiText.text);
		Assert.False(manager.Control1.enabled || manager.Control2.enabled || health1.enabled || health2.enabled);
		Assert.False(manager.Pause.activeInHierarchy || manager.AndroidGUI.activeInHierarchy);
		Assert.True(manager.Continue.activeInHierarchy);
		Assert.False(manager.Final.activeInHierarchy);
	}

	[Fact]
	public void FifthWinIsFinalAndShownInRussian()
	{
		PlayerPrefs.SetInt("Language", 1);
		// A stored 4 plus this knockout makes 5, which shows Final instead of Continue. Language
		// stored as the integer 1 selects the Russian names.
		PlayerPrefs.SetInt("Player0Deaths", 4);
		health2.Health = 0;
		Host.Frame(52);
		Assert.Equal("Побед: 5", health2.DeathsIndicator.text);
		Assert.Equal("Игрок 1", manager.WinText.guiText.text);
		Assert.False(manager.Continue.activeInHierarchy);
		Assert.True(manager.Final.activeInHierarchy);
	}

	[Fact]
	public void RussianChosenInTheMenuShowsTheRussianResult()
	{
		// The string form of the choice, as the menu stores it, also selects Russian.
		PlayerPrefs.SetString("Language", "Russian");
		health2.Health = 0;
		Host.Frame(52);
		Assert.Equal("Побед: 1", health2.DeathsIndicator.text);
		Assert.Equal("Игрок 1", manager.WinText.guiText.text);
	}

	[Fact]
	public void BothDownWithinHalfASecondIsADraw()
	{
		health1.Health = 0;
		// The second fighter falls ten frames after the first, inside the draw window, so neither
		// key is incremented.
		Host.Frame(10);
		health2.Health = 0;
		Host.Frame(60);
		Assert.Equal("Draw", manager.WinText.guiText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Player0Deaths") + PlayerPrefs.GetInt("Player1Deaths"));
	}

	private FoulWatcher Foul()
	{
		FoulWatcher foul = Make("FoulWatcher").AddComponent<FoulWatcher>();
		foul.Manager = manager;
		foul.Legs1 = health1.Legs;
		foul.Legs2 = health2.Legs;
		// Legs1 stays at the origin and Legs2 is placed 2.5 behind it on z, which the watcher
		// flags as a foul on its first frame.
		foul.Legs2.transform.position = new Vector3(0, 0, -2.5f);
		return foul;
	}

	[Fact]
	public void SecondFighterFarBehindTheFirstIsAFoul()
	{
		FoulWatcher foul = Foul();
		Host.Frame();
		Assert.True(foul.IsFoul);
		Assert.False(health1.enabled || health2.enabled);
		// Thirty frames after the foul, the manager names Foul.
		Host.Frame(30);
		Assert.Equal("Foul", manager.WinText.guiText.text);
	}

	[Fact]
	public void FighterDownDuringTheFoulCreditsTheOther()
	{
		Foul();
		Host.Frame();
		// A knockout during those thirty frames overrides the foul: the other fighter is credited
		// and named.
		health2.Health = 0;
		Host.Frame(30);
		Assert.Equal("Player 1", manager.WinText.guiText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Player0Deaths"));
		Assert.Equal("Wins: 1", health2.DeathsIndicator.text);
	}

	[Fact]
	public void BothDownDuringTheFoulIsADraw()
	{
		Foul();
		Host.Frame();
		// Both fighters falling in that window gives a draw.
		health1.Health = health2.Health = 0;
		Host.Frame(30);
		Assert.Equal("Draw", manager.WinText.guiText.text);
	}
}
