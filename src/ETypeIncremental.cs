/// <summary>
/// The five upgrades; each gets a saved level and one screen row.
/// </summary>
public enum ETypeIncremental
{
    POWER,
    SPAWNRATE,
    GRAVITY,
    ACCURACY,
    EARNINGS
}
