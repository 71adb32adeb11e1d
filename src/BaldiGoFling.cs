using UnityEngine;
using System.Collections;

/// <summary>
/// On the first entry of a "Player"-tagged collider, plays audioClip once. After 5.5 s it frees
/// tutorBaldi's Rigidbody for 2 s, then refreezes it.
/// </summary>
public class BaldiGoFling : MonoBehaviour
{
    public AudioClip audioClip; // Assign this in the inspector
    public GameObject tutorBaldi; // Assign this in the inspector

    private AudioSource audioSource;
    private bool hasPlayed = false; // To ensure the action runs only once
    private Rigidbody tutorBaldiRigidbody;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            Debug.LogError("No AudioSource component found on this GameObject. Please add one.");
        }

        // Ensure the audioSource is not set to play on awake
        if (audioSource != null)
        {
            // Keeps the AudioSource silent until the trigger fires.
            audioSource.playOnAwake = false;
        }

        // Find and cache the Rigidbody component on the TutorBaldi GameObject
        if (tutorBaldi != null)
        {
            tutorBaldiRigidbody = tutorBaldi.GetComponent<Rigidbody>();
            if (tutorBaldiRigidbody == null)
            {
                Debug.LogError("No Rigidbody component found on TutorBaldi GameObject. Please add one.");
            }
        }
        else
        {
            Debug.LogError("TutorBaldi GameObject reference is missing.");
        }
    }

    // Plays the clip once and starts the unfreeze sequence
    void TriggerAction()
    {
        // Without a clip or AudioSource nothing happens and hasPlayed stays false, so later
        // entries try again.
        if (!hasPlayed && audioSource != null && audioClip != null)
        {
            audioSource.PlayOneShot(audioClip);
            hasPlayed = true; // Ensure this runs only once

            // Start the coroutine to unfreeze the Rigidbody after 5.5 seconds
            StartCoroutine(UnfreezeRigidbodyAfterDelay());
        }
    }

    private IEnumerator UnfreezeRigidbodyAfterDelay()
    {
        yield return new WaitForSeconds(5.5f);

        // Unfreeze the Rigidbody of TutorBaldi
        if (tutorBaldiRigidbody != null)
        {
            // None lifts every constraint, so physics can move and spin the body for the next 2 s.
            tutorBaldiRigidbody.constraints = RigidbodyConstraints.None;
        }

        yield return new WaitForSeconds(2f);

        // Freeze the Rigidbody of TutorBaldi again
        if (tutorBaldiRigidbody != null)
        {
            // Z position stays free. X and Y position and all rotation are locked.
            tutorBaldiRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
        }

        // Disable the script once the sequence is done
        enabled = false;
    }

    // This function detects when the player walks into the collider
    private void OnTriggerEnter(Collider other)
    {
        // Check if the colliding object has the tag "Player"
        if (other.gameObject.CompareTag("Player"))
        {
            TriggerAction();
        }
    }
}
