using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveStatEeEEOnEnter : MonoBehaviour
{
    private void OnEnable()
    {
        // Subscribe to the SceneManager's sceneLoaded event
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        // Unsubscribe from the SceneManager's sceneLoaded event
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // An instance placed in the GameOver scene still catches this, because sceneLoaded runs
        // after that scene's OnEnable calls.
        if (scene.name == "GameOver")
        {
            // Save the stat to PlayerPrefs
            PlayerPrefs.SetInt("YouDiedNObigsuprise", 1);
            PlayerPrefs.Save();
            Debug.Log("Congrats we saved it!");
        }
    }
}
