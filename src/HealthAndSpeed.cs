using UnityEngine;
using TMPro;
using System.Collections;

public class HealthAndSpeed : MonoBehaviour
{
    public TextMeshProUGUI healthText; // Reference to the health text
    public TextMeshProUGUI playerSpeedText; // Reference to the player speed text
    public TextMeshProUGUI enemySpeedText; // Reference to the enemy speed text
    public GameObject visibleObject; // Reference to the visible GameObject
    public GameObject invisibleObject; // Reference to the invisible GameObject
    public GameObject alternativeVisibleObject; // Reference to the alternative visible GameObject
    public GameObject alternativeInvisibleObject; // Reference to the alternative invisible GameObject
    public AudioClip audioClip; // Reference to the audio clip
    public AudioSource audioSource; // Reference to the audio source
    public AudioSource anotherAudioSource; // Reference to another audio source
    public Camera mainCamera; // Reference to the main camera
    public GameObject Gameobjecttovisiblewhenhit; // Reference to the gameobject to visablewhen the object gets hit

    /// <summary>
    /// Drops by 2 for each Damage contact: 100 becomes 98. This class takes no action at any value.
    /// </summary>
    private int health = 100; // Health value
    private float playerSpeed = 10f; // Player speed value
    /// <summary>
    /// Starts at 0, so the first AdjustSpeeds call passes its zero check.
    /// </summary>
    private float enemySpeed; // Enemy speed value
    private float previousEnemySpeed; // Previous enemy speed value
    private bool enemySpeedDecreased = false; // Flag to track if the enemy speed has been decreased
    /// <summary>
    /// Captured once in Start; every FOV effect lerps from this value and returns to it.
    /// </summary>
    private float originalCameraFOV; // Original FOV value of the main camera

    void Start()
    {
        // Initialize health and speed values
        UpdateHealthText();
        UpdateSpeedTexts();

        // Store the original FOV value of the main camera
        originalCameraFOV = mainCamera.fieldOfView;
    }

    /// <summary>
    /// Any collider tagged Damage counts, once per entry; staying inside does not drain more
    /// health.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Check if the collided object is the enemy
        if (other.gameObject.CompareTag("Damage"))
        {
            // Decrease health
            health -= 2;

            // Update health text
            UpdateHealthText();
            PlayAudioClip();
            ToggleVisibility();
            SwapVisibility();
            IncreaseAudioPitch();

            // Increase main camera FOV by 20 for a specific time and then return to the original value
            StartCoroutine(IncreaseAndReturnFOV());

            // Only the first hit in each 2-second window freezes the enemy and schedules
            // AdjustSpeeds. Later hits still cost health and play the effects.
            if (!enemySpeedDecreased)
            {
                previousEnemySpeed = enemySpeed;
                enemySpeed = 0;
                UpdateSpeedTexts();

                // Wait for 2 seconds and then update the enemy speed and player speed
                Invoke("AdjustSpeeds", 2f);

                // Set the flag to indicate that the enemy speed has been decreased
                enemySpeedDecreased = true;
            }
        }
    }

    /// <summary>
    /// Writes the bare number, without a "HEALTH: " prefix.
    /// </summary>
    void UpdateHealthText()
    {
        // Update health text
        healthText.text = health.ToString();
    }

    void UpdateSpeedTexts()
    {
        // Update player speed text
        playerSpeedText.text = playerSpeed.ToString();

        // Update enemy speed text
        enemySpeedText.text = enemySpeed.ToString();
    }

    void PlayAudioClip()
    {
        // Play the specified audio clip
        audioSource.PlayOneShot(audioClip);
    }

    void ToggleVisibility()
    {
        // Make the visible GameObject appear and the invisible GameObject disappear
        visibleObject.SetActive(true);
        invisibleObject.SetActive(false);

        // Make the assigned GameObject visible
            Gameobjecttovisiblewhenhit.SetActive(true);
    }

    /// <summary>
    /// Invoke looks the method up by name, so renaming SwapObjects without updating this string
    /// stops the swap unnoticed by the compiler.
    /// </summary>
    void SwapVisibility()
    {
        // Swap the visibility of the alternative visible and invisible GameObjects after 1 second
        Invoke("SwapObjects", 1f);
    }

    void SwapObjects()
    {
        // Make the alternative visible GameObject appear and the alternative invisible GameObject disappear
        alternativeVisibleObject.SetActive(true);
        // Runs 1 second after each hit, so the hit object shown by ToggleVisibility stays up for
        // that second.
        alternativeInvisibleObject.SetActive(false);

        // Make the assigned GameObject invisible
        Gameobjecttovisiblewhenhit.SetActive(false);
    }

    /// <summary>
    /// The pitch rises 0.03 per hit: from 1.0, ten hits give 1.3.
    /// </summary>
    void IncreaseAudioPitch()
    {
        // Increase the pitch of another audio source by 0.03 each time triggered
        anotherAudioSource.pitch += 0.03f;
    }

    /// <summary>
    /// Widens the view by 20 over 0.3 s, then narrows it back over 0.3 s. A hit during the effect
    /// starts a second coroutine, and both write fieldOfView each frame.
    /// </summary>
    IEnumerator IncreaseAndReturnFOV()
    {
        // Increase the main camera FOV by 20 over a specific time
        float targetFOV = originalCameraFOV + 20f;
        float duration = 0.3f;
        float elapsed = 0f;

        while (elapsed < duration)
        {
            // elapsed / duration stays below 1 inside the loop, so the target is only reached by
            // the assignment after it.
            mainCamera.fieldOfView = Mathf.Lerp(originalCameraFOV, targetFOV, elapsed / duration);
            elapsed += Time.deltaTime;
            // Yields one frame per step, so the zoom follows frame time.
            yield return null;
        }

        // Ensure the final FOV value is reached
        mainCamera.fieldOfView = targetFOV;

        // Return the main camera FOV back to its original value after a specific time
        elapsed = 0f;

        while (elapsed < duration)
        {
            mainCamera.fieldOfView = Mathf.Lerp(targetFOV, originalCameraFOV, elapsed / duration);
            elapsed += Time.deltaTime;
            yield return null;
        }

        // Ensure the final FOV value is reached
        mainCamera.fieldOfView = originalCameraFOV;
    }

    void AdjustSpeeds()
    {
        // Update player speed and enemy speed after 2 seconds
        if (enemySpeed == 0)
        {
            playerSpeed += 2f;
            // Keeps the enemy 1.5 ahead of the player: player 12 and enemy 13.5 after the first
            // adjustment, then 14 and 15.5.
            enemySpeed = playerSpeed + 1.5f;

            // Reset the flag to allow the enemy speed to decrease again
            enemySpeedDecreased = false;

            UpdateSpeedTexts();
        }
    }
}
