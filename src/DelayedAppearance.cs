/*
 * Hides two objects at start, then shows the first after 5.5 seconds and the second two seconds
 * after that.
 */
using UnityEngine;

public class DelayedAppearance : MonoBehaviour
{
    public GameObject objectToAppear;
    public GameObject objectToAppear2;

    private void Start()
    {
        if (objectToAppear != null)
        {
            objectToAppear.SetActive(false);
        }

        if (objectToAppear2 != null)
        {
            objectToAppear2.SetActive(false);
        }

        StartCoroutine(WaitAndAppear());
    }

    private System.Collections.IEnumerator WaitAndAppear()
    {
        yield return new WaitForSeconds(5.5f);

        // The second object is shown only inside this branch, so it stays hidden when the first is
        // unassigned.
        if (objectToAppear != null)
        {
            objectToAppear.SetActive(true);
            yield return new WaitForSeconds(2f);
            objectToAppear2.SetActive(true);
        }
    }
}
