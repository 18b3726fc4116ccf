/*
 * Result kinds numbered upward from zero.
 */
namespace SelleRia.Common
{
    public enum FindServerResultType
    {
        None = 0,
        ResourcePatch = 1,
        DataPatch = 2,
        ServerEnter = 3,
        /// <summary>
        /// Connect is an alias whose value equals ServerEnter, 3.
        /// </summary>
        Connect = ServerEnter,
        CheckTime = 4,
        AppUpdate = 5
    }
}
