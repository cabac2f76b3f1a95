// Stands in for NetService of Apple's Bonjour library for .NET (ZeroconfService): a service
// that a browse found. Without Bonjour no service is ever found, and resolving is refused.
using System;
using System.Collections;

namespace ZeroconfService
{
    public class NetService
    {
        public delegate void ServiceResolved(NetService service);

#pragma warning disable 0067
        public event ServiceResolved DidResolveService;
#pragma warning restore 0067

        public string Name { get; private set; }

        public string HostName { get; private set; }

        /// <summary>
        /// The resolved IPEndPoints of the service.
        /// </summary>
        public IList Addresses { get; private set; } = new ArrayList();

        public void ResolveWithTimeout(int seconds)
        {
            throw new DllNotFoundException("Bonjour (dnssd.dll) is not installed: cannot resolve " + Name);
        }
    }
}
