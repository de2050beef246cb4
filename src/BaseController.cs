using UnityEngine;

/// <summary>
/// Base of the game's behaviours: the shared MainController and the prefab helper.
/// </summary>
public class BaseController : MonoBehaviour
{
    public static MainController MainController;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public static GameObject InstantiatePrefab(string path)
    {
        return Instantiate(Resources.Load<GameObject>(path));
    }
}
