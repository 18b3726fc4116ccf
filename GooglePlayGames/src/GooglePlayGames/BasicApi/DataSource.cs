/*
 * Two values declared without numbers: ReadCacheOrNetwork is zero and the default, and
 * ReadNetworkOnly is one.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The data source refers to where the data originates from.
    /// </summary>
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
