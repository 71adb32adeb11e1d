using UnityEngine;
using System.Collections;

/// <summary>
/// Endlessly waits 300-350 s, shows objectA and hides objectB for 30 s, then swaps back. States
/// before the first switch come from the scene.
/// </summary>
public class GameObjectSwitcher : MonoBehaviour
{
    public GameObject objectA;
    public GameObject objectB;

    void Start()
    {
        StartCoroutine(SwitchObjectsRoutine());
    }

    private IEnumerator SwitchObjectsRoutine()
    {
        while (true)
        {
            // Wait for a random time between 300 and 350 seconds
            float waitTime = Random.Range(300f, 350f);
            yield return new WaitForSeconds(waitTime);

            // Switch the active state of the objects
            objectA.SetActive(true);
            objectB.SetActive(false);

            // Keep the objects switched for 30 seconds
            yield return new WaitForSeconds(30f);

            // Switch back
            objectA.SetActive(false);
            objectB.SetActive(true);
        }
    }
}
