/*
 * A Rocket subtype that adds nothing to the base Rocket.
 */
using UnityEngine;

public class RocketLinearRaid : Rocket
{
}
