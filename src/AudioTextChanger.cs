using UnityEngine;
using System.Collections;
using TMPro;

public class AudioTextChanger : MonoBehaviour
{
    public AudioSource audioSource1; // Reference to the first audio source
    public AudioSource audioSource2; // Reference to the second audio source
    public AudioClip audioClip1; // The audio clip to be paused initially
    public AudioClip audioClip2; // The new audio clip to change to on the first audio source
    public AudioClip audioClip3; // The new audio clip to play on the second audio source
    public AudioClip audioClip4; // The new audio clip to play after 7 seconds on the first audio source

    public TextMeshProUGUI textMeshPro; // Reference to the TextMeshPro component

    public string playerTag = "Player"; // Player tag to activate the triggers

    private bool hasTriggered = false; // Flag to track if the trigger has been activated

    private void Start()
    {
        // Set the initial text value
        if (textMeshPro != null)
        {
            textMeshPro.text = "0";
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Check if the trigger has not been activated and the player is entering the first trigger
        if (!hasTriggered && other.CompareTag(playerTag))
        {
            // Set before the coroutine starts so re-entering during the sequence cannot start a
            // second one; the sequence runs once per object lifetime.
            hasTriggered = true;
            StartCoroutine(ChangeTextAndAudio());
        }
    }

    private IEnumerator ChangeTextAndAudio()
    {
        // Pause the initial audio clip on the first audio source
        if (audioSource1 != null && audioSource1.isPlaying && audioSource1.clip == audioClip1)
        {
            // This only matters when audioClip2 is unset; otherwise the clip is replaced and
            // restarted just below.
            audioSource1.Pause();
        }

        // Change the audio clip to the new one on the first audio source
        if (audioSource1 != null && audioClip2 != null)
        {
            audioSource1.clip = audioClip2;
            audioSource1.Play();
        }

        // Change the audio clip to the new one on the second audio source
        if (audioSource2 != null && audioClip3 != null)
        {
            audioSource2.clip = audioClip3;
            audioSource2.Play();
        }

        // Keep the text at 0 for 7 seconds
        float elapsedTime = 0f;
        // Rewrites "0" every frame, so anything else writing this label during the 7 seconds is
        // overwritten.
        while (elapsedTime < 7f)
        {
            // Update the text value
            if (textMeshPro != null)
            {
                textMeshPro.text = "0";
            }

            // Time.deltaTime is scaled, so a timeScale of 0 halts the countdown.
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Set the final text value
        if (textMeshPro != null)
        {
            textMeshPro.text = "13";
        }

        // Play the new audio clip on the first audio source after 7 seconds
        if (audioSource1 != null)
        {
            // The pause runs even without audioClip4, which leaves audioClip2 paused in that case.
            audioSource1.Pause();

            if (audioClip4 != null)
            {
                audioSource1.clip = audioClip4;
                audioSource1.Play();
            }
        }
    }
}
