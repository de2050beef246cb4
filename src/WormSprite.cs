/*
 * Drives a worm's Spine skeleton. Awake caches the SkeletonAnimation, and Start initializes it
 * with the default skin and the pride animation. A coroutine then swaps between pride and normal
 * every 5 to 14 seconds until SetDying switches to the scare loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class WormSprite : MonoBehaviour
{
    public bool IsDying;
    public SkeletonDataAsset[] WormDataAssets;

    private SkeletonAnimation m_SkeletonAnimation;
    private SkeletonDataAsset m_SkeletonDataAsset;
    private EWormAnimation AnimationType;

    private void Awake()
    {
        m_SkeletonAnimation = GetComponent<SkeletonAnimation>();
        m_SkeletonDataAsset = m_SkeletonAnimation.SkeletonDataAsset;
    }

    void Start()
    {
        m_SkeletonAnimation.Initialize(false);                
        SetSkin("default");
        SetAnimation(EWormAnimation.PRIDE);
        IsDying = false;
        StartCoroutine(HandleAnimation());
    }

    private IEnumerator HandleAnimation()
    {
        while (!IsDying)
        {
            // The int overload excludes 15, so each wait is a whole number of seconds from 5 to
            // 14.
            int waittime = Random.RandomRange(5, 15);
            yield return new WaitForSeconds(waittime);

            switch (AnimationType)
            {
                case EWormAnimation.NORMAL:
                    SetAnimation(EWormAnimation.PRIDE);
                    break;

                case EWormAnimation.PRIDE:
                    SetAnimation(EWormAnimation.NORMAL);
                    break;

                // Any other state, such as SCARE, is left playing.
                default:
                    break;
            }    
        }
    }

    public void SetSkin(string name)
    {
        m_SkeletonAnimation.Skeleton.SetSkin(name);
    }

    public void SetAnimation(EWormAnimation name)
    {
        AnimationType = name;
        // The lowercased enum name is used as the Spine animation name, looping on track 0, so
        // NORMAL plays the animation named normal.
        m_SkeletonAnimation.AnimationState.SetAnimation(0, name.ToString().ToLower(), true);
    }

    public void SetDying()
    {
        // Setting IsDying ends the coroutine's loop after its current wait, and the switch leaves
        // SCARE in place.
        IsDying = true;
        SetAnimation(EWormAnimation.SCARE);
    }
}
