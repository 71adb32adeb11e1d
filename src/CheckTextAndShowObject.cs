/*
 * Watches a TextMeshPro label each frame and reacts to two exact strings. The first time
 * targetText appears, it reveals objects, starts a clip and removes the blocker. The text "8/8
 * Note of Books" turns on two more objects in every frame it is present.
 */
using UnityEngine;
using TMPro;

public class CheckTextAndShowObject : MonoBehaviour
{
    public TextMeshProUGUI textToCheck; 
    public GameObject objectToShow;
    public GameObject BidenTime; 
    public GameObject MoveCam;  
    public GameObject cube;   

    public AudioSource audioSource; 
    public AudioSource audioSource2;  
    public AudioClip specificClip; 
    public AudioClip specificClip2; 
    public string targetText = "1/8 Note of Books";

    public GameObject Blockage; 

    private bool shown;

    void Start()
    {
    
        // Only these four references are checked. Disabling the component stops Update, so a
        // missing one never reaches the comparisons.
        if (textToCheck == null || objectToShow == null || audioSource == null || specificClip == null)
        {
            Debug.LogError("TextMeshProUGUI, GameObject, AudioSource, or AudioClip are not assigned.");
            enabled = false;
        }
    }

    void Update()
    {

        if (!shown && textToCheck.text == targetText)
        {

            objectToShow.SetActive(true);

            audioSource.clip = specificClip;
            audioSource.Play();
            audioSource2.clip = specificClip2;
            audioSource2.volume = 0f;
            shown = true;
            cube.SetActive(true);
            Blockage.SetActive(false);

          
        }
        if (textToCheck.text == "8/8 Note of Books")
        {
            BidenTime.SetActive(true);
            MoveCam.SetActive(true);
        }
    }
}
