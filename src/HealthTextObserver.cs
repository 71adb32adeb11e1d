/*
 * Polls a health label each frame until it has changed scene. The exact text "0" resets
 * PlayerTouchedObject, sets NewSaveGameObjectInvisible, saves prefs and loads invisibleSceneName.
 * The exact text "50" hides celingfloor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;  

public class HealthTextObserver : MonoBehaviour
{
    public TMP_Text healthText;  
    public string invisibleSceneName;
    public GameObject celingfloor; 
    private bool sceneChanged = false; 

    void Update()
    {
        if (!sceneChanged)
        {
            CheckHealthText(healthText.text);
        }
    }

    void CheckHealthText(string text)
    {
        // This is exact string equality, so only a label whose whole text is "0" counts; "00" or
        // "0.0" do not.
        if (text == "0")
        {
            PlayerPrefs.SetInt("PlayerTouchedObject", 0);
            PlayerPrefs.Save();
            Debug.Log("PlayerTouchedObject set to 0.");

            PlayerPrefs.SetInt("NewSaveGameObjectInvisible", 1);
            PlayerPrefs.Save();
            Debug.Log("New save generated: GameObject in new scene is invisible.");

            if (!sceneChanged)
            {
                SceneManager.LoadScene(invisibleSceneName);
                sceneChanged = true; 
                Debug.Log("Loaded invisible scene: " + invisibleSceneName);
            }
        }
        if (text == "50")
        {
            celingfloor.SetActive(false);
        }
    }
}
