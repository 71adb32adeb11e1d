/*
 * Each time a scene loads while this component is enabled, the assigned object is shown or hidden
 * according to the saved PlayerTouchedObject flag. When the key is absent, the object is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadStateInAnotherScene : MonoBehaviour
{
    public GameObject persistentVisibleObject;

    void OnEnable()
    {
        // The handler is added here and removed in OnDisable, so it fires only while the component
        // is enabled and is not registered twice.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (persistentVisibleObject != null)
        {
            // Check PlayerPrefs for visibility state
            if (PlayerPrefs.GetInt("PlayerTouchedObject", 0) == 1)
            {
                persistentVisibleObject.SetActive(true);
                Debug.Log("State loaded: Player touched the object. Object made visible.");
            }
            else
            {
                persistentVisibleObject.SetActive(false); // Ensure it is hidden if state is false
                Debug.Log("State loaded: Player did not touch the object. Object kept hidden.");
            }
        }
        else
        {
            Debug.LogError("Persistent Visible Object is not assigned.");
        }
    }
}
