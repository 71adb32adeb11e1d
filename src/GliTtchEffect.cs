/*
 * Makes the object jerk to random rotations and flash a random glitch colour, with the pause
 * between jerks reread every frame from a text label. Update accumulates time, and once it reaches
 * the interval it picks a target of up to maxTwitchAngle per axis off the starting rotation and
 * eases toward it. On arrival the colour is restored and the timer reset, and the object eases
 * back toward its starting rotation until the next twitch.
 */
using UnityEngine;
using TMPro;

public class GliTtchEffect : MonoBehaviour
{
    public TMP_Text twitchIntervalText;
    public float maxTwitchAngle = 45f;
    public float returnSpeed = 5f;
    public Color[] glitchColors = new Color[4]; // Array of glitch colors

    private float timer;
    private Quaternion originalRotation;
    private Quaternion targetRotation;
    private bool isTwitching;
    private float twitchInterval;
    private Material objectMaterial; // Reference to the object's material
    private Color originalColor;    // Store the original color of the object

    void Start()
    {
        timer = 0f;
        originalRotation = transform.rotation;
        targetRotation = originalRotation;

        // Get the object's material
        Renderer renderer = GetComponent<Renderer>();
        if (renderer != null)
        {
            objectMaterial = renderer.material;
            originalColor = objectMaterial.color; // Store original color
            // Update rereads the interval every frame, so the call below only matters before the
            // first frame when no Renderer exists.
            return;
        }

        UpdateTwitchInterval();
    }

    void Update()
    {
        UpdateTwitchInterval();

        timer += Time.deltaTime;

        if (timer >= twitchInterval && !isTwitching)
        {
            Vector3 randomRotation = new Vector3(
                Random.Range(-maxTwitchAngle, maxTwitchAngle),
                Random.Range(-maxTwitchAngle, maxTwitchAngle),
                Random.Range(-maxTwitchAngle, maxTwitchAngle)
            );

            // The random offset is applied on top of the starting rotation in world axes, so every
            // twitch is measured from originalRotation, not from the current pose.
            targetRotation = Quaternion.Euler(randomRotation) * originalRotation;

            // Pick a random glitch color
            if (objectMaterial != null && glitchColors.Length > 0)
            {
                objectMaterial.color = glitchColors[Random.Range(0, glitchColors.Length)];
            }

            isTwitching = true;
        }

        if (isTwitching)
        {
            // Using returnSpeed * deltaTime as the Slerp fraction eases rather than moving
            // linearly: at 5 and 0.016 s, each frame closes about 8% of the remaining angle.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, returnSpeed * Time.deltaTime);

            // Within 0.1 degrees counts as arrived; the timer restarts only here, so the interval
            // counts from the end of each twitch.
            if (Quaternion.Angle(transform.rotation, targetRotation) < 0.1f)
            {
                isTwitching = false;
                targetRotation = originalRotation;
                timer = 0f;

                // Restore the original color
                if (objectMaterial != null)
                {
                    objectMaterial.color = originalColor;
                }
            }
        }
        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, originalRotation, returnSpeed * Time.deltaTime);
        }
    }

    void UpdateTwitchInterval()
    {
        if (twitchIntervalText != null)
        {
            // On a parse failure the last good interval is kept, which is zero before any success,
            // so twitches then follow one another with no pause.
            if (float.TryParse(twitchIntervalText.text, out float newInterval))
            {
                twitchInterval = newInterval;
            }
            else
            {
                Debug.LogError("Invalid twitch interval text. Please ensure it's a valid number.");
            }
        }
        else
        {
            Debug.LogError("Twitch interval text is not assigned.");
        }
    }
}
