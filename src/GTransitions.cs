/// <summary>
/// Hook for screen transitions; the game registers none, so there is nothing to run.
/// </summary>
public static class GTransitions
{
    public static void Init()
    {
    }

    public static void Update()
    {
    }

    public static void Release()
    {
    }
}
