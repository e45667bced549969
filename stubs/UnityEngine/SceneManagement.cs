// Stand-in for Unity's UnityEngine.SceneManagement: scene loads go through the start's scene table.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sName) { Engine.LoadScene(sName); }
    }
}
