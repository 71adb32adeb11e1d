using UnityEngine;
using TMPro;
using System.Text.RegularExpressions;
using System.Collections;

/// <summary>
/// Keeps the balance text in PlayerPrefs under "SavedTextValue". It is loaded at start and saved
/// every 5 s and on quit.
/// </summary>
public class TextMeshProValueSaver : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro; // Reference to the TextMeshPro component
    public GameObject gameobjectSave;
    private string playerPrefKey = "SavedTextValue"; // Key for PlayerPrefs
    private float saveInterval = 5f; // Time in seconds between saves

    void Start()
    {
        // Load the saved value when the scene starts
        LoadSavedText();

        // Start the coroutine to save the text periodically
        StartCoroutine(SaveTextPeriodically());
    }

    void OnApplicationQuit()
    {
        // Save the text when the application quits to ensure data is saved
        SaveText();
    }

    public void SaveText()
    {
        if (textMeshPro != null)
        {
            // Get the text from the TextMeshPro component
            string text = textMeshPro.text;

            // Use a regex to extract the numerical value
            string numericalPart = ExtractNumbers(text);

            // Save the extracted numerical value
            PlayerPrefs.SetString(playerPrefKey, numericalPart);
            PlayerPrefs.Save();

            // Shown on every save, including the periodic ones.
            gameobjectSave.SetActive(true);
        }
    }

    private void LoadSavedText()
    {
        // The key is shared with SceneChangeOnETouch, so either script may have written the stored
        // value.
        if (PlayerPrefs.HasKey(playerPrefKey))
        {
            // Load the saved text
            string savedText = PlayerPrefs.GetString(playerPrefKey);

            // Apply the saved text to the TextMeshPro component with the prefix
            textMeshPro.text = "ATLAS BUCKS: " + savedText;
        }
        else
        {
            // Default text if no saved value is found
            textMeshPro.text = "ATLAS BUCKS: 0";
        }
    }

    /// <summary>
    /// Keeps only digits and dots, so "ATLAS BUCKS: 3.75" gives "3.75". A minus sign is dropped
    /// too.
    /// </summary>
    string ExtractNumbers(string text)
    {
        // Regex pattern to extract numbers (and possibly decimal points)
        string pattern = @"[^0-9.]";
        return Regex.Replace(text, pattern, "");
    }

    // Coroutine to save text periodically
    private IEnumerator SaveTextPeriodically()
    {
        while (true)
        {
            yield return new WaitForSeconds(saveInterval);
            SaveText();
        }
    }
}
