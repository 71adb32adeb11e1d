using UnityEngine;
using TMPro;

/// <summary>
/// Teleports the player on trigger entry, shows objectsToShow during a 15-second countdown, and
/// ignores re-entry for 5 seconds.
/// </summary>
public class CustomTeleportOnTouch : MonoBehaviour
{
    [SerializeField]
    private GameObject playerObject; // GameObject of the player character

    [SerializeField]
    private GameObject teleportTargetObject; // GameObject representing the target position for teleportation

    [SerializeField]
    private GameObject[] objectsToShow; // Array of GameObjects to be shown and then hidden after a delay

    [SerializeField]
    private TextMeshProUGUI countdownText; // TextMeshProUGUI component for displaying the countdown timer

    [SerializeField]
    private AudioSource audioSource; // AudioSource component for playing the teleport sound

    [SerializeField]
    private AudioClip teleportSound; // Sound to play on teleportation

    private CharacterController characterController; // CharacterController component for the player
    private bool isCooldown;
    private float lastTeleportTime;
    private float cooldownDuration = 5f;
    private bool isCountingDown;
    private float countdownTime = 15f;

    private void Start()
    {
        characterController = playerObject.GetComponent<CharacterController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // The collider must belong to the exact player object. A collider on a child object does
        // not match.
        if (!isCooldown && other.gameObject == playerObject)
        {
            if (characterController != null)
            {
                // Disable the character controller temporarily to avoid any collision issues
                characterController.enabled = false;
            }

            // Teleport the player to the target position
            playerObject.transform.position = teleportTargetObject.transform.position;
            Debug.Log("Player teleported to target position: " + teleportTargetObject.transform.position);

            if (characterController != null)
            {
                // Re-enable the character controller
                characterController.enabled = true;
            }

            if (audioSource != null && teleportSound != null)
            {
                // Play the teleport sound
                audioSource.PlayOneShot(teleportSound);
                Debug.Log("Teleport sound played");
            }

            // Every entry must be assigned, because each one is accessed without a null check.
            foreach (GameObject obj in objectsToShow)
            {
                // Show the specified objects
                obj.SetActive(true);
                Debug.Log(obj.name + " set to active");
            }

            // The countdown only runs if countdownText is set. Without it, the shown objects stay
            // active.
            if (countdownText != null)
            {
                // Start the countdown timer
                isCountingDown = true;
                countdownTime = 15f;
                UpdateCountdownText();
                // A re-entry restarts the countdown instead of adding a second one.
                CancelInvoke("UpdateCountdown");
                // The first tick comes one second after this call, then one each second, so 15
                // reaches 0 after 15 seconds.
                InvokeRepeating("UpdateCountdown", 1f, 1f);
                Debug.Log("Countdown started");
            }

            // Start cooldown period
            isCooldown = true;
            // Time.time is scaled, so the cooldown does not advance while timeScale is 0.
            lastTeleportTime = Time.time;
            Debug.Log("Teleportation cooldown started");
        }
    }

    private void Update()
    {
        // The cooldown (5 s) is shorter than the countdown (15 s), so the player can teleport
        // again before the objects hide.
        if (isCooldown && Time.time - lastTeleportTime >= cooldownDuration)
        {
            // Cooldown period has ended
            isCooldown = false;
            Debug.Log("Teleportation cooldown ended");
        }
    }

    private void UpdateCountdown()
    {
        if (isCountingDown)
        {
            countdownTime--;
            UpdateCountdownText();
            Debug.Log("Countdown updated: " + countdownTime);

            if (countdownTime <= 0f)
            {
                isCountingDown = false;
                // Stops all pending repeats of UpdateCountdown on this component.
                CancelInvoke("UpdateCountdown");
                Debug.Log("Countdown ended");

                foreach (GameObject obj in objectsToShow)
                {
                    // Hide the specified objects after the countdown ends
                    obj.SetActive(false);
                    Debug.Log(obj.name + " set to inactive");
                }
            }
        }
    }

    private void UpdateCountdownText()
    {
        if (countdownText != null)
        {
            // Update the countdown text
            countdownText.text = countdownTime.ToString("0");
            Debug.Log("Countdown text updated: " + countdownText.text);
        }
    }
}
