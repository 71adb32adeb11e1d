using UnityEngine;
using TMPro;

public class CheckAtlasBucksOnClickATM : MonoBehaviour
{
    public GameObject ATMMenu;

    void OnMouseDown()
    {
        CheckAndDeductAtlasBucks();
    }

    /// <summary>
    /// Only opens ATMMenu. No balance is read or changed.
    /// </summary>
    void CheckAndDeductAtlasBucks()
    {
        ATMMenu.SetActive(true);
    }
}
