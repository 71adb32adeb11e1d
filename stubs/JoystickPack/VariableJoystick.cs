// Stand-in (not the real asset) for the joystick that JoystickPlayerExample reads; src/ calls nothing
// beyond what Joystick has.
public class VariableJoystick : Joystick
{
}
