using UnityEngine;

public class VisibilityChecker : MonoBehaviour
{
    public string prefsKey = "ObjectVisibility"; // Key to check in PlayerPrefs
    public GameObject gameObject2; // Reference to gameObject2
    public GameObject gameObject3; // Reference to gameObject3

    /// <summary>
    /// Decided once, at Start. Both objects must be assigned, and a missing key counts as 0 and
    /// hides them.
    /// </summary>
    private void Start()
    {
        // Check if the PlayerPrefs value is 1
        if (PlayerPrefs.GetInt(prefsKey, 0) == 1)
        {
            gameObject2.SetActive(true);
            gameObject3.SetActive(true);
        }
        else
        {
            gameObject2.SetActive(false);
            gameObject3.SetActive(false);
        }
    }
}
