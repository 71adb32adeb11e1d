using UnityEngine;
using UnityEngine.UI;

public class PauseAudio : MonoBehaviour
{
    public GameObject audioObject;
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public Button pauseButton;
    public Button resumeButton;
    private bool isPaused = false;

    private void Start()
    {
        // Add listeners to buttons
        pauseButton.onClick.AddListener(PauseAudioClips);
        // Sources are matched by clip reference. Sources holding any other clip are never touched.
        resumeButton.onClick.AddListener(ResumeAudioClips);

        // Start in the paused state
        PauseAudioClips();
    }

    private void PauseAudioClips()
    {
        if (audioObject != null)
        {
            // Get all AudioSource components in children of audioObject
            AudioSource[] audioSources = audioObject.GetComponentsInChildren<AudioSource>();

            // Loop through each AudioSource component and pause if it contains audioClip1 or audioClip2
            foreach (AudioSource audioSource in audioSources)
            {
                // A null clip field matches any source that has no clip.
                if (audioSource.clip == audioClip1 || audioSource.clip == audioClip2)
                {
                    // Pause the selected audio clip
                    if (audioSource.isPlaying)
                    {
                        audioSource.Pause();
                    }
                }
            }
        }
        else
        {
            Debug.LogWarning("Audio object is not assigned.");
        }
    }

    private void ResumeAudioClips()
    {
        if (audioObject != null)
        {
            // Get all AudioSource components in children of audioObject
            AudioSource[] audioSources = audioObject.GetComponentsInChildren<AudioSource>();

            // Loop through each AudioSource component and resume if it contains audioClip1 or audioClip2
            foreach (AudioSource audioSource in audioSources)
            {
                if (audioSource.clip == audioClip1 || audioSource.clip == audioClip2)
                {
                    // Resume the selected audio clip
                    if (audioSource.isPlaying == false)
                    {
                        audioSource.UnPause();
                    }
                }
            }
        }
        else
        {
            Debug.LogWarning("Audio object is not assigned.");
        }
    }
}
