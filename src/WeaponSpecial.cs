/*
 * Base for special weapons: Awake launches at once, running the subclass's Init and destroying the
 * object ten seconds later.
 */
using UnityEngine;

public class WeaponSpecial : BaseController
{
    protected virtual void Awake()
    { 
        Launch();
    }

    protected virtual void Init()
    {

    }

    public virtual void Launch()
    {
        Init();

        Destroy(gameObject, 10f);
    }
}
