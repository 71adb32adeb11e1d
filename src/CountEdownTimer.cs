/*
 * Counts timeRemaining down in whole-second steps, shows it as mm:ss in timerText, and loads
 * nextSceneName once it reaches zero.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class CountEdownTimer : MonoBehaviour
{
    public TMP_Text timerText;
    public float timeRemaining = 240f;
    public string nextSceneName;

    private bool timerRunning = true;

    void Start()
    {
        StartCoroutine(TimerCoroutine());
    }

    IEnumerator TimerCoroutine()
    {
        while (timeRemaining > 0)
        {
            UpdateTimerText();

            yield return new WaitForSeconds(1f);

            timeRemaining--;
        }

        SceneManager.LoadScene(nextSceneName);
    }

    void UpdateTimerText()
    {
        int minutes = Mathf.FloorToInt(timeRemaining / 60);
        // With 240 the display reads 04:00, and at 75 it reads 01:15. The text is refreshed before
        // each wait, so 00:01 is the last value shown before loading.
        int seconds = Mathf.FloorToInt(timeRemaining % 60);

        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
