/*
 * Runs a click-timing minigame. The first left click freezes the animator and measures how far its
 * object stopped from the bar, then shows hit or miss. A hit also lowers the number in scoreText.
 * A coroutine later resumes the animator and swaps Gameobject1 out for Heart and Gameobject2. The
 * click handler, DecreaseScore and the coroutine all share the paused flag.
 */
using UnityEngine;
using TMPro;
using System.Collections;

public class AnimationController : MonoBehaviour
{
    public Animator animator;
    public GameObject bar;
    public GameObject hit;
    public GameObject miss;
    public TextMeshProUGUI scoreText;
    public GameObject Gameobject1;
    public GameObject Gameobject2;
    public GameObject Heart;
    public float detectionRadius = 1.0f;
    public int scoreDecreaseAmount = 5;
    private bool isAnimationPaused = false;

    void Start()
    {
        hit.SetActive(false);
        miss.SetActive(false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) // Left Click
        {
            HandleClick();
        }
    }

    void HandleClick()
    {
        if (isAnimationPaused)
        {
            // Replaying the current state from normalized time 0 makes a resumed animation start
            // over from its beginning rather than from where it froze.
            animator.Play(animator.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, 0f);
            animator.speed = 1f;
            isAnimationPaused = false;
        }
        else
        {
            animator.speed = 0f;
            isAnimationPaused = true;
            CheckDistanceAndShowResult();
        }
    }

    void CheckDistanceAndShowResult()
    {
        float distance = Vector2.Distance(animator.transform.position, bar.transform.position);

        if (distance <= detectionRadius)
        {
            // Accuracy falls linearly with distance: with radius 1 and distance 0.25, Lerp(100, 0,
            // 0.25) gives 75.
            float accuracy = Mathf.Lerp(100, 0, distance / detectionRadius);
            ShowResult(hit, accuracy);
            DecreaseScore(scoreDecreaseAmount);
        }
        else
        {
            ShowResult(miss, 0);
        }
    }

    void ShowResult(GameObject result, float value)
    {
        result.SetActive(true);
        StartCoroutine(HideResultAfterDelay(result));
    }

    IEnumerator HideResultAfterDelay(GameObject result)
    {
        yield return new WaitForSeconds(2f);
        result.SetActive(false);

        yield return new WaitForSeconds(3f);
        Gameobject1.SetActive(false);
        Heart.SetActive(true);
        Gameobject2.SetActive(true);

        isAnimationPaused = false;
        animator.speed = 1f;
    }

    void DecreaseScore(int amount)
    {
        // scoreText must hold a plain integer, because int.Parse throws otherwise. The result is
        // floored at 0, so 3 minus 5 shows 0 and switches the display from hit to miss.
        int currentScore = int.Parse(scoreText.text);
        int newScore = Mathf.Max(0, currentScore - amount);
        scoreText.text = newScore.ToString();

        if (newScore <= 0)
        {
            hit.SetActive(false);
            miss.SetActive(true);
            isAnimationPaused = true;
        }
        else
        {
            hit.SetActive(true);
            miss.SetActive(false);
            isAnimationPaused = true;
        }
    }
}
