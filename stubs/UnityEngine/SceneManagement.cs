// Stands in for Unity's engine: scene loading. Scenes are not written, so LoadScene only records
// the name, which the host reads back from GetActiveScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static void LoadScene(string sceneName)
        {
            activeScene = new Scene { name = sceneName };
        }

        public static Scene GetActiveScene()
        {
            return activeScene;
        }
    }
}
