using UnityEngine;

public class WarningScreenScript : MonoBehaviour
{
    public GameObject Canvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button shows Canvas. Deactivating this object stops further checks.
        if (Input.anyKeyDown)
        {
            Canvas.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
