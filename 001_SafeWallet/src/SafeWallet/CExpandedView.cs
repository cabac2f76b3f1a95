namespace SafeWallet
{
    /// <summary>
    /// Values of the expanded view settings. IncludeCardsDisplay holds eicdNoCards (cards are
    /// tree nodes and the list shows folders and cards) or eicdNoFoldersCards (the tree holds
    /// folders only and the list shows the cards). ViewLayout holds an ELayoutType.
    /// </summary>
    public class CExpandedView
    {
        public const int eicdNoCards = 0;
        public const int eicdNoFoldersCards = 1;

        public enum ELayoutType : int
        {
            ltTiles = 0,
            ltLargeIcon = 1,
            ltDetails = 2,
        }
    }
}
