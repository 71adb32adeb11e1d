using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSEtateInAnotherScene : MonoBehaviour
{
    public GameObject persistentVisibleObject; // Assign the persistent visible object here

    private void OnEnable()
    {
        // Subscribe to the sceneLoaded event
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        // Unsubscribe from the sceneLoaded event
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// Fires on every scene load while this component is enabled. Objects in the loaded scene get
    /// OnEnable before sceneLoaded fires.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (persistentVisibleObject != null)
        {
            // Check if the player touched the object in this scene
            if (PlayerPrefs.GetInt("WasInSecretScene", 0) == 1)
            {
                persistentVisibleObject.SetActive(true);
                Debug.Log("State loaded: Player touched the object. Object made visible.");
            }
            else
            {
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
