/*
 * Packs two 16-bit halves into an int and splits them again; HiWord keeps the sign, so 0xFFFF0000
 * gives -1, not 0xFFFF.
 */
namespace SafeWallet
{
    class CMathExtension
    {
        public static int MakeLong(int LoWord, int HiWord)
        {
            return (HiWord << 16) | (LoWord & 0xffff);
        }
        public static int HiWord(int number)
        {
            if ((number & 0x80000000) == 0x80000000)
                return (number >> 16);
            else
                return (number >> 16) & 0xffff;
        }
        public static int LoWord(int number)
        {
            return (number & 0xffff);
        }
    }
}
