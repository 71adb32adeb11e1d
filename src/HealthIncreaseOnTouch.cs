using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class HealthIncreaseOnTouch : MonoBehaviour
{
    public GameObject touchingObject; // The object that must touch this object
    public GameObject Bsoda;
    public TMP_Text healthText; // Reference to the healthText TextMeshProUGUI component
    public TMP_Text statusText; // Reference to the statusText TextMeshProUGUI component
    public string nextSceneName; // Name of the scene to load upon reaching max health
    /// <summary>
    /// Static, so the count survives scene loads and is shared by every object using this script.
    /// A start after it reached maxHealth (the level played again) resets it.
    /// </summary>
    private static int currentHealth; // Current health value, static to persist between scenes
    /// <summary>
    /// Per-instance guard: Destroy takes effect at the end of the frame, so a second trigger in the
    /// same frame must not count again.
    /// </summary>
    private bool isTriggered = false; // Flag to prevent multiple triggers
    private int maxHealth = 34; // Maximum health, private since it's constant

    private void Start()
    {
        if (currentHealth >= maxHealth)
        {
            currentHealth = 0; // A replayed level counts from 0 again
        }
        UpdateHealthAndStatusText(); // Update the UI text at the start
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == touchingObject && !isTriggered)
        {
            isTriggered = true;
            currentHealth++; // Increase current health
            Bsoda.SetActive(true);

            // The scene load happens only on the pickup that makes the count exactly equal to
            // maxHealth.
            if (currentHealth == maxHealth)
            {
                SceneManager.LoadScene(nextSceneName); // Load the next scene if max health is reached
            }

            // LoadScene finishes later in the frame, so the texts still update first.
            UpdateHealthAndStatusText(); // Update health and status text
            Destroy(gameObject); // Destroy this object after triggering
        }
    }

    /// <summary>
    /// Started only when the count is 0. It shows "0" for three seconds and then the count at that
    /// moment.
    /// </summary>
    private IEnumerator DelayStatusUpdate()
    {
        statusText.text = "0"; // Display 0 initially
        yield return new WaitForSeconds(3); // Wait for 3 seconds
        // The text may be destroyed during the wait, for example by a scene load.
        if (statusText != null)
        {
            statusText.text = currentHealth.ToString(); // Update to the current health amount
        }
    }

    private void UpdateHealthAndStatusText()
    {
        if (healthText != null)
        {
            // For example, a count of 5 shows "5/34 JALDIBOOKS".
            healthText.text = currentHealth.ToString() + "/" + maxHealth + " JALDIBOOKS"; // Update healthText with the current and maximum health amount
        }

        // Check if currentHealth is 0 and handle statusText update with delay
        if (currentHealth == 0 && statusText != null)
        {
            StartCoroutine(DelayStatusUpdate());
        }
        else if (statusText != null)
        {
            statusText.text = currentHealth.ToString(); // Update statusText with the current health amount
        }
    }
}
