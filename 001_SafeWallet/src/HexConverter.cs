using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Utility functions for encoding and decoding Hex strings.
/// </summary>
public sealed class HexConverter
{
	public HexConverter() {}

	/// <summary>
	/// Checks a character array to see how many valid hex pairs there are
	/// </summary>
	/// <param name="s">The charracter array to check</param>
	/// <returns>Number of valid hex pairs</returns>
	public static int CountHexBytes(string s)
	{
		int i=0;
		foreach(char c in s)
		{
			if(IsHexDigit(c))
				i++;
		}

		//When i is odd, subtract one so it is even
		if(i%2!=0)
			i--;
		// Hex digits are counted wherever they appear, and other characters are ignored. Example:
		// "a1-b" has 3 digits, which rounds down to 2, giving 1 pair.
		return i/2;

	}

	/// <summary>
	/// Converts a string of HEX pairs to a byte array. A trailing unpaired character is dropped.
	/// </summary>
	/// <param name="s">Passed in string that is to be converted.</param>
	/// <param name="stringLength">Bytes lost when converting to an array.</param>
	/// <returns>the resulting byte array</returns>
	public static byte[] HexToBytes(string s, out int stringLength)
	{
		// stringLength is 0 or 1, the count of dropped trailing characters. Example: "ABC" gives
		// the single byte 0xAB with stringLength 1. Non-hex characters are not skipped here, so
		// byte.Parse throws on them.
		stringLength=0;
		//If odd number of bytes then subtracct one so it is even
		if(s.Length%2!=0)
		{
			stringLength++;
			s=s.Substring(0,s.Length-1);
		}

		int byteCount=s.Length/2;
		byte[] bytes=new byte[byteCount];
		int k=0;
		string hex;
		for(int i=0;(i<bytes.Length);i++)
		{
			char[] pair=new Char[2];
			pair[0]=s[k];
			pair[1]=s[k+1];
			hex=new string(pair);
			bytes[i]=ConvertHexToByte(hex);
			k+=2;
		}
		return bytes;
	}

	/// <summary>
	/// Converts a byte array to a HEX string.
	/// </summary>
	/// <param name="buff">byte array that will be turned into a hex string.</param>
	/// <returns>the HEX represenation of the byte array</returns>
	public static string BytesToHex(byte[] buff)
	{
		StringBuilder sb=new StringBuilder();
		for(int i=0;i<buff.Length;i++)
			sb.Append(buff[i].ToString(StringResources.DecodeString(1878231810)));
		return sb.ToString();
	}

	/// <summary>
	/// Checks if a string contains only valid hex characters.
	/// </summary>
	/// <param name="s">The string that is to be checked</param>
	/// <returns>true if contains onle HEX else false</returns>
	public static bool IsHexString(string s)
	{
		// An empty string returns true.
		bool b=true;
		foreach(char c in s)
		{
			if(!IsHexDigit(c))
			{
				b=false;
				break;
			}
		}
		return b;
	}

	/// <summary>
	/// Returns weither the char passed in is a Hex char(0-9 or A-F)
	/// </summary>
	public static bool IsHexDigit(char C)
	{
		int codeA=Convert.ToInt32('A');
		int code0=Convert.ToInt32('0');
		int code;

		// Upper-casing makes 'a'..'f' valid too. The accepted ranges are 'A' up to 'A'+5 and '0'
		// up to '0'+9.
		C=char.ToUpper(C);
		code=Convert.ToInt32(C);
		if(code >= codeA && code < (codeA+6))
			return true;
		if(code >= code0 && code < (code0+10))
			return true;
		return false;
	}

	/// <summary>
	/// Converts a 2 character hex string to a byte
	/// </summary>
	private static byte ConvertHexToByte(string strHex)
	{
		if((strHex.Length > 2) || (strHex.Length <= 0))
			throw new ArgumentException( StringResources.DecodeString(1878231869) );
		// A single character is also accepted. For example, "F" gives 15.
		return byte.Parse(strHex,System.Globalization.NumberStyles.HexNumber);
	}
}
