/*
 * Loads nextSceneName once 23 seconds of scaled game time have passed since Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class YouWonScript : MonoBehaviour
{
    private float delay;
    public string nextSceneName;

    void Start()
    {
        delay = 23f;
    }

    void Update()
    {
        delay -= Time.deltaTime;

        if (delay <= 0f)
        {
            SceneManager.LoadScene(nextSceneName);
        }
    }
}
