/*
 * Pressing Return in any frame loads targetSceneName. An empty or unset name only logs an error,
 * and the current scene stays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeSceneOnEnter : MonoBehaviour
{
    public string targetSceneName;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            ChangeScene();
        }
    }

    void ChangeScene()
    {
        if (!string.IsNullOrEmpty(targetSceneName))
        {
            Debug.Log("Changing scene to " + targetSceneName);
            SceneManager.LoadScene(targetSceneName);
        }
        else
        {
            Debug.LogError("Target scene name is not set!");
        }
    }
}
