using UnityEngine;

/// <summary>
/// Keeps the camera on the player: each frame it moves to the player's position plus offset.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public GameObject player;
    public Vector3 offset;

    void LateUpdate()
    {
        transform.position = player.transform.position + offset;
    }
}
