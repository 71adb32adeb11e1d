/*
 * When a Player-tagged object collides here, the assigned player is moved and rotated onto the
 * target, a block is spawned at this spot, this object's Rigidbody may be frozen and the countdown
 * text appears. Update then lowers the timer each frame, showing it rounded up, and at zero hides
 * the block, plays a sound there, hides the text and may clear the Rigidbody's constraints.
 * hasTeleported lets this happen only once.
 */
using UnityEngine;
using TMPro;

public class TeleportOnTouch : MonoBehaviour
{
    [SerializeField] private GameObject playerGameObject;
    [SerializeField] private GameObject teleportTarget;
    [SerializeField] private GameObject blockPrefab;
    [SerializeField] private AudioClip disappearSound;
    [SerializeField] private GameObject countdownTextObject;
    /// <summary>
    /// Seconds from teleport until the block hides; copied into countdownTimer at each teleport.
    /// </summary>
    [SerializeField] private float countdownTime = 5f;
    /// <summary>
    /// Freezing happens only at teleport and unfreezing only when the countdown ends, so freezing
    /// with unfreezeAfterTime off leaves the Rigidbody locked.
    /// </summary>
    [SerializeField] private bool freezeTouchedObject = true;
    [SerializeField] private bool unfreezeAfterTime = true;

    /// <summary>
    /// Set on the first teleport and never cleared, so later collisions only log.
    /// </summary>
    private bool hasTeleported;
    private bool countdownStarted;
    private float countdownTimer;
    private GameObject spawnedBlock;
    private TextMeshProUGUI countdownText;

    private void Start()
    {
        if (countdownTextObject != null)
        {
            countdownText = countdownTextObject.GetComponent<TextMeshProUGUI>();

            if (countdownText == null)
            {
                Debug.LogError("TextMeshProUGUI component not found on the GameObject.");
                return;
            }

            // The text stays hidden until a teleport; it is left as is when the component is
            // missing because of the early return.
            countdownTextObject.SetActive(false);
        }
        else
        {
            Debug.LogError("Countdown Text GameObject reference is missing.");
        }
    }

    private void Teleport()
    {
        Debug.Log("Teleporting...");

        // The log above runs before this check, so every Player collision logs even after the
        // single teleport.
        if (hasTeleported)
            return;

        // The configured player object moves, not necessarily the object that collided.
        playerGameObject.transform.position = teleportTarget.transform.position;
        playerGameObject.transform.rotation = teleportTarget.transform.rotation;

        hasTeleported = true;

        // Spawn the block
        if (blockPrefab != null)
        {
            // The reference is kept so Update can hide this block when the countdown ends.
            spawnedBlock = Instantiate(blockPrefab, transform.position, Quaternion.identity);
        }

        // Start countdown
        countdownStarted = true;
        countdownTimer = countdownTime;

        if (countdownTextObject != null)
        {
            countdownTextObject.SetActive(true);
        }

        // Freeze the touched object if specified
        if (freezeTouchedObject)
        {
            Rigidbody touchedObjectRigidbody = GetComponent<Rigidbody>();
            if (touchedObjectRigidbody != null)
            {
                // Locks every position and rotation axis of this object's own Rigidbody.
                touchedObjectRigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision detected");

        // Check if the collided object is the player
        if (collision.gameObject.CompareTag("Player"))
        {
            Teleport();
        }
    }

    private void Update()
    {
        if (countdownStarted)
        {
            // Example: with countdownTime 5 and frames of 0.02 seconds, the timer reaches zero
            // after about 250 frames.
            countdownTimer -= Time.deltaTime;

            // Check if countdown is over
            if (countdownTimer <= 0f)
            {
                countdownStarted = false;
                countdownTimer = 0f;

                // Hide the spawned block
                if (spawnedBlock != null)
                {
                    // The block is deactivated, not destroyed, so it stays in the scene.
                    spawnedBlock.SetActive(false);

                    // Play disappear sound
                    if (disappearSound != null)
                    {
                        // PlayClipAtPoint makes its own temporary source, so the inactive block
                        // does not stop the sound.
                        AudioSource.PlayClipAtPoint(disappearSound, spawnedBlock.transform.position);
                    }
                }

                // Hide the countdown timer
                if (countdownTextObject != null)
                {
                    countdownTextObject.SetActive(false);
                }

                // Unfreeze the touched object if specified
                if (unfreezeAfterTime)
                {
                    // Clearing sets every constraint to none, including any the Rigidbody had
                    // before the freeze.
                    Rigidbody rigidbody = GetComponent<Rigidbody>();
                    if (rigidbody != null)
                    {
                        rigidbody.constraints = RigidbodyConstraints.None;
                    }
                }
            }
            else
            {
                // Update the countdown text
                if (countdownText != null)
                {
                    // Ceil rounds up, so 4.3 seconds left shows 5 and 0.2 shows 1; zero is never
                    // shown because that frame takes the branch above.
                    countdownText.text = Mathf.Ceil(countdownTimer).ToString();
                }
            }
        }
    }
}
