using UnityEngine;
using TMPro;

public class ClickHandlerWithTypewriter2 : MonoBehaviour
{
    // Variables for controlling the typewriter effect
    public float delay = 0.1f;
    public string fullText = "What do you do?"; // The text to display with the typewriter effect.
    private string currentText = ""; // Variable to track the currently displayed text
    public GameObject objectToShow;  // Reference to the object we want to deactivate after the typewriter effect finishes
    public TextMeshProUGUI textMeshPro;

    private float timer = 0f;
    private int currentIndex = 0;
    private bool isTyping = false;

    void Start()
    {
        // Invoke finds the method by name, so renaming StartTypewriterEffect breaks this without a
        // compile error; the same holds for the names passed to InvokeRepeating and CancelInvoke
        // below.
        Invoke("StartTypewriterEffect", 0f);  // Trigger the typewriter effect immediately
    }

    void StartTypewriterEffect()
    {
        // Clear the TextMeshProUGUI text displayed when the scene loads, if it exists
        if (textMeshPro != null)
        {
            textMeshPro.text = "";
        }

        isTyping = true;  // Enable typing
        currentIndex = 0;  // Reset the index to the start of the text
        timer = 0f;  // Reset the timer
        // One character is added per tick after an initial wait of delay. Example: 15 characters
        // at 0.1 s finish at 1.5 s, and the object is hidden on the next tick at 1.6 s.
        InvokeRepeating("PlayTypewriterEffect", delay, delay);  // Trigger the typewriter effect repeatedly every 'delay' seconds
    }

    void PlayTypewriterEffect()
    {
        // Check if the current index is less than the length of the full text
        if (currentIndex < fullText.Length)
        {
            // Add the next character to the currentText (the text that's being displayed)
            currentText += fullText[currentIndex];

            // Update the TextMeshProUGUI displayed text
            textMeshPro.text = currentText;

            currentIndex++;  // Move to the next character
        }
        else
        {
            isTyping = false;  // Stop typing

            // After typing completes, deactivate the objectToShow
            if (objectToShow != null)
            {
                objectToShow.SetActive(false);  // Deactivate the object after the text is fully typed
            }

            CancelInvoke("PlayTypewriterEffect");  // Stop the typewriter effect once the full text is displayed
        }
    }
}
