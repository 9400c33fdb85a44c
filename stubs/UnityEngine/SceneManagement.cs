// Stand-in for the Unity engine: the scene-management namespace the game imports.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
