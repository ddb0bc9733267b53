/*
 * Plays one of three clips as a one-shot through a single AudioSource, for clicks, dialog boxes
 * and lifelines; all four fields must be assigned before any call, as the host does when it builds
 * the scene.
 */
using UnityEngine;

/// <summary>
/// Plays the game's clips through one AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip clickClip;
	public AudioClip dialogueBoxClip;
	public AudioClip lifeLineClip;
	public static SoundManager instance;

	void Awake()
	{
		instance = this;
	}

	public void OnClick()
	{
		audioSource.PlayOneShot(clickClip);
	}

	public void OnDialogueBox()
	{
		audioSource.PlayOneShot(dialogueBoxClip);
	}

	public void OnLifeLine()
	{
		audioSource.PlayOneShot(lifeLineClip);
	}
}
