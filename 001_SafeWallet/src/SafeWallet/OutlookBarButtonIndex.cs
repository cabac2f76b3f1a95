namespace SafeWallet
{
    /// <summary>
    /// Positions of the buttons of the main window's outlook bar, in the order they are added.
    /// </summary>
    public enum OutlookBarButtonIndex : int
    {
        Wallets = 0,
        Templates = 1,
    }
}
