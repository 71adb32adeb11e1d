/*
 * When the one assigned object enters the trigger, puts the clip on the audio source and plays it,
 * logging an error if either is missing. Play restarts a clip that is already playing.
 */
using UnityEngine;
using TMPro;

public class PlayAudioOnTouch : MonoBehaviour
{
    public GameObject specificObject;
    public AudioSource audioSource;
    public AudioClip audioClip;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == specificObject)
        {
            if (audioSource != null && audioClip != null)
            {
                audioSource.clip = audioClip;
                audioSource.Play();
            }
            else
            {
                Debug.LogError("AudioSource or AudioClip is not assigned.");
            }
        }
    }
}
