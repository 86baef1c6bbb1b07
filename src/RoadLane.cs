/// <summary>
/// Lane a road trigger marks; the scene sets only LEFT and RIGHT.
/// </summary>
public enum RoadLane
{
    NONE,
    LEFT,
    RIGHT
}
