/*
 * Swaps one object for another: when the assigned triggering object collides with this object or
 * enters its trigger, objectToActivate is switched on and this object switches itself off.
 */
using UnityEngine;

public class ActivateOnTouch : MonoBehaviour
{
    [Tooltip("The game object that will be activated when this object is touched.")]
    public GameObject objectToActivate;
    [Tooltip("The specific game object that triggers the activation.")]
    public GameObject triggeringObject;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject == triggeringObject)
        {

            objectToActivate.SetActive(true);

            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == triggeringObject)
        {

            objectToActivate.SetActive(true);

            gameObject.SetActive(false);
        }
    }
}
