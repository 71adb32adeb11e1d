using UnityEngine;
using System.Collections;

public class DelayedAction : MonoBehaviour
{
    public float delay = 58.5f; // Delay in seconds (default set to 58.5 seconds)
    public Animator targetAnimator; // Assign the Animator component you want to enable
    public GameObject objectToAppear; // Assign the GameObject to be active after delay

    private void Start()
    {
        // The timer starts when this object starts and uses scaled time.
        StartCoroutine(PerformDelayedActions());
    }

    private IEnumerator PerformDelayedActions()
    {
        // Wait for the specified delay
        yield return new WaitForSeconds(delay);

        // Enable the Animator component
        if (targetAnimator != null)
        {
            // Only enables; the Animator is expected to start disabled for the delay to matter.
            targetAnimator.enabled = true;
        }

        // Make the GameObject active
        if (objectToAppear != null)
        {
            objectToAppear.SetActive(true);
        }
    }
}
