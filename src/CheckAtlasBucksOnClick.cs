/*
 * A click on this object spends one unit of the balance shown in a text label. The label's number
 * is parsed and reduced by one before being written back, after which a sound plays and the Quater
 * object is shown.
 */
using UnityEngine;
using TMPro;

public class CheckAtlasBucksOnClick : MonoBehaviour
{
    public TextMeshProUGUI atlasBucksText;
    public AudioSource audioSource; // Assign this in the Inspector
    public GameObject Quater;

    void Start()
    {
        if (atlasBucksText == null || audioSource == null)
        {
            Debug.LogError("TextMeshProUGUI and/or AudioSource are not assigned.");
            enabled = false; // Disable this script if references are missing   
        }

    }

    void OnMouseDown()
    {
        CheckAndDeductAtlasBucks();
    }

    void CheckAndDeductAtlasBucks()
    {
        string text = atlasBucksText.text;
        if (text.StartsWith("ATLAS BUCKS: "))
        {
            // 13 is the length of the prefix "ATLAS BUCKS: ", so only the number after it is
            // parsed.
            string numberPart = text.Substring(13);
            if (float.TryParse(numberPart, out float currentBucks))
            {
                // A balance below one changes nothing and logs nothing; e.g. 2.5 becomes 1.5,
                // while 0.75 is refused.
                if (currentBucks >= 1f)
                {
                    currentBucks -= 1f;
                    // The "0.##" format drops trailing zeros, so 1.50 is written as "1.5" and 2 as
                    // "2".
                    atlasBucksText.text = "ATLAS BUCKS: " + currentBucks.ToString("0.##");
                    audioSource.Play();
                    Quater.SetActive(true);
                }
            }
            else
            {
                Debug.LogError("Failed to parse the number part of the TextMeshPro text.");
            }
        }
        else
        {
            Debug.LogError("The TextMeshPro text does not start with 'ATLAS BUCKS: '.");
        }
    }
}
