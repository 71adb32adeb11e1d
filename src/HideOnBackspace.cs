/*
 * On the frame Backspace is pressed, activates the HUD, the player and four other assigned
 * objects, then deactivates this object, which stops its Update. Each reference must be assigned,
 * since a null one throws before the later ones run.
 */
using UnityEngine;

public class HideOnBackspace : MonoBehaviour
{
    public GameObject walter;
    public GameObject Baldi;
    public GameObject Dog;
    public GameObject Bob;
    public GameObject Player;
    public GameObject Hud;

    void Update()
    {
        // Check if the Backspace key is pressed
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            Hud.SetActive(true);

            Player.SetActive(true);

            Bob.SetActive(true);

            Dog.SetActive(true);

            Baldi.SetActive(true);

            walter.SetActive(true);
                
            gameObject.SetActive(false);
        }
    }
}
