/*
 * A mouse click on this object activates the assigned ATM menu object.
 */
using UnityEngine;
using TMPro;

public class CheckAtlasBucksOnClickATM : MonoBehaviour
{
    public GameObject ATMMenu;

    void OnMouseDown()
    {
        OpenATMMenu();
    }

    void OpenATMMenu()
    {
        ATMMenu.SetActive(true);
    }
}
