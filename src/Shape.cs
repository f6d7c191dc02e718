/// <summary>
/// The player's shapes; CUBE comes first, so it is the default value.
/// </summary>
public enum Shape
{
    CUBE,
    SPHERE,
    PYRAMID,
    STAR
}
