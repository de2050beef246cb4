using UnityEngine;

/// <summary>
/// Adds only empty Start and Update methods to Rocket.
/// </summary>
public class RocketStandard : Rocket
{
    // Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {

	}
}
