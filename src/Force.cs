/// <summary>
/// Two side tags, one for the player side and one for enemies.
/// </summary>
public enum Force
{
    Plyaer,
    Enemy,
}
