using UnityEngine;

/// <summary>
/// Plays the button click and the game's sound effects; Awake publishes itself as Instance.
/// </summary>
public class AudioControll : MonoBehaviour
{
    public static AudioControll Instance;
    public AudioSource audioSource;
    public AudioClip click;
    /// <summary>
    /// Effect clips; Sound(n) plays clips[n - 1], n from 1 to 8.
    /// </summary>
    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }
    public void BClick()
    {
        audioSource.PlayOneShot(click);
    }
    public void Sound(int n)
    {
        audioSource.PlayOneShot(clips[n - 1]);
    }
}
