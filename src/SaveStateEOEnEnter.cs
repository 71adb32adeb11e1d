using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stores "WasInSEecretScene" = 1, written to disk at once, whenever a scene named "Secret" loads
/// while this is enabled.
/// </summary>
public class SaveStateEOEnEnter : MonoBehaviour
{
    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded; // Subscribe to scene loaded event
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded; // Unsubscribe when disabled
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Secret") // Check for the new scene
        {
            PlayerPrefs.SetInt("WasInSEecretScene", 1);
            PlayerPrefs.Save();
            Debug.Log("Congrats we saved it!");
        }
    }
}
