// Stand-in for the engine's SceneManager and Scene (UnityEngine.SceneManagement): scenes are made by the host's builders.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name
        {
            get { return m_Name; }
        }
    }

    public static class SceneManager
    {
        // Loads at the end of the frame: every object not kept by DontDestroyOnLoad is destroyed,
        // then the scene's builder (registered by the host) makes the new objects.
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Engine.s_SceneName);
        }
    }
}
