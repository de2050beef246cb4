/*
 * Adds nothing to Planet and behaves exactly as its base.
 */
using UnityEngine;

public class PlanetNormal : Planet
{
    

}
