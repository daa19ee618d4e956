/*
 * Each frame, this picks a cell of a sprite-sheet grid from the elapsed time and fps, then sets
 * the material's main texture offset and scale to show that cell.
 */
using UnityEngine;

public class AnimatedTextures : MonoBehaviour
{
    public int rowNumber;
    public int colNumber;
    public int colCount = 4;
    public int rowCount = 4;
    public int totalCells = 4;
    public int fps = 10;
    private Vector2 offset;

    void Update()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

    // https://support.unity3d.com/hc/en-us/articles/208094126-How-to-animate-sprite-sheet-in-unity-attached-to-a-Game-Object
    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // The index loops over totalCells and fills each row from left to right.
        int index = (int)(Time.time * fps);

        //repeat when exhausting all cells
        index %= totalCells;

        //Size of every cell
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        Vector2 size = new Vector2(sizeX, sizeY);

        var currentIndex = index % colCount;

        var u = (currentIndex + colNumber) * size.x;
        var currentIndexY = index / colCount;
        // Texture v runs from the bottom, so rows are counted down from the top: with rowCount 4,
        // index 0 and rowNumber 0, v = 1 - 0.25 = 0.75.
        var v = 1.0f - size.y - (currentIndexY + rowNumber) * size.y;

        var offset = new Vector2(u, v);

        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
    }
}
