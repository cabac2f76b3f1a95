/*
 * HexToText reads the input two characters at a time as a base-16 number and appends the matching
 * character. EncodeChars formats each character's numeric code with a format string from
 * StringResources and joins the results.
 */
using System;

/// <summary>
/// Hex/Char converter functions. 
/// </summary>
internal static class TextConverter
{
    /// <summary>
    /// Hex to character.
    /// </summary>
    public static string HexToText(string ugly)
    {
        string nice = string.Empty;
        while (ugly.Length > 0)
        {
            // An input of odd length throws on its last lone character.
            nice += System.Convert.ToChar(System.Convert.ToUInt32(ugly.Substring(0, 2), 16)).ToString();
            ugly = ugly.Substring(2, ugly.Length - 2);
        }
        return nice;
    }

    /// <summary>
    /// Character to hex.
    /// </summary>
    public static string EncodeChars(string nice)
    {
        string ugly = string.Empty;
        while (nice.Length > 0)
        {
            string temp;
            temp = ((int)nice.Substring(0, 1).ToString()[0]).ToString(StringResources.DecodeString(1878144306));
            nice = nice.Substring(1, nice.Length - 1);
            ugly += temp;
        }
        return ugly;
    }
}
