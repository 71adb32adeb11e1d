/*
 * Each frame, gathers colliders within detectionRadius of this object. If one belongs to
 * triggeringObject while the label's text is anything but "0", loads targetSceneName. isTouching
 * holds the previous frame's result, so entering and leaving are each logged once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class SceneChangeOnTextMatch : MonoBehaviour
{
    public string targetSceneName;
    public GameObject triggeringObject; 
    public TextMeshProUGUI textToCheck; 
    public float detectionRadius = 1f; 
    private bool isTouching; 

    void Update()
    {
        CheckForTriggeringObject();
    }

    private void CheckForTriggeringObject()
    {
       
        Collider[] colliders = Physics.OverlapSphere(transform.position, detectionRadius);
        bool touching = false;

        foreach (Collider col in colliders)
        {
            if (col.gameObject == triggeringObject)
            {
                touching = true;

      
                // A null label never triggers the load, but the object still counts as touching.
                if (textToCheck != null && textToCheck.text != "0")
                {
                    Debug.Log("Text is not 0, changing scene");
                    SceneManager.LoadScene(targetSceneName);
                    break;
                }
            }
        }

        if (!touching && isTouching)
        {
            isTouching = false;
            Debug.Log("Triggering object exited");
        }
        else if (touching && !isTouching)
        {
            isTouching = true;
            Debug.Log("Triggering object entered");
        }
    }
}
