/*
 * Sets the assigned sprite's alpha once at start and leaves its colour channels unchanged.
 */
using UnityEngine;

public class MakeSpriteTransparent : MonoBehaviour
{
    [Tooltip("The sprite renderer component to make transparent.")]
    public SpriteRenderer spriteRenderer;

    [Tooltip("The desired transparency level (0 to 1).")]
    [Range(0, 1)]
    public float transparency = 0.5f;

    private void Start()
    {
        if (spriteRenderer == null)
        {
            Debug.LogError("SpriteRenderer is not assigned!");
            return;
        }

        // Set the transparency level
        Color color = spriteRenderer.color;
        // Color is a struct, so the copy is edited and written back; setting the alpha on the
        // property directly would not compile.
        color.a = transparency;
        spriteRenderer.color = color;
    }
}
