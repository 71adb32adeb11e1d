using UnityEngine;
using UnityEngine.UI;

public class RandomPitchOnLoop : MonoBehaviour
{
    public AudioSource audioSource; // Reference to the AudioSource component
    public float minPitch = 0.8f; // Minimum range of pitch variation
    public float maxPitch = 1.2f; // Maximum range of pitch variation

    private bool isPlaying = false; // To track if the audio is currently playing

    void Start()
    {
        // Ensure AudioSource is assigned
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }

        if (audioSource == null)
        {
            Debug.LogError("AudioSource component not found. Please attach an AudioSource with a looping audio clip.");
            return;
        }

        // OnEnable runs before Start, so if the source was only found here, OnEnable skipped
        // playback and this call starts it.
        audioSource.Play(); // Start playing the audio
        isPlaying = true;
    }

    /// <summary>
    /// A looping clip keeps the source playing, so a new pitch, anywhere from minPitch to maxPitch
    /// inclusive, is drawn only when playback actually stops.
    /// </summary>
    void Update()
    {
        // Check if the audio has finished playing
        if (isPlaying && !audioSource.isPlaying)
        {
            // Change the pitch randomly whenever the clip finishes
            audioSource.pitch = Random.Range(minPitch, maxPitch);

            // Restart playing audio after the pitch is changed
            audioSource.Play();
        }
    }

    void OnEnable()
    {
        // Ensure the audio is playing when the object is enabled
        if (!isPlaying && audioSource != null)
        {
            audioSource.Play();
            isPlaying = true;
        }
    }

    void OnDisable()
    {
        // Stop the audio when the object is disabled
        if (audioSource != null)
        {
            audioSource.Stop();
            // Clearing the flag lets OnEnable restart playback from the beginning when the object
            // is enabled again.
            isPlaying = false;
        }
    }
}
