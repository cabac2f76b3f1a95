using System.Windows.Forms;

/// <summary>
/// The import wizard's entry for a format that cannot be imported yet: the wizard shows why,
/// and no wallet is made.
/// </summary>
internal sealed class UnsupportedFormatImporter : ImporterBase
{
	public UnsupportedFormatImporter(Form owner) : base(owner)
	{
	}

	public override string WalletAppName()
	{
		return string.Empty;
	}

	public override string ExportInstructionsTitle()
	{
		return "暂不支持";
	}

	public override string ExportInstructionsLable()
	{
		return "暂不支持导入此格式的文件。";
	}

	public override string ExportedFileFormatFilter()
	{
		return string.Empty;
	}

	public override string ExportedFileDefaultExt()
	{
		return string.Empty;
	}

	public override SecureContainer ImportWallet(string srcFileName, string outFileName, string Password, string WalletName)
	{
		return null;
	}
}
