/// <summary>
/// One run of writing entries into an archive, as a TransferState reports it.
/// </summary>
public sealed class TransferSession
{
}
