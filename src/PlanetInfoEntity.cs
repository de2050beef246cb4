/*
 * Per-planet-type asset pairing a prefab with a color, keyed by Type in DataManager.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlanetInfo", menuName = "Custom/PlanetInfo", order = 1)]
public class PlanetInfoEntity : ScriptableObject
{
	public PlanetType Type;
	public GameObject Prefab;
	public Color Color;
}
