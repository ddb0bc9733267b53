/*
 * Plays the quiz through the real scene with xUnit, building it with Program.BuildScene and
 * clicking buttons by name as the console host does, then reading the game's statics, label texts
 * and the captured console. Each test gets a new instance, whose constructor clears the prefs
 * file, captures the console and builds a fresh scene. Option helpers find the right answer by
 * matching label text against trueAnswer, and PutRightAt moves it by swapping texts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game hold static state, so the tests run one at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class QuizTests {
	/// <summary>
	/// Collects every Debug.Log line of the stubs (sounds, ad calls, opened addresses) for the Log
	/// checks.
	/// </summary>
	readonly StringWriter console = new StringWriter();
	string Log => console.ToString();
	/// <summary>
	/// Read anew on each use: a reload replaces UIManager.instance, so tests keep an old reference
	/// and check NotSame to see that the scene was rebuilt.
	/// </summary>
	static UIManager ui => UIManager.instance;
	static UILabel[] Options => new[] { ui.opt1, ui.opt2, ui.opt3, ui.opt4 };
	/// <summary>
	/// Index 0-3 of the first option whose text equals trueAnswer, or -1 if none does.
	/// </summary>
	static int Right => Array.FindIndex(Options, o => o.text == QuestionAndAnswersManager.instance.trueAnswer);
	static string Option(int index) => "option" + "ABCD"[index];
	static bool Shown(Component component) => component.gameObject.activeSelf;

	public QuizTests() {
		// Runs before Start so no high score or AdOnLoad from an earlier test reaches the new
		// scene.
		File.Delete(PlayerPrefs.file);
		Console.SetOut(console);
		Start();
	}

	static void Start() {
		Engine.Load(Program.BuildScene);
		Engine.Run(1);
	}

	static void Click(params string[] names) {
		foreach (string name in names) {
			Program.Click(name);
			// A second of frames after each click lets a 0.3 s tween finish and due coroutine
			// steps run before the next click.
			Engine.Run(1);
		}
	}

	static void AnswerRight() => Click(Option(Right), "yes", "continue");

	/// <summary>Puts the right answer at option position 0-3.</summary>
	static void PutRightAt(int position) {
		// Swaps two labels' texts and leaves trueAnswer alone: with Right = 1 and position 3, B
		// and D trade texts; with position equal to Right nothing changes.
		UILabel right = Options[Right], other = Options[position];
		(right.text, other.text) = (other.text, right.text);
	}

	/// <summary>Wins 5,000, then answers wrong and continues, running no frame after.</summary>
	static void LoseAfterFirstPrize() {
		// (Right + 1) % 4 always names a wrong option, so 3 gives 0; no frame follows the last
		// click, so callers can check what it left first.
		Click("play");
		AnswerRight();
		Click(Option((Right + 1) % 4), "yes");
		Program.Click("continue");
	}

	[Fact]
	public void StartKeepsScreenAwakeAndClearsAdOnLoad() {
		Screen.sleepTimeout = 0;
		PlayerPrefs.SetInt("AdOnLoad", 1);
		Start();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(0, PlayerPrefs.GetInt("AdOnLoad"));
	}

	[Fact]
	public void PlayShowsFirstQuestionOnLitFirstRung() {
		Click("play");
		Assert.False(Shown(HomeScreenUI.instance.homeSprite));
		Assert.Equal(1, QuestionAndAnswersManager.queNo);
		Assert.InRange(Right, 0, 3);
		Assert.Equal(new[] { 1f }.Concat(Enumerable.Repeat(0.3f, 14)), ui.priceMoneyArray.Select(l => l.color.a));
	}

	[Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
	public void RightAnswerWinsPrizeAndMovesOn(int position) {
		Click("play");
		PutRightAt(position);
		Click(Option(position));
		Assert.Contains("final answer", ui.requestString.text);
		Click("yes");
		Assert.Equal("Right answer ! You have won ₹ 5,000", ui.resultDesc.text);
		Click("continue");
		Assert.Equal(2, QuestionAndAnswersManager.queNo);
		Assert.True(Shown(ui.queAnsPanel));
		Assert.Equal(new[] { 0.3f, 1f }, ui.priceMoneyArray.Take(2).Select(l => l.color.a));
	}

	[Fact]
	public void LosingWithNewHighScoreSavesItAndRestartsOnceProfileCloses() {
		LoseAfterFirstPrize();
		Engine.Run(1);
		Assert.Equal("5,000", PlayerPrefs.GetString("highScore"));
		Assert.Equal(5000, PlayerPrefs.GetInt("highScoreInt"));
		Assert.Equal("₹ 5,000", ui.victoryPriceSprite.text);
		var before = ui;
		// HomeScreenUI.Update then sees restart with the panel hidden and calls LoadLevel, and
		// Engine rebuilds the scene at the frame's end.
		Program.Escape();
		Assert.NotSame(before, ui);
	}

	[Fact]
	public void LosingWithoutHigherScoreKeepsHighScoreAndReloadsHome() {
		PlayerPrefs.SetInt("highScoreInt", 5000);
		LoseAfterFirstPrize();
		Assert.Equal(1, PlayerPrefs.GetInt("AdOnLoad"));
		Assert.False(Shown(HomeScreenUI.instance.profilePanel));
		Engine.Run(1);
		Assert.Equal("", PlayerPrefs.GetString("highScore"));
		Assert.True(Shown(HomeScreenUI.instance.homeSprite));
	}

	[Fact]
	public void RightAnswerToQuestion15WinsTopPrize() {
		Click("play");
		for (int question = 1; question <= 15; question++) AnswerRight();
		Assert.Equal("₹ 7,00,00,000", ui.victoryPriceSprite.text);
		Assert.True(Shown(HomeScreenUI.instance.profilePanel));
	}

	[Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
	public void FiftyFiftyBlanksTwoWrongOptionsOnce(int position) {
		Click("play");
		PutRightAt(position);
		Click("life5050", "yes");
		Assert.Equal(QuestionAndAnswersManager.instance.trueAnswer, Options[position].text);
		var blanked = Options.Where(o => o.text == "").ToArray();
		Assert.Equal(2, blanked.Length);
		Assert.All(blanked, o => Assert.False(o.parent.GetComponent<Collider>().enabled));
		// The blanked option's Collider is off, so its click opens no dialog, and a second 50:50
		// opens none either.
		Click(Option(Array.IndexOf(Options, blanked[0])), "life5050");
		Assert.False(Shown(ui.surityPanel));
		AnswerRight();
		Assert.All(Options, o => Assert.True(o.parent.GetComponent<Collider>().enabled));
	}

	[Fact]
	public void AudiencePollShowsRightOptionsGroupOnce() {
		Click("play");
		PutRightAt(3);
		Click("lifeAud", "yes");
		Assert.True(Shown(ui.audiencePollPanel));
		Assert.Matches("^pollD[123]$", ui.audiencePollPanel.normalSprite);
		Click("lifeAud");
		Assert.False(Shown(ui.surityPanel));
	}

	[Fact]
	public void PhoneAFriendNamesRightOptionUntilNextQuestion() {
		Click("play");
		PutRightAt(2);
		Click("lifePhone", "yes");
		Assert.True(Shown(ui.connectingLable) && Shown(ui.phonePanel));
		Assert.False(Shown(ui.lifePhoneAnswer));
		// 35 frames of 0.1 s, enough for the call to end and name option C at position 2.
		Engine.Run(3.5f);
		Assert.False(Shown(ui.phonePanel));
		Assert.Equal("C", ui.lifePhoneAnswerLabel.text);
		AnswerRight();
		Assert.False(Shown(ui.lifePhoneAnswer) || Shown(ui.connectingLable));
		Assert.Equal("PhoneOff", ui.lifePhone.normalSprite);
		Start(); // answered within the call
		Click("play", "lifePhone", "yes");
		AnswerRight();
		// Four more seconds outlast the call that was still running when the answer went in.
		Engine.Run(4);
		Assert.False(Shown(ui.lifePhoneAnswer) || Shown(ui.phonePanel));
	}

	[Fact]
	public void ChangeQuestionLoadsFreshQuestionWithEveryOptionClickable() {
		Click("play", "life5050", "yes");
		string question = ui.questionString.text;
		Click("lifeChangeQue", "yes");
		Assert.NotEqual(question, ui.questionString.text);
		Assert.All(Options, o => Assert.True(o.text != "" && o.parent.GetComponent<Collider>().enabled));
	}

	[Fact]
	public void NoClosesDialogWithoutApplying() {
		Click("play", "life5050", "no");
		Assert.False(Shown(ui.surityPanel));
		Assert.All(Options, o => Assert.NotEqual("", o.text));
		Assert.Equal("5050", ui.life5050.normalSprite);
	}

	[Fact]
	public void LeavingFromEscapeOrHomeButtonReloadsHome() {
		Program.Escape();
		Assert.False(Shown(ui.surityPanel));
		Click("play");
		// Escape held through the press frame of the no click opens the leave dialog, which the
		// click then closes; after that frame GetKeyDown is false, as last equals held.
		Input.held = KeyCode.Escape;
		Click("no");
		Input.held = KeyCode.None;
		Assert.Contains("leave the game", ui.requestString.text);
		Assert.False(Shown(ui.surityPanel));
		Click("home");
		var before = ui;
		// No frame runs after yes, so AdOnLoad is read before the reload at the next frame.
		Program.Click("yes");
		Assert.Equal(1, PlayerPrefs.GetInt("AdOnLoad"));
		Engine.Run(1);
		Assert.NotSame(before, ui);
		Assert.True(Shown(HomeScreenUI.instance.homeSprite));
	}

	[Fact]
	public void EscapeClosesProfileAndShowsBanner() {
		Click("play");
		for (int question = 1; question <= 15; question++) AnswerRight();
		Program.Escape();
		Assert.False(Shown(HomeScreenUI.instance.profilePanel));
		Assert.Contains("Appodeal shows bottom banner\nBanner loaded\nBanner shown", Log);
	}

	[Fact]
	public void MoneyButtonTogglesLadderAndAnyClickClosesIt() {
		Click("play", "money");
		Assert.Equal(1f, ui.priceMoneyParent.transform.localScale.x);
		Click("money");
		Assert.Equal(0f, ui.priceMoneyParent.transform.localScale.x);
		// The press frame of the kids click closes the open ladder before the link runs.
		Click("money", "kids");
		Assert.Equal(0f, ui.priceMoneyParent.transform.localScale.x);
	}

	[Fact]
	public void LinksOpenTheirAddresses() {
		Click("kids", "filmy", "football");
		Assert.Contains("open http://apps.example/kids\nopen http://apps.example/filmy\nopen http://apps.example/soccer", Log);
	}

	[Fact]
	public void TwitterFiresItsTrigger() {
		Click("twitter");
		Assert.Contains("twitter animator trigger selectTwitter", Log);
	}

	[Fact]
	public void AdsListenerGetsPermissionCallbacksAtStart() {
		// The stub answers both permission requests with 0 during AppodealDemo.Start, within the
		// constructor's first second of frames.
		Assert.Contains("writeExternalStorageResponse 0\naccessCoarseLocationResponse 0", Log);
	}

	[Fact]
	public void ClicksDialogsAndLifelinesPlayTheirClips() {
		Click("play", "lifeAud", "yes");
		Assert.Contains("sound dialogueBox\nsound click", Log);
		Assert.Contains("sound lifeLine", Log);
	}
}
