using UnityEngine;

/// <summary>
/// The home screen over the quiz and the profile panel. After a new high score (restart) the scene
/// reloads once the profile panel has been closed.
/// </summary>
public class HomeScreenUI : MonoBehaviour {

	public UISprite homeSprite;
	public UIPanel profilePanel;
	public bool restart;
	public static HomeScreenUI instance;

	void Awake()
	{
		instance = this;
	}

	void Update () {
		if (restart && !profilePanel.gameObject.activeSelf) {
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public void OnPlay()
	{
		homeSprite.gameObject.SetActive(false);
	}
}
