/// <summary>
/// Kinds of booster; BoosterManager finds a booster's card by one of these.
/// </summary>
public enum EBoosterType
{
    SPEED,
    TIMEWARP,
    COOLDOWNREDUCER,
    DIAMOND
}
