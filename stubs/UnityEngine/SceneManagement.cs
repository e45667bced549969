// Stand-in for Unity's UnityEngine.SceneManagement: the namespace the scripts name in their using lines.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
