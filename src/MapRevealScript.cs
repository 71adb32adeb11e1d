using UnityEngine;

public class MapRevealScript : MonoBehaviour
{
    public GameObject mapPiece; // Reference to the map piece object

    /// <summary>
    /// Hidden at Start, and only a Player-tagged collider reveals it. Nothing here hides it again.
    /// </summary>
    private void Start()
    {
        // Make sure the map piece is hidden at the start
        mapPiece.SetActive(false);
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") // Assuming the player has the tag "Player"
        {
            mapPiece.SetActive(true); // Make the map piece visible
        }
    }
}
