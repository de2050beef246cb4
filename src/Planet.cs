/*
 * Planet component exposing Gravity and PlanetSpeed, with a private helper that derives a gravity
 * value from mass and distance.
 */
using UnityEngine;

public class Planet : BaseController
{
	private Texture2D texture;

	public float Gravity = 10;
	public float PlanetSpeed = 10;
	private float Distance = 10; 
	private float PlanetMass = 1000;
	private float GravitationalConstant = 9.81f;

	private void Awake() {
		
	}

	private void Start() {
		
	}
	
	private void Update() {
		
	}

	private void FixedUpdate() {
		
	}

	private float GravityPlanet(){
		// With the defaults this gives 9.81 × 1000 / sqrt(10) ≈ 3102.3.
		var g = GravitationalConstant * PlanetMass / Mathf.Sqrt(Distance);
		return g;
	}
}
