/*
 * Declares the callback signature for reporting a component's runtime exception.
 */
using MIVITIX.LIS.Service.Exceptions;

namespace MIVITIX.LIS.Service.Handlers
{
    public delegate void HostServiceComponentErrorEventHandler(HostServiceRuntimeException exception);
}
