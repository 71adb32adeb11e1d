/*
 * Toggles a door between its DoorOpen and DoorClose animator states on each mouse press on the
 * object, starting closed.
 */
using UnityEngine;

public class DoorController : MonoBehaviour
{
    public Animator doorAnimator;
    private bool isOpen = false;

    void Start()
    {
        // When no Animator is assigned, one found on this object is used. Without either, an error
        // is logged and clicks do nothing.
        if (doorAnimator == null)
        {
            doorAnimator = GetComponent<Animator>();
        }

        if (doorAnimator == null)
        {
            Debug.LogError("Animator component not found. Please attach an Animator component with Open and Close animations.");
            return;
        }

        doorAnimator.Play("DoorClose");
    }

    void OnMouseDown()
    {
        if (doorAnimator != null)
        {
            if (isOpen)
            {
                doorAnimator.Play("DoorClose");
            }
            else
            {
                doorAnimator.Play("DoorOpen");
            }

            isOpen = !isOpen;
        }
    }
}
