using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ArrowSpawner : MonoBehaviour
{
    public Transform[] arrowSpawnPoints; // Array of UI Transform points to spawn arrows.
    public float spawnInterval = 1f; // Time between spawns.
    public float moveSpeed = 1f; // Speed at which arrows move up.
    public float visibleDuration = 5f; // Time before images are destroyed.
    public float loudnessMultiplier = 10f; // Multiplier to increase the number of arrows based on loudness.
    public List<Sprite> arrowSprites; // List of possible sprites to spawn.
    public AudioSource audioSource; // Reference to the AudioSource that plays the audio.

    private float timeSinceLastSpawn = 0f;

    void Update()
    {
        timeSinceLastSpawn += Time.deltaTime;

        // Check if it's time to spawn new arrows.
        if (timeSinceLastSpawn >= spawnInterval)
        {
            SpawnArrows();
            // Resetting to zero drops any overshoot, so real intervals run slightly longer than
            // spawnInterval.
            timeSinceLastSpawn = 0f;
        }
    }

    void SpawnArrows()
    {
        // Calculate the number of arrows to spawn based on the current game loudness.
        int numberOfArrows = Mathf.RoundToInt(Mathf.Clamp01(audioSource.volume) * loudnessMultiplier);
        // The cap only takes effect when loudnessMultiplier exceeds 30.
        numberOfArrows = Mathf.Clamp(numberOfArrows, 0, 30); // Prevent spawning too many at once.

        // Ensure spawn points and sprites are assigned.
        if (arrowSpawnPoints.Length == 0 || arrowSprites.Count == 0)
        {
            // This is logged on every spawn interval while either list is empty.
            Debug.LogError("No spawn points or sprites assigned.");
            return;
        }

        // Spawn multiple arrows, cycling through the spawn points and sprites.
        for (int i = 0; i < numberOfArrows; i++)
        {
            if (arrowSpawnPoints.Length > 0)
            {
                // Cycle through spawn points and sprites.
                Transform spawnPoint = arrowSpawnPoints[i % arrowSpawnPoints.Length]; // Loop through the spawn points.
                // Both indices wrap on their own: 7 arrows over 3 points land on points 0, 1, 2,
                // 0, 1, 2, 0.
                Sprite sprite = arrowSprites[i % arrowSprites.Count]; // Loop through the sprites.
                CreateAndSpawnImage(spawnPoint, sprite);
            }
        }
    }

    void CreateAndSpawnImage(Transform spawnPoint, Sprite sprite)
    {
        // Create a new GameObject with an Image component.
        GameObject newImageObject = new GameObject("ArrowImage");
        RectTransform rectTransform = newImageObject.AddComponent<RectTransform>();
        Image imageComponent = newImageObject.AddComponent<Image>();

        // Assign the sprite to the Image component.
        imageComponent.sprite = sprite;
        imageComponent.enabled = true; // Ensure the image component is enabled.

        // Find the Canvas in the scene.
        Canvas canvas = FindObjectOfType<Canvas>();
        // The canvas is looked up once per arrow; with several canvases in the scene, whichever
        // one FindObjectOfType returns is used.
        if (canvas == null)
        {
            Debug.LogError("No Canvas found in the scene. Please add a Canvas.");
            return;
        }

        // Parent the image to the Canvas to ensure it's rendered in the UI.
        newImageObject.transform.SetParent(canvas.transform, false);

        // Set the spawn point's position to match the UI: its screen point, as a point in the canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, spawnPoint.position), canvas.worldCamera, out Vector2 localPoint);
        rectTransform.anchoredPosition = localPoint;

        // Start an animation to move the image up and destroy after a set time.
        StartCoroutine(MoveUp(rectTransform));
        // Movement is moveSpeed UI units per second, so with the defaults an arrow rises 5 units
        // in its 5 seconds before it is destroyed.
        StartCoroutine(DestroyAfterTime(newImageObject, visibleDuration));
    }

    System.Collections.IEnumerator MoveUp(RectTransform rectTransform)
    {
        // Moves the arrow upwards.
        float startY = rectTransform.anchoredPosition.y;
        // The target is half the screen height in pixels above the start.
        float endY = Screen.height / 2f + startY; // Move half the screen height.

        // The arrow may be destroyed (after visibleDuration) before it gets there.
        while (rectTransform != null && rectTransform.anchoredPosition.y < endY)
        {
            rectTransform.anchoredPosition += (Vector2)Vector3.up * moveSpeed * Time.deltaTime;
            yield return null;
        }
    }

    System.Collections.IEnumerator DestroyAfterTime(GameObject obj, float duration)
    {
        // Destroys the arrow image after a certain duration.
        yield return new WaitForSeconds(duration);
        Destroy(obj);
    }
}
