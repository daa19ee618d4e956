/*
 * Holds static progress counters that the ParkingPixel probes share. ProgressNum counts the
 * probes, and CurrentProgress counts how many of them are inside a parking place.
 */
using UnityEngine;

public class PlayerCarTriggers : MonoBehaviour
{

    private static float progress;
    private static float progressNum;
    private static float currentProgress;

    public static float ProgressNum
    {
        get { return progressNum; }
        set { progressNum = value; }
    }

    public static float CurrentProgress
    {
        get { return currentProgress; }
        set { currentProgress = value; }
    }

    void Awake()
    {
        // Unity runs every Awake before any Start, so for objects loaded together this reset comes
        // before the probes count themselves.
        currentProgress = 0;
        progressNum = 0;
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("currentProgress = " + currentProgress + "    progressNum = " + progressNum);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
