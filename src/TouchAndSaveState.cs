/*
 * On the first entry by a collider with the triggering tag, shows an object for visibleDuration
 * seconds, plays a sound and stores PlayerTouchedObject = 1 in PlayerPrefs. The flag is never
 * reset, so later entries do nothing.
 */
using UnityEngine;
using TMPro;

public class TouchAndSaveState : MonoBehaviour
{
    public GameObject temporaryVisibleObject;
    public float visibleDuration = 2f;
    public string triggeringTag = "Player";
    public AudioSource audioSource;
    public AudioClip touchSound;

    private bool isTouched = false;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(triggeringTag) && !isTouched)
        {
            isTouched = true;
            temporaryVisibleObject.SetActive(true);
            // Invoke calls the hide by name after the delay, so renaming HideTemporaryObject needs
            // no change here because nameof follows the rename.
            Invoke(nameof(HideTemporaryObject), visibleDuration);

            if (audioSource != null && touchSound != null)
            {
                audioSource.PlayOneShot(touchSound);
            }

            PlayerPrefs.SetInt("PlayerTouchedObject", 1);
            // Save writes the flag to disk at once instead of waiting for the application to quit.
            PlayerPrefs.Save();

            Debug.Log("Player touched the object. State saved.");
        }
    }

    private void HideTemporaryObject()
    {
        temporaryVisibleObject.SetActive(false);
    }
}
