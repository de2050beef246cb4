/*
 * A Rocket whose SetBaseRotation step is overridden with an empty body.
 */
using UnityEngine;

public class RocketMini : Rocket
{
    protected override void SetBaseRotation()
    {
    }
}    
