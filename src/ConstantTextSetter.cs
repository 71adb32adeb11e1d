using UnityEngine;
using TMPro;

public class ConstantTextSetter : MonoBehaviour
{
    public TMP_Text textMeshPro;
    public GameObject triggeringObject;

    private bool triggered = false;

    /// <summary>
    /// While the trigger object is inside, the text is forced to "0" every frame. Each frame also
    /// moves the reset to "11" to 2 s later, so it arrives 2 s after exit.
    /// </summary>
    void Update()
    {
        if (triggered && textMeshPro != null)
        {
            textMeshPro.text = "0";
            CancelInvoke("ChangeTextBack");
            Invoke("ChangeTextBack", 2f);
        }
        else if (!triggered)
        {
            Debug.Log("Waiting for triggering object...");
        }
        else
        {
            Debug.LogError("TextMeshPro reference is not set. Assign the TextMeshPro component in the Inspector.");
        }
    }

    void ChangeTextBack()
    {
        textMeshPro.text = "11";
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == triggeringObject)
        {
            triggered = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == triggeringObject)
        {
            triggered = false;
        }
    }
}
