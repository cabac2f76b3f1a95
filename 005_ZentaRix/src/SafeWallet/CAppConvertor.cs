using System;


namespace SafeWallet
{
    /// <summary>
    /// This class provides basic conversions methodsthat are not native to the .NET framework.
    /// </summary>
    public static class CAppConvertor
    {
        public static int DateTimeToEpochTime(DateTime Val)
        {
            // The seconds are cast to int with no overflow check, and DateTime.Kind is ignored, so
            // local and UTC values are converted alike.
            int nEpochTime = (int)(Val - new DateTime(1970, 1, 1)).TotalSeconds;

            return nEpochTime;
        }

        public static DateTime EpochTimeToDateTime(int Val)
        {
            DateTime dtEpochTime = new DateTime(1970, 1, 1);
            // Example: Int32.MinValue gives 13 December 1901, the sentinel used for a blank date.
            DateTime dt = dtEpochTime.AddSeconds(Val);
            return dt;
        }
    }
}
