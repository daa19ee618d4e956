// Stand-in for the engine's SceneManager (UnityEngine.SceneManagement): scenes are made by the host's builders.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame: every object not kept by DontDestroyOnLoad is destroyed, then the scene's builder runs.
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
