/// <summary>
/// The kinds of obstacle; each ObstacleController holds one of these.
/// </summary>
public enum ObstacleType
{
    WALL,
    METAMORPHER,
    INVERTER,
    WALL_LIGHT_SPEED
}
