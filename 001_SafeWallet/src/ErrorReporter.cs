/*
 * Shows a message box built from decoded resource strings for each of the two ResultCode values it
 * handles; any other code matches no case and shows nothing.
 */
using System.Windows.Forms;
using Microsoft.Win32;

internal sealed class ErrorReporter
{
	public ErrorReporter() { }

	public static void ShowError(ResultCode code)
	{
		switch (code)
		{
			case ResultCode.aeFILE_VERSION_IS_NOT_SUPPORTED:
				MessageBoxHelper.Show(StringResources.DecodeString(1878137670),
					StringResources.DecodeString(1878137670),
					StringResources.DecodeString(1878137626), MessageBoxButtons.OK);
				break;
			case ResultCode.aeFailedToLoadWalletFromFileErrorDefault:
				MessageBoxHelper.Show(StringResources.DecodeString(1878137481),
					StringResources.DecodeString(1878137481),
					StringResources.DecodeString(1878137526), MessageBoxButtons.OK);
				break;
		}
	}
}
