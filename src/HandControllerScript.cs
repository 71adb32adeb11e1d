using UnityEngine;

public class HandControllerScript : MonoBehaviour
{
    public Animator Hand;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Holding any WASD key counts as walking; the bool is rewritten every frame.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S))
        {
            Hand.SetBool("Walking", true);
        } else
        {
            Hand.SetBool("Walking", false);
        }
    }
}
