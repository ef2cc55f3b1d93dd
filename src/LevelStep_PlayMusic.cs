using UnityEngine;

/// <summary>
/// Starts a music clip (an empty name stops the music) and completes at once.
/// </summary>
public class LevelStep_PlayMusic : LevelStep
{
    public string ClipName;

    public LevelStep_PlayMusic(string clip)
    {
        ClipName = clip;
    }

    public override void Update()
    {
        // Done here rather than in Init: a step ending inside Init would make SetStep show the
        // next step's message twice.
        if (string.IsNullOrEmpty(ClipName))
            MenuMusic.instance.Stop();
        else
            MenuMusic.instance.PlayClip(ClipName);
        Accomplished = true;
        Level.ActiveLevel.NextStep();
    }
}
