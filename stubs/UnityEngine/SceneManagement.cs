// Stand-in for Unity's UnityEngine.SceneManagement: scene loads go through the start's scene table.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }
    public enum LoadSceneMode { Single, Additive }
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName, buildIndex = Application.loadedLevel }; }
        public static void LoadScene(string sName) { Engine.LoadScene(sName); }
        public static void LoadScene(int n) { Engine.LoadScene(Engine.Scenes[n]); }
        public static AsyncOperation LoadSceneAsync(string sName) { return Application.LoadLevelAsync(sName); }
    }
}
