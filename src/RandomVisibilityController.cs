using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomVisibilityController : MonoBehaviour
{
    public List<GameObject> objectsToControl; // List of GameObjects to control

    void Start()
    {
        // Start the coroutine to start making the objects visible
        StartCoroutine(MakeObjectsVisibleRoutine());
    }

    /// <summary>
    /// Never ends: every object is activated again every 10 to 30 seconds, so objects hidden in
    /// between reappear. List entries must not be null.
    /// </summary>
    IEnumerator MakeObjectsVisibleRoutine()
    {
        while (true)
        {
            // Make each object visible
            foreach (GameObject obj in objectsToControl)
            {
                obj.SetActive(true);
            }

            // Wait for a random time between 10 and 30 seconds
            float waitTime = Random.Range(10f, 30f);
            yield return new WaitForSeconds(waitTime);
        }
    }
}
