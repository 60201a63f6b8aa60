/*
 * Pairs a service name with an action; unlike the other commands, it does not derive from Command.
 */
using MIVITIX.LIS.Messaging.Enums;

namespace MIVITIX.LIS.Messaging.Commands
{
    public class WindowsServiceCommand
    {
        public string ServiceName { get; set; }
        public WindowsServiceAction Action { get; set; }
    }
}
