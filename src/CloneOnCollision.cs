/*
 * When something with the target tag collides with this object, makes an active, renamed copy of
 * objectToClone at the template's own position and rotation. Collisions are then ignored for
 * cooldownTime seconds.
 */
using UnityEngine;
using System.Collections;

public class CloneOnCollision : MonoBehaviour
{
    public GameObject objectToClone;
    public string targetTag = "Player"; 
    public float cooldownTime = 30f;   
    private bool isOnCooldown; 

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision detected with: " + collision.gameObject.name);

        if (!isOnCooldown && collision.gameObject.CompareTag(targetTag))
        {
            Debug.Log("Target tag matched and not on cooldown.");
            GameObject clone = Instantiate(objectToClone, objectToClone.transform.position, objectToClone.transform.rotation);
            clone.name = "Pickup_BSODA";
            clone.SetActive(true);

            Debug.Log("Cloned and activated Pickup_BSODA");
            StartCoroutine(Cooldown());
        }
    }

    IEnumerator Cooldown()
    {
        // The flag is set inside the coroutine, but it takes effect at once because the coroutine
        // runs to its first yield as soon as it is started.
        isOnCooldown = true;
        Debug.Log("Cooldown started.");
        yield return new WaitForSeconds(cooldownTime);
        isOnCooldown = false;
        Debug.Log("Cooldown ended.");
    }
}
