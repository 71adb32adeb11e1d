/*
 * StartGame stores the chosen mode in PlayerPrefs, pauses two assigned menu clips and schedules
 * the School scene to load after 169 seconds, while Escape in Update skips that wait. The
 * cutsceneSkipped flag ties the paths together: SkipCutscene loads School and then sets it, after
 * which the delayed LoadScene and further Escape presses do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{
    public GameObject audioObject;
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public enum Mode
    {
        Story,
        Endless
    }
    public Mode currentMode;
    private bool cutsceneSkipped;

    private void Update()
    {   
        if(Input.GetKeyDown(KeyCode.Escape) && !cutsceneSkipped)
        {
            SkipCutscene();
        }
    }

    public void StartGame()
    {
        if (currentMode == Mode.Story)
        {
            PlayerPrefs.SetString("CurrentMode", "story");
        }
        else
        {
            // Endless loads School at once through SkipCutscene, which then sets the flag, so the
            // delayed call does nothing.
            SkipCutscene();
            PlayerPrefs.SetString("CurrentMode", "endless");
        }
        // Invoke looks LoadScene up by name, so renaming that method silently drops this delayed
        // load.
        Invoke("LoadScene", 169);
        PauseAudioClips();
    }

    private void LoadScene()
    {
        if (!cutsceneSkipped)
        {
            SceneManager.LoadSceneAsync("School");
        }
    }

    private void SkipCutscene()
    {
        // The load must come before the flag is set, because LoadScene itself refuses to load once
        // cutsceneSkipped is true.
        LoadScene();
        cutsceneSkipped = true;
    }

    private void PauseAudioClips()
    {
        if (audioObject != null)
        {
            AudioSource[] audioSources = audioObject.GetComponentsInChildren<AudioSource>();

            foreach (AudioSource audioSource in audioSources)
            {
                // Only sources holding one of the two assigned clips are paused; any other source
                // under audioObject keeps playing.
                if (audioSource.clip == audioClip1 || audioSource.clip == audioClip2)
                {
                    if (audioSource.isPlaying)
                    {
                        audioSource.Pause();
                    }
                }
            }
        }
        else
        {
            Debug.LogWarning("Audio object is not assigned.");
        }
    }
}
