/*
 * Shows whether the path is finished by giving the move renderer mmove1 or mmove2.
 * GameConfig.IsPathOver is polled every frame, but the material is reassigned only when the value
 * changes.
 */
using UnityEngine;

public class Parking : MonoBehaviour {

    public Material mmove1, mmove2;
    public Transform move;

    private bool isOverPath;

 
    void Start()
    {
        isOverPath = GameConfig.IsPathOver;
        SetIsPass(isOverPath);
    }

    /// <summary>
    /// 更新车队停车标识是否正确
    /// </summary>
    void Update()
    {
        if (isOverPath != GameConfig.IsPathOver)
        {
            isOverPath = GameConfig.IsPathOver;
            SetIsPass(isOverPath);
        }
    }



    public void SetIsPass(bool b)
    {
        if (b)
        {
            // Assigning sharedMaterial sets the asset directly, without making a per-renderer
            // copy.
            move.GetComponent<Renderer>().sharedMaterial = mmove1;
        }
        else
        {
            move.GetComponent<Renderer>().sharedMaterial = mmove2;
        }
    }
}
