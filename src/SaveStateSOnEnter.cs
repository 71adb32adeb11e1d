using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stores "FaughtBald" = 1, written to disk at once, whenever a scene named "FightRald" loads while
/// this is enabled.
/// </summary>
public class SaveStateSOnEnter : MonoBehaviour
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
        if (scene.name == "FightRald") // Check for the new scene
        {
            PlayerPrefs.SetInt("FaughtBald", 1);
            PlayerPrefs.Save();
            Debug.Log("Congrats we saved it!");
        }
    }
}
