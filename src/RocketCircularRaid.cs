using UnityEngine;

/// <summary>
/// Adds nothing to Rocket; both overrides only call the base.
/// </summary>
public class RocketCircularRaid : Rocket
{
    protected override void Awake()
    {
        base.Awake();        
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
}
