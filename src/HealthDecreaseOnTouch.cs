using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Takes health from a pool shared by every instance when the assigned object enters this trigger,
/// at most once per instance, flashes a hit overlay and destroys this object two seconds later. At
/// zero health it shows a fade, waits five seconds, resets health to 100 and loads the game-over
/// scene.
/// </summary>
public class HealthDecreaseOnTouch : MonoBehaviour
{
    /// <summary>
    /// Static, so health is shared by every instance and carries over between scene loads until
    /// the game is over.
    /// </summary>
    private static int currentHealth = 100;
    public GameObject touchingObject;
    public int healthDecreaseAmount = 5;
    public TMP_Text healthText;
    public string gameOverSceneName;
    public GameObject WhiteFade; 
    public GameObject WhiteFadeHit; 

    private bool isTriggered;

    private void Start()
    {
        UpdateHealthText();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == touchingObject && !isTriggered)
        {
            isTriggered = true;
            StartCoroutine(HandleTouchInteraction());
        }
    }

    private IEnumerator HandleTouchInteraction()
    {
        currentHealth -= healthDecreaseAmount;
        // Turning the overlay off and then on makes it re-enable even when it is still active from
        // an earlier hit.
        WhiteFadeHit.SetActive(false);
        WhiteFadeHit.SetActive(true);

        // Clamping lets the equality check below catch overshoot; at 3 health with the default 5,
        // health becomes 0 rather than -2.
        if (currentHealth < 0)
        {
            currentHealth = 0;
        }

        UpdateHealthText();

        if (currentHealth == 0)
        {
            WhiteFade.SetActive(true);
            yield return new WaitForSeconds(5f);
            // A restarted level starts again at full health.
            currentHealth = 100;
            SceneManager.LoadScene(gameOverSceneName);
        }

        // isTriggered is never cleared, so this instance takes no further hits before it is
        // destroyed.
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    private void UpdateHealthText()
    {
        if (healthText != null)
        {
            healthText.text = currentHealth.ToString();
        }
    }
}
