namespace SafeWallet
{
    /// <summary>
    /// Positions in the card details image list (see ECardViewIconIndexes).
    /// </summary>
    public enum EImages : int
    {
        imBtnDateTime = 2,
    }
}
