using UnityEngine;
using UnityEngine.SceneManagement;

public class AntiCheatChecker : MonoBehaviour
{
    [Tooltip("The name of the scene to load if AntiCheatActive is set to 1.")]
    public string sceneToLoad; // The name of the scene to load if AntiCheatActive is set to 1

    void Start()
    {
        // Check if PlayerPrefs has key "AntiCheatActive" set to 1
        if (PlayerPrefs.GetInt("AntiCheatActive", 0) == 1)
        {
            Debug.LogWarning("AntiCheatActive is set to 1. Loading scene: " + sceneToLoad);
            // The flag is never cleared here, so every start with it set loads sceneToLoad.
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}
