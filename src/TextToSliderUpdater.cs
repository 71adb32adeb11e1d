using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextToSliderUpdater : MonoBehaviour
{
    public Slider targetSlider; // Reference to the Slider component
    public TextMeshProUGUI targetText; // Reference to the TextMeshProUGUI component

    void Start()
    {
        // Start only logs here; Update still runs, but the null check below makes it do nothing.
        if (targetSlider == null || targetText == null)
        {
            Debug.LogError("Slider or TextMeshProUGUI not assigned in the inspector.");
            return;
        }

        // Update the slider with the text value on start
        UpdateSliderWithTextValue();
    }

    /// <summary>
    /// Polls every frame, so the slider follows the text without any event hookup.
    /// </summary>
    void Update()
    {
        // Update the slider with the text value every frame
        UpdateSliderWithTextValue();
    }

    void UpdateSliderWithTextValue()
    {
        if (targetText != null && targetSlider != null)
        {
            // Retrieve the text value from the UI Text component
            string textValue = targetText.text;

            // Parse the text value as an integer
            if (int.TryParse(textValue, out int parsedValue))
            {
                // Set the value of the slider component to the parsed value
                targetSlider.value = parsedValue;
            }
            else
            {
                // The text must be a bare integer. A label such as "HEALTH: 40" fails, logs every
                // frame and leaves the slider unchanged.
                Debug.LogError("Text is not a valid integer: " + textValue);
            }
        }
    }
}
