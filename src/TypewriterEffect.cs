/*
 * Types each string of textList into the text component one character at a time, waiting textSpeed
 * seconds per character and delayBetweenText before and after each string, so consecutive strings
 * are two delays apart.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using System.Collections;

public class TypewriterEffect : MonoBehaviour
{
    public float delayBetweenText = 1f;
    public float textSpeed = 0.1f;
    public List<string> textList = new List<string>();
    public TextMeshProUGUI textMeshPro;

    private void Start()
    {
        StartCoroutine(AnimateText());
    }

    private IEnumerator AnimateText()
    {
        foreach (string text in textList)
        {
            yield return new WaitForSeconds(delayBetweenText);

            // The bound i <= Length shows the empty string first and the full string last; "Hi"
            // shows "", "H", then "Hi".
            for (int i = 0; i <= text.Length; i++)
            {
                textMeshPro.text = text.Substring(0, i);
                yield return new WaitForSeconds(textSpeed);
            }

            yield return new WaitForSeconds(delayBetweenText);
        }
    }
}
