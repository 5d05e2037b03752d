// Stand-in for Unity's SceneManager: loading a scene asks PlayerLoop, which has the host build it.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the current frame, or at once between frames.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.RequestLoad(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene();
        }
    }

    public struct Scene
    {
        /// <summary>
        /// The scene's root objects (not assets), in order.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            return PlayerLoop.Roots.FindAll(go => !go.IsAsset && !go.Destroyed).ToArray();
        }
    }
}
