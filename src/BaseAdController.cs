/*
 * Base ad controller whose default ShowFullAds does nothing and whose IsFullAdsLoaded reports
 * false, for subclasses to override.
 */
using System;
using ModuleAnalytic;
using UnityEngine;
using Random = UnityEngine.Random;

public class BaseAdController : BaseController
{
    public virtual void ShowFullAds(Action callback = null)
    {

    }

    public virtual bool IsFullAdsLoaded()
    {
        return false;
    }
}
