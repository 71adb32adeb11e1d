using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stores "FaughtRald" = 1, written to disk at once, whenever a scene named "FightJaldBefore" loads
/// while this is enabled.
/// </summary>
public class SaveStateEEOnEnter : MonoBehaviour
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
        if (scene.name == "FightJaldBefore") // Check for the new scene
        {
            PlayerPrefs.SetInt("FaughtRald", 1);
            PlayerPrefs.Save();
            Debug.Log("Congrats we saved it!");
        }
    }
}
