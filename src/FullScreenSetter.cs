using UnityEngine;

public class FullScreenSetter : MonoBehaviour
{
    /// <summary>
    /// This runs once, when the component first starts, and keeps the current resolution.
    /// </summary>
    void Start()
    {
        // Set the game to full-screen mode.
        Screen.fullScreen = true;

        // Log the current full-screen status for debugging.
        Debug.Log("Game set to full-screen mode.");
    }
}
