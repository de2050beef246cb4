using UnityEngine;

/// <summary>
/// A plain Rocket: an empty Start, and an Update that runs the base rocket's.
/// </summary>
public class RocketStandard : Rocket
{
    // Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	protected override void Update ()
    {
        base.Update();
	}
}
