// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement), not Unity itself:
// a load destroys every object not kept by DontDestroyOnLoad and builds the registered scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the current frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.QueueLoad(sceneBuildIndex, null);
        }

        /// <summary>
        /// Loads a few frames later; isDone turns true once it has.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.QueueLoad(sceneBuildIndex, operation);
            return operation;
        }
    }
}
