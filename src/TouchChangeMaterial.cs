/*
 * When specificGameObject collides with this object, switches to firstMaterial, plays a clip and
 * turns the MeshCollider into a convex trigger. Two seconds later it switches to secondMaterial
 * and makes the collider solid again. Start fetches or adds the AudioSource and only logs if the
 * Renderer or MeshCollider is missing.
 */
using UnityEngine;

public class TouchChangeMaterial : MonoBehaviour
{
    public GameObject specificGameObject;   
    public Material firstMaterial;         
    public Material secondMaterial;         
    public AudioClip audioClip;            
    private AudioSource audioSource;       
    private Renderer objectRenderer;       
    private MeshCollider meshCollider;     

    void Start()
    {

        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        objectRenderer = GetComponent<Renderer>();
        if (objectRenderer == null)
        {
            Debug.LogError("No Renderer component found on this GameObject.");
        }


        meshCollider = GetComponent<MeshCollider>();
        if (meshCollider == null)
        {
            Debug.LogError("No MeshCollider component found on this GameObject.");
        }
    }

    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject == specificGameObject)
        {

            ChangeMaterialPlayAudioEnableTrigger();
        }
    }

    void ChangeMaterialPlayAudioEnableTrigger()
    {

        objectRenderer.material = firstMaterial;
        if (audioClip != null)
        {
            audioSource.PlayOneShot(audioClip);
        }
        // Unity supports triggers only on convex MeshColliders, so convex is set first. It stays
        // convex after the revert.
        meshCollider.convex = true; 
        meshCollider.isTrigger = true; 

        StartCoroutine(ChangeMaterialAndDisableTriggerAfterDelay(2f));
    }

    System.Collections.IEnumerator ChangeMaterialAndDisableTriggerAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Renderer.material works on a per-renderer instance, so these swaps affect only this
        // object.
        objectRenderer.material = secondMaterial; 
        meshCollider.isTrigger = false; 
    }
}
