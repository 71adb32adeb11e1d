using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class HealthCheck : MonoBehaviour
{
    public TextMeshProUGUI healthText; // Reference to the health text
    public GameObject FloorCeiling; // Object to disable when health is 50
    public string sceneToLoad; // Name of the scene to load when health reaches 0

    // Update is called once per frame
    void Update()
    {
        // This is an exact text match, so it only works with the "HEALTH: " plus number format.
        if (healthText.text == "HEALTH: 0")
        {
            // Load the specified scene when health is 0
            SceneManager.LoadScene(sceneToLoad);
        }

        // Health must land exactly on 50 for this to fire.
        if(healthText.text == "HEALTH: 50")
        {
            // Disable a game object when health is 50
            FloorCeiling.SetActive(false);
        }
    }
}
