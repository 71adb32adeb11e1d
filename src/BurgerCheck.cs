using UnityEngine;
using TMPro;

public class BurgerCheck : MonoBehaviour
{
    public TextMeshProUGUI burgerText;  // Reference to the Burger object's text component
    public GameObject targetGameObject; // GameObject to make invisible

    private string targetText = "8/8 Burgers";  // The specific text to check for

    void Update()
    {
        // Check if the burger text matches the target text
        if (burgerText.text == targetText)
        {
            // Make the Burger text and the target object invisible
            burgerText.gameObject.SetActive(false);
            if (targetGameObject != null)
            {
                targetGameObject.SetActive(false);
            }
        }
    }
}
