/*
 * After delayTime seconds, replaces the text of this object's TextMeshProUGUI with newText and
 * activates Healthbar. If that component is missing, it only logs a warning.
 */
using TMPro;
using UnityEngine;

public class TextChangeAfterDelay : MonoBehaviour
{
    public float delayTime = 3f; 
    public string newText = "10"; 
    private TextMeshProUGUI textMesh; 
    public GameObject Healthbar;

    void Start()
    {

        textMesh = GetComponent<TextMeshProUGUI>();


        StartCoroutine(ChangeTextAfterDelay());
    }

    System.Collections.IEnumerator ChangeTextAfterDelay()
    {

        yield return new WaitForSeconds(delayTime);

        if (textMesh != null)
        {
            textMesh.text = newText;
            Healthbar.SetActive(true);
        }
        else
        {
            Debug.LogWarning("TextMeshPro component not found.");
        }
    }
}
