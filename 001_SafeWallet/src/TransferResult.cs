/// <summary>
/// How the transfer of an archive entry ended.
/// </summary>
public enum TransferResult
{
	Succeeded,
	Failed
}
