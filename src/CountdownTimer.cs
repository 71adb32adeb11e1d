/*
 * Counts down 260 seconds in whole-second steps on a coroutine, showing the remaining time as
 * MM:SS, then loads nextSceneName.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using UnityEngine.SceneManagement;

public class CountdownTimer : MonoBehaviour
{
    public TMP_Text timerText;  
    private float timeRemaining = 260f;  
    private bool timerRunning = true;  
    public string nextSceneName; 

    void Start()
    {   
        StartCoroutine(TimerCoroutine());
    }

    IEnumerator TimerCoroutine()
    {   
        while (timeRemaining > 0)
        {   
            // The text is drawn before each wait, so "04:20" shows first and "00:01" is the last
            // value seen before the load.
            UpdateTimerText(); 
            yield return new WaitForSeconds(1f);
            timeRemaining--;               
        }

        SceneManager.LoadScene(nextSceneName);
    }

    void UpdateTimerText()
    {
        int minutes = Mathf.FloorToInt(timeRemaining / 60);
        int seconds = Mathf.FloorToInt(timeRemaining % 60);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
