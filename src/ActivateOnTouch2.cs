/*
 * Works like a touch-to-swap handler that also carries the look across: a collision or trigger
 * entry by the assigned object activates objectToActivate, copies this object's sprite onto it,
 * then deactivates this object.
 */
using UnityEngine;

public class ActivateOnTouch2 : MonoBehaviour
{
    [Tooltip("The game object that will be activated when this object is touched.")]
    public GameObject objectToActivate;
    [Tooltip("The specific game object that triggers the activation.")]
    public GameObject triggeringObject;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject == triggeringObject)
        {
            ActivateAndCopySprite();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == triggeringObject)
        {
            ActivateAndCopySprite();
        }
    }

    private void ActivateAndCopySprite()
    {
        objectToActivate.SetActive(true);

        SpriteRenderer originalRenderer = GetComponent<SpriteRenderer>();
        SpriteRenderer newRenderer = objectToActivate.GetComponent<SpriteRenderer>();
        // If either object lacks a SpriteRenderer, the sprite copy is skipped without a message,
        // and the activation and self-deactivation still happen.
        if (originalRenderer != null && newRenderer != null)
        {
            newRenderer.sprite = originalRenderer.sprite;
        }

        gameObject.SetActive(false);
    }
}
