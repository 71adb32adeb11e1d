/*
 * On each trigger entry by a collider with the configured tag, zeroes one text, takes 2 from a
 * local health value shown in another text, and runs a two-second hit sequence. The sequence shows
 * the hit and damage objects, hides the return object, and starts a camera zoom that widens the
 * field of view and then narrows it back. After two seconds it adds 2 to the number in otherText
 * and, if that parses, writes that sum plus 1.2 into targetText and restores the three objects.
 * Each entry starts its own coroutines, so overlapping hits run side by side.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class ChangeTextOnTagTouch : MonoBehaviour
{
    [SerializeField] private string specificTag;
    [SerializeField] private TextMeshProUGUI targetText;
    [SerializeField] private TextMeshProUGUI otherText;
    [SerializeField] private TextMeshProUGUI healthText;
    [SerializeField] private Camera mainCamera;

    public GameObject HitRull; 
    public GameObject Return; 
    public GameObject Damage; 

    /// <summary>
    /// Health lives only in this instance and is not clamped, so it can go below zero; each hit
    /// takes 2, so 100 becomes 98.
    /// </summary>
    private float health = 100f;

    private void Start()
    {
        healthText.text = health.ToString();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(specificTag))
        {
            targetText.text = "0";
            health -= 2f;
            healthText.text = health.ToString();
            StartCoroutine(UpdateTextAfterDelay());
        }
    }

    private IEnumerator UpdateTextAfterDelay()
    {
        HitRull.SetActive(true);
        Return.SetActive(false);
        Damage.SetActive(true);

        StartCoroutine(AdjustCameraFOV(60f, 100f, 0.5f, 1f));
        yield return new WaitForSeconds(2f);

        float otherTextValue;
        // If otherText does not parse, nothing else happens: the objects stay in their hit state
        // and targetText keeps "0".
        if (float.TryParse(otherText.text, out otherTextValue))
        {
            otherTextValue += 2f;
            otherText.text = otherTextValue.ToString();

            float updatedValue;
            // Re-parses the text just written, so the value comes from its string form; for "3"
            // this gives 5, and 6.2 goes into targetText.
            if (float.TryParse(otherText.text, out updatedValue))
            {
                updatedValue += 1.2f;
                HitRull.SetActive(false);
                Return.SetActive(true);
                Damage.SetActive(false);

                targetText.text = updatedValue.ToString();
            }
        }
    }

    private IEnumerator AdjustCameraFOV(float originalFOV, float targetFOV, float increaseDuration, float decreaseDuration)
    {
        float elapsed = 0f;
        // The zoom runs over frames; going from 60 to 100 over 0.5 s, the field of view is 80 at
        // 0.25 s. The camera always ends at 60, the start value passed in, whatever its field of
        // view was before.
        while (elapsed < increaseDuration)
        {
            mainCamera.fieldOfView = Mathf.Lerp(originalFOV, targetFOV, elapsed / increaseDuration);
            elapsed += Time.deltaTime;
            yield return null;
        }
        // Snapping to the end value covers the last frame stopping short of it.
        mainCamera.fieldOfView = targetFOV;

        elapsed = 0f;
        while (elapsed < decreaseDuration)
        {
            mainCamera.fieldOfView = Mathf.Lerp(targetFOV, originalFOV, elapsed / decreaseDuration);
            elapsed += Time.deltaTime;
            yield return null;
        }
        mainCamera.fieldOfView = originalFOV;
    }
}
