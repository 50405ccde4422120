using UnityEngine.SceneManagement;

/// <summary>
/// Game-wide actions that outlive a single view.
/// </summary>
public class GlobalGameManager : SimpleSingleton<GlobalGameManager>
{
    public static GlobalGameManager Instance
    {
        get { return GetSingleton(); }
    }

    /// <summary>
    /// Reloads the farm scene from scratch.
    /// </summary>
    public void RestartGame(string source)
    {
        GameUtil.Log("RestartGame " + source);
        SceneManager.LoadScene(LocalGlobalSetting.SCENE_HOME);
    }
}
