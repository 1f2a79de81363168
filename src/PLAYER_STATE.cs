/// <summary>
/// Game flow states; the UI pauses by setting PAUSE and resumes by setting START.
/// </summary>
public enum PLAYER_STATE
{
    NONE,
    HOME,
    START,
    PAUSE,
    END
}
