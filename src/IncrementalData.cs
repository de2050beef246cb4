/*
 * Plain data holder for one incremental upgrade's type, level and cost inputs.
 */
using UnityEngine;

public class IncrementalData
{
    public ETypeIncremental Type;
    public int ActualLevel;
    public float BaseCost;
    public float MultiplyFactor;
}
