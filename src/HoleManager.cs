using UnityEngine;

/// <summary>
/// Digs the holes that explosions make in the planet, pays for each, and ends the level when a
/// hole reaches the planet's core.
/// </summary>
public class HoleManager : BaseController
{
    public int _HoleName;
    // The core: a hole that comes this close to the planet's centre destroys the planet.
    private float CoreRadius = 0.2f;

    public void RegisterExplode(Vector3 position, float radius)
    {
        GameController gameController = MainController.GameController;
        if (!gameController.IsPlaying)
            return;

        GameObject hole = Instantiate(Resources.Load<GameObject>("Prefabs/Hole"), position, Quaternion.identity);
        hole.name = "Hole" + _HoleName;
        _HoleName++;
        hole.transform.SetParent(gameController.HoleParentObject.transform);
        // Hole scales itself by Radius at Start, which brings its collider to the given world radius.
        hole.GetComponent<Hole>().Radius = radius / hole.GetComponent<CircleCollider2D>().radius;

        PlanetLevelEntity.Param param = DataManager.Instance.CurrentPlanetParam;
        DataManager.Instance.SavegameData.Money += (param.IsBoss ? param.BossCashGain : param.CashGain) * MainController.BoosterManager.MoneyMultiply;

        if (((Vector2)(position - gameController.PlanetParentObject.transform.position)).magnitude <= radius + CoreRadius)
        {
            PlanetDestroy();
        }
    }

    public void PlanetDestroy()
    {
        MainController.GameController.NextLevel();
    }

    /// <summary>
    /// The oldest hole closes.
    /// </summary>
    public void Regenerate()
    {
        Transform holes = MainController.GameController.HoleParentObject.transform;
        if (holes.childCount > 0)
        {
            Destroy(holes.GetChild(0).gameObject);
        }
    }
}
