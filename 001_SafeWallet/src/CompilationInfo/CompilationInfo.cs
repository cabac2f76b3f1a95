/*
 * Static strings describing the build and product: version, target platform, build date, vendor,
 * registration and support links.
 */
namespace CompilationInfo
{
    class CompilationInfo
    {
        static public string VERSION_STR        = "1.2.3";
        static public string TARGET_PLATFORM    = "Windows 98/ME/NT4/2000/XP/Vista including S60 version";
        static public string BUILD_DATE         = "2010/03/23";
        static public string VENDOR_URL         = "http://www.vendor.example";
        static public string REGISTER_URL       = "http://www.vendor.example/products/symbian_s60/safewallet_pro";
        /// <summary>
        /// Unlike the two links above it, this holds only a relative path with no scheme or host.
        /// </summary>
        static public string SUPPORT_URL        = "symbian_s60/safewallet_pro";
    }
}
