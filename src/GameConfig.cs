/*
 * This holds process-wide static settings: five integer values named for ads, all starting at 0,
 * and a path animation switch.
 */
using UnityEngine;


public static class GameConfig
{
    public static int MainAd = 0;
    public static int LevelAd = 0;
    public static int ChooseCarAd = 0;
    public static int NextAd = 0;
    public static int ChangeVAd = 0;

    // 路径动像开关
    public static bool IsPathOver = true;

}
