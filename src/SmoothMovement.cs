/*
 * Bobs the object up and down around its position at Awake along a sine of time, between
 * moveDistance above and below it.
 */
using UnityEngine;

public class SmoothMovement : MonoBehaviour
{
    [SerializeField] private float moveDistance = 1f;
    [SerializeField] private float moveSpeed = 1f;
    [SerializeField] private AudioSource audioSource;

    private Vector3 startPosition;

    private void Awake()
    {
        startPosition = transform.position;
    }

    private void Update()
    {
        // With moveSpeed 1, a full cycle takes 2π, about 6.3 seconds; X and Z stay at their start
        // values.
        float newY = Mathf.Sin(Time.time * moveSpeed) * moveDistance;
        transform.position = startPosition + new Vector3(0, newY, 0);
    }
}
