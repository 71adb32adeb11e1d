/*
 * Counts delay seconds down with frame time, then hides targetObject and unmutes audioSource once.
 * It then disables itself so Update stops running.
 */
using UnityEngine;

public class MakeInvisibleAfterTime : MonoBehaviour
{
    public GameObject targetObject;
    public float delay = 5f;
    public AudioSource audioSource;

    private float timer;

    private void Start()
    {
        timer = delay;
    }

    void Update()
    {
        timer -= Time.deltaTime;

        // Each missing reference logs an error without blocking the other action. With delay 5,
        // both happen on the first frame after 5 seconds have elapsed.
        if (timer <= 0)
        {
            if (targetObject != null)
            {
                targetObject.SetActive(false);
            }
            else
            {
                Debug.LogError("Target GameObject reference is missing.");
            }

            if (audioSource != null)
            {
                audioSource.mute = false;
            }
            else
            {
                Debug.LogError("AudioSource reference is missing.");
            }

            enabled = false;
        }
    }
}
