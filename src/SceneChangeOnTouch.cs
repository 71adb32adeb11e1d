/*
 * Loads the named scene when the assigned touching object enters the trigger; the flag stops
 * repeated entries before the load from calling LoadScene again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChangeOnTouch : MonoBehaviour
{
    public GameObject triggerObject;
    public GameObject touchingObject;
    public string sceneToLoad;

    private bool isTriggered = false;

    private void OnTriggerEnter(Collider other)
    {
        if (!isTriggered && other.gameObject == touchingObject)
        {
            isTriggered = true;
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}
