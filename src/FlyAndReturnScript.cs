/*
 * A click fires the animator's Fly trigger once, and a flag ignores further clicks until base
 * layer 0 is no longer in a state named Flight.
 */
using UnityEngine;

public class FlyAndReturnScript : MonoBehaviour
{
    public Animator animator;
    private bool isFlying = false;

    void Update()
    {
        if (isFlying && !animator.GetCurrentAnimatorStateInfo(0).IsName("Flight"))
        {
            isFlying = false;
        }
    }

    void OnMouseDown()
    {
        if (!isFlying)
        {
            isFlying = true;
            animator.SetTrigger("Fly");
            Debug.Log("Clicked, starting flight.");
        }
    }
}
