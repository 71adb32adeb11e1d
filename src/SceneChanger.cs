using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public string targetSceneName; // Name of the scene to change to
    public GameObject triggeringObject; // Object that triggers the scene change

    private bool hasTriggered = false; // Flag to track whether the scene change has already been triggered

    /// <summary>
    /// Fires only when the colliding object is the exact assigned instance, so a null
    /// triggeringObject never matches.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Check if the colliding object is the triggering object and if the scene change hasn't been triggered before
        if (collision.gameObject == triggeringObject && !hasTriggered)
        {
            // Perform the scene change
            SceneManager.LoadScene(targetSceneName);
            // Stops repeat loads from further collisions that arrive before this scene unloads.
            hasTriggered = true; // Set the flag to true after triggering the scene change
        }
    }
}
