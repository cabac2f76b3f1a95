namespace SafeWallet
{
	/// <summary>
	/// Tells the user that the wallets were locked to the system tray. DoNotShowAgain is the
	/// choice to skip this message next time.
	/// </summary>
	public class WalletLockMessage : FirstUseHintWindow
	{
		public bool DoNotShowAgain { get { return dontDisplayAnymore; } }

		public WalletLockMessage()
		{
			this.labelTitle.Text = "SafeWallet is locked";
			this.labelMessage.Text = "Your wallets were closed and SafeWallet keeps running in the system tray. Double-click the SafeWallet icon in the system tray, or use its Unlock menu item, to open your wallets again.";
			this.checkDoNotShowAgain.Text = "Do not show this message again";
			this.Name = "WalletLockMessage";
			this.Text = "SafeWallet Locked";
		}
	}
}
