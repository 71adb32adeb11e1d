using UnityEngine;

public class CameraFOVController : MonoBehaviour
{
    public Camera playerCamera;  // Reference to the player's camera.
    public Animator playerAnimator;  // Reference to the player's Animator for speeding up animations.

    public float normalFOV = 60f;   // Normal field of view when not sprinting.
    public float sprintFOV = 80f;   // Expanded field of view when sprinting.
    public float transitionSpeed = 2f;  // Speed of FOV transition.

    public float normalAnimSpeed = 1f;  // Normal animation speed.
    public float sprintAnimSpeed = 2f;  // Sped-up animation speed while sprinting.

    private float currentFOV;  // To keep track of the current field of view.
    private float currentAnimSpeed;  // To keep track of the current animation speed.

    void Start()
    {
        if (playerCamera == null)
        {
            playerCamera = Camera.main;  // Default to the main camera if none is assigned.
        }

        if (playerAnimator == null)
        {
            playerAnimator = GetComponent<Animator>();  // Get the Animator component if none is assigned.
        }

        // Initialize the current FOV and animation speed to normal values.
        currentFOV = playerCamera.fieldOfView;
        // FOV starts from the camera's current value, while animation speed starts at
        // normalAnimSpeed, so the first frames ease FOV from whatever the camera had.
        currentAnimSpeed = normalAnimSpeed;
    }

    void Update()
    {
        // Check if the player is sprinting by detecting the sprint key (e.g., Left Shift).
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // Gradually transition to sprint FOV and animation speed.
            currentFOV = Mathf.Lerp(currentFOV, sprintFOV, transitionSpeed * Time.deltaTime);
            // Lerp clamps t to 1 and moves a fixed fraction per frame, so the approach is
            // exponential, never quite reaches the target and depends on frame rate. Example: at
            // 60 fps t is about 0.033, so from 60 toward 80 the first frame gives about 60.67.
            currentAnimSpeed = Mathf.Lerp(currentAnimSpeed, sprintAnimSpeed, transitionSpeed * Time.deltaTime);
        }
        else
        {
            // Gradually transition back to normal FOV and animation speed.
            currentFOV = Mathf.Lerp(currentFOV, normalFOV, transitionSpeed * Time.deltaTime);
            currentAnimSpeed = Mathf.Lerp(currentAnimSpeed, normalAnimSpeed, transitionSpeed * Time.deltaTime);
        }

        // Apply the updated FOV and animation speed.
        playerCamera.fieldOfView = currentFOV;
        // This speed applies to the whole Animator, every layer.
        playerAnimator.speed = currentAnimSpeed;
    }
}
