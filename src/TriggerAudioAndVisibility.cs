/*
 * The first time triggeringObject enters this trigger, plays audioClip once, shows visibleObject
 * and BaldiOpenDoor, hides DoorLock and invisibleObject, then disables itself.
 */
using UnityEngine;

public class TriggerAudioAndVisibility : MonoBehaviour
{
    public GameObject triggeringObject;
    public AudioClip audioClip;
    public AudioSource audioSource;
    public GameObject visibleObject;
    public GameObject BaldiOpenDoor;
    public GameObject DoorLock;
    public GameObject invisibleObject;

    private bool triggered = false;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == triggeringObject && !triggered)
        {
            if (audioClip != null && audioSource != null)
            {
                audioSource.PlayOneShot(audioClip);
            }

            if (visibleObject != null)
            {
                // DoorLock and BaldiOpenDoor change only when visibleObject is assigned, since
                // they sit inside its null check.
                visibleObject.SetActive(true);
                DoorLock.SetActive(false);
                BaldiOpenDoor.SetActive(true);
            }

            if (invisibleObject != null)
            {
                invisibleObject.SetActive(false);
            }

            enabled = false;
            // Trigger messages still reach a disabled component, so the triggered flag, not the
            // disabled state, is what blocks repeats.
            triggered = true;
        }
    }
}
