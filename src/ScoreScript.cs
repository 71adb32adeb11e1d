using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ScoreScript : MonoBehaviour
{
    public GameObject scoreText;
    public TMP_Text text;
    // Start is called before the first frame update
    void Start()
    {
        // The score only appears in endless mode. An unset CurrentBooks reads as 0 notebooks.
        if (PlayerPrefs.GetString("CurrentMode") == "endless")
        {
            scoreText.SetActive(true);
            text.text = "Score:\n" + PlayerPrefs.GetInt("CurrentBooks").ToString() + " Notebooks";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
