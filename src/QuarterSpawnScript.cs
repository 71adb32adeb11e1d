using UnityEngine;

public class QuarterSpawnScript : MonoBehaviour
{

    public AILocationSelectorScript wanderer;
    public Transform location;

    // Start is called before the first frame update
    void Start()
    {
        // On the first frame, this object is placed 4 units above location.
        wanderer.QuarterExclusive();
        gameObject.transform.position = location.position + Vector3.up * 4;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
