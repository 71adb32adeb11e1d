/*
 * Loads sceneName on any frame where the slider's value is exactly zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class SliderSceneChanger : MonoBehaviour
{
    public Slider slider;  
    public string sceneName;  

    void Update()
    {
        if (slider != null && slider.value == 0f)
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
