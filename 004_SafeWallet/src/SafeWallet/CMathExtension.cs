/*
 * Packs two 16-bit halves into one int and splits them again; HiWord sign-extends, so MakeLong(5,
 * -1) gives HiWord -1 and LoWord 5.
 */
namespace SafeWallet
{
  internal class CMathExtension
  {
    public static int MakeLong(int LoWord, int HiWord)
    {
      return HiWord << 16 | LoWord & ushort.MaxValue;
    }

    public static int HiWord(int number)
    {
      return (number & 2147483648L) == 2147483648L ? number >> 16 : number >> 16 & ushort.MaxValue;
    }

    public static int LoWord(int number)
    {
      return number & ushort.MaxValue;
    }
  }
}
