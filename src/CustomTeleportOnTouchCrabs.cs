/*
 * Teleports the player to a target object when the player enters this trigger, plays a sound,
 * switches on two extra objects, and then ignores further entries for a cooldown. OnTriggerEnter
 * starts the cooldown by recording Time.time, and Update clears it once cooldownDuration seconds
 * have passed. The two methods share isCooldown and lastTeleportTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomTeleportOnTouchCrabs : MonoBehaviour
{
    [SerializeField] private GameObject playerObject;
    [SerializeField] private GameObject teleportTargetObject;
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip teleportSound;
    [SerializeField] private GameObject objectToActivate1;
    [SerializeField] private GameObject objectToActivate2;

    private float cooldownDuration = 10f;
    private float countdownTime = 15f;
    private CharacterController characterController;
    private bool isCooldown = false;
    private float lastTeleportTime = 0f;
    private bool isCountingDown = false;

    void Start()
    {
        // The player's CharacterController is fetched once here. A player without one is still
        // teleported, only without the disable step.
        characterController = playerObject.GetComponent<CharacterController>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (!isCooldown && other.gameObject == playerObject)
        {
            if (characterController != null)
            {
                // An enabled CharacterController can keep its own position and undo a direct
                // transform write, so it is switched off for the move and back on after it.
                characterController.enabled = false;
            }

            playerObject.transform.position = teleportTargetObject.transform.position;
            Debug.Log("Player teleported to target position: " + teleportTargetObject.transform.position);

            if (characterController != null)
            {
                characterController.enabled = true;
            }

            if (audioSource != null && teleportSound != null)
            {
                audioSource.PlayOneShot(teleportSound);
                Debug.Log("Teleport sound played");
            }

            ActivateGameObjects();

            isCooldown = true;
            lastTeleportTime = Time.time;
            Debug.Log("Teleportation cooldown started");
        }
    }

    void Update()
    {
        // With cooldownDuration 10, a teleport at Time.time 42 allows the next one from 52 onward.
        if (isCooldown && Time.time - lastTeleportTime >= cooldownDuration)
        {
            isCooldown = false;
            Debug.Log("Teleportation cooldown ended");
        }
    }

    private void ActivateGameObjects()
    {
        if (objectToActivate1 != null)
        {
            objectToActivate1.SetActive(true);
            Debug.Log("First GameObject activated");
        }
        else
        {
            Debug.LogWarning("GameObject to activate 1 not assigned.");
        }

        if (objectToActivate2 != null)
        {
            objectToActivate2.SetActive(true);
            Debug.Log("Second GameObject activated");
        }
        else
        {
            Debug.LogWarning("GameObject to activate 2 not assigned.");
        }
    }
}
