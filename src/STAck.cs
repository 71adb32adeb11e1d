/*
 * At Start, shows objectToActivate if the CrashOccurred pref is 1 and clears the flag, so later
 * loads hide it. Otherwise it hides the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class STAck : MonoBehaviour
{
    public GameObject objectToActivate;

    
    void Start()
    {
        
        if (PlayerPrefs.GetInt("CrashOccurred", 0) == 1)
        {
            objectToActivate.SetActive(true);
         
            PlayerPrefs.SetInt("CrashOccurred", 0);
            PlayerPrefs.Save();
        }
        else
        {
            objectToActivate.SetActive(false);
        }
    }
}
