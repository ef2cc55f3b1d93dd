using UnityEngine;

/// <summary>
/// Music of the menus and of the level's end (resources Audio/Music/NAME), if music is enabled.
/// </summary>
public class MenuMusic : MonoBehaviour
{
	public static MenuMusic instance;
	string nextClip;

	void Awake()
	{
		instance = this;
	}

	// Plays the given clip once
	public void PlayClip(string clip)
	{
		PlayClips(clip, null);
	}

	// Plays the first clip and then the second, looping
	public void PlayClips(string clip, string next)
	{
		nextClip = next;
		Play(clip, false);
	}

	public void Stop()
	{
		nextClip = null;
		audio.Stop();
	}

	void Play(string clip, bool loop)
	{
		audio.Stop();
		if (!Master.MusicEnabled) {
			return;
		}
		audio.clip = (AudioClip)Resources.Load("Audio/Music/" + clip);
		audio.loop = loop;
		audio.volume = Master.MusicVolume;
		audio.Play();
	}

	void Update()
	{
		if (nextClip != null && !audio.isPlaying) {
			Play(nextClip, true);
			nextClip = null;
		}
	}
}
