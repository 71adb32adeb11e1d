/*
 * Keeps a score in a TextMeshPro label. When this object's trigger meets a collider with the
 * target tag, it adds 0.25, plays a sound and deactivates this object.
 */
using UnityEngine;
using TMPro;

public class CollisionHandler : MonoBehaviour
{
    public TextMeshProUGUI scoreText; 
    private float score; 
    public AudioSource audioSource; 
    public AudioClip touchSound; 
    public string targetTag = "Target"; 

    void Start()
    {

        if (scoreText == null)
        {
            Debug.LogError("Score Text is not assigned!");
        }

    
        if (audioSource == null)
        {
            Debug.LogError("AudioSource is not assigned!");
        }

        UpdateScoreText();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(targetTag))
        {

            float currentScore;
            // The score is re-read from the label each time, so "1.50" becomes 1.75, shown as
            // "1.75". If the text is not a number, the touch does nothing and the object stays
            // active.
            if (float.TryParse(scoreText.text, out currentScore))
            {

                score = currentScore + 0.25f;


                UpdateScoreText();


                PlaySound();


                gameObject.SetActive(false);
            }
        }
    }

    void UpdateScoreText()
    {
   
        scoreText.text = score.ToString("F2"); 
    }

    void PlaySound()
    {
     
        if (audioSource != null && touchSound != null)
        {
            audioSource.PlayOneShot(touchSound);
        }
    }
}
