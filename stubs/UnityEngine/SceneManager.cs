// A plain stand-in for Unity's scene loading: there are no scene files, so it keeps the name and ends the scene.
namespace UnityEngine.SceneManagement;

public static class SceneManager {
    public static string loaded;
    /// <summary>
    /// Only records the name and empties the scene, unlike Unity, which loads the scene.
    /// </summary>
    public static void LoadScene(string sceneName) {
        loaded = sceneName;
        Engine.scene.Clear();
    }
}
