/*
 * Loops forever. After a random wait between minTeleportInterval and maxTeleportInterval seconds,
 * it moves baldi and player to their maze points and plays a sound. After teleportDuration
 * seconds, it moves both back to their school points.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class TeleportManager : MonoBehaviour
{
    public GameObject player;
    public GameObject baldi;

    public Transform playerTeleportPointToMaze;
    public Transform playerTeleportPointToSchool;
    public Transform baldiTeleportPointToMaze;
    public Transform baldiTeleportPointToSchool;

    public AudioClip teleportSound;

    public float minTeleportInterval = 10f;
    public float maxTeleportInterval = 15f;
    public float teleportDuration = 5f;

    private AudioSource audioSource;
    private bool isTeleporting = false;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        StartCoroutine(TeleportRoutine());
    }

    private IEnumerator TeleportRoutine()
    {
        while (true)
        {
            // With intervals of 10 and 15 and a duration of 5, each cycle lasts 15 to 20 seconds,
            // 5 of them spent at the maze points.
            yield return new WaitForSeconds(Random.Range(minTeleportInterval, maxTeleportInterval));

            isTeleporting = true;

            Teleport(baldi, baldiTeleportPointToMaze);
            Teleport(player, playerTeleportPointToMaze);

            audioSource.PlayOneShot(teleportSound);

            yield return new WaitForSeconds(teleportDuration);

            Teleport(baldi, baldiTeleportPointToSchool);
            Teleport(player, playerTeleportPointToSchool);

            // Stop silences this AudioSource, including the one-shot teleport sound if it is still
            // going when the pair return.
            audioSource.Stop();

            isTeleporting = false;
        }
    }

    private void Teleport(GameObject obj, Transform destination)
    {
        obj.transform.position = destination.position;
    }
}
