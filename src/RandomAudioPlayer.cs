using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every 30 s plays the next clip from a shuffled list and reshuffles once all have played, so no
/// clip repeats within a round.
/// </summary>
public class RandomAudioPlayer : MonoBehaviour
{
    public AudioClip[] audioClips; // Array of audio clips to choose from
    private float playInterval = 30f; // Time interval between playing audio clips

    private AudioSource audioSource;
    private List<AudioClip> shuffledClips;
    private int currentClipIndex = 0;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        ShuffleAudioClips();
        StartCoroutine(PlayRandomAudio());
    }

    void ShuffleAudioClips()
    {
        shuffledClips = new List<AudioClip>(audioClips);
        for (int i = 0; i < shuffledClips.Count; i++)
        {
            // Integer Random.Range excludes the maximum, so randomIndex runs from i to Count-1, an
            // unbiased Fisher-Yates shuffle.
            int randomIndex = Random.Range(i, shuffledClips.Count);
            AudioClip temp = shuffledClips[i];
            shuffledClips[i] = shuffledClips[randomIndex];
            shuffledClips[randomIndex] = temp;
        }
        currentClipIndex = 0;
    }

    IEnumerator PlayRandomAudio()
    {
        while (true)
        {
            // With no clips assigned, the loop only waits.
            if (shuffledClips.Count > 0)
            {
                audioSource.clip = shuffledClips[currentClipIndex];
                audioSource.Play(); // Play the audio clip
                Debug.Log($"Playing clip: {shuffledClips[currentClipIndex].name}"); // Debugging statement

                // Move to the next clip
                currentClipIndex++;
                if (currentClipIndex >= shuffledClips.Count)
                {
                    // A new round may begin with the clip that just ended.
                    ShuffleAudioClips(); // Reshuffle when all clips have been played
                }
            }

            yield return new WaitForSeconds(playInterval);
        }
    }
}
