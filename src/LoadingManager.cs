using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits in "LoadingScene"; the caller sets the statics, then this loads currentSceneName.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    // 0-based level index, -1 for the menu.
    public static int levelIndex = -1;
    public static string currentSceneName;

    void Start()
    {
        SceneManager.LoadScene(currentSceneName);
    }
}
