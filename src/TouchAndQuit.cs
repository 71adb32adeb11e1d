using UnityEngine;

public class TouchAndQuit : MonoBehaviour
{
    /// <summary>
    /// Only a Player-tagged collider sets the flag and ends the app. Application.Quit is ignored in
    /// the Editor.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt("TouchandSpawnCorruptPlayer", 1); // Save the state that the player touched the object
            Application.Quit(); // Quit the application
        }
    }
}
