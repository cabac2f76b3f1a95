/// <summary>
/// Shared caption strings.
/// </summary> 
internal sealed class CaptionStrings
{
    /// <summary>
    /// Each label comes from StringResources for its numeric key while the class is initialized;
    /// the fields are public and writable, not readonly.
    /// </summary>
    public static string FirstLabel = StringResources.DecodeString(1878144298);

    public static string SecondLabel = StringResources.DecodeString(1878144294);

    public static string ThirdLabel = StringResources.DecodeString(1878144194);

    public static string FourthLabel = StringResources.DecodeString(1878144153);

    public static string FifthLabel = StringResources.DecodeString(1878144136);
}
