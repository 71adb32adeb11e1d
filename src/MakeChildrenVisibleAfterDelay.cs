/*
 * Repeatedly waits a random time between minDelay and maxDelay seconds, then activates every
 * direct child of this object. Children hidden elsewhere therefore reappear after each wait.
 */
using System.Collections;
using UnityEngine;

public class MakeChildrenVisibleAfterDelay : MonoBehaviour
{
    [SerializeField] private float minDelay = 3f;
    [SerializeField] private float maxDelay = 10f;

    void Start()
    {
        StartCoroutine(ContinuousVisibility());
    }

    IEnumerator ContinuousVisibility()
    {
        while (true)
        {
            float randomDelay = Random.Range(minDelay, maxDelay);
            yield return new WaitForSeconds(randomDelay);
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
}
