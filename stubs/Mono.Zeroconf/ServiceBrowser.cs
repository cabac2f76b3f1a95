// Stands in for ServiceBrowser of the Mono.Zeroconf library. There is no Zeroconf provider
// (Bonjour or Avahi) here: a browse is refused as when none is installed, and the caller then
// asks for the device's address instead.
using System;

namespace Mono.Zeroconf
{
    public class ServiceBrowser : IDisposable
    {
#pragma warning disable 0067
        public event ServiceBrowseEventHandler ServiceAdded;
        public event ServiceBrowseEventHandler ServiceRemoved;
#pragma warning restore 0067

        public void Browse(string regtype, string domain)
        {
            throw new DllNotFoundException("No Zeroconf provider (Bonjour or Avahi) is installed: cannot browse for " + regtype);
        }

        public void Dispose()
        {
        }
    }
}
