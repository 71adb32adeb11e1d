/*
 * Counts time since Start using Time.deltaTime, showing it as MM:SS every frame. Once a second it
 * overwrites timeData.txt in persistentDataPath with the same format, which DisplayTimeScript
 * reads back.
 */
using UnityEngine;
using TMPro;
using System.IO;

public class TimerScript : MonoBehaviour
{
    public TextMeshProUGUI timeText;  
    private float elapsedTime = 0f;
    private string filePath;

    void Start()
    {
 
        filePath = Path.Combine(Application.persistentDataPath, "timeData.txt");
        StartCoroutine(SaveTimeEverySecond());
    }

    void Update()
    {
     
        elapsedTime += Time.deltaTime;
        UpdateTimeText();
    }

    private System.Collections.IEnumerator SaveTimeEverySecond()
    {
        while (true)
        {
            // Saving before the first wait writes "00:00" at once, so the file exists from the
            // start and a crash loses at most about a second.
            SaveTime();
            yield return new WaitForSeconds(1f);
        }
    }

    void SaveTime()
    {
        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);
        // Example: 125 s gives "02:05". Past 99 minutes the field simply widens.
        string timeString = string.Format("{0:00}:{1:00}", minutes, seconds);

        File.WriteAllText(filePath, timeString);
    }

    void UpdateTimeText()
    {
        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);
        timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
