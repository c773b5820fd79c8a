// One short test a job of the game, driven through the example's scenes and commands, then the
// rules and branches that the jobs rest on. The engine's state is static, so the tests run one
// at a time, each from a freshly loaded scene and cleared PlayerPrefs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test begins with Open, then drives the game only through text commands given to Game.Run.
/// It checks the resulting scene objects, PlayerPrefs values and console text.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Collects whatever the game prints once Open redirects the console here. xUnit builds a new
	/// class instance for each test, so each test reads only its own output.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	void Open(string scene)
	{
		// Everything is reset before Game.Start so no pause, flag, preference or offline state
		// left by an earlier test reaches the new run.
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		// Several tests pause the game by setting this to 0, so each one starts unpaused.
		Time.timeScale = 1;
		// This field is static and would otherwise keep whatever value the previous test left.
		LineTool._flag = false;
		// Starts online; OfflineLevelPreparesNoVideo switches to NotReachable after Open but
		// before loading the level.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Game.Start();
		// Ads are set to none before the first scene loads; tests that need an ad mode switch it
		// themselves with another "ads" command.
		Run("ads none", "load " + scene);
	}

	static void Run(params string[] commands)
	{
		foreach (var command in commands) Game.Run(command);
	}

	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	/// <summary>
	/// Relies on GameObject's conversion to bool, so this is false when Find returns nothing.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name);
	static GameObject[] Lines => GameObject.FindGameObjectsWithTag("Line");
	/// <summary>
	/// The line-tool theory runs Assert.IsType on this value with other script types. That can only
	/// pass if those scripts are assignable to DrawingMouseLine1_200.
	/// </summary>
	static DrawingMouseLine1_200 Pen => Camera.main.GetComponent<DrawingMouseLine1_200>();

	[Fact]
	public void MenuOpensWithStartingStarsOnce()
	{
		Open("menu");
		Run("click btnPlay");
		// A first visit grants 100 stars and stores 1 under key "1", so level 1 counts as
		// unlocked.
		Assert.Equal(100, PlayerPrefs.GetInt("Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("1"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

		// Reloading the menu after changing Stars to 5 keeps 5, so the starting stars are granted
		// only once.
		PlayerPrefs.SetInt("Stars", 5);
		Run("load menu");
		Assert.Equal(5, PlayerPrefs.GetInt("Stars"));
	}

	[Fact]
	public void LevelButtonsShowTheirLock()
	{
		Open("menu");
		Run("click btnPlay");
		Assert.Equal("1", GameObject.Find("1").transform.GetChild(0).GetComponent<Text>().text);
		Assert.Equal(Color.red, Get<Image>("1").color);
		Assert.True(Get<Button>("1").enabled);
		// Level 2 has no stored key after a fresh start, so its button is navy (0, 0, 0.5) and
		// disabled.
		Assert.Equal(new Color(0, 0, 0.5f), Get<Image>("2").color);
		Assert.False(Get<Button>("2").enabled);
	}

	[Fact]
	public void ChoosingALevelLoadsItAfterTheCurtainAndALockedOneDoesNothing()
	{
		Open("menu");
		// Level 2 is locked, and waiting 1.2 s still leaves the menu loaded. That is longer than
		// the 1.1 s an unlocked level needs below.
		Run("click btnPlay", "click 2", "wait 1.2");
		Assert.Equal("menu", Application.loadedLevelName);

		Run("click 1");
		Assert.Contains("CurtainClosure", Get<Animation>("Curtain").ToString());
		// After 0.5 s the curtain is still running; by 1.1 s in total, level 1 has loaded.
		Run("wait 0.5");
		Assert.Equal("menu", Application.loadedLevelName);
		Run("wait 0.6");
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPagesStayWithinTheFirstAndLastPanel()
	{
		Open("menu");
		// Two left clicks from the first page must stay on LevelPanel1. Below, 41 right clicks
		// would overshoot panel 40 by two, so the panel index must stop at the last one.
		Run("click btnPlay", "click btnRight", "click btnLeft", "click btnLeft");
		Assert.True(Shown("LevelPanel1"));
		Assert.Single(Engine.objects.Where(g => g.activeInHierarchy && g.name.StartsWith("LevelPanel")));
		for (int i = 0; i < 41; i++) Run("click btnRight");
		Assert.True(Shown("LevelPanel40"));
		Assert.Single(Engine.objects.Where(g => g.activeInHierarchy && g.name.StartsWith("LevelPanel")));
	}

	[Theory]
	[InlineData(null, true)]
	[InlineData("btnShop", false)]
	[InlineData("btnPlay", false)]
	public void EscapeOpensTheExitPanelOnlyFromTheStartScreen(string opened, bool exits)
	{
		Open("menu");
		// A null row clicks nothing, so Escape is pressed on the start screen itself.
		if (opened != null) Run("click " + opened);
		Run("key Escape");
		Assert.Equal(exits, Shown("ExitPanel"));
	}

	[Theory]
	[InlineData("btnExit", "ExitPanel")]
	[InlineData("btnFeedback", "FeedbackPanel")]
	[InlineData("btnShop", "ShopPanel")]
	public void StartScreenButtonsSwapTheStartScreenForTheirPanel(string button, string panel)
	{
		Open("menu");
		Run("click " + button);
		Assert.True(Shown(panel));
		Assert.False(Shown("startScreen"));
	}

	[Fact]
	public void HelpButtonOpensTheHelpPage()
	{
		Open("menu");
		Run("click btnHelp");
		// The opened URL is only visible to the test as console text.
		Assert.Contains("Open URL: https://social.example/puzzle-help/", output.ToString());
	}

	[Fact]
	public void FeedbackSendsTheMailAndTheThanksThenReturns()
	{
		Open("menu");
		// MailServer.Mails keeps growing across tests, so only mails added after this count are
		// checked.
		int before = MailServer.Mails.Count;
		Run("click btnFeedback", "type youremail player@home.example", "type subject Hello", "type message Great puzzles", "click btnSend");
		// The status reads "Sending..." straight after the click; the mails are looked at only
		// after 3.1 s.
		Assert.Equal("Sending...", Get<Text>("txtError").text);
		Run("wait 3.1");
		var mails = MailServer.Mails.Skip(before).ToArray();
		// Two mails are expected: first the feedback, which carries the sender's address and
		// message, then one sent back to the sender.
		Assert.Equal(2, mails.Length);
		Assert.Equal("feedback@mail.example", mails[0].To.ToString());
		Assert.Contains("player@home.example", mails[0].TextBody);
		Assert.Contains("Great puzzles", mails[0].TextBody);
		Assert.Equal("player@home.example", mails[1].To.ToString());
		Assert.True(Shown("startScreen"));
		// Reopening the form shows empty fields while the status text still reads "Sent".
		Run("click btnFeedback");
		Assert.Equal("", Get<InputField>("youremail").text);
		Assert.Equal("Sent", Get<Text>("txtError").text);
	}

	[Theory]
	[InlineData("player@home.example", "", "* Fil all fields")]
	[InlineData("not an address", "Hi", "Sending...")]
	public void FeedbackWithAMissingFieldOrABadAddressSendsNothing(string address, string message, string shown)
	{
		Open("menu");
		int before = MailServer.Mails.Count;
		// An empty message row stops at the fill-all-fields text. A malformed address keeps
		// "Sending..." on screen, yet neither row sends any mail.
		Run("click btnFeedback", "type youremail " + address, "type message " + message, "click btnSend", "wait 3.1");
		Assert.Equal(shown, Get<Text>("txtError").text);
		Assert.Equal(before, MailServer.Mails.Count);
		Run("click btnBack");
		Assert.True(Shown("startScreen"));
		Run("click btnFeedback");
		Assert.Equal("", Get<InputField>("youremail").text);
	}

	[Fact]
	public void LevelOpensWithPencilVideoAndLayout()
	{
		Open("5");
		Assert.InRange(PlayerPrefs.GetInt("BallColor"), 0, 7);
		// Substring(12) drops the "VideoPlayer " prefix from the stub's ToString, leaving
		// "solutions/5.mp4 prepared playing".
		Assert.Equal("solutions/5.mp4 prepared playing", Get<VideoPlayer>("VideoPlayer_2").ToString().Substring(12));
		Assert.DoesNotContain(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.name == "Missing Prefab");
		Assert.Equal("Black", PlayerPrefs.GetString("cPencil"));
		Assert.True(Pen.enabled);
		Assert.Equal("Black", Pen.lineMaterial.name);
		Assert.Equal(GameObject.Find("emptyPos"), Pen.emptyPos);
		Assert.Equal("PeaGenerator(Clone)", GameObject.Find("PeaHolder").transform.GetChild(0).name);
		Assert.Null(Get<SpriteRenderer>("Peas").sprite);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.Equal(5.5f, Camera.main.orthographicSize);
		Assert.Equal("Level: 5", Get<Text>("txtLevelName").text);
		// The LineTool sits at x = 2 on level 5 but at x = 0 on level 134.
		Assert.Equal(2, GameObject.Find("LineTool").transform.position.x);

		Run("load 134");
		Assert.Equal(0, GameObject.Find("LineTool").transform.position.x);
	}

	[Fact]
	public void OfflineLevelPreparesNoVideo()
	{
		Open("menu");
		// Set after the menu opens but before the level loads, since the video is prepared when
		// the level loads.
		Application.internetReachability = NetworkReachability.NotReachable;
		Run("load 5");
		Assert.False(Get<VideoPlayer>("VideoPlayer_2").isPrepared);
	}

	[Fact]
	public void BallTakesTheColourOfItsIndex()
	{
		Open("5");
		// Stored index 3 is expected to give a yellow ball.
		Run("pref BallColor 3");
		Assert.Equal(Color.yellow, Get<SpriteRenderer>("Ball").color);
	}

	[Fact]
	public void ChoosingAPencilSetsTheMaterialAndPauses()
	{
		Open("5");
		// Snapping to page 3 and selecting gives Purple. The choice is stored, the pencil panel
		// closes, Peas appear and the game is paused with timeScale 0.
		Run("page 3", "click btnSelectPencil");
		Assert.Equal("Purple", PlayerPrefs.GetString("cPencil"));
		Assert.Equal("Purple", Pen.lineMaterial.name);
		Assert.False(Shown("PencilPanel"));
		Assert.True(Shown("Peas"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AnUnknownPencilFallsBackToBlack()
	{
		Open("5");
		PlayerPrefs.SetString("cPencil", "Mauve");
		// With page 12 selected and an unmatched stored name, the pen is expected to use Black.
		Run("page 12", "click btnSelectPencil");
		Assert.Equal("Black", Pen.lineMaterial.name);
	}

	[Fact]
	public void DrawingMakesALineWithErasablePieces()
	{
		Open("5");
		// Three screen points 100 px apart become points relative to the first. (400,300) maps to
		// (0,0), and each 100 px step adds 1.83 world units. The line gets one child piece per
		// point.
		Run("draw 400,300 500,300 500,400");
		var line = Assert.Single(Lines);
		Assert.Equal(GameObject.Find("emptyPos").transform, line.transform.parent);
		Assert.Equal("LineRenderer Black [(0, 0, 0) (1.83, 0, 0) (1.83, 1.83, 0)]", line.GetComponent<LineRenderer>().ToString());
		Assert.NotNull(line.GetComponent<Rigidbody2D>());
		Assert.Equal(3, line.transform.childCount);
		var piece = line.transform.GetChild(2).gameObject;
		Assert.Equal("removal", piece.tag);
		Assert.NotNull(piece.GetComponent<LineRemoval>());
		Assert.NotNull(piece.GetComponent<CircleCollider2D>());

		Run("click Ball");
		// After the ball is clicked, a second object tagged Line exists and it has no pieces.
		Assert.Equal(0, Lines[1].transform.childCount);
	}

	[Theory]
	[InlineData(150, typeof(DrawingMouseLine1_200))]
	[InlineData(215, typeof(DrawingMouseLineBlack))]
	[InlineData(216, typeof(DrawingMouseLine))]
	[InlineData(250, typeof(DrawingMouseLine))]
	[InlineData(350, typeof(DrawingMouseLine300Onwards))]
	public void LineToolEnablesTheLevelsScriptAndStopsErasing(int level, Type script)
	{
		Open(level.ToString());
		// The pen is disabled first, so the click is what must enable it again.
		Pen.enabled = false;
		Run("click LineTool");
		Assert.True(Pen.enabled);
		// Thresholds: level 150 uses DrawingMouseLine1_200 and 215 uses DrawingMouseLineBlack.
		// Levels 216 and 250 use DrawingMouseLine, and 350 uses DrawingMouseLine300Onwards.
		Assert.IsType(script, Pen);
		Assert.True(Get<SpriteRenderer>("line_Selection").enabled);
		Assert.False(Get<SpriteRenderer>("remove_Selection").enabled);
		Run("draw 400,300 450,300");
		// Pieces drawn after the LineTool click carry no LineRemoval, so they cannot be erased.
		Assert.Null(GameObject.Find("LinePiece").GetComponent<LineRemoval>());
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(0, 1)]
	public void TappingAPieceErasesTheLineUnlessPaused(float timeScale, int left)
	{
		Open("5");
		Run("draw 400,300 500,300");
		Time.timeScale = timeScale;
		Run("click LinePiece 2");
		// Running at timeScale 1, tapping piece 2 leaves no line with pieces. While paused, the
		// line stays.
		Assert.Equal(left, Lines.Count(l => l.transform.childCount > 0));
	}

	[Fact]
	public void UndoRemovesEmptyAndLastLinesThenTheLastTwo()
	{
		Open("5");
		Run("draw 100,100 150,100", "draw 200,200 250,200", "click btnUndo");
		// Straight after undo both lines still exist; after 0.2 s only one remains and the undo
		// button sits at (-1, 0, 0).
		Assert.Equal(2, Lines.Length);
		Run("wait 0.2");
		Assert.Single(Lines);
		Assert.Equal(new Vector3(-1, 0, 0), GameObject.Find("btnUndo").transform.localPosition);
	}

	[Fact]
	public void NextLevelLoadsTheFollowingNumber()
	{
		Open("5");
		Run("click btnNextLevel");
		Assert.Equal("6", Application.loadedLevelName);
	}

	[Fact]
	public void StarsSkipALevelUntilTheyRunOut()
	{
		Open("5");
		Assert.Equal("Stars: 100", Get<Text>("txtStars").text);
		Time.timeScale = 0;
		Run("click btnAdPlus");
		// Skipping costs 10 stars (100 to 90), stores 1 under key "6", unpauses and loads level 6.
		Assert.Equal(90, PlayerPrefs.GetInt("Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("6"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("6", Application.loadedLevelName);

		// With 9 stars, below the 10 a skip costs, nothing is spent, the level stays and the error
		// text becomes fully opaque.
		Run("pref Stars 9", "click btnAdPlus");
		Assert.Equal(9, PlayerPrefs.GetInt("Stars"));
		Assert.Equal("6", Application.loadedLevelName);
		Assert.Equal(1, Get<Text>("txtError1").color.a);
		Run("click btnBack");
		Assert.Equal(0, Get<Text>("txtError1").color.a);
		Assert.Equal(0, Get<CanvasGroup>("videoAdPanel").alpha);
	}

	[Theory]
	[InlineData("unity", "Unity ad shows: rewardedVideo", 1)]
	[InlineData("admob", "AdMob rewarded video shows: admob-rewarded", 1)]
	[InlineData("none", "", 1)]
	public void EachSolutionPathOpensTheVideo(string ad, string shown, int opened)
	{
		Open("5");
		Run("ads " + ad, "click btnShowSolutions");
		// For the "none" row the shown text is empty, and Contains("") always holds, so that row
		// checks only the remaining assertions.
		Assert.Contains(shown, output.ToString());
		// Counts console lines that read exactly "ABC" once trimmed; each ad path must print one.
		Assert.Equal(opened, output.ToString().Split('\n').Count(l => l.Trim() == "ABC"));
		Assert.Equal(Vector3.one, GameObject.Find("ShowSolutionPanel").transform.localScale);
		Assert.True(Get<VideoPlayer>("VideoPlayer_2").isPlaying);
		Assert.False(Get<CanvasGroup>("videoAdPanel").interactable);
	}

	[Fact]
	public void ASkippedUnityAdOpensNoSolution()
	{
		Open("5");
		Run("ads unity skipped", "click btnShowSolutions");
		// A skipped ad leaves the solution panel at scale zero and the ad panel still
		// interactable.
		Assert.Equal(Vector3.zero, GameObject.Find("ShowSolutionPanel").transform.localScale);
		Assert.True(Get<CanvasGroup>("videoAdPanel").interactable);
	}

	[Fact]
	public void BackCanvasHidesTheAdPanel()
	{
		Open("5");
		Run("click btnBackCanvas");
		Assert.Equal(0, Get<CanvasGroup>("videoAdPanel").alpha);
	}

	[Fact]
	public void BannerShowsExceptOnListedLevelsCompletionOrRemovedAds()
	{
		Open("8");
		// With ShowAds at 2, loading level 7 prints no banner message.
		Run("pref ShowAds 2", "load 7");
		Assert.DoesNotContain("appears", output.ToString());
		Run("pref ShowAds 0");
		// Setting ShowAds to 0 shows the banner on level 7 without a reload. The banner line
		// follows output ending in "7".
		Assert.EndsWith("7\nAdMob banner admob-banner appears\n", output.ToString());
		// Scaling the completion panel to one and waiting 0.1 s is enough for the banner to go.
		GameObject.Find("LevelCompletePanel").transform.localScale = Vector3.one;
		Run("wait 0.1");
		Assert.EndsWith("AdMob banner admob-banner goes\n", output.ToString());
	}

	[Fact]
	public void PortalsMoveBigBallsOnlyAndPlaySoundWhenOn()
	{
		Open("5");
		Run("enter Portal1 Pea");
		// The Pea is expected at (-3, -1, 0) after entering Portal1, while the Ball below is sent
		// to (3, 2, 0).
		Assert.Equal(new Vector3(-3, -1, 0), GameObject.Find("Pea").transform.position);
		Run("pref SoundBoolean 1", "enter Portal1 Ball");
		Assert.Equal(new Vector3(3, 2, 0), GameObject.Find("Ball").transform.position);
		Assert.Contains("playing", Get<Animation>("Portal1").ToString());
		Assert.Contains("playing", Get<Animation>("Portal2").ToString());
		// As asserted, with SoundBoolean 1 Portal1's source stays silent, and with SoundBoolean 0
		// Portal2's source plays; both portal animations run.
		Assert.False(Get<AudioSource>("Portal1").isPlaying);
		Run("pref SoundBoolean 0", "enter Portal2 Ball");
		Assert.True(Get<AudioSource>("Portal2").isPlaying);
	}
}
