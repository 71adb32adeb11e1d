using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 110 s after this component starts updating, it swaps several objects, restarts two animations
/// and turns off CameraScript, all once.
/// </summary>
public class DelayedAction2 : MonoBehaviour
{
    public GameObject objectToDisappear;
    public GameObject objectToAisappear;
    public GameObject objectToPisappear;
    public GameObject Textbox;
    public Animator targetAnimator;
    public Animator targetAnimator2;

    public string cameraGameObjectName = "Camera"; // The name of the GameObject to find

    private bool hasPerformedActions = false; // Ensure actions are only performed once
    private float timer = 0f; // Timer to keep track of elapsed time

    void Update()
    {
        // Increment the timer
        timer += Time.deltaTime;

        // Check if the delay time has passed
        if (!hasPerformedActions && timer >= 110f)
        {
            // Set first so the block never repeats.
            hasPerformedActions = true; // Ensure this block executes only once

            if (objectToDisappear != null)
            {
                objectToDisappear.SetActive(false);
            }
            if (objectToAisappear != null)
            {
                objectToAisappear.SetActive(true);
            }
            if (objectToPisappear != null)
            {
                objectToPisappear.SetActive(false);
                // Textbox is hidden only when objectToPisappear is assigned.
                Textbox.SetActive(false);
            }
            if (targetAnimator != null)
            {
                // A normalized time of 0 restarts the animation from its beginning.
                targetAnimator.Play(0, -1, 0f); // Play the animation from the start
            }
            if (targetAnimator2 != null)
            {
                targetAnimator2.Play(0, -1, 0f); // Play the animation from the start
            }

            // Disable the CameraScript component on the Camera GameObject
            GameObject cameraObject = GameObject.Find(cameraGameObjectName);
            // GameObject.Find only sees active objects, so an inactive camera object leads to the
            // warning below.
            if (cameraObject != null)
            {
                CameraScript cameraScript = cameraObject.GetComponent<CameraScript>();
                if (cameraScript != null)
                {
                    cameraScript.enabled = false;
                }
                else
                {
                    Debug.LogWarning("CameraScript component not found on GameObject: " + cameraObject.name);
                }
            }
            else
            {
                Debug.LogWarning("GameObject with name '" + cameraGameObjectName + "' not found.");
            }
        }
    }
}
