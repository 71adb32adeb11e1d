using UnityEngine;
using TMPro; // Ensure we are using the TextMeshPro namespace

public class ClickToDi2sappear : MonoBehaviour
{
    public TextMeshProUGUI textMesh;

    void OnMouseDown()
    {
        // Check if the mouse click hit this object
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            // Counts only if the nearest hit along the mouse ray is this object's BoxCollider, so
            // a collider in front blocks the click.
            if (hit.collider == GetComponent<BoxCollider>())
            {
                // Parse the numeric value from the text
                if (float.TryParse(textMesh.text.Substring(13), out float value))
                {
                    // Substring(13) skips "ATLAS BUCKS: ". For example, "ATLAS BUCKS: 2.50"
                    // becomes 2.75 and is written back as "ATLAS BUCKS: 2.75".
                    value += 0.25f;
                    textMesh.text = "ATLAS BUCKS: " + value.ToString("F2"); // Update the text

                    // Deactivate this object
                    gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("Failed to parse numerical value from TextMeshProUGUI.");
                }
            }
        }
    }
}
