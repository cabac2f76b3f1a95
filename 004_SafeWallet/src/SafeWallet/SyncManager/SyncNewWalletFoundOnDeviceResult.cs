/*
 * Lists three answers to whether a wallet newly found on a device is synchronized.
 */
namespace SafeWallet.SyncManager
{
	public enum SyncNewWalletFoundOnDeviceResult
	{
		snwrSynchronize,

		snwrDontSynchronize,

		snwrNeverSynchronize,
	}
}
