/*
 * On the first collision with targetObject, stores 1 under the configurable PlayerPrefs key,
 * writes prefs to disk and plays a sound. collisionHandled makes every later collision return
 * early.
 */
using UnityEngine;

public class CollisionSaver : MonoBehaviour
{
    public GameObject targetObject; 
    public string prefsKey = "ObjectVisibility"; 
    public AudioClip collisionSound; 
    public AudioSource audioSource; 
    private bool collisionHandled = false;

    void OnCollisionEnter(Collision collision)
    {

        if (collisionHandled)
        {
            return;
        }


        if (collision.gameObject == targetObject)
        {
        
            PlayerPrefs.SetInt(prefsKey, 1);
            // Saving here writes the flag to disk at once, so it survives an abrupt exit.
            PlayerPrefs.Save();


            if (collisionSound != null && audioSource != null)
            {
                audioSource.PlayOneShot(collisionSound);
            }
            else
            {
                Debug.LogWarning("Collision sound or audio source is null.");
            }


            collisionHandled = true;
        }
    }
}
