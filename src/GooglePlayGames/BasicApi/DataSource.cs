namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Controls how to fetch events/quests. If ReadCacheOrNetwork is
    /// specified, then cached data is returned if available, and fetches
    /// from network if staleness tolerance is exceeded or no cached data is
    /// available. If ReadNetworkOnly is set, then new data is always fetched
    /// from the network as long as the device is online.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// As the first member, this is the default value of a DataSource.
        /// </summary>
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
