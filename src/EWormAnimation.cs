/// <summary>
/// Three worm animation states: normal, pride and scare.
/// </summary>
public enum EWormAnimation
{
    NORMAL,
    PRIDE,
    SCARE
}
