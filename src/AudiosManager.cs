using UnityEngine;

/// <summary>
/// Plays the game's sounds by clip name. Scripts reach the scene's one manager through instance.
/// </summary>
public class AudiosManager : MonoBehaviour
{
    public static AudiosManager instance;
    public AudioSource source;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Plays the clip of that name once. An unknown name plays nothing.
    /// </summary>
    public void PlayingSound(string clipName)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == clipName)
            {
                source.PlayOneShot(clip);
                return;
            }
        }
    }
}
