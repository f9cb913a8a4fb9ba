using UnityEngine;

/// <summary>
/// Plays the game's sounds through its audio source.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public static MusicManager instance = null;

    public AudioSource audioSource;
    public AudioClip buttonSoundPositive;

    void Awake()
    {
        instance = this;
    }

    public void PlayButtonSoundPositive()
    {
        audioSource.PlayOneShot(buttonSoundPositive);
    }
}
