/*
 * Shows a ten-minute wall-clock countdown whose end time is stored in PlayerPrefs, so reopening
 * the app does not reset it. When time runs out, it clears AntiCheatActive, sets TimerEnded and
 * quits. On the next Start, that flag begins a fresh ten minutes.
 */
using UnityEngine;
using TMPro;

public class CountdownTim2er : MonoBehaviour
{
    [Tooltip("Reference to the TextMeshProUGUI component displaying the timer.")]
    public TextMeshProUGUI timerText;

    private System.DateTime targetTime; 
    private bool timerEnded = false;

    void Start()
    {

        if (PlayerPrefs.HasKey("TimerEnded") && PlayerPrefs.GetInt("TimerEnded") == 1)
        {
            targetTime = System.DateTime.Now.AddMinutes(10); 
            PlayerPrefs.SetString("TargetTime", targetTime.ToBinary().ToString());
            PlayerPrefs.SetInt("TimerEnded", 0);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.HasKey("TargetTime"))
        {
            // The end time is stored as the string form of DateTime.ToBinary, since PlayerPrefs
            // has no long type. FromBinary restores it with its local-time kind.
            long targetTimeBinary = System.Convert.ToInt64(PlayerPrefs.GetString("TargetTime"));
            targetTime = System.DateTime.FromBinary(targetTimeBinary);
        }
        else
        {
            targetTime = System.DateTime.Now.AddMinutes(10);
            PlayerPrefs.SetString("TargetTime", targetTime.ToBinary().ToString());
        }
    }

    void Update()
    {
        if (!timerEnded)
        {
            System.TimeSpan timeLeft = targetTime - System.DateTime.Now;
            if (timeLeft <= System.TimeSpan.Zero)
            {
                timerEnded = true;
                PlayerPrefs.SetInt("AntiCheatActive", 0);
                PlayerPrefs.SetInt("TimerEnded", 1);
                PlayerPrefs.Save();
                Application.Quit();
            }
            else
            {
                // Only the Minutes and Seconds parts are shown, so any hours are dropped. A fresh
                // ten minutes first shows about 09:59.
                timerText.text = "Time Left Until Unban: " + string.Format("{0:D2}:{1:D2}", timeLeft.Minutes, timeLeft.Seconds);
            }
        }
    }
}
