using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class HealthController : MonoBehaviour
{
    public TMP_Text healthText; // Reference to the health text component
    public string playerTag = "Player"; // Tag to identify the player object
    public string gameOverSceneName; // Name of the Game Over scene
    private int currentHealth; // Current health value
    public int startingHealth = 100; // Starting health value
    public int healthDecreaseAmount = 5; // Amount by which health decreases on trigger
    public float healthDecreaseCooldown = 2f; // Cooldown time between health decreases

    private bool healthDecreased = false; // Flag to track if health has been decreased

    void Start()
    {
        currentHealth = startingHealth;
        UpdateHealthText();
    }

    /// <summary>
    /// Only one hit per cooldown: the flag stays set until the coroutine finishes waiting.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Check if the player tag matches the colliding object's tag and the health has not been decreased
        if (other.gameObject.CompareTag(playerTag) && !healthDecreased)
        {
            // Decrease health with cooldown
            StartCoroutine(DecreaseHealthWithCooldown());

            // Set the health decreased flag to true
            healthDecreased = true;
        }
    }

    IEnumerator DecreaseHealthWithCooldown()
    {
        // Decrease health
        currentHealth -= healthDecreaseAmount;
        // Keeps health within 0 to startingHealth, so a large hit shows 0: 3 minus 5 gives 0.
        currentHealth = Mathf.Clamp(currentHealth, 0, startingHealth);
        UpdateHealthText();

        // Check if health is zero and load Game Over scene
        if (currentHealth <= 0)
        {
            SceneManager.LoadScene(gameOverSceneName);
        }

        // Wait for the cooldown duration
        yield return new WaitForSeconds(healthDecreaseCooldown);

        // Reset the health decreased flag
        healthDecreased = false;
    }

    void UpdateHealthText()
    {
        if (healthText != null)
        {
            // HealthCheck compares against this exact "HEALTH: " prefix.
            healthText.text = "HEALTH: " + currentHealth;
        }
    }
}
