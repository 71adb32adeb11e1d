using UnityEngine;

public class SelfHidingObject : MonoBehaviour
{
    public GameObject objectToShow; // The object to make visible

    /// <summary>
    /// Reacts only to colliders tagged Player, and objectToShow must be assigned.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) // Check if the player touched this object
        {
            gameObject.SetActive(false); // Make the touched object invisible
            objectToShow.SetActive(true); // Make the specified object visible
        }
    }
}
