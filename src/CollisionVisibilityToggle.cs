/*
 * When the one assigned object enters the trigger, shows one object, hides another and deactivates
 * this object; either target may be left null.
 */
using UnityEngine;

public class CollisionVisibilityToggle : MonoBehaviour
{
    public GameObject objectToMakeVisible;
    public GameObject objectToMakeInvisible;
    public GameObject specificCollider;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == specificCollider)
        {
            if (objectToMakeVisible != null)
            {
                objectToMakeVisible.SetActive(true);
            }
            // Deactivating this object does not stop the method, so the hide below still runs.
            gameObject.SetActive(false);

            if (objectToMakeInvisible != null)
            {
                objectToMakeInvisible.SetActive(false);
            }
            gameObject.SetActive(false);
        }
    }
}
