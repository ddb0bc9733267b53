// The start: a console host that builds the quiz scene as the engine would, wiring the scripts'
// public fields, and plays it by commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Creates a GameObject under the parent's transform, or at the root when parent is null, and
	/// adds one T; the stub's AddComponent runs Awake at once, so instance statics are set before
	/// the fields are wired.
	/// </summary>
	static T Add<T>(string name, Component parent = null) where T : Component, new() =>
		new GameObject(name, parent?.transform).AddComponent<T>();

	static T Hidden<T>(T component) where T : Component {
		component.gameObject.SetActive(false);
		return component;
	}

	static UILabel Label(string name, Component parent, string text = "") {
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// The sprite is only a name kept in normalSprite, which Print lists beside the button's name.
	/// </summary>
	static UIButton Button(string name, Component parent, Action onClick, string sprite = null) {
		var button = Add<UIButton>(name, parent);
		button.onClick = onClick;
		button.normalSprite = sprite;
		return button;
	}

	static UIButton Animated(UIButton button) {
		button.gameObject.AddComponent<Animator>();
		return button;
	}

	/// <summary>An option button: a sprite with a Collider, its label (A-D) as a child.</summary>
	static UILabel Option(int option, Component panel, Action onClick) {
		// Option 3 gives a sprite named optionC with a child label C; the Collider sits on the
		// sprite, so disabling it keeps UIButton.Click from reaching onClick.
		var sprite = Add<UISprite>("option" + "ABCD"[option - 1], panel);
		sprite.gameObject.AddComponent<Collider>();
		sprite.gameObject.AddComponent<UIButton>().onClick = onClick;
		return Label("ABCD"[option - 1].ToString(), sprite);
	}

	/// <summary>Builds the quiz scene at the home screen. A sprite is a name.</summary>
	public static void BuildScene() {
		// Every field the scripts read in Start is wired here, before Engine runs the first frame
		// and calls Start, which for QuestionAndAnswersManager already writes the question and
		// option labels through UIManager.instance.
		var ui = Add<UIManager>("UIManager");
		var questions = Add<QuestionAndAnswersManager>("QuestionAndAnswersManager");
		ui.questionAndAnswerManager = questions.gameObject;
		var home = Add<HomeScreenUI>("HomeScreenUI");
		Add<CheckForTrueOrFalse>("CheckForTrueOrFalse");
		Add<AppodealDemo>("AppodealDemo");
		var sound = Add<SoundManager>("SoundManager");
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.clickClip = new AudioClip { name = "click" };
		sound.dialogueBoxClip = new AudioClip { name = "dialogueBox" };
		sound.lifeLineClip = new AudioClip { name = "lifeLine" };

		ui.queAnsPanel = Add<UIPanel>("queAnsPanel");
		ui.questionString = Label("question", ui.queAnsPanel);
		ui.opt1 = Option(1, ui.queAnsPanel, () => questions.OnOptionClick(1));
		ui.opt2 = Option(2, ui.queAnsPanel, () => questions.OnOptionClick(2));
		ui.opt3 = Option(3, ui.queAnsPanel, () => questions.OnOptionClick(3));
		ui.opt4 = Option(4, ui.queAnsPanel, () => questions.OnOptionClick(4));

		ui.life5050 = Animated(Button("life5050", null, ui.lifeLine5050, "5050"));
		ui.lifeAud = Animated(Button("lifeAud", null, ui.lifeLineAudiencePoll, "AudiancePoll"));
		ui.lifePhone = Animated(Button("lifePhone", null, ui.lifeLinePhoneFriend, "Phone"));
		ui.lifeChangeQue = Animated(Button("lifeChangeQue", null, ui.lifeLineChangeQuestion, "QuestionReplace"));
		ui.lifePhoneAnswer = Hidden(Animated(Button("phoneAnswer", null, null)));
		ui.lifePhoneAnswerLabel = Label("phoneAnswerLabel", ui.lifePhoneAnswer);
		// Left enabled, a TweenScale would run from its zero from scale in the first frames and
		// shrink the button, which Print would then treat as not shown.
		ui.lifePhone.gameObject.AddComponent<TweenScale>().enabled = false;
		ui.lifePhoneAnswer.gameObject.AddComponent<TweenScale>().enabled = false;

		ui.audiencePollPanel = Hidden(Button("audiencePoll", null, null));
		// Twelve names, three per option: i / 3 picks the letter and i % 3 + 1 the number, so i =
		// 7 gives pollC2.
		ui.audiencePoll = Enumerable.Range(0, 12).Select(i => new Sprite { name = "poll" + "ABCD"[i / 3] + (i % 3 + 1) }).ToArray();
		ui.phonePanel = Hidden(Button("phonePanel", null, null));
		ui.phoneCalling = new Sprite { name = "calling" };
		ui.connectingLable = Hidden(Label("connecting", ui.phonePanel, "Connecting ..."));

		ui.descriptionSprite = Hidden(Add<UISprite>("result"));
		ui.resultDesc = Label("resultText", ui.descriptionSprite);
		Button("continue", ui.descriptionSprite, ui.resetAlphas);

		ui.surityPanel = Hidden(Add<UIPanel>("surityPanel"));
		ui.requestString = Label("request", ui.surityPanel);
		Button("yes", ui.surityPanel, ui.onSurityYes);
		Button("no", ui.surityPanel, ui.onSurityNo);

		// The ladder starts collapsed at its zero from scale, which hides its rungs from Print;
		// with a duration of 0.3 an opening tween ends after about three frames of 0.1 s.
		ui.priceMoneyParent = Add<TweenScale>("ladder");
		ui.priceMoneyParent.enabled = false;
		ui.priceMoneyParent.duration = 0.3f;
		ui.priceMoneyParent.transform.localScale = ui.priceMoneyParent.from;
		ui.priceMoneyArray = QuestionAndAnswersManager.priceMoneyLadder.Select((text, i) => Label("ladder" + (i + 1), ui.priceMoneyParent, text)).ToArray();
		Button("money", null, ui.OnMoneyButtonClick);

		home.profilePanel = Hidden(Add<UIPanel>("profile"));
		ui.victoryPriceSprite = Label("victory", home.profilePanel);
		home.homeSprite = Add<UISprite>("homeSprite");
		Label("playLabel", Button("play", home.homeSprite, home.OnPlay), "Play");

		Button("kids", null, ui.OnKBCKids);
		Button("filmy", null, ui.OnKBCFilmy);
		Button("football", null, ui.OnFootball);
		ui.twitter = Animated(Button("twitter", null, ui.twitterSelect));
		Button("facebook", null, ui.facebookSelect);
		Button("home", null, ui.OnHomeButtonGamePlay);
	}

	/// <summary>A press (a frame with the mouse down) and a release (the click).</summary>
	public static void Click(string name) {
		// The press frame comes first so scripts polling GetMouseButtonDown see it before the
		// click's action; a name that is missing, inactive or without a UIButton makes only that
		// frame.
		Input.mouseDown = true;
		Engine.Frame();
		Input.mouseDown = false;
		GameObject.Find(name)?.GetComponent<UIButton>()?.Click();
	}

	/// <summary>Holds Escape for one frame.</summary>
	public static void Escape() {
		// Input.last takes held at the frame's end, so GetKeyDown is true for this one frame only.
		Input.held = KeyCode.Escape;
		Engine.Frame();
		Input.held = KeyCode.None;
	}

	/// <summary>
	/// Walks up the parents: any inactive object or zero x scale on the way hides it, as with the
	/// collapsed ladder.
	/// </summary>
	static bool Shown(GameObject shown) {
		for (var t = shown.transform; t != null; t = t.parent)
			if (!t.gameObject.activeSelf || t.localScale.x == 0) return false;
		return true;
	}

	/// <summary>Prints each shown label that is not dimmed, and each shown button's sprite.</summary>
	static void Print() {
		foreach (var shown in Engine.objects.Where(Shown)) {
			var label = shown.GetComponent<UILabel>();
			// Empty labels and dimmed ones, such as ladder rungs below alpha 1, are left out.
			if (label != null && label.text != "" && label.color.a == 1) Console.WriteLine(shown.name + ": " + label.text);
			var sprite = shown.GetComponent<UIButton>()?.normalSprite;
			if (!string.IsNullOrEmpty(sprite)) Console.WriteLine(shown.name + " [" + sprite + "]");
		}
		Console.WriteLine();
	}

	public static void Main() {
		// Builds the scene; one second is ten frames of 0.1 s, the first of which runs every
		// Start.
		Engine.Load(BuildScene);
		Engine.Run(1);
		Print();
		for (string line; (line = Console.ReadLine()) != null; ) {
			// esc holds Escape, wait 3.5 runs 35 frames (invariant culture, so a dot is the
			// decimal point), and any other word clicks that name; each command ends with a second
			// of frames and a print.
			string[] words = line.Trim().Split(' ');
			if (words[0] == "esc") Escape();
			else if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else Click(words[0]);
			Engine.Run(1);
			Print();
		}
	}
}
