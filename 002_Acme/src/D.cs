using System.Linq;
using UnityEngine;

/// <summary>
/// Short debug output through Debug.
/// </summary>
public static class D
{
    /// <summary>
    /// Logs the values joined by spaces; a null shows as "null".
    /// </summary>
    public static void Log(params object[] values)
    {
        Debug.Log(string.Join(" ", values.Select(v => v == null ? "null" : v.ToString())));
    }

    public static void Warning(string message)
    {
        Debug.LogWarning(message);
    }
}
