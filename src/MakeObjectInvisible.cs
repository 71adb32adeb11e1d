/*
 * On each enable, hides objectToMakeInvisible when the PlayerPrefs key holds 1 and shows it for
 * any other value, including a key that was never set.
 */
using UnityEngine;

public class MakeObjectInvisible : MonoBehaviour
{
    public GameObject objectToMakeInvisible; // Reference to the object to make invisible

    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("NewSaveGameObjectInvisible", 0) == 1)
        {
            objectToMakeInvisible.SetActive(false);
        }
        else
        {
            objectToMakeInvisible.SetActive(true);
        }
    }
}
