/*
 * Stretches the attached sprite so it fills the main camera's orthographic view exactly, scaling
 * width and height independently.
 */
using UnityEngine;

public class BackgroundScaler : MonoBehaviour
{
    void Start()
    {
        ResizeSpriteToScreen();
    }

    public void ResizeSpriteToScreen()
    {
        var sr = GetComponent<SpriteRenderer>();

        if (sr == null)
            return;

        transform.localScale = new Vector3(1, 1, 1);

        var size = sr.sprite.bounds.size;

        double worldScreenHeight = Camera.main.orthographicSize * 2.0;
        // View width in world units, e.g. orthographic size 5 on a 1920x1080 screen gives 10 /
        // 1080 * 1920 ≈ 17.8.
        double worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;


        transform.localScale = new Vector3(
                (float)(worldScreenWidth / size.x),
                (float)(worldScreenHeight / size.y),
                1);
    }
}
