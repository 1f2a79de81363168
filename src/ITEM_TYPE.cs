/// <summary>
/// Item kinds; NONE is listed first, so it is the default value.
/// </summary>
public enum ITEM_TYPE
{
    NONE,
    STAR,
    TIME,
    BOMB,
    BALL,
    SPEED,
    BLIND,
    EXPLODE
}
