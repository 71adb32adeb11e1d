/*
 * On a mouse press over this object's collider, casts a ray from the main camera again. If the
 * first hit is this object's BoxCollider, it hides Player, Baldi, Walter, OldHud, Bob1 and Bob2
 * and shows Hud.
 */
using UnityEngine;

public class ClickToDisappear : MonoBehaviour
{
    public GameObject Player;
    public GameObject Baldi;
    public GameObject Walter;
    public GameObject Hud;
    public GameObject OldHud;
    public GameObject Bob1;
    public GameObject Bob2;

    private void OnMouseDown()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            if (hit.collider == GetComponent<BoxCollider>())
            {
                Player.SetActive(false);
                Baldi.SetActive(false);
                Walter.SetActive(false);
                Hud.SetActive(true);
                OldHud.SetActive(false);
                Bob1.SetActive(false);
                Bob2.SetActive(false);
            }
        }
    }
}
