/*
 * Each frame, maps the monitored text to a new value for textToUpdate: "3/8 Note of Books" through
 * "8/8 Note of Books" give 2, 1.7, 1.4, 1, 0.7 and 0.5. Any other text, such as "2/8 Note of
 * Books", leaves textToUpdate unchanged.
 */
using UnityEngine;
using TMPro;

public class TextUpdateController : MonoBehaviour
{
    public TextMeshProUGUI textToMonitor; // Reference to the original TextMeshPro Text component you want to monitor
    public TextMeshProUGUI textToUpdate; // Reference to the TextMeshPro Text component you want to update

    private void Update()
    {
        // The checks run independently, but the texts differ, so at most one matches per frame and
        // rewrites the same value while it holds; a null reference skips them all.
        if (textToMonitor != null && textToMonitor.text == "3/8 Note of Books" && textToUpdate != null)
        {
            textToUpdate.text = "2";
        }
        if (textToMonitor != null && textToMonitor.text == "4/8 Note of Books" && textToUpdate != null)
        {
            textToUpdate.text = "1.7";
        }
        if (textToMonitor != null && textToMonitor.text == "5/8 Note of Books" && textToUpdate != null)
        {
            textToUpdate.text = "1.4";
        }
        if (textToMonitor != null && textToMonitor.text == "6/8 Note of Books" && textToUpdate != null)
        {
            textToUpdate.text = "1";
        }
        if (textToMonitor != null && textToMonitor.text == "7/8 Note of Books" && textToUpdate != null)
        {
            textToUpdate.text = "0.7";
        }
        if (textToMonitor != null && textToMonitor.text == "8/8 Note of Books" && textToUpdate != null)
        {
            textToUpdate.text = "0.5";
        }
    }
}
