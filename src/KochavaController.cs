/*
 * Controller that calls InitKochava during Awake, after BaseController's own Awake has run.
 */
using ModuleAnalytic;
using UnityEngine;

public class KochavaController : BaseController
{
    public KochavaController() : base() { }

    public override void Awake()
    {
        base.Awake();
        InitKochava();
    }

    private void InitKochava()
    {
        
    }
}
