/*
 * Hides targetObject at Start and turns it on in any frame where the label reads exactly "8/8 Note
 * of Books". This component never hides it again.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class TextChecker : MonoBehaviour
{
    public TextMeshProUGUI textToCheck; 
    public GameObject targetObject;     

    void Start()
    {

        if (targetObject != null)
        {
            targetObject.SetActive(false);
        }
    }

    void Update()
    {

        if (textToCheck != null && targetObject != null && textToCheck.text == "8/8 Note of Books")
        {
            targetObject.SetActive(true);
        }
    }
}
