using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides this object once an "ItemHolder" touches it, by collision or trigger, while a RawImage on
/// it shows requiredTexture.
/// </summary>
public class DisappearOnTouch : MonoBehaviour
{
    [SerializeField] private Texture2D requiredTexture;
    [SerializeField] private AudioClip disappearSound;

    private bool hasDisappeared;

    private void OnCollisionEnter(Collision collision)
    {
        if (hasDisappeared)
        {
            return;
        }

        if (!collision.gameObject.CompareTag("ItemHolder"))
        {
            return;
        }

        CheckAndDisappear(collision.gameObject);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (hasDisappeared)
        {
            return;
        }

        if (!other.CompareTag("ItemHolder"))
        {
            return;
        }

        CheckAndDisappear(other.gameObject);
    }

    private void CheckAndDisappear(GameObject itemHolder)
    {
        // Get the RawImage component from the ItemHolder
        RawImage rawImage = itemHolder.GetComponentInChildren<RawImage>();

        if (rawImage == null || rawImage.texture == null)
        {
            return;
        }

        // Check if the RawImage's texture name matches the required texture name
        if (rawImage.texture.name == requiredTexture.name)
        {
            // Play the disappear sound effect
            PlayDisappearSound();

            // Disable the object to make it disappear
            DisableObject();
        }
    }

    private void PlayDisappearSound()
    {
        // Play the disappear sound effect
        if (disappearSound != null)
        {
            AudioSource.PlayClipAtPoint(disappearSound, transform.position);
        }
    }

    private void DisableObject()
    {   
        // Disable the object
        gameObject.SetActive(false);
        // Guards both touch handlers against a second sound if another contact arrives.
        hasDisappeared = true;
    }
}
