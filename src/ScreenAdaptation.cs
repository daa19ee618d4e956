/*
 * Picks which screen side the CanvasScaler matches, from the screen's aspect ratio against a 960
 * by 640 design.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenAdaptation : MonoBehaviour
{
    void Start()
    {
        float designWidth = 960.0F;
        float designHeight = 640.0F;
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        float logWidth = 0F;
        float designTmp = designWidth / designHeight;
        float screenTmp = screenWidth / screenHeight;

        // A screen narrower than the 1.5 design ratio, such as 4:3 (1.33), gets logWidth 1.5 /
        // 1.33, about 1.125.
        if (screenTmp < designTmp)
        {
            logWidth = designTmp / screenTmp;
        }
        CanvasScaler p_canvasScaler = transform.GetComponent<CanvasScaler>();
        if (logWidth == 0)
        {
            // Screens as wide as 1.5 or wider, such as 16:9, match height (1); narrower screens
            // match width (0), so the full design width stays visible.
            p_canvasScaler.matchWidthOrHeight = 1;
        }
        else {
            p_canvasScaler.matchWidthOrHeight = 0;
        }
    }
}
