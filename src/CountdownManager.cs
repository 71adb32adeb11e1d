using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class CountdownManager : MonoBehaviour
{
    public TextMeshProUGUI countdownText; // Reference to the TextMeshProUGUI component
    public AudioClip[] countdownAudioClips; // Array to hold .wav files for 3, 2, 1
    public AudioSource audioSource;
    public string sceneToLoad; // Name of the scene to load after countdown
    /// <summary>
    /// Counts 3, 2, 1, so countdownAudioClips needs at least three entries.
    /// </summary>
    private int countdownValue = 3;

    void Start()
    {
        StartCoroutine(CountdownRoutine());
    }

    private IEnumerator CountdownRoutine()
    {
        while (countdownValue > 0)
        {
            countdownText.text = countdownValue.ToString();

            // Play the corresponding countdown audio clip
            audioSource.clip = countdownAudioClips[countdownValue - 1];
            audioSource.Play();

            yield return new WaitForSeconds(1);
            countdownValue--;
        }

        // "0" stays on screen for one more second before sceneToLoad is loaded.
        countdownText.text = "0";
        yield return new WaitForSeconds(1);

        // Load the specified scene
        SceneManager.LoadScene(sceneToLoad);
    }
}
