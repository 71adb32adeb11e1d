/*
 * Sets up a one-time reveal. Start hides tutorBaldi, additionalObject and objectToMakeVisible and
 * shows objectToMakeInvisible. The first collision with a Player-tagged object reverses all four
 * and plays audioClip, and hasActivated stops later collisions from repeating it.
 */
using UnityEngine;

public class ObjectVisibilityManager : MonoBehaviour
{
    public GameObject tutorBaldi;
    public GameObject additionalObject;
    public GameObject objectToMakeVisible;
    public GameObject objectToMakeInvisible;
    public AudioClip audioClip;

    private AudioSource audioSource;
    private bool hasActivated = false;

    void Start()
    {
        SetInitialVisibility(tutorBaldi, false);
        SetInitialVisibility(additionalObject, false);
        SetInitialVisibility(objectToMakeVisible, false);
        SetInitialVisibility(objectToMakeInvisible, true);

        audioSource = GetComponent<AudioSource>();
        // An AudioSource is added when the object has none. playOnAwake is turned off so it only
        // sounds through PlayOneShot in ActivateObjects.
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        audioSource.playOnAwake = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!hasActivated && collision.gameObject.CompareTag("Player"))
        {
            ActivateObjects();
        }
    }

    void SetInitialVisibility(GameObject obj, bool isVisible)
    {
        if (obj != null)
        {
            obj.SetActive(isVisible);
        }
        else
        {
            // A missing reference is logged here. ActivateObjects checks each one again, so the
            // remaining objects are still handled.
            Debug.LogError("A GameObject reference is missing.");
        }
    }

    void ActivateObjects()
    {
        if (audioSource != null && audioClip != null)
        {
            audioSource.PlayOneShot(audioClip);
        }

        if (tutorBaldi != null)
        {
            tutorBaldi.SetActive(true);
        }

        if (additionalObject != null)
        {
            additionalObject.SetActive(true);
        }

        if (objectToMakeVisible != null)
        {
            objectToMakeVisible.SetActive(true);
        }

        if (objectToMakeInvisible != null)
        {
            objectToMakeInvisible.SetActive(false);
        }

        hasActivated = true;
        // Unity still sends collision messages to disabled components, so hasActivated, not this
        // line, is what blocks repeats.
        enabled = false;
    }
}
