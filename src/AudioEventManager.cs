/*
 * Runs an endless loop that, after a random wait, plays a clip, shows targetGameObject for half a
 * second and moves the player to a NavMesh point near where they stand. Start resolves the
 * AudioSource, adding one if absent, and the player's CharacterController before the loop begins,
 * so PlayEventAudio can use them. Each event starts its own hide and teleport coroutines, which
 * run alongside the loop.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class AudioEventManager : MonoBehaviour
{
    public float minTimeBetweenEvents = 15f; 
    public float maxTimeBetweenEvents = 20f; 
    public float teleportRadius = 20f; 
    public float navMeshSampleDistance = 10f; 
    public int maxTeleportAttempts = 5; 

    public AudioClip eventAudioClip;
    public GameObject targetGameObject;
    public GameObject player;

    private AudioSource audioSource;
    private CharacterController characterController;

    void Start()
    {

        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }


        if (player != null)
        {
            characterController = player.GetComponent<CharacterController>();
        }


        StartCoroutine(EventLoop());
    }

    IEnumerator EventLoop()
    {
        while (true)
        {
            // Random.Range on floats includes both ends, so with the defaults each wait lasts 15
            // to 20 seconds.
            yield return new WaitForSeconds(Random.Range(minTimeBetweenEvents, maxTimeBetweenEvents));
            PlayEventAudio();
        }
    }

    void PlayEventAudio()
    {

        if (eventAudioClip != null)
        {
            audioSource.clip = eventAudioClip;
            audioSource.Play();
        }


        if (targetGameObject != null)
        {
            targetGameObject.SetActive(true);
            StartCoroutine(HideGameObjectAfterDelay(0.5f));
        }


        if (player != null)
        {
            StartCoroutine(TeleportPlayer());
        }
    }

    IEnumerator HideGameObjectAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (targetGameObject != null)
        {
            targetGameObject.SetActive(false);
        }
    }

    IEnumerator TeleportPlayer()
    {

        if (characterController != null)
        {
            characterController.enabled = false;
        }


        int attempts = 0;
        bool positionFound = false;

        while (!positionFound && attempts < maxTeleportAttempts)
        {
            Vector3 randomDirection = Random.insideUnitSphere * teleportRadius;
            randomDirection += player.transform.position;

            NavMeshHit hit;
            // Each attempt adds a random offset within teleportRadius to the player's position,
            // and SamplePosition snaps it to the nearest NavMesh point within
            // navMeshSampleDistance. A miss waits a frame and tries again, up to
            // maxTeleportAttempts times.
            if (NavMesh.SamplePosition(randomDirection, out hit, navMeshSampleDistance, NavMesh.AllAreas))
            {
                player.transform.position = hit.position;
                positionFound = true;
            }

            attempts++;
            yield return null;
        }

        if (!positionFound)
        {
            Debug.LogWarning("Failed to find a valid NavMesh position within the given attempts.");
        }


        if (characterController != null)
        {
            characterController.enabled = true;
        }
    }
}
