using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonClickHandler : MonoBehaviour
{
    public string playerPrefKey = "PlayerTouchedObject"; // Default key value
    public AudioClip audioClip; // Reference to the audio clip
    public Button button; // Reference to the Button component

    private AudioSource audioSource;

    void Start()
    {
        // Initialize the audio source
        audioSource = GetComponent<AudioSource>();
        // Reuses an AudioSource on this object or adds one, so OnClick always has a source.
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        // Subscribe to the button click event
        button.onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        // Set the PlayerPrefs value to 0
        PlayerPrefs.SetInt(playerPrefKey, 0);
        PlayerPrefs.Save();

        // Play the audio clip if it's assigned
        if (audioClip != null)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
            StartCoroutine(QuitAfterDelay(audioClip.length));
        }
    }

    /// <summary>
    /// Waits for the clip's length and then quits.
    /// </summary>
    private IEnumerator QuitAfterDelay(float delay)
    {
        // Wait for the duration of the audio clip
        yield return new WaitForSeconds(delay);

        // Quit the application
        Application.Quit();
    }
}
