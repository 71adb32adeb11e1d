/*
 * Each time the object is enabled, plays one randomly chosen animator state from
 * animationDataList. If that entry has a clip, it plays on this object's AudioSource after the
 * entry's delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomAnimationOnEnable : MonoBehaviour
{
    private Animator animator;
    private AudioSource audioSource;
    [Tooltip("List of animations with associated audio clips and delays.")]
    public List<AnimationData> animationDataList;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    private void OnEnable()
    {
        if (animationDataList.Count == 0)
        {
            Debug.LogError("No animation data provided.");
            return;
        }

        PlayRandomAnimation();
    }

    private void PlayRandomAnimation()
    {
        // The integer Random.Range excludes its upper bound, so with three entries the index is 0,
        // 1 or 2, each equally likely.
        AnimationData selectedAnimationData = animationDataList[UnityEngine.Random.Range(0, animationDataList.Count)];
        animator.Play(selectedAnimationData.animationName);

        if (selectedAnimationData.audioClip != null)
        {
            Invoke("PlayAudio", selectedAnimationData.audioPlayDelay);
            // The clip is assigned right after scheduling and before PlayAudio can run, so the
            // delayed Play uses the newly chosen clip.
            audioSource.clip = selectedAnimationData.audioClip;
        }
    }

    private void PlayAudio()
    {
        audioSource.Play();
    }

    [Serializable]
    public struct AnimationData
    {
        public string animationName;
        public AudioClip audioClip;
        public float audioPlayDelay;
    }
}
