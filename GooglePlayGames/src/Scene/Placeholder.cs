namespace Scene
{
    /// <summary>
    /// TWebSocketClientManager imports this namespace without using a type from it; a namespace needs
    /// a type to exist.
    /// </summary>
    internal static class Placeholder { }
}
