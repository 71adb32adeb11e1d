using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.InteropServices;
using System.IO; // Needed for file operations
using System.Collections;

public class SceneChangeEOnTouch : MonoBehaviour
{
    public GameObject triggerObject;
    public AudioClip crashSound; // The sound to play when the object is touched
    private AudioSource audioSource;
    private System.IntPtr windowHandle; // The game's window, taken at the touch, before the text file opens

    // Windows API functions to control the window
    [DllImport("user32.dll")]
    private static extern bool ShowWindow(System.IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern System.IntPtr GetForegroundWindow();

    private void Start()
    {
        // Get or add an AudioSource component
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        // crashSound must be assigned; its length sets the delay before the window is minimized.
        audioSource.clip = crashSound; // Assign the sound clip
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == triggerObject)
        {
            // Get the window handle for the current application while it is still in front
            windowHandle = GetForegroundWindow();

            // Play the sound
            audioSource.Play();

            // Save the crash state
            PlayerPrefs.SetInt("CrashOccurred", 1);
            // Saved to disk immediately so the flag survives the quit that follows.
            PlayerPrefs.Save();

            // Create and open the text document
            CreateAndOpenTextDocument();

            // Wait for the sound to finish, then hide the window and quit the game
            StartCoroutine(CrashGameAfterSound());
        }
    }

    private void CreateAndOpenTextDocument()
    {
        // Define the path for the text file
        string filePath = Path.Combine(Application.dataPath, "CrashMessage.txt");

        // Create and write to the text file
        File.WriteAllText(filePath, "Rull: Haha you died XD");

        // Open the text file repeatedly for 2 seconds
        StartCoroutine(OpenTextDocumentRepeatedly(filePath));
    }

    private IEnumerator OpenTextDocumentRepeatedly(string filePath)
    {
        // Opens the file about every 0.1 s for 2 s, which is roughly 20 open requests.
        float endTime = Time.time + 2f; // Repeat for 2 seconds
        while (Time.time < endTime)
        {
            Application.OpenURL("file://" + filePath);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Timeline: the sound's length, then 2 s minimized, then 0.5 s restored, then quit.
    /// </summary>
    private IEnumerator CrashGameAfterSound()
    {
        // Wait for the length of the sound clip
        yield return new WaitForSeconds(audioSource.clip.length);

        // Hide the application window
        ShowWindow(windowHandle, 6); // 6 is the SW_MINIMIZE command for hiding the window

        // Wait for 2 seconds before bringing it back
        yield return new WaitForSeconds(2f);

        // Show the application window again
        ShowWindow(windowHandle, 9); // 9 is the SW_RESTORE command for showing the window

        // Wait a bit before quitting the game
        yield return new WaitForSeconds(0.5f);

        // Quit the game
        Application.Quit();
    }
}
