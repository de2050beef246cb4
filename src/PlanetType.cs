/// <summary>
/// Planet kinds; CreatePlanet looks up a planet's prefab and colour by these.
/// </summary>
public enum PlanetType
{
    NORMAL,
    COCONUT,
    DURATION,
    PINECONE,
    RAMPUTA,
    STARFRUIT,
    TOMATO,
    WATERMELON
}
