/// <summary>
/// An entry of a zip archive, as the archive readers and the transfer state hand it on.
/// </summary>
public sealed class ArchiveEntry
{
}
