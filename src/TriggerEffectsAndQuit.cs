/*
 * When the player-tagged object enters the trigger, disables its PlayerScript, plays a clip,
 * starts a countdown from 100 and shakes the player. The countdown falls by 16 per second, so it
 * reaches zero after about 6.25 seconds, and the game quits five seconds after that. The shake
 * runs for countdownStartValue seconds, which is 100, so the quit ends it first. The player is
 * looked up by tag only once, in Start.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using UnityEngine.SceneManagement;

public class TriggerEffectsAndQuit : MonoBehaviour
{
    [SerializeField] private AudioClip audioClip;
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private TextMeshProUGUI countdownText;
    [SerializeField] private string playerTag = "Player";

    private float countdownStartValue = 100f;
    private PlayerScript playerScript;
    private GameObject playerObject;
    private Coroutine shakeCoroutine;
    private bool isCountingDown;
    private bool hasReachedZero;

    private void Start()
    {
        playerObject = GameObject.FindGameObjectWithTag(playerTag);

        if (playerObject != null)
        {
            playerScript = playerObject.GetComponent<PlayerScript>();
        }
        else
        {
            Debug.LogError("Player GameObject not found with tag: " + playerTag);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Once the shake has started, a re-entry (the shake can carry the player out and back in)
        // starts nothing more.
        if (other.gameObject.CompareTag(playerTag) && shakeCoroutine == null)
        {
            if (playerScript != null)
            {
                playerScript.enabled = false;
            }

            if (audioSource != null && audioClip != null)
            {
                audioSource.PlayOneShot(audioClip);
            }

            if (countdownText != null)
            {
                isCountingDown = true;
                // The countdown always starts from 100.
                countdownStartValue = 100f;
                StartCoroutine(DecreaseCountdown());
            }

            shakeCoroutine = StartCoroutine(ShakePlayer(playerObject));
        }
    }

    private IEnumerator DecreaseCountdown()
    {
        float currentValue = countdownStartValue;
        float decreaseSpeed = 16f;
        // The text is rounded each frame, so the display steps down from 100; the last frame can
        // overshoot below zero, and the reset to 0 after the loop hides that.
        while (currentValue > 0)
        {
            currentValue -= decreaseSpeed * Time.deltaTime;
            UpdateCountdownText(currentValue);
            yield return null;
        }

        currentValue = 0;
        UpdateCountdownText(currentValue);
        hasReachedZero = true;

        yield return new WaitForSeconds(5f);
        // Application.Quit ends a built player and does nothing in the editor.
        Application.Quit();
    }

    private void UpdateCountdownText(float value)
    {
        if (countdownText != null)
        {
            countdownText.text = Mathf.Round(value).ToString();
        }
    }

    private IEnumerator ShakePlayer(GameObject player)
    {
        // The countdown start is reused as a duration in seconds, so with 100 the shake lasts 100
        // seconds.
        float originalDuration = countdownStartValue;
        Vector3 originalPosition = player.transform.position;

        float elapsed = 0f;
        while (elapsed < originalDuration)
        {
            float remainingTime = Mathf.Max(0f, (countdownStartValue - elapsed));
            // The ratio falls from 1 to 0, so the intensity rises from 0.1 to 1 and the shake
            // grows stronger; at 50 seconds it is 0.55.
            float shakeIntensity = Mathf.Lerp(1f, 0.1f, remainingTime / countdownStartValue);

            // Each frame picks a fresh offset around the start position, not around the last one,
            // so the player jitters in place without drifting.
            float x = originalPosition.x + Random.Range(-shakeIntensity, shakeIntensity);
            float y = originalPosition.y + Random.Range(-shakeIntensity, shakeIntensity);
            float z = originalPosition.z + Random.Range(-shakeIntensity, shakeIntensity);

            player.transform.position = new Vector3(x, y, z);
            elapsed += Time.deltaTime;
            yield return null;
        }

        // Puts the player back at the exact start position once the shake ends.
        player.transform.position = originalPosition;
    }
}
