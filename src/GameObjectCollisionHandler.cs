/*
 * Applies a penalty when an object with the target tag enters the trigger, then ignores further
 * touches for five seconds. A penalty needs scoreText to hold a number of at least 1.5: it takes
 * 1.5 from that number, writes it with two decimals, takes 10 from the health text, plays a sound
 * and starts the cooldown. When health reaches zero or below, the named scene loads. Start only
 * logs missing references and does not disable the component.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameObjectCollisionHandler : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI healthText;
    public AudioSource audioSource;
    public AudioClip touchSound;
    public string sceneToLoad;
    public string targetTag = "Target";

    private bool isCooldown = false;

    private void Start()
    {
        if (scoreText == null)
        {
            Debug.LogError("Score Text is not assigned!");
        }

        if (healthText == null)
        {
            Debug.LogError("Health Text is not assigned!");
        }

        if (audioSource == null)
        {
            Debug.LogError("AudioSource is not assigned!");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(targetTag) && !isCooldown)
        {
            float scoreValue;

            if (float.TryParse(scoreText.text, out scoreValue))
            {
                // A score below 1.5, or score text that does not parse, costs nothing and starts
                // no cooldown; a score of 2 becomes "0.50".
                if (scoreValue >= 1.5f)
                {
                    scoreValue -= 1.5f;
                    scoreText.text = scoreValue.ToString("F2");

                    float healthValue;
                    if (float.TryParse(healthText.text, out healthValue))
                    {
                        healthValue -= 10f;
                        healthText.text = healthValue.ToString();

                        if (healthValue <= 0f)
                        {
                            // LoadScene takes effect later, so the sound and cooldown below still
                            // run.
                            SceneManager.LoadScene(sceneToLoad);
                        }
                    }
                    else
                    {
                        // A health text that does not parse still costs the 1.5 score and still
                        // starts the cooldown.
                        Debug.LogError("Health Text is not a valid number!");
                    }

                    PlaySound();
                    StartCoroutine(CooldownCoroutine());
                }
            }
        }
    }

    private void PlaySound()
    {
        if (audioSource != null && touchSound != null)
        {
            audioSource.PlayOneShot(touchSound);
        }
    }

    private IEnumerator CooldownCoroutine()
    {
        // StartCoroutine runs up to the first yield at once, so the flag is set before
        // OnTriggerEnter returns and a second entry in the same frame is refused.
        isCooldown = true;
        yield return new WaitForSeconds(5f);
        isCooldown = false;
    }
}
