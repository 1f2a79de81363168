/// <summary>
/// Item effect states; NONE is listed first, so it is the default value.
/// </summary>
public enum ITEM_STATE
{
    NONE,
    SPEED_UP,
    BBOMB,
    TIME_STOP,
    BLIND,
}
