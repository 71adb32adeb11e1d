/*
 * Plays the assigned clip once through this object's AudioSource, a set number of seconds after
 * Start, or logs a warning if either is missing.
 */
using UnityEngine;

public class AudioDelay : MonoBehaviour
{
    public AudioClip audioClip;
    public float delayTime = 3f; // Delay time in seconds

    private AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // Invoke calls the method by name, so renaming PlayDelayedAudio breaks this call without
        // any compile error.
        Invoke("PlayDelayedAudio", delayTime);
    }

    private void PlayDelayedAudio()
    {
        if (audioClip != null && audioSource != null)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
        else
        {
            Debug.LogWarning("Audio clip or AudioSource component not assigned.");
        }
    }
}
