/*
 * After a fixed 1.5-second wait, fades targetLight from maxIntensity to minIntensity over
 * fadeDuration, then sets the end value exactly.
 */
using UnityEngine;
using System.Collections;


public class LightIntensityFader : MonoBehaviour
{
    public Light targetLight;
    public float fadeDuration = 1.5f; 
    public float maxIntensity = 100; 
    public float minIntensity;  
    void Start()
    {

        StartCoroutine(FadeIntensity());
    }

    IEnumerator FadeIntensity()
    {
        yield return new WaitForSeconds(1.5f);
        float timer = 0f;
        while (timer < fadeDuration)
        {   
            float t = timer / fadeDuration;
            // Squaring t eases in. Halfway through, t is 0.5 and t² is 0.25, so with 100 and 0 the
            // light is still at 75.
            float newIntensity = Mathf.Lerp(maxIntensity, minIntensity, Mathf.Pow(t, 2));

            targetLight.intensity = newIntensity;
            timer += Time.deltaTime; 
            yield return null;          
        }

    
        targetLight.intensity = minIntensity;
    }
}
