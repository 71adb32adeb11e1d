/*
 * Every frame, activates each non-null listed object while the watched text reads exactly "2/8
 * Note of Books"; nothing here hides them, so they stay active after the text changes.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class NoteOfBooksVisibility : MonoBehaviour
{
    public TMP_Text textToDetect;
    public List<GameObject> objectsToMakeVisible;

    private void Update()
    {
        if (textToDetect != null && textToDetect.text == "2/8 Note of Books")
        {
            foreach (var obj in objectsToMakeVisible)
            {
                if (obj != null)
                {
                    obj.SetActive(true);
                }
            }
        }
    }
}
