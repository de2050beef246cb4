using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Starts the game as Program.Main does, on a save of the test's choosing.
/// </summary>
public static class GameTest
{
    /// <summary>The next DataManager.Instance reads the tables and PlayerPrefs again.</summary>
    public static void FreshDataManager()
    {
        typeof(DataManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static void NewInstall()
    {
        Player.Reset();
        PlayerPrefs.DeleteAll();
        FreshDataManager();
        Random.InitState(7);
    }

    /// <summary>A new install, the given save, the scene and its first frame.</summary>
    public static MainController Start(SavegameData save = null)
    {
        NewInstall();
        if (save != null)
        {
            PlayerPrefs.SetString("SaveGameData", JsonConvert.SerializeObject(save));
        }
        return Restart();
    }

    /// <summary>Starts again on what was saved.</summary>
    public static MainController Restart()
    {
        Player.Reset();
        FreshDataManager();
        MainController main = Program.LoadScene();
        Player.Frame();
        return main;
    }
}
