using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using OutlookStyleControls;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
internal sealed class ImageResources2
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal ImageResources2()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (ReferenceEquals(resourceManager, null))
        {
            ResourceManager manager = new ResourceManager(StringResources.DecodeString(1878135566), typeof(ImageResources2).Assembly);
            resourceManager = manager;
        }
        return resourceManager;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    private static Bitmap GetBitmap(int key)
    {
        object obj = GetResourceManager().GetObject(StringResources.DecodeString(key), resourceCulture);
        return (Bitmap) obj;
    }

    internal static Bitmap Image001() { return GetBitmap(1878135588); }
    internal static Bitmap Image002() { return GetBitmap(1878135502); }
    internal static Bitmap Image003() { return GetBitmap(1878135528); }
    internal static Bitmap Image004() { return GetBitmap(1878135442); }
    internal static Bitmap Image005() { return GetBitmap(1878135485); }
    internal static Bitmap Image006() { return GetBitmap(1878135462); }
    internal static Bitmap Image007() { return GetBitmap(1878135372); }
    internal static Bitmap Image008() { return GetBitmap(1878135412); }
    internal static Bitmap Image009() { return GetBitmap(1878135398); }
    internal static Bitmap Image010() { return GetBitmap(1878135310); }
    internal static Bitmap Image011() { return GetBitmap(1878135348); }
    internal static Bitmap Image012() { return GetBitmap(1878135261); }
    internal static Bitmap Image013() { return GetBitmap(1878135234); }
    internal static Bitmap Image014() { return GetBitmap(1878135280); }
    internal static Bitmap Image015() { return GetBitmap(1878135265); }
    internal static Bitmap Image016() { return GetBitmap(1878135199); }
    internal static Bitmap Image017() { return GetBitmap(1878135183); }
    internal static Bitmap Image018() { return GetBitmap(1878135230); }
    internal static Bitmap Image019() { return GetBitmap(1878135203); }
    internal static Bitmap Image020() { return GetBitmap(1878135112); }
    internal static Bitmap Image021() { return GetBitmap(1878135154); }
    internal static Bitmap Image022() { return GetBitmap(1878135067); }
    internal static Bitmap Image023() { return GetBitmap(1878135054); }
    internal static Bitmap Image024() { return GetBitmap(1878135092); }
    internal static Bitmap Image025() { return GetBitmap(1878135001); }
    internal static Bitmap Image026() { return GetBitmap(1878134991); }
    internal static Bitmap Image027() { return GetBitmap(1878135025); }
    internal static Bitmap Image028() { return GetBitmap(1878135022); }
    internal static Bitmap Image029() { return GetBitmap(1878134929); }
    internal static Bitmap Image030() { return GetBitmap(1878134914); }
    internal static Bitmap Image031() { return GetBitmap(1878134954); }
    internal static Bitmap Image032() { return GetBitmap(1878134876); }
    internal static Bitmap Image033() { return GetBitmap(1878134870); }
    internal static Bitmap Image034() { return GetBitmap(1878134852); }
    internal static Bitmap Image035() { return GetBitmap(1878134900); }
    internal static Bitmap Image036() { return GetBitmap(1878134882); }
    internal static Bitmap Image037() { return GetBitmap(1878134804); }
    internal static Bitmap Image038() { return GetBitmap(1878134788); }
    internal static Bitmap Image039() { return GetBitmap(1878134819); }
    internal static Bitmap Image040() { return GetBitmap(1878138828); }
    internal static Bitmap Image041() { return GetBitmap(1878138866); }
    internal static Bitmap Image042() { return GetBitmap(1878138781); }
    internal static Bitmap Image043() { return GetBitmap(1878244330); }
    internal static Bitmap Image044() { return GetBitmap(1878138757); }
    internal static Bitmap Image045() { return GetBitmap(1878138799); }
    internal static Bitmap Image046() { return GetBitmap(1878138709); }
    internal static Bitmap Image047() { return GetBitmap(1878138747); }
    internal static Bitmap Image048() { return GetBitmap(1878138727); }
    internal static Bitmap Image049() { return GetBitmap(1878138627); }
    internal static Bitmap Image050() { return GetBitmap(1878138667); }
    internal static Bitmap Image051() { return GetBitmap(1878138576); }
    internal static Bitmap Image052() { return GetBitmap(1878138567); }
    internal static Bitmap Image053() { return GetBitmap(1878138604); }
    internal static Bitmap Image054() { return GetBitmap(1878138509); }
    internal static Bitmap Image055() { return GetBitmap(1878138549); }
    internal static Bitmap Image056() { return GetBitmap(1878138534); }
    internal static Bitmap Image057() { return GetBitmap(1878138443); }
    internal static Bitmap Image058() { return GetBitmap(1878138490); }
    internal static Bitmap Image059() { return GetBitmap(1878138393); }
    internal static Bitmap Image060() { return GetBitmap(1878138424); }
    internal static Bitmap Image061() { return GetBitmap(1878138414); }
    internal static Bitmap Image062() { return GetBitmap(1878138315); }
    internal static Bitmap Image063() { return GetBitmap(1878138365); }
    internal static Bitmap Image064() { return GetBitmap(1878138268); }
    internal static Bitmap Image065() { return GetBitmap(1878138240); }
    internal static Bitmap Image066() { return GetBitmap(1878138275); }
    internal static Bitmap Image067() { return GetBitmap(1878138198); }
    internal static Bitmap Image068() { return GetBitmap(1878138226); }
    internal static Bitmap Image069() { return GetBitmap(1878138131); }
    internal static Bitmap Image070() { return GetBitmap(1878138172); }
    internal static Bitmap Image071() { return GetBitmap(1878138073); }
    internal static Bitmap Image072() { return GetBitmap(1878138050); }
    internal static Bitmap Image073() { return GetBitmap(1878138095); }
    internal static Bitmap Image074() { return GetBitmap(1878137992); }
    internal static Bitmap Image075() { return GetBitmap(1878138034); }
    internal static Bitmap Image076() { return GetBitmap(1878137936); }
    internal static Bitmap Image077() { return GetBitmap(1878137982); }
}


public sealed class ProgressEventArgs : EventArgs
{
    private string name;
    private long current;
    private long total;
    private bool active;

    public ProgressEventArgs(string itemName, long currentValue, long totalValue)
    {
        this.active = true;
        this.name = itemName;
        this.current = currentValue;
        this.total = totalValue;
    }

    public string GetName()
    {
        return this.name;
    }

    public bool IsActive()
    {
        return this.active;
    }

    public void SetActive(bool value)
    {
        this.active = value;
    }

    public float GetPercentage()
    {
        float percentage;
        if (this.total <= 0L)
        {
            percentage = 0f;
        }
        else
        {
            percentage = (((float) this.current) / ((float) this.total)) * 100f;
        }
        return percentage;
    }

    public long GetCurrent()
    {
        return this.current;
    }

    public long GetTotal()
    {
        return this.total;
    }
}

public sealed class FatalErrorException : BaseErrorException
{
    private bool fatal;

    public FatalErrorException(string message, bool isFatal) : base(message)
    {
        this.fatal = isFatal;
    }

    public bool IsFatal()
    {
        return this.fatal;
    }
}

public sealed class ExceptionEventArgs : EventArgs
{
    private string message;
    private Exception exception;
    private bool handled;

    public ExceptionEventArgs(string errorMessage, Exception error)
    {
        this.message = errorMessage;
        this.exception = error;
        this.handled = true;
    }

    public string GetMessage()
    {
        return this.message;
    }

    public Exception GetException()
    {
        return this.exception;
    }

    public bool IsHandled()
    {
        return this.handled;
    }

    public void SetHandled(bool value)
    {
        this.handled = value;
    }
}

public sealed class TransferState
{
    private TransferSession session;
    private ArchiveEntry currentItem;
    private bool pending;
    private int retryCount;
    private long bytesTransferred;
    private TransferResult result;

    public TransferState(TransferSession transferSession)
    {
        this.session = transferSession;
    }

    public TransferResult GetResult()
    {
        return this.result;
    }

    public TransferSession GetSession()
    {
        return this.session;
    }

    public ArchiveEntry GetCurrentItem()
    {
        return this.currentItem;
    }

    public int GetRetryCount()
    {
        return this.retryCount;
    }

    public long GetBytesTransferred()
    {
        return this.bytesTransferred;
    }

    public bool IsPending()
    {
        return this.pending;
    }

    internal void IncrementRetry()
    {
        this.retryCount++;
        this.pending = false;
    }

    internal void SetResult(TransferResult value)
    {
        this.result = value;
    }

    internal void SetCurrentItem(ArchiveEntry item)
    {
        this.currentItem = item;
        this.pending = true;
        this.bytesTransferred = 0L;
    }

    internal void SetBytesTransferred(long bytes)
    {
        this.bytesTransferred = bytes;
    }
}
