/*
 * While enabled, reacts to each scene load by showing persistentVisibleObject when the PlayerPrefs
 * key "FaughtRald" holds 1 and hiding it for any other value, logging the outcome; an unassigned
 * object only logs an error.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSEtateInAnotEherEScene : MonoBehaviour
{
    public GameObject persistentVisibleObject;

    private void OnEnable()
    {
        // Subscribe to the sceneLoaded event
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// Removing the handler stops the static event from calling a disabled or destroyed component.
    /// </summary>
    private void OnDisable()
    {
        // Unsubscribe from the sceneLoaded event
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (persistentVisibleObject != null)
        {
            // Check if the player touched the object in this scene
            if (PlayerPrefs.GetInt("FaughtRald", 0) == 1)
            {
                persistentVisibleObject.SetActive(true);
                Debug.Log("State loaded: Player touched the object. Object made visible.");
            }
            else
            {
                // A key that was never set reads as 0 and lands here, so the object stays hidden.
                persistentVisibleObject.SetActive(false);
                Debug.Log("State loaded: Player did not touch the object. Object kept hidden.");
            }
        }
        else
        {
            Debug.LogError("Persistent Visible Object is not assigned.");
        }
    }
}
