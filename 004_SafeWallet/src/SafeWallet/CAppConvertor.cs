/*
 * Converts between DateTime and Unix-epoch seconds stored in a 32-bit int, with no time-zone
 * adjustment. int.MinValue seconds serves as the file format's empty-date marker.
 */
using System.Security.Cryptography;

namespace SafeWallet
{
    public static class CAppConvertor
    {
        public static int DateTimeToEpochTime(System.DateTime Val)
        {
            // The cast truncates fractional seconds, and DateTime.Kind is ignored.
            return (int)(Val - new System.DateTime(1970,1,1)).TotalSeconds;
        }
        
        public static System.DateTime EpochTimeToDateTime(int Val)
        {
            System.DateTime epochStart = new System.DateTime(1970,1,1);
            return epochStart.AddSeconds(Val);
        }
        
        public static System.DateTime EpochTimeMinValue
        {
            // About 68 years before the epoch; this is written in place of an empty date.
            get { return EpochTimeToDateTime(int.MinValue);  }  
        }
    }
}
