/*
 * Play shows the closed sprite, starts the AudioSource and, while baldi is active, calls its
 * ActivateAntiHearing with 30. Update pauses the sound whenever time is stopped and resumes it
 * while time runs and baldi.antiHearingTime is above zero.
 */
using UnityEngine;

public class TapePlayerScript : MonoBehaviour
{
    public Sprite closedSprite;
    public SpriteRenderer sprite;

    public BaldiScript baldi;
    private AudioSource audioDevice;

    // Start is called before the first frame update
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(audioDevice.isPlaying && Time.timeScale == 0)
        {
            audioDevice.Pause();
        }else if(Time.timeScale > 0 && baldi.antiHearingTime > 0)
        {
           audioDevice.UnPause();
        }
    }
    public void Play()
    {
        sprite.sprite = closedSprite;
        audioDevice.Play();
        if (baldi.isActiveAndEnabled)
        {
            baldi.ActivateAntiHearing(30f);
        }
    }
}
