using UnityEngine;

/// <summary>
/// Walks the player: W/A/S/D, and the joystick where one is assigned, move it at walkSpeed units per
/// second along its own axes, or at runSpeed while Left Shift is held. While the joystick is off centre,
/// PlayerController moves it through PlayerMove, so Update leaves it alone.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public float walkSpeed = 10f;
    public float runSpeed = 16f;
    public Joystick joystick;

    void Update()
    {
        if (joystick == null || (joystick.Horizontal == 0 && joystick.Vertical == 0))
        {
            PlayerMove();
        }
    }

    public void PlayerMove()
    {
        Vector3 direction = Vector3.zero;
        if (Input.GetKey(KeyCode.W)) direction += transform.forward;
        if (Input.GetKey(KeyCode.S)) direction -= transform.forward;
        if (Input.GetKey(KeyCode.D)) direction += transform.right;
        if (Input.GetKey(KeyCode.A)) direction -= transform.right;
        if (joystick != null)
        {
            direction += transform.forward * joystick.Vertical + transform.right * joystick.Horizontal;
        }
        if (direction.sqrMagnitude > 1f)
        {
            direction = direction.normalized;
        }
        float speed = Input.GetKey(KeyCode.LeftShift) ? runSpeed : walkSpeed;
        transform.position += direction * speed * Time.deltaTime;
    }
}
