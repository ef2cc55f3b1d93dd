using UnityEngine;

/// <summary>
/// Musica dei menu e di fine livello (risorse Audio/Music/NOME), se la musica è abilitata.
/// </summary>
public class MenuMusic : MonoBehaviour
{
	public static MenuMusic instance;
	string nextClip;

	void Awake()
	{
		instance = this;
	}

	// Suona una volta la clip indicata
	public void PlayClip(string clip)
	{
		PlayClips(clip, null);
	}

	// Suona la prima clip e poi, in loop, la seconda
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
