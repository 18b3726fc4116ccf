using UnityEngine;

public static class InputHelper
{
    /// <summary>
    /// True while a touch or the left mouse button is held.
    /// </summary>
    public static bool IsPress { get { return Input.touchCount > 0 || Input.GetMouseButton(0); } }

    /// <summary>
    /// True in the frame Android's back button (Escape) went down.
    /// </summary>
    public static bool IsPressedBackButton { get { return Input.GetKeyDown(KeyCode.Escape); } }
}
