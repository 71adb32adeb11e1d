using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class RandomVideoAndSceneTransition : MonoBehaviour
{
    public string defaultSceneToLoad;         // Scene to load by default
    public string specialSceneToLoad;         // Scene to load if special condition is met
    public List<VideoClip> defaultClips;      // Video clips for default scene
    public List<VideoClip> specialClips;      // Video clips for special scene
    public VideoPlayer videoPlayer;           // VideoPlayer component

    private void Start()
    {
        // Check PlayerPrefs for special condition
        bool isSpecialCondition = PlayerPrefs.GetInt("PlayerTouchedObject", 0) == 1;

        // Select video clips and scene to load based on condition
        List<VideoClip> videoClips = isSpecialCondition ? specialClips : defaultClips;
        string sceneToLoad = isSpecialCondition ? specialSceneToLoad : defaultSceneToLoad;

        // Start playing the selected video clip
        PlayRandomClip(videoClips);

        // Start the transition to the selected scene
        StartCoroutine(WaitAndLoadScene(11f, sceneToLoad));
    }

    /// <summary>
    /// Both lists must be assigned. An empty list only logs a warning, and the scene change still
    /// happens.
    /// </summary>
    private void PlayRandomClip(List<VideoClip> clips)
    {
        if (clips.Count > 0)
        {
            // The integer overload excludes the maximum, so the index runs from 0 to Count - 1.
            int randomIndex = Random.Range(0, clips.Count);
            videoPlayer.clip = clips[randomIndex];
            videoPlayer.Play();
        }
        else
        {
            Debug.LogWarning("No video clips available to play.");
        }
    }

    private IEnumerator WaitAndLoadScene(float waitTime, string sceneToLoad)
    {
        yield return new WaitForSeconds(waitTime);
        SceneManager.LoadScene(sceneToLoad);
    }
}
