using UnityEngine;

/// <summary>
/// Plays the menu's clips through one AudioSource, muted while soundOnoff is 0.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;
	public AudioSource source;
	public AudioClip[] clips;

	void Awake()
	{
		Instance = this;
		SetAudioSourceStatus();
	}
	public void PlaySound(int clip)
	{
		source.PlayOneShot(clips[clip]);
	}
	public void SetAudioSourceStatus()
	{
		// A missing key counts as on, as in MenuManager.
		source.mute = PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 0;
	}
}
