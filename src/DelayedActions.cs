using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Timed intro: the image fades out at 5 s and the player teleports at 5 + fadeDuration + 3 s. The
/// image then fades back, and the player's speeds and gear are set.
/// </summary>
public class DelayedActions : MonoBehaviour
{
    public RawImage rawImage;
    public GameObject player;
    public GameObject teleportTarget;
    public GameObject MoneyGun, Counter;
    public AudioClip audioClip;
    public float fadeDuration = 1f; // Duration of the fade effect

    private float elapsedTime = 0f;
    private bool isFadingOut = false;
    private bool hasTeleported = false;
    private bool isFadingIn = false;
    private AudioSource audioSource;

    void Start()
    {
        // Initialize the AudioSource and play the audio clip
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = audioClip;
        // Looping keeps the clip repeating for as long as this object exists.
        audioSource.loop = true;
        PlayAudio();

        // Ensure the RawImage is visible at the start
        SetImageTransparency(rawImage, 1f);
    }

    void Update()
    {
        // Track the time elapsed since the script started
        elapsedTime += Time.deltaTime;

        // Wait 5 seconds after audio starts playing, then start fading out the image
        if (elapsedTime >= 5f && !isFadingOut)
        {
            StartCoroutine(FadeImage(rawImage, 1f, 0f, fadeDuration)); // Fade out to 0
            // Blocks a second fade start.
            isFadingOut = true;
        }

        // Wait 3 seconds after the fade completes, then teleport the player
        if (isFadingOut && elapsedTime >= 5f + fadeDuration + 3f && !hasTeleported)
        {
            // With the default fadeDuration of 1, this happens once elapsedTime reaches 9 s.
            TeleportPlayer();
            hasTeleported = true;

            // Start fading the image back to 1 transparency
            StartCoroutine(FadeImage(rawImage, 0f, 1f, fadeDuration)); // Fade in to 1
            isFadingIn = true;
        }

        // After teleporting, set the player's speeds and show the gun and counter
        if (isFadingIn && hasTeleported)
        {
            // Runs every frame after the teleport. Find only sees an active object named "Player",
            // which need not be the player field.
            GameObject player = GameObject.Find("Player");

            if (player != null)
            {
                PlayerScript playerScript = player.GetComponent<PlayerScript>();

                if (playerScript != null)
                {
                    playerScript.walkSpeed = 30f;
                    playerScript.runSpeed = 50f;

                    // MoneyGun and Counter are shown only when the found object has a
                    // PlayerScript.
                    MoneyGun.SetActive(true);
                    Counter.SetActive(true);
                }
            }
        }
    }

    IEnumerator FadeImage(RawImage img, float startAlpha, float endAlpha, float duration)
    {
        float elapsed = 0f;
        Color color = img.color;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Lerp clamps t at 1, so the last frame's overshoot of elapsed cannot push alpha past
            // endAlpha.
            float alpha = Mathf.Lerp(startAlpha, endAlpha, elapsed / duration);
            color.a = alpha;
            img.color = color;
            yield return null;
        }
        // Sets the exact end value. With a duration of 0 the loop is skipped and only this
        // applies.
        color.a = endAlpha;
        img.color = color;
    }

    void SetImageTransparency(RawImage img, float transparency)
    {
        Color color = img.color;
        color.a = transparency;
        img.color = color;
    }

    /// <summary>
    /// An enabled CharacterController overrides transform moves, so it is switched off for the move
    /// and back on afterwards.
    /// </summary>
    void TeleportPlayer()
    {
        // Check if the player has a CharacterController component
        if (player.TryGetComponent<CharacterController>(out var characterController))
        {
            // Temporarily disable the CharacterController
            characterController.enabled = false;

            // Teleport the player
            player.transform.position = teleportTarget.transform.position;

            // Re-enable the CharacterController
            characterController.enabled = true;
        }
        else
        {
            // Fallback if no CharacterController is attached
            player.transform.position = teleportTarget.transform.position;
        }
    }

    void PlayAudio()
    {
        if (audioSource != null && audioClip != null)
        {
            audioSource.Play();
        }
    }
}
