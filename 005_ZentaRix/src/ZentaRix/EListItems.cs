namespace ZentaRix
{
    /// <summary>
    /// The tiles of the main page, by their row index.
    /// </summary>
    public enum EListItems
    {
        eli_SYNC_IPHONE = 0,
        eli_SYNC_S60 = 1,
        eli_SYNC_WEBOS = 2,
        eli_SYNC_BLACKBERRY = 3,
        eli_CONFIGURE_WALLETS = 4
    }
}
