// Stands in for ServiceResolvedEventArgs of the Mono.Zeroconf library: the service whose
// address is now known.
using System;

namespace Mono.Zeroconf
{
    public delegate void ServiceResolvedEventHandler(object o, ServiceResolvedEventArgs args);

    public class ServiceResolvedEventArgs : EventArgs
    {
        public ServiceResolvedEventArgs(IResolvableService service)
        {
            Service = service;
        }

        public IResolvableService Service { get; private set; }
    }
}
