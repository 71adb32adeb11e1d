using UnityEngine;

[RequireComponent(typeof(Rigidbody), typeof(BoxCollider))]
public class PlayerController : MonoBehaviour
{
    [SerializeField] private Rigidbody _rigidbody;
    [SerializeField] private FixedJoystick _joystick;
    [SerializeField] private Animator _animator;
    private PlayerScript playerScript;
    [SerializeField] private float _moveSpeed;
    // Add a reference to the target GameObject in the Inspector
    public GameObject player;

    /// <summary>
    /// Moves only while the joystick is off centre. PlayerScript is looked up on the player object
    /// every physics step, and player must carry it.
    /// </summary>
    private void FixedUpdate()
    {
        // Check if the joystick is being used
        if (_joystick.Horizontal != 0 || _joystick.Vertical != 0)
        {
            // Get the PlayerScript component from the target GameObject
            playerScript = player.GetComponent<PlayerScript>();

            // Call the PlayerMove method
            playerScript.PlayerMove();
        }
    }
}
