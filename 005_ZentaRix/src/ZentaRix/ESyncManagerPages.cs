namespace ZentaRix
{
    /// <summary>
    /// The pages FormSyncManager shows. smpINIT_NONE is the state before the first page is built.
    /// </summary>
    public enum ESyncManagerPages
    {
        smpINIT_NONE,
        smpMAIN_PAGE,
        smpSYNC_IPHONE,
        smpSYNC_S60,
        smpSYNC_WEBOS,
        smpSYNC_BLACKBERRY,
        smpSYNC_CONFIGURATION
    }
}
