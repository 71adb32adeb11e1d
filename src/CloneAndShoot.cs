/*
 * On left click, if the ray from mainCamera first hits objectToClone, spawns a copy at the hit
 * point and launches it away from the camera with an impulse. It then hides the original and
 * destroys the copy after 10 seconds.
 */
using UnityEngine;

public class CloneAndShoot : MonoBehaviour
{
    public GameObject objectToClone;
    public float shootForce = 10f;
    public Camera mainCamera;

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) // Left Click
        {
            Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == objectToClone)
            {
                Debug.Log("Hit object to clone");

                GameObject clone = Instantiate(objectToClone, hit.point, Quaternion.identity);
                Rigidbody cloneRigidbody = clone.GetComponent<Rigidbody>();
                if (cloneRigidbody == null)
                {
                    cloneRigidbody = clone.AddComponent<Rigidbody>();
                }

                // Clearing constraints and gravity lets the impulse carry the clone along the
                // camera-to-hit direction without falling, whatever the original's Rigidbody
                // settings were.
                cloneRigidbody.constraints = RigidbodyConstraints.None;

                cloneRigidbody.useGravity = false;

                Vector3 directionToTarget = (hit.point - mainCamera.transform.position).normalized;

                cloneRigidbody.AddForce(directionToTarget * shootForce, ForceMode.Impulse);

                // With the original hidden, later clicks can no longer hit it, so one clone is
                // shot at most.
                hit.collider.gameObject.SetActive(false);

                Destroy(clone, 10f);
            }
        }
    }
}
