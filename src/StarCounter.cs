/*
 * Makes this object a clickable star. A left click whose ray from the main camera hits this
 * object's BoxCollider within interactionRadius plays a sound, raises the count in a label of the
 * form "n/7 Powerstars" and hides the object. Start adds a trigger BoxCollider if none exists and
 * fills an empty label with "0/7 Powerstars".
 */
using UnityEngine;
using TMPro;

public class StarCounter : MonoBehaviour
{
    public TextMeshProUGUI burgerText; 
    public float interactionRadius = 2f; 
    private Camera mainCamera;
    public AudioClip clickSound; 

    void Start()
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        if (boxCollider == null)
        {
            boxCollider = gameObject.AddComponent<BoxCollider>();
        }
        boxCollider.isTrigger = true; 

        mainCamera = Camera.main; 

        if (burgerText.text == "")
        {
            burgerText.text = "0/7 Powerstars";
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) 
        {
            Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, interactionRadius))
            {
                if (hit.collider == GetComponent<BoxCollider>())
                {
                    if (clickSound != null)
                    {
                        // Played beside the star, since the star's own source stops when it is hidden.
                        AudioSource.PlayClipAtPoint(clickSound, transform.position);
                    }

                    IncrementStarCount();
                    gameObject.SetActive(false);
                }
            }
        }
    }

    void IncrementStarCount()
    {
        // The count is the text before the first slash, so "3/7 Powerstars" becomes "4/7
        // Powerstars"; the total of 7 is fixed text.
        string[] currentText = burgerText.text.Split('/');
        int currentCount = int.Parse(currentText[0]);
        currentCount++;
        burgerText.text = currentCount.ToString() + "/7 Powerstars";
    }
}
