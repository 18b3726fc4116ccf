namespace WebSocketNet
{
    /// <summary>
    /// Several panels import this namespace without using a type from it; a namespace needs a type
    /// to exist.
    /// </summary>
    internal static class Placeholder { }
}
