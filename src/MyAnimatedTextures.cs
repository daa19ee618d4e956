/*
 * Scrolls the material's main texture vertically at half a unit per second and keeps the offset
 * wrapped within 0 to 1.
 */
using UnityEngine;

public class MyAnimatedTextures : MonoBehaviour
{
    private Renderer randerer;
    private float tempY;

    void Start()
    {
        randerer = GetComponent<Renderer>();
        randerer.material.mainTextureOffset = new Vector2(0, 0);
    }

    void Update()
    {
        //设置贴图的偏移坐标
        var offset = new Vector2();

        tempY += Time.deltaTime / 2;

        if (tempY > 1)
        {
            // Subtracting 1 keeps the overshoot, so 1.02 becomes 0.02 and the scrolling stays
            // smooth.
            tempY--;
        }
        offset.y = tempY;

        //设置贴图的偏移坐标
        randerer.material.mainTextureOffset = offset;
    }
}
