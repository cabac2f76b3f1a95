namespace ZentaRix
{
    /// <summary>
    /// Message types at the start of a frame, as 8-byte values.
    /// </summary>
    public enum eSWMessageResponse
    {
        eSWMessageResponse_NumberOfGUIDs = 1,
        eSWMessageResponse_RootGUIDs = 2,
        eSWMessageResponse_Wallet = 4
    }
}
