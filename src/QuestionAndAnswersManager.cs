using UnityEngine;
using System.Collections.Generic;
using AppodealAds.Unity.Api;

/// <summary>
/// Asks the questions of Resources/questions.txt, one a line: the question, options A-D and the
/// right one's number (1-4), split by '|'. queNo is the current question, 1-15.
/// </summary>
public class QuestionAndAnswersManager : MonoBehaviour {

	public static int queNo;
	public static QuestionAndAnswersManager instance;
	/// <summary>The ladder's prizes, question 1 first.</summary>
	public static readonly string[] priceMoneyLadder = {
		"5,000", "10,000", "20,000", "40,000", "80,000", "1,60,000", "3,20,000", "6,40,000",
		"12,50,000", "25,00,000", "50,00,000", "1,00,00,000", "3,00,00,000", "5,00,00,000", "7,00,00,000"
	};
	public long priceMoneyLong;
	public string trueAnswer;
	string[] questions;
	List<int> askedQuestions = new List<int>();

	void Awake()
	{
		instance = this;
		questions = Resources.Load<TextAsset>("questions").text.Trim().Split('\n');
	}

	void Start () {
		queNo = 1;
		loadTheGun();
	}

	/// <summary>Puts a question not yet asked in this scene on the labels.</summary>
	public void loadTheGun()
	{
		int index;
		do {
			index = Random.Range(0, questions.Length);
		} while (askedQuestions.Contains(index));
		askedQuestions.Add(index);

		string[] parts = questions[index].Split('|');
		UIManager.instance.questionString.text = parts[0];
		UIManager.instance.opt1.text = parts[1];
		UIManager.instance.opt2.text = parts[2];
		UIManager.instance.opt3.text = parts[3];
		UIManager.instance.opt4.text = parts[4];
		trueAnswer = parts[int.Parse(parts[5])];
		priceMoneyLong = long.Parse(priceMoneyLadder[queNo - 1].Replace(",", ""));
		UIManager.instance.priceMoneyAlphaSetup(queNo - 1);
	}

	public void reloadBanner()
	{
		Appodeal.show(Appodeal.BANNER_BOTTOM);
	}

	/// <summary>Option A-D (1-4) asks for the final answer, which onSurityYes judges.</summary>
	public void OnOptionClick(int option)
	{
		UIManager.requestNo = 10 + option;
		UIManager.instance.requestString.text = "Are you sure ? You want to lock option " + "ABCD"[option - 1] + " as your final answer ?";
		UIManager.instance.surityPanel.gameObject.SetActive(true);
		SoundManager.instance.OnDialogueBox();
	}
}
