namespace ZentaRix
{
	/// <summary>
	/// Choices offered for a wallet found on the device but not on this PC. The zero value is what
	/// closing the message without a choice gives.
	/// </summary>
	public enum SyncNewBBWalletResult
	{
		snwrDontSync,

		snwrSync,

		snwrNeverSynchronize
	}
}
