/*
 * Drives the quiz screen: lifeline buttons, a yes/no confirmation dialog, prize-ladder
 * highlighting, answer checking, moving to the next question and ad display. Buttons and the
 * Escape key never act directly; they store a code in the static requestNo and open surityPanel,
 * and onSurityYes then dispatches on that code. After an answer is judged, resetAlphas either
 * loads the next question or ends the game. A loss without a new high score, or leaving the game,
 * reloads the scene with the AdOnLoad preference set, which Start reads to maybe show an
 * interstitial.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;


[System.Serializable]
public enum State{ 
	general,
	gk,
	entertainment,
	sport,
	politics,
	history,
	science
};
public class UIManager : MonoBehaviour {

	public UILabel questionString;
	public UILabel opt1 ;
	public UILabel opt2 ;
	public UILabel opt3 ;
	public UILabel opt4 ;
	public UIButton life5050;
	public UIButton selectedLifeLine;
	public UIButton lifeAud;
	public UIButton lifePhone;
	public UIButton lifePhoneAnswer;
	public UILabel lifePhoneAnswerLabel;
	public UIButton lifeChangeQue;
	public  UIButton AudioOnTheSpot;
	public UIButton twitter;
	public UILabel resultDesc;
	/// <summary>
	/// Set in Awake, which runs before any Start in the scene, so other scripts can reach this
	/// object through it from their Start onward.
	/// </summary>
	public static UIManager instance;
	public UISprite priceMoney;
	public UISprite descriptionSprite;
	public UIPanel queAnsPanel;
	public int questionNumber;
	/// <summary>
	/// Needs at least 15 labels, because priceMoneyAlphaSetup indexes 0 to 14.
	/// </summary>
	public UILabel[] priceMoneyArray;
	public UILabel victoryPriceSprite;
	public UIPanel surityPanel;
	public UILabel requestString;
	/// <summary>
	/// Codes read by onSurityYes: 1 audience poll, 2 phone, 3 change question, 4 50:50, 11 to 14
	/// options A to D, and 15 leave the game.
	/// </summary>
	public static int requestNo;
	public TweenScale priceMoneyParent;
	public string requestText;

	public Sprite[] audiencePoll;
	public UIButton audiencePollPanel;
	public UIButton phonePanel;
	/// <summary>
	/// Set once the phone lifeline is confirmed. From then on, every correct answer makes
	/// resetAlphas hide the phone answer and reset the button.
	/// </summary>
	bool lifePhoneUsed;
	public Sprite phoneCalling;
	public UILabel connectingLable;
	/// <summary>
	/// These flags are set when a lifeline button is pressed, before the dialog is answered, and
	/// are static, so they outlive this object.
	/// </summary>
	public static bool isPhoneUsed;
	public static bool isAudUsed;
	public static bool is5050Used;
	public static bool isChangeQueUsed;

	public Camera cameraMain;
	public GameObject questionAndAnswerManager;


	// Use this for initialization
	void Start () {

		questionNumber = 0;
		// Keeps the screen on; the second assignment replaces the first.
		Screen.sleepTimeout = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The flag is cleared before the roll, so each reload gets at most one chance.
		// Random.Range(0,2) on ints returns 0 or 1, which gives a 50% chance of an interstitial.
		if (PlayerPrefs.GetInt ("AdOnLoad") == 1) {
			PlayerPrefs.SetInt ("AdOnLoad",0);
			if(Random.Range(0,2)== 0)
			{
				AppodealDemo.instance.showInterstitial ();
			}
		}

	}
	void Awake()
	{
		instance = this;
	}

	// Update is called once per frame
	void Update () {

		// This is skipped while the home sprite is visible.
		if (Input.GetKeyDown (KeyCode.Escape) && HomeScreenUI.instance.homeSprite.gameObject.activeSelf == false) {
			// Escape opens the same leave-game dialog as the home button, using code 15.
			requestNo = 15;
			requestString.text = "Are you sure ? you want to leave the game ?";
			surityPanel.gameObject.SetActive(true);
			SoundManager.instance.OnDialogueBox();

		}


		// GetKey is true on every frame the key is held, but the panel is hidden in the same
		// frame, so the banner reloads once per press.
		if (HomeScreenUI.instance.profilePanel.gameObject.activeSelf && Input.GetKey (KeyCode.Escape)) {

			questionAndAnswerManager.GetComponent<QuestionAndAnswersManager>().reloadBanner();

			HomeScreenUI.instance.profilePanel.gameObject.SetActive(false);
		}


		if (Input.GetMouseButtonDown (0)) {
			// Any click or touch plays the prize ladder tween in reverse, collapsing the ladder.
			priceMoneyParent.PlayReverse();
		}
	}

	public void OnKBCKids()
	{
		// These three handlers open external links.
		Application.OpenURL ("http://apps.example/kids");
	}


	public void OnKBCFilmy()
	{
		Application.OpenURL ("http://apps.example/filmy");
	}

	public void OnFootball()
	{
		Application.OpenURL ("http://apps.example/soccer");
	}

	public void OnHomeButtonGamePlay()
	{
		requestNo = 15;
		requestString.text = "Are you sure ? you want to leave the game ?";
		surityPanel.gameObject.SetActive(true);
		SoundManager.instance.OnDialogueBox();

	}
	public void lifeLine5050()
	{
		// Each lifeline button only plays its animation, sets its flag and code, and opens the
		// dialog; the lifeline itself runs in onSurityYes.
		life5050.GetComponent<Animator> ().SetTrigger ("select5050");
		is5050Used = true;

		requestNo = 4;
		requestString.text = "Are you sure ? You want to use your life-line 50:50 ?";
		surityPanel.gameObject.SetActive(true);
		SoundManager.instance.OnDialogueBox();

	}

	public void lifeLineAudiencePoll()
	{

		lifeAud.GetComponent<Animator> ().SetTrigger ("selectAud");
		isAudUsed = true;
		requestNo = 1;
		requestString.text = "Are you sure ? You want to use your life-line Audience  Opinion?";
		surityPanel.gameObject.SetActive(true);
		SoundManager.instance.OnDialogueBox();

	}
	public void lifeLinePhoneFriend()
	{
		lifePhone.GetComponent<Animator> ().SetTrigger ("selectPhone");
		isPhoneUsed = true;
		requestNo = 2;

		requestString.text = "Are you sure ? You want to use your life-line Phone-To -a-Friend ?";
		surityPanel.gameObject.SetActive(true);
		SoundManager.instance.OnDialogueBox();
	}
	public void lifeLineChangeQuestion()
	{
		lifeChangeQue.GetComponent<Animator> ().SetTrigger ("selectChangeQue");
		isChangeQueUsed = true;
		requestNo = 3;

		requestString.text = "Are you sure ? You want to use your life-line QuestionReplace ?";
		surityPanel.gameObject.SetActive(true);
		SoundManager.instance.OnDialogueBox();

	}

	public void facebookSelect()
	{

	}
	public void twitterSelect()
	{
		twitter.GetComponent<Animator> ().SetTrigger ("selectTwitter");
	}

	public void priceMoneyAlphaSetup(int currentQueNumber)
	{
		Color priceMoneyTemporaryColor;
		// Dims all 15 ladder labels to alpha 0.3, then restores full alpha on the current one. For
		// example, 3 leaves label 3 opaque and the other 14 faded. A value outside 0 to 14 throws.
		for (int i = 0; i < 15; i++) {
			priceMoneyTemporaryColor = priceMoneyArray [i].color;
			priceMoneyTemporaryColor.a = 0.3f;
			priceMoneyArray [i].color = priceMoneyTemporaryColor;
		}
		priceMoneyTemporaryColor = priceMoneyArray [currentQueNumber].color;
		priceMoneyTemporaryColor.a = 1f;
		priceMoneyArray [currentQueNumber].color = priceMoneyTemporaryColor;

	}




	public void resetAlphas()
	{
		// Runs after an answer has been judged, and branches on the result stored in
		// CheckForTrueOrFalse.
		SoundManager.instance.OnLifeLine();

		if (CheckForTrueOrFalse.instance.currAnswerRes) {


			// A correct answer at queNo 15 wins the top prize. The profile is updated and no
			// further question is loaded.
			if(QuestionAndAnswersManager.queNo == 15)
			{
				UIManager.instance.victoryPriceSprite.text = "₹ 7,00,00,000";
				CheckForTrueOrFalse.priceMoney = 70000000;
				CheckForTrueOrFalse.instance.moneyString = "7,00,00,000";
				CheckForTrueOrFalse.instance.setProfile();
			}
			else
			{

				if(lifePhoneUsed)
				{
					// StopAllCoroutines halts onSurePhoneAFriend if it is still in its 4-second
					// wait, so that call cannot show an answer over the next question. It also
					// stops any other coroutine running on this component.
					StopAllCoroutines();
					phonePanel.gameObject.SetActive(false);
					connectingLable.gameObject.SetActive(false);
					lifePhone.GetComponent<TweenScale>().enabled = false;
					
					lifePhoneAnswer.gameObject.SetActive(false);
					lifePhone.enabled = false;
					
					lifePhone.normalSprite = "PhoneOff";
					lifePhone.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				}

				// Only these exact prize values roll for an ad, each at 50%. For example, 160000
				// shows a skippable video half the time, while any other value shows nothing.
				if (QuestionAndAnswersManager.instance.priceMoneyLong == 40000) {
					if (Random.Range (0, 2) == 0) {
						AppodealDemo.instance.showInterstitial ();

					}
					
				}
				else if (QuestionAndAnswersManager.instance.priceMoneyLong == 160000) {
					if (Random.Range (0, 2) == 0) {
						AppodealDemo.instance.showSkippableVideo ();
					}
					
				}
				else if (QuestionAndAnswersManager.instance.priceMoneyLong == 640000) {
					if (Random.Range (0, 2) == 0) {
						AppodealDemo.instance.showInterstitialOrVideo ();
					}
					
				}

				else if (QuestionAndAnswersManager.instance.priceMoneyLong == 2500000) {
					if (Random.Range (0, 2) == 0) {
						AppodealDemo.instance.showInterstitial ();
					}
					
				}

				else if (QuestionAndAnswersManager.instance.priceMoneyLong == 10000000) {
					if (Random.Range (0, 2) == 0) {
						AppodealDemo.instance.showSkippableVideo ();
					}
					
				}
				else if (QuestionAndAnswersManager.instance.priceMoneyLong == 50000000) {
					if (Random.Range (0, 2) == 0) {
						AppodealDemo.instance.showInterstitial ();
					}
					
				}


				audiencePollPanel.gameObject.SetActive (false);
				descriptionSprite.gameObject.SetActive (false);
					queAnsPanel.gameObject.SetActive (true);
				// queNo is incremented before loadTheGun, so that call sees the new question
				// number.
				QuestionAndAnswersManager.queNo++;
	
				
				QuestionAndAnswersManager.instance.loadTheGun ();
				// Options blanked by 50:50 become clickable again, as after a change of question.
				opt1.parent.GetComponent<Collider>().enabled = true;
				opt2.parent.GetComponent<Collider>().enabled = true;
				opt3.parent.GetComponent<Collider>().enabled = true;
				opt4.parent.GetComponent<Collider>().enabled = true;
				// Restores the question panel to full opacity.
				queAnsPanel.alpha = 1f;
			
			}
			
		}
		else {
			
			// A loss that beats the stored high score saves it as both the display string and an
			// int, then flags the home screen to restart. This branch does not reload the scene.
			if (CheckForTrueOrFalse.priceMoney > PlayerPrefs.GetInt ("highScoreInt")) {

				PlayerPrefs.SetString ("highScore", CheckForTrueOrFalse.instance.moneyString);
				PlayerPrefs.SetInt ("highScoreInt", (int)CheckForTrueOrFalse.priceMoney) ;
				HomeScreenUI.instance.restart = true;
				CheckForTrueOrFalse.instance.setProfile ();


			} else {
				// Otherwise the scene reloads with AdOnLoad set, so the next Start may show an
				// interstitial.
				PlayerPrefs.SetInt ("AdOnLoad",1);
				Application.LoadLevel(Application.loadedLevel);


			}
		}
	}

	public void loadInterstitial()
	{

	}

	public void onSurityYes()
	{
		SoundManager.instance.OnClick();
		// Dispatches the pending code. The dialog is hidden afterwards for every code, including
		// unknown ones.
		switch (requestNo) {
		case 1:
			{
				onSureAudiencePoll();
				lifeAud.normalSprite = "AudiancePollOff";
				break;
			}
		case 2:
			{
				// The phone lifeline runs as a coroutine, so lifePhoneUsed is set while the call
				// is still waiting.
				StartCoroutine(onSurePhoneAFriend());
				lifePhoneUsed = true;
				break;
			}
		case 3:
			{
				onSureChangeQuestion();
				lifeChangeQue.normalSprite = "QuestionReplaceOff";
				break;
			}
		case 4:
			{
				onSureFiftyFifty();		
				life5050.normalSprite = "5050Off";
				break;
			}

		case 11:
				{

				// Cases 11 to 14 check the chosen label against trueAnswer by exact string
				// equality. A label blanked by 50:50 is empty and holds no answer text.
				if(opt1.text == QuestionAndAnswersManager.instance.trueAnswer)
				{
					CheckForTrueOrFalse.instance.trueAnswerEvent();
				}
				else
				{
					CheckForTrueOrFalse.instance.falseAnswerEvent();
				}
				
				break;

				}
		case 12:
				{
				if(opt2.text == QuestionAndAnswersManager.instance.trueAnswer)
				{
					CheckForTrueOrFalse.instance.trueAnswerEvent();
				}
				else
				{
					CheckForTrueOrFalse.instance.falseAnswerEvent();
				}
				
				break;
			}


		case 13:
		{
			
			if(opt3.text == QuestionAndAnswersManager.instance.trueAnswer)
			{
				CheckForTrueOrFalse.instance.trueAnswerEvent();
			}
			else
			{
				CheckForTrueOrFalse.instance.falseAnswerEvent();
			}
			
			break;
		}
		case 14:
		{
			
			if(opt4.text == QuestionAndAnswersManager.instance.trueAnswer)
			{
				CheckForTrueOrFalse.instance.trueAnswerEvent();
			}
			else
			{
				CheckForTrueOrFalse.instance.falseAnswerEvent();
			}
			
			break;
		}

		case 15:
			{
				// Leaving the game sets AdOnLoad before the reload, for Start to read.
				PlayerPrefs.SetInt ("AdOnLoad",1);

				Application.LoadLevel(Application.loadedLevel);

				break;
			}
		default:
			{
				
				break;
			}
		}
		surityPanel.gameObject.SetActive (false);

	}

	void onSureFiftyFifty()
	{

		
		// Checks options in the order C, A, D, B and blanks the first two wrong ones, with j
		// capping the count at two. If A is correct, C sets j to 1, A is skipped, D sets j to 2,
		// and B is kept. Blanked labels also stop later comparisons from matching them.
		life5050.enabled = false;
		int j = 0;
		if (opt3.text != QuestionAndAnswersManager.instance.trueAnswer) {
			if(j<2)
			{
				j++;
				opt3.parent.GetComponent<Collider>().enabled = false;
				opt3.text = string.Empty;
			}
		}
		
		
		if (opt1.text != QuestionAndAnswersManager.instance.trueAnswer) {
			if(j<2)
			{
				j++;
				opt1.parent.GetComponent<Collider>().enabled = false;
				opt1.text = string.Empty;
			}
		}
		
		if (opt4.text != QuestionAndAnswersManager.instance.trueAnswer) {
			if(j<2)
			{
				j++;
				opt4.parent.GetComponent<Collider>().enabled = false;
				opt4.text = string.Empty;
			}
		}
		if (opt2.text != QuestionAndAnswersManager.instance.trueAnswer) {
			if(j<2)
			{
				j++;
				opt2.parent.GetComponent<Collider>().enabled = false;
				opt2.text = string.Empty;
			}
		}
		SoundManager.instance.OnLifeLine();

	}
	void onSureAudiencePoll()
	{
		// Picks a poll image by which option matches trueAnswer: A uses 0 to 2, B 3 to 5, C 6 to 8
		// and D 9 to 11. The integer Random.Range excludes its maximum, so audiencePoll needs at
		// least 12 sprites. If several options match, the last one wins; if none match, the sprite
		// is unchanged.
		lifeAud.enabled = false;
		audiencePollPanel.gameObject.SetActive (true);
		audiencePollPanel.enabled = true;
		Debug.Log ("answer");
		if (opt1.text == QuestionAndAnswersManager.instance.trueAnswer) {
			audiencePollPanel.normalSprite = audiencePoll[Random.Range(0,3)].name;
			Debug.Log ("A answer");
			
			
		}
		if (opt2.text == QuestionAndAnswersManager.instance.trueAnswer) {
			audiencePollPanel.normalSprite = audiencePoll[Random.Range(3,6)].name;
			Debug.Log ("B answer");
			
		}
		if (opt3.text == QuestionAndAnswersManager.instance.trueAnswer) {
			audiencePollPanel.normalSprite = audiencePoll[Random.Range(6,9)].name;
			Debug.Log ("c answer");
			
			
			
		}

		if (opt4.text == QuestionAndAnswersManager.instance.trueAnswer) {
			audiencePollPanel.normalSprite = audiencePoll[Random.Range(9,12)].name;
			Debug.Log ("d answer");
			
		}
		SoundManager.instance.OnLifeLine();

	}
	
	IEnumerator onSurePhoneAFriend()
	{

		phonePanel.gameObject.SetActive (true);
		phonePanel.enabled = true;

		phonePanel.normalSprite = phoneCalling.name;
		connectingLable.gameObject.SetActive(true);
		// Shows the calling image for 4 seconds before revealing the answer letter.
		yield return new WaitForSeconds (4f);
		SoundManager.instance.OnLifeLine();

		phonePanel.gameObject.SetActive (false);
		
		lifePhoneAnswer.gameObject.SetActive (true);
		phonePanel.enabled = false;


		// The label keeps its previous text if no option matches.
		if (opt1.text == QuestionAndAnswersManager.instance.trueAnswer) {
			lifePhoneAnswerLabel.text = "A";			
		}
		
		if (opt2.text == QuestionAndAnswersManager.instance.trueAnswer) {
			lifePhoneAnswerLabel.text = "B";			
			
		}
		
		if (opt3.text == QuestionAndAnswersManager.instance.trueAnswer) {
			lifePhoneAnswerLabel.text = "C";			
			
		}
		
		if (opt4.text == QuestionAndAnswersManager.instance.trueAnswer) {
			lifePhoneAnswerLabel.text = "D";			
			
		}
		// Animators are turned off so the TweenScale components control the scale. resetAlphas
		// later stops the tween and sets the scale back to 1.
		lifePhone.GetComponent<Animator>().enabled = false;
		lifePhoneAnswer.GetComponent<Animator>().enabled = false;
		lifePhone.GetComponent<TweenScale>().enabled = true;
		lifePhoneAnswer.GetComponent<TweenScale>().enabled = true;
		lifePhone.enabled = false;
	}
	void onSureChangeQuestion()
	{
		SoundManager.instance.OnLifeLine();

		lifeChangeQue.enabled = false;
		
		// Loads a replacement question without changing queNo, then makes any options disabled by
		// 50:50 clickable again.
		QuestionAndAnswersManager.instance.loadTheGun ();


		opt1.parent.GetComponent<Collider>().enabled = true;
		opt2.parent.GetComponent<Collider>().enabled = true;
		opt3.parent.GetComponent<Collider>().enabled = true;
		opt4.parent.GetComponent<Collider>().enabled = true;

	}
	public void onSurityNo()
	{
		SoundManager.instance.OnClick();
		// Only closes the dialog. Flags and animation triggers set when the button was pressed
		// stay as they are.
		surityPanel.gameObject.SetActive (false);

	}

	public void OnMoneyButtonClick()
	{
		// An x scale of exactly 0 counts as collapsed and expands the ladder. Any other scale,
		// including one part-way through a tween, collapses it.
		if (priceMoneyParent.transform.localScale.x == 0) {
			priceMoneyParent.PlayForward ();	

		}
		else {
			priceMoneyParent.PlayReverse ();	
		}
	}

}
