/*
 * Hides objectToShow at Start and reveals it when a left click's ray from mainCamera first strikes
 * this object's BoxCollider within maxActivationDistance units.
 */
using UnityEngine;

public class ClickToShowObject : MonoBehaviour
{
    public Camera mainCamera;
    public GameObject objectToShow;
    public float maxActivationDistance = 5f;

    void Start()
    {
        if (objectToShow != null)
        {
            objectToShow.SetActive(false);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, maxActivationDistance))
            {
                // A hit on some other collider type on this object, or on any object in front of
                // it, does not count.
                if (hit.collider.gameObject == gameObject && hit.collider is BoxCollider)
                {

                    if (objectToShow != null)
                    {
                        objectToShow.SetActive(true);
                    }
                }
            }
        }
    }
}
