using UnityEngine;

/// <summary>
/// Hides targetObject at start and shows it once delayTime seconds have passed. It is never hidden
/// again.
/// </summary>
public class DelayedVisibility : MonoBehaviour
{
    public GameObject targetObject; // Reference to the target GameObject
    public float delayTime = 5f; // Time to wait before making the object visible

    private float timer = 0f; // Timer to keep track of elapsed time
    private bool isVisible = false; // Flag to track the visibility state of the target object

    void Start()
    {
        // Ensure the target object is initially hidden
        if (targetObject != null)
        {
            targetObject.SetActive(false);
            isVisible = false;
            timer = 0f; // Reset the timer
        }
    }

    void Update()
    {
        // Increment the timer
        if (!isVisible) // Only increment the timer if the object is not yet visible
        {
            // The timer stops once the object is shown, so Update then does nothing.
            timer += Time.deltaTime;

            // Check if the delay time has passed
            if (timer >= delayTime)
            {
                // Make the target object visible
                targetObject.SetActive(true);
                isVisible = true;
            }
        }
    }
}
