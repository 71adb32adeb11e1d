using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using System.Collections;

/// <summary>
/// When touchingObject enters this trigger, adds the second text's number to the balance, saves it,
/// and loads sceneToLoad after 5 s.
/// </summary>
public class SceneChangeOnETouch : MonoBehaviour
{
    public GameObject triggerObject; // The FunnyObject that triggers the scene change
    public GameObject touchingObject; // The hiddenObject that needs to touch the triggerObject
    public string sceneToLoad; // The name of the scene to load
    public TextMeshProUGUI textMeshPro; // Reference to the first TextMeshPro text
    public TextMeshProUGUI textMeshPro2; // Reference to the second TextMeshPro text
    public GameObject Invisaible, Blaid, Player;

    private bool isTriggered = false; // To prevent the scene from being loaded multiple times
    private string playerPrefKey = "SavedTextValue"; // Key for PlayerPrefs

    void OnTriggerEnter(Collider other)
    {
        // Check if the collided object is the touchingObject
        if (!isTriggered && other.gameObject == touchingObject)
        {
            // Set first so that later entries during the 5 s wait do nothing.
            isTriggered = true; // Set the flag to true to prevent further scene changes

            // Update the TextMeshPro component
            UpdateTextMeshPro();
            // Runs after the update, so the stored value is the new sum. If parsing failed, the
            // unchanged balance is stored.
            SaveText();

            // Change to the specified scene after a delay
            StartCoroutine(ChangeSceneAfterDelay());
        }
    }

    private IEnumerator ChangeSceneAfterDelay()
    {
        // These objects switch at once. This component's own GameObject must stay active, or the
        // coroutine stops and no scene loads.
        Invisaible.SetActive(true);
        Blaid.SetActive(false);
        Player.SetActive(false);
        yield return new WaitForSeconds(5f); // Adjust delay time as needed
        SceneManager.LoadScene(sceneToLoad);
    }

    void UpdateTextMeshPro()
    {
        if (textMeshPro != null && textMeshPro2 != null)
        {
            // Extract the numbers from the text (ignoring non-numeric characters)
            string numericalPart1 = ExtractNumbers(textMeshPro.text);  // Extract number from first TextMeshPro
            // For example, "ATLAS BUCKS: 2.5" and "1.25" give 2.5 + 1.25 = 3.75, shown as "ATLAS
            // BUCKS: 3.75".
            string numericalPart2 = ExtractNumbers(textMeshPro2.text); // Extract number from second TextMeshPro

            // Convert the extracted strings to numbers
            if (float.TryParse(numericalPart1, out float number1) && float.TryParse(numericalPart2, out float number2))
            {
                // Perform the addition
                float sum = number1 + number2;

                // Update the first TextMeshPro text with the sum and original prefix
                textMeshPro.text = "ATLAS BUCKS: " + sum.ToString();
            }
            else
            {
                Debug.LogError("Failed to parse the numeric parts of the TextMeshPro texts.");
            }
        }
    }

    string ExtractNumbers(string text)
    {
        // Regex pattern to extract numbers (and possibly decimal points)
        string pattern = @"[^0-9.]";
        return System.Text.RegularExpressions.Regex.Replace(text, pattern, "");
    }

    void SaveText()
    {
        if (textMeshPro != null)
        {
            // Get the text from the TextMeshPro component
            string text = textMeshPro.text;

            // Use a regex to extract the numerical value
            string numericalPart = ExtractNumbers(text);

            // Save the extracted numerical value
            PlayerPrefs.SetString(playerPrefKey, numericalPart);
            // TextMeshProValueSaver reads this same key on its next start.
            PlayerPrefs.Save();
        }
    }
}
