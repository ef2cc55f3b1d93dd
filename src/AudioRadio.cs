/*
 * Plays spoken radio clips, loaded by name from Resources/Audio, on this object's AudioSource over
 * a separate background radio source. AddAudioMessage and AddAudioOkMessage start a clip, pause
 * the background source and enable the component. Update then waits for the clip to end. If a
 * SecondaryMessage is waiting it plays that clip; otherwise it disables itself and restarts the
 * background radio when Master and the local flag allow it. Stop and SetBackgroundRadio drive the
 * two sources directly.
 */
using System;
using UnityEngine;
using KGFUtils;

public class AudioRadio : MonoBehaviour 
{

    /// <summary>
    /// Plays under the spoken clips; it is paused when a clip starts and restarted by Update once
    /// nothing is left to say.
    /// </summary>
    public  AudioSource     BackgroundRadio;
    /// <summary>
    /// Holds at most one pending clip name, which Update clears as soon as that clip starts.
    /// </summary>
    [HideInInspector]
    public  string          SecondaryMessage = string.Empty;

    /// <summary>
    /// Set by SetBackgroundRadio and checked by Update before it restarts the background source.
    /// </summary>
    protected bool          backgroundRadioEnabled = true;

    void Awake ()
	{
        if (Master.AudioRadioEnabled)
        {
            audio.volume = 0.7f;
            // Starts the background clip at a random point within its length.
            BackgroundRadio.time = UnityEngine.Random.Range(0f, BackgroundRadio.clip.length);
        }
        else
        {
            // With radio disabled, clips still play and Update still runs, but at zero volume.
            audio.volume = 0f;
        }
	}
	
	void Update ()
	{
        // Update only acts between clips; once it disables the component it is not called until an
        // Add call enables it again.
        if (!audio.isPlaying)
        {
            if (string.IsNullOrEmpty(SecondaryMessage))
            {
                enabled = false;
                if (!Master.Paused && Master.AudioRadioEnabled && backgroundRadioEnabled)
                    BackgroundRadio.Play();
            }
            else
            {
                audio.clip = (AudioClip)Resources.Load(string.Format("Audio/{0}", SecondaryMessage));
                audio.Play();
                SecondaryMessage = string.Empty;
            }
        }
	}

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so the index is 0 to 3.
    /// </summary>
    private string[] OkMessages = new string[] { "ok1", "ok2", "ok3", "ok4" };
    public void AddAudioOkMessage()
    {
        if (Master.GameState != eGameState.PLAYING)
            return;
        string name = OkMessages[UnityEngine.Random.Range(0, OkMessages.Length)];
        // Acknowledgements are dropped rather than queued while a clip is speaking.
        if (!audio.isPlaying)
        {
            audio.clip = (AudioClip)Resources.Load(string.Format("Audio/{0}", name));
            audio.Play();
            enabled = true;
            if (BackgroundRadio.isPlaying)
                BackgroundRadio.Pause();
        }
    }

    public void AddAudioMessage(string message)
    {
        if (audio.isPlaying)
        {
            // A message arriving mid-clip replaces any earlier queued one rather than stacking.
            SecondaryMessage = message;
        }
        else
        {
            audio.clip = (AudioClip)Resources.Load(string.Format("Audio/{0}", message));
            audio.Play();
            enabled = true;
            if (BackgroundRadio.isPlaying)
                BackgroundRadio.Pause();
        }
    }

    public void Stop()
    {
        if (BackgroundRadio.isPlaying)
            BackgroundRadio.Stop();
        // The component is disabled only when a clip was actually playing.
        if (audio.isPlaying)
        {
            audio.Stop();
            enabled = false;
        }
    }

    public void SetBackgroundRadio(bool _backgroundRadioEnabled)
    {
        backgroundRadioEnabled = _backgroundRadioEnabled;
        if (backgroundRadioEnabled)
        {
            if (!BackgroundRadio.isPlaying)
                BackgroundRadio.Play();
        }
        else
        {
            if (BackgroundRadio.isPlaying)
                BackgroundRadio.Stop();
        }
    }

}
