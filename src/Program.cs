using UnityEngine;

/// <summary>
/// The start: builds what the game's scene holds, then hands over to the player, which reads
/// typed commands (wait, tap, type, screen, quit) from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        LoadScene();
        Player.Run(System.Console.In);
    }

    /// <summary>
    /// The Main object with MainController and its managers, the world groups, and the screen.
    /// </summary>
    public static MainController LoadScene()
    {
        GameObject main = new GameObject("Main");
        MainController mainController = main.AddComponent<MainController>();
        mainController.GameController = main.AddComponent<GameController>();
        mainController.IncrementalManager = main.AddComponent<IncrementalManager>();
        mainController.HoleManager = main.AddComponent<HoleManager>();
        mainController.BoosterManager = main.AddComponent<BoosterManager>();
        mainController.AdController = main.AddComponent<AppodealController>();
        mainController.AnalyticController = main.AddComponent<AnalyticController>();
        mainController.PurchaseController = main.AddComponent<PurchaseController>();
        mainController.AudioController = main.AddComponent<AudioController>();
        main.AddComponent<KochavaController>();
        main.AddComponent<FPSManager>();

        GameController gameController = mainController.GameController;
        gameController.PlanetParentObject = new GameObject("PlanetParentObject");
        gameController.HoleParentObject = new GameObject("HoleParentObject");
        gameController.RocketParentObject = new GameObject("RocketParentObject");
        gameController.RocketTrails = new GameObject("RocketTrails");
        gameController.ExplosiveGroup = new GameObject("ExplosiveGroup");

        GameObject canvas = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/Canvas"));
        canvas.name = "Canvas";
        mainController.GameUIController = canvas.GetComponent<GameUIController>();
        mainController.PopupController = canvas.GetComponent<PopupController>();
        return mainController;
    }
}
