/*
 * Adds no members, so it behaves exactly as the base Joystick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{
}
