using UnityEngine;

/// <summary>
/// Picks where things go: QuarterExclusive moves this object to one of newLocation at random.
/// </summary>
public class AILocationSelectorScript : MonoBehaviour
{
    public Transform[] newLocation;

    public void QuarterExclusive()
    {
        transform.position = newLocation[Random.Range(0, newLocation.Length)].position;
    }
}
