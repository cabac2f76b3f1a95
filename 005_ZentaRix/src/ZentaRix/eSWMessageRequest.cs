namespace ZentaRix
{
    /// <summary>
    /// Requests the PC sends to the phone, as 8-byte values.
    /// </summary>
    public enum eSWMessageRequest
    {
        eSWMessageRequest_RootGUIDs = 1,
        eSWMessageRequest_UpdateWallets = 3
    }
}
