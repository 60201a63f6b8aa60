using System;
using System.Linq;

namespace MIVITIX.LIS.Network.Http
{
    /// <summary>
    /// The path of a resource below the service's base address, given as its segments in order.
    /// </summary>
    public class HttpResourceRoute
    {
        private readonly string[] _segments;

        public HttpResourceRoute(params string[] segments)
        {
            _segments = segments ?? throw new ArgumentNullException(nameof(segments));
        }

        public override string ToString()
        {
            return string.Join("/", _segments.Select(segment => Uri.EscapeDataString(segment ?? string.Empty)));
        }
    }
}
