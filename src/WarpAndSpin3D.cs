/*
 * Spins the object about a random unit axis, re-rolled every 0.1 seconds, and pulses its local
 * scale on all three axes with sine waves.
 */
using UnityEngine;

public class WarpAndSpin3D : MonoBehaviour
{
    public float rotationSpeed = 100f;
    public float warpSpeed = 2f;
    public float warpMagnitude = 0.5f;

    private Vector3 randomRotation;

    void Start()
    {
        SetRandomRotation();
        InvokeRepeating("SetRandomRotation", 0f, 0.1f);  
    }

    void Update()
    {
        transform.Rotate(randomRotation * rotationSpeed * Time.deltaTime);

        float xScale = 1f + Mathf.Sin(Time.time * warpSpeed) * warpMagnitude;
        float yScale = 1f + Mathf.Cos(Time.time * warpSpeed) * warpMagnitude;
        // Sin(x + π/2) equals Cos(x), so z tracks y. With a magnitude of 0.5, each axis swings
        // between 0.5 and 1.5.
        float zScale = 1f + Mathf.Sin(Time.time * warpSpeed + Mathf.PI / 2f) * warpMagnitude;

        transform.localScale = new Vector3(xScale, yScale, zScale);
    }

    void SetRandomRotation()
    {
        randomRotation = new Vector3(
            Random.Range(-1f, 1f),
            Random.Range(-1f, 1f),
            Random.Range(-1f, 1f)
        ).normalized;
    }
}
