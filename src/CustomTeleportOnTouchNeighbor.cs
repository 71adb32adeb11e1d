/*
 * Moves the serialized player object to the target object's position when the player enters this
 * trigger, then plays a sound. Further entries are ignored until cooldownDuration seconds have
 * passed, which Update checks each frame against the time of the last teleport.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class CustomTeleportOnTouchNeighbor : MonoBehaviour
{
    [SerializeField]
    private GameObject playerObject; 

    [SerializeField]
    private GameObject teleportTargetObject; 

    [SerializeField]
    private AudioSource audioSource; 

    [SerializeField]
    private AudioClip teleportSound; 

    private CharacterController characterController; 

    private float cooldownDuration = 10f; 
    private float countdownTime = 15f; 

    private bool isCooldown = false;

    private float lastTeleportTime; 

    private bool isCountingDown = false; 

    void Start()
    {

        characterController = playerObject.GetComponent<CharacterController>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (!isCooldown && other.gameObject == playerObject)
        {

            if (characterController != null)
            {
                // A CharacterController keeps its own position, so it is switched off around the
                // direct transform write. Otherwise it could undo the move.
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


            isCooldown = true;
            lastTeleportTime = Time.time; 
            Debug.Log("Teleportation cooldown started");
        }
    }

    void Update()
    {

        // With the 10-second cooldown, a teleport at Time.time 42 allows the next one from 52
        // onward.
        if (isCooldown && (Time.time - lastTeleportTime) >= cooldownDuration)
        {
            isCooldown = false;
            Debug.Log("Teleportation cooldown ended");
        }
    }
}
