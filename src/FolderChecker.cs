using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// At start, looks for each listed folder beside the game's data folder. The first match sets
/// "AntiCheatActive" and quits.
/// </summary>
public class FolderChecker : MonoBehaviour
{
    [Tooltip("List of folder names to check for.")]
    public List<string> folderNames = new List<string>(); // List of folder names to check for

    [Tooltip("Audio clip to play before quitting.")]
    public AudioClip quitSound; // Audio to play before quitting

    private AudioSource audioSource;

    void Start()
    {
        // Get the AudioSource component attached to the GameObject
        audioSource = gameObject.GetComponent<AudioSource>();

        if (audioSource == null)
        {
            // If no AudioSource is attached, add one
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        CheckForFoldersAndQuit();
    }

    void CheckForFoldersAndQuit()
    {
        foreach (string folderName in folderNames)
        {
            // Application.dataPath plus ".." is the folder that holds the data folder; in the
            // editor, that is the project root.
            string path = Path.Combine(Application.dataPath, "..", folderName);

            if (Directory.Exists(path))
            {
                Debug.LogWarning($"Folder {folderName} found. Playing quit sound and quitting application.");

                // Set PlayerPrefs key to 1 once a folder is found
                PlayerPrefs.SetInt("AntiCheatActive", 1);
                // Saved before quitting so the flag carries into the next launch.
                PlayerPrefs.Save(); // Ensure the PlayerPrefs are saved

                if (quitSound != null)
                {
                    audioSource.clip = quitSound;
                    audioSource.Play();
                    // Waits 1.3 s before quitting. Without a quitSound it quits at once.
                    Invoke("QuitApplication", 1.3f); // Quit after the sound finishes playing
                }
                else
                {
                    Debug.LogError("Quit sound not assigned in the inspector.");
                    QuitApplication(); // No sound to wait for
                }

                return; // Exit the loop once a folder is found
            }
        }

        Debug.Log("None of the specified folders found. Application continues.");
    }

    void QuitApplication()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
}
