// Stands in for the error codes of Apple's Bonjour library for .NET (ZeroconfService); the
// Sync Manager's DNSServiceException carries one.
namespace ZeroconfService
{
    public enum DNSServiceErrorType
    {
        NoError = 0
    }
}
