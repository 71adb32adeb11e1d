using UnityEngine;
using TMPro;

public class MakeBurgersSpawn : MonoBehaviour
{
    public TextMeshProUGUI Burgers; // Reference to the text GameObject

    void Start()
    {
        // Iterate through all child GameObjects of the current GameObject
        foreach (Transform child in transform)
        {
            // Debug statement to log the child object being made visible
            Debug.Log("Making child " + child.name + " visible");

            // Make the child GameObject visible
            child.gameObject.SetActive(true);
        }

        // Make the text GameObject visible and set the initial text
        if (Burgers != null)
        {
            Burgers.gameObject.SetActive(true);
            // The counter restarts at 0 on every Start, whatever the earlier progress.
            Burgers.text = "0/8 Burgers";
        }
    }
}
