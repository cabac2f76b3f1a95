using System.Windows.Forms;


namespace SafeWallet
{
    class CMathExtension
    {
        /// <summary>
        /// MakeLong(0x1234, 0x5678) gives 0x56781234; only the low 16 bits of HiWord survive the
        /// cast to int.
        /// </summary>
        static public int MakeLong(int LoWord, int HiWord)
        {
            //  Result = HiWord(32-bit) + LoWord(32-bit) & 16-bit;
            long result = 0;
            result = ((long)HiWord << 16) | ((long)LoWord & 0xFFFF);
            return (int)result;
        }

        static public int HiWord(int number)
        {
            // Negative input keeps its sign: HiWord(-65536) is -1.
            if ((number & 0x80000000) == 0x80000000){
                return (number >> 16);                                  //  (return the most SIGNIFICANT 16   bits of a 32)
            }
            else{
                return (number >> 16) & 0xFFFF;                          //  (return the most SIGNIFICANT 16   bits of a 32)
            }
        }

        static public int LoWord(int number)
        {
            return (number & 0xFFFF);                                       //  (return the least SIGNIFICANT 16   bits of a 32)
        }
    }
}
