// Stands in for NetServiceBrowser of Apple's Bonjour library for .NET (ZeroconfService).
// There is no Bonjour service here: a search is refused as when the library's native part is
// not installed, and the caller then asks for the device's address instead.
using System;
using System.ComponentModel;

namespace ZeroconfService
{
    public class NetServiceBrowser
    {
        public delegate void ServiceFound(NetServiceBrowser browser, NetService service, bool moreComing);
        public delegate void ServiceRemoved(NetServiceBrowser browser, NetService service, bool moreComing);

#pragma warning disable 0067
        public event ServiceFound DidFindService;
        public event ServiceRemoved DidRemoveService;
#pragma warning restore 0067

        /// <summary>
        /// The object whose thread would receive the search events.
        /// </summary>
        public ISynchronizeInvoke InvokeableObject { get; set; }

        public void SearchForService(string type, string domain)
        {
            throw new DllNotFoundException("Bonjour (dnssd.dll) is not installed: cannot search for " + type);
        }

        public void Stop()
        {
        }
    }
}
