/*
 * Shared hub for the scene's managers. Its Awake stores itself in the static
 * BaseController.MainController before loading data through DataManager.Init, so every
 * BaseController reaches the managers and data through it. Start then initializes ads.
 */
using UnityEngine;

/// <summary>
/// Holds the managers of the scene; every BaseController reaches them through it.
/// </summary>
public class MainController : MonoBehaviour
{
    public GameController GameController;
    public IncrementalManager IncrementalManager;
    public HoleManager HoleManager;
    public BoosterManager BoosterManager;
    public AppodealController AdController;
    public AnalyticController AnalyticController;
    public PopupController PopupController;
    public PurchaseController PurchaseController;
    public AudioController AudioController;
    public GameUIController GameUIController;

    void Awake()
    {
        BaseController.MainController = this;
        DataManager.Instance.Init();
    }

    void Start()
    {
        AdController.InitAppodeal(true);
    }
}
