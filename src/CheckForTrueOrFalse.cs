using UnityEngine;

/// <summary>
/// Shows the outcome of an answer in place of the question; its continue button runs
/// UIManager.resetAlphas. priceMoney and moneyString hold the amount won so far.
/// </summary>
public class CheckForTrueOrFalse : MonoBehaviour {

	public bool currAnswerRes;
	public static long priceMoney;
	public string moneyString;
	public static CheckForTrueOrFalse instance;

	void Awake()
	{
		instance = this;
		priceMoney = 0;
		moneyString = "0";
	}

	public void trueAnswerEvent()
	{
		priceMoney = QuestionAndAnswersManager.instance.priceMoneyLong;
		moneyString = QuestionAndAnswersManager.priceMoneyLadder[QuestionAndAnswersManager.queNo - 1];
		showResult(true, "Right answer ! You have won ₹ " + moneyString);
	}

	public void falseAnswerEvent()
	{
		showResult(false, "Wrong answer ! The right answer was " + QuestionAndAnswersManager.instance.trueAnswer + ". You take home ₹ " + moneyString);
	}

	void showResult(bool answerRes, string description)
	{
		currAnswerRes = answerRes;
		UIManager.instance.resultDesc.text = description;
		UIManager.instance.queAnsPanel.gameObject.SetActive(false);
		UIManager.instance.descriptionSprite.gameObject.SetActive(true);
	}

	public void setProfile()
	{
		HomeScreenUI.instance.profilePanel.gameObject.SetActive(true);
		UIManager.instance.victoryPriceSprite.text = "₹ " + moneyString;
	}
}
