using System;
using UnityEngine;

/// <summary>
/// Null-safe delegate calls, reparenting that keeps the child's local transform, and enum parsing by
/// member name.
/// </summary>
public static class Utility
{
    public static void SafeInvoke(this Action action)
    {
        if (action != null)
            action();
    }

    public static void SafeInvoke<T>(Action<T> action, T arg)
    {
        if (action != null)
            action(arg);
    }

    public static void SafeInvoke<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2)
    {
        if (action != null)
            action(arg1, arg2);
    }

    /// <summary>
    /// Puts child under parent with the local position, rotation and scale it had before.
    /// </summary>
    public static void SetParentSaveChildLocalTranform(Transform parent, Transform child)
    {
        Vector3 position = child.localPosition;
        Quaternion rotation = child.localRotation;
        Vector3 scale = child.localScale;
        child.parent = parent;
        child.localPosition = position;
        child.localRotation = rotation;
        child.localScale = scale;
    }

    /// <summary>
    /// Parses the enum member named by the text (case sensitive). On failure the result is the enum's
    /// zero value and false is returned.
    /// </summary>
    public static bool EnumTryParse<TEnum>(this string text, out TEnum result) where TEnum : struct
    {
        TEnum parsed;
        if (!string.IsNullOrEmpty(text) && Enum.TryParse(text, false, out parsed) && Enum.IsDefined(typeof(TEnum), parsed))
        {
            result = parsed;
            return true;
        }
        result = default(TEnum);
        return false;
    }
}
