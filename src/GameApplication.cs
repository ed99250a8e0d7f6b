using UnityEngine.SceneManagement;

/// <summary>
/// Loads the app's scenes.
/// </summary>
public class GameApplication : SingletonMonoBehaviour<GameApplication>
{
    public const string WorldMapSceneName = "WorldMap";

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
