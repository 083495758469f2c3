using UnityEngine;

/// <summary>
/// Plays the button sounds; scripts reach the scene's one instance through Static.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController Static;

	public AudioSource ButtonClickSound, BackSound;

	void Awake()
	{
		Static = this;
	}

	public void PlayButtonClickSound()
	{
		ButtonClickSound.Play();
	}

	public void playBackSound()
	{
		BackSound.Play();
	}
}
