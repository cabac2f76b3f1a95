// Stands in for IResolvableService of the Mono.Zeroconf library: a found service whose host
// address is looked up by Resolve.
using System.Net;

namespace Mono.Zeroconf
{
    public interface IResolvableService
    {
        event ServiceResolvedEventHandler Resolved;

        string Name { get; }

        IPHostEntry HostEntry { get; }

        void Resolve();
    }
}
