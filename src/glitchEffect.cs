/*
 * Every twitchInterval seconds after a twitch ends, the object eases toward a random rotation
 * within maxTwitchAngle per axis of its starting pose, then eases back.
 */
using UnityEngine;

public class glitchEffect : MonoBehaviour
{
    public float twitchInterval = 0.1f;
    public float maxTwitchAngle = 45f;
    public float returnSpeed = 5f;

    private float timer;
    private Quaternion originalRotation;
    private Quaternion targetRotation;
    private bool isTwitching;

    void Start()
    {
        timer = 0f;
        originalRotation = transform.rotation;
        targetRotation = originalRotation;
    }

    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= twitchInterval && !isTwitching)
        {
            Vector3 randomRotation = new Vector3(
                Random.Range(-maxTwitchAngle, maxTwitchAngle),
                Random.Range(-maxTwitchAngle, maxTwitchAngle),
                Random.Range(-maxTwitchAngle, maxTwitchAngle)
            );

            // The offset is applied on top of the starting rotation, so twitches never drift away
            // from the original pose.
            targetRotation = Quaternion.Euler(randomRotation) * originalRotation;
            isTwitching = true;
        }

        if (isTwitching)
        {
            // The fraction returnSpeed * deltaTime makes each frame close a share of the remaining
            // angle, e.g. 5 * 0.02 = 10%.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, returnSpeed * Time.deltaTime);

            // The 0.1 degree threshold ends the twitch, and the timer restarts only here, so the
            // 0.1 s default pause counts from arrival.
            if (Quaternion.Angle(transform.rotation, targetRotation) < 0.1f)
            {
                isTwitching = false;
                targetRotation = originalRotation;
                timer = 0f;
            }
        }
        else
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, originalRotation, returnSpeed * Time.deltaTime);
        }
    }
}
