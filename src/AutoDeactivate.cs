/*
 * Each time the object is enabled, a coroutine waits 1.7 seconds and then switches it off again.
 */
using UnityEngine;
using System.Collections;

public class AutoDeactivate : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(DeactivateAfterTime(1.7f));
    }

    IEnumerator DeactivateAfterTime(float delay)
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
