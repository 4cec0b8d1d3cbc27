// Stand-in for the third-party Logger asset, which src calls as the global Logger.Log / LogError.
using System.Linq;

/// <summary>
/// Logger.Log and Logger.LogError write their arguments on one line to the
/// engine's Debug log.
/// </summary>
public static class Logger
{
    public static void Log(params object[] values)
    {
        UnityEngine.Debug.Log(Join(values));
    }

    public static void LogError(params object[] values)
    {
        UnityEngine.Debug.LogError(Join(values));
    }

    private static string Join(object[] values)
    {
        return values == null ? "null" : string.Join(" ", values.Select(v => v == null ? "null" : v.ToString()));
    }

}
