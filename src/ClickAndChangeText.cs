using UnityEngine;
using TMPro;

public class ClickAndChangeText : MonoBehaviour
{
    public Camera mainCamera; // Reference to the main camera
    public TextMeshProUGUI gasCanisterText; // Reference to the "GAS CANISTER" text in the main scene
    public Animator textAnimator; // Reference to the Animator controlling the text animation
    private bool isActivated = false; // Flag to track if the activation has already occurred

    public float maxActivationDistance = 5f; // Maximum distance for activation

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Perform raycast from the camera's position to the clicked object
            Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, maxActivationDistance))
            {
                // Check if the clicked object is this GameObject and it has a BoxCollider
                if (hit.collider.gameObject == gameObject && hit.collider is BoxCollider)
                {
                    // The count lives only in the label text, so each click reads it back and adds
                    // one: "GAS CANISTER: 3" becomes 4.
                    int newCount = GetGasCanisterCount() + 1;

                    // Set the new text value
                    gasCanisterText.text = "GAS CANISTER: " + newCount;

                    // Trigger the animation by playing the animation clip
                    textAnimator.Play(0, -1, 0f);

                    isActivated = false; // Reset the activation flag
                    // Deactivating stops this Update, so each canister is counted once.
                    gameObject.SetActive(false);
                }
            }
        }
    }

    private int GetGasCanisterCount()
    {
        int count = 0;

        if (gasCanisterText != null && gasCanisterText.text.StartsWith("GAS CANISTER: "))
        {
            // 14 is the length of "GAS CANISTER: ", so what remains is the number.
            string countString = gasCanisterText.text.Substring(14);
            // If the tail is not numeric, TryParse fails and sets count to 0.
            int.TryParse(countString, out count);
        }

        return count;
    }
}
