/*
 * Empty behaviour: Start and Update run but change nothing.
 */
using UnityEngine;

public class EnoughPowerstar : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
