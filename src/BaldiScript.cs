using UnityEngine;

/// <summary>
/// Baldi's hearing: while antiHearingTime is above zero he hears nothing. It counts down each frame.
/// </summary>
public class BaldiScript : MonoBehaviour
{
    public float antiHearingTime;

    void Update()
    {
        if (antiHearingTime > 0f)
        {
            antiHearingTime = Mathf.Max(0f, antiHearingTime - Time.deltaTime);
        }
    }

    public void ActivateAntiHearing(float time)
    {
        antiHearingTime = time;
    }
}
