/*
 * Static helpers for angle clamping, tolerance comparisons of positions and rotations, screen size
 * in inches, and horizontal camera mirroring.
 */
using UnityEngine;

public class MathTools {
    /// <summary>
    /// First wraps angle by whole turns so it is at least min, then clamps it to whichever bound is
    /// nearer. For (100, 5, 85) the angle stays 100, the midpoint is 45, and 55 is under 180, so 85
    /// is returned. For (350, 5, 85) the result is 5. For (190, -180, 180) the result is -170.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max) {
        while (max < min)
            max += 360f;
        while (angle > max)
            angle -= 360f;
        while (angle < min)
            angle += 360f;

        if (angle > max) {
            return ((angle - (max + min) * 0.5f) < 180f) ? max : min;
        }
        return angle;
    }

    /// <summary>
    /// Every position and Euler-angle component must differ by less than |value|. Angles are
    /// compared as raw numbers, so 359 and 1 differ by 358.
    /// </summary>
    public static bool EqualValues(Transform trans1, Transform trans2, float value) {
        bool result = false;
        value = Mathf.Abs(value);
        if (Mathf.Abs(trans1.position.x - trans2.position.x) < value &&
            Mathf.Abs(trans1.position.y - trans2.position.y) < value &&
            Mathf.Abs(trans1.position.z - trans2.position.z) < value &&
            Mathf.Abs(trans1.eulerAngles.x - trans2.eulerAngles.x) < value &&
            Mathf.Abs(trans1.eulerAngles.y - trans2.eulerAngles.y) < value &&
            Mathf.Abs(trans1.eulerAngles.z - trans2.eulerAngles.z) < value) {
            result = true;
        }
        return result;
    }

    public static bool EqualValues(Vector3 vec1, Vector3 vec2, float v) {
        bool result = false;
        v = Mathf.Abs(v);
        if (Mathf.Abs(vec1.x - vec2.x) < v &&
            Mathf.Abs(vec1.y - vec2.y) < v &&
            Mathf.Abs(vec1.z - vec2.z) < v) {
            result = true;
        }
        return result;
    }

    public static bool EqualValues(Quaternion qua1, Quaternion qua2, float v) {
        bool result = false;
        v = Mathf.Abs(v);

        if (
            Mathf.Abs(qua1.eulerAngles.x - qua2.eulerAngles.x) < v &&
            Mathf.Abs(qua1.eulerAngles.y - qua2.eulerAngles.y) < v &&
            Mathf.Abs(qua1.eulerAngles.z - qua2.eulerAngles.z) < v) {
            result = true;

        }
        return result;
    }


    public static bool IsBigScreen() {
        // The height is in inches. 1920 pixels at 400 dpi gives 4.8, so the screen counts as big.
        if (Screen.height / dpi > 4.0f) {
            return true;
        }
        return false;
    }

    public static float dpi {
        get {
            // Screen.dpi reports 0 when the density is unknown, and 96 is used in that case.
            if (Screen.dpi == 0) {
                return 96;
            }
            return Screen.dpi;
        }
    }

    public static float ScreenWithCun {
        get {
            return Screen.width / dpi;
        }
    }

    public static void MirrorFlipCamera(Camera camera) {
        Matrix4x4 mat = camera.projectionMatrix;
        // Multiplying by a negative X scale mirrors the rendered image left to right.
        mat *= Matrix4x4.Scale(new Vector3(-1f, 1f, 1f));
        camera.projectionMatrix = mat;
    }
}
