/*
 * Holds the build's identifying strings: a version number, a build target, a platform list, a
 * build date, and three link strings for registering, the vendor site and support. All are public
 * static fields rather than constants, so any code can reassign them at run time.
 */
namespace CompilationInfo
{
    class CompilationInfo
    {
        public static string VERSION_STR = "2.1.1";
        public static string TARGET_BUILD = "LORRETRA_SAFEWALLET_STORE";
        public static string TARGET_PLATFORM = "Windows ME/NT4/2000/XP/Vista/7";
        public static string BUILD_DATE = "2011/03/31";
        public static string REGISTER_URL = "http://www.vendor.example/store/client_add_to_cart.php" +
                                            "?utm_source=lorretra_net_safewallet" +
                                            "&utm_medium=inapp_buy_button" +
                                            "&utm_campaign=app_safewallet";
        public static string VENDOR_URL = "http://www.vendor.example";
        public static string SUPPORT_URL = "symbian_s60/safewallet_pro";
    }
}
