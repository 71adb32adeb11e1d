/*
 * Once at Start, shows the time string that TimerScript writes to timeData.txt in
 * persistentDataPath, or "00:00" if the file does not exist.
 */
using UnityEngine;
using TMPro;
using System.IO;

public class DisplayTimeScript : MonoBehaviour
{
    public TextMeshProUGUI timeText;  
    private string filePath;

    void Start()
    {

        filePath = Path.Combine(Application.persistentDataPath, "timeData.txt");


        DisplaySavedTime();
    }

    void DisplaySavedTime()
    {
        if (File.Exists(filePath))
        {
            string savedTime = File.ReadAllText(filePath);
            timeText.text = savedTime;  
        }
        else
        {
 
            timeText.text = "00:00";
        }
    }
}
