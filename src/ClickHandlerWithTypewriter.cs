/*
 * Types fullText into textMeshPro one character at a time, starting 5 seconds after Start and
 * adding one character every delay seconds. Once the whole string is out, it shows objectToShow.
 */
using UnityEngine;
using TMPro;

public class ClickHandlerWithTypewriter : MonoBehaviour
{
    public GameObject objectToShow;
    public TextMeshProUGUI textMeshPro;
    public float delay = 0.1f;
    public string fullText = "What do you do?";

    private string currentText = "";
    private float timer = 0f;
    private int currentIndex = 0;
    private bool isTyping = false;

    void Start()
    {
        Invoke("StartTypewriterEffect", 5f);
    }

    void StartTypewriterEffect()
    {
        if (textMeshPro != null)
        {
            textMeshPro.text = "";
        }
        isTyping = true;
        currentIndex = 0;
        timer = 0f;
        InvokeRepeating("PlayTypewriterEffect", delay, delay);
    }

    void PlayTypewriterEffect()
    {
        if (currentIndex < fullText.Length)
        {
            // With the default 15-character text and a delay of 0.1, the last character appears
            // about 1.5 s after typing starts, and the next tick reveals objectToShow and stops
            // the repeat.
            currentText += fullText[currentIndex];
            textMeshPro.text = currentText;
            currentIndex++;
        }
        else
        {
            isTyping = false;
            if (objectToShow != null)
            {
                objectToShow.SetActive(true);
            }
            CancelInvoke("PlayTypewriterEffect");
        }
    }
}
