/*
 * While enabled, records that a scene named "Secret" was loaded by storing 1 under the PlayerPrefs
 * key WasInSecretScene and saving at once; nothing here clears the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveStateOnEnter : MonoBehaviour
{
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

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Secret")
        {
            PlayerPrefs.SetInt("WasInSecretScene", 1);
            PlayerPrefs.Save();
        }
    }
}
