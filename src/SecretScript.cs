/*
 * LoadScene replaces the current scene with the one named Secret.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SecretScript : MonoBehaviour
{
    public void LoadScene()
    {
        SceneManager.LoadScene("Secret");
    }
}
