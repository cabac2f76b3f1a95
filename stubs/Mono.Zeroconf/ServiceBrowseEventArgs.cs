// Stands in for ServiceBrowseEventArgs of the Mono.Zeroconf library: the service that a browse
// found or lost.
using System;

namespace Mono.Zeroconf
{
    public delegate void ServiceBrowseEventHandler(object o, ServiceBrowseEventArgs args);

    public class ServiceBrowseEventArgs : EventArgs
    {
        public ServiceBrowseEventArgs(IResolvableService service)
        {
            Service = service;
        }

        public IResolvableService Service { get; private set; }
    }
}
