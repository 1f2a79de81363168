/// <summary>
/// Play phases in declared order, with None as the zero default.
/// </summary>
public enum PlayState
{
    None,
    Start,
    Playing,
    Arrive
};
