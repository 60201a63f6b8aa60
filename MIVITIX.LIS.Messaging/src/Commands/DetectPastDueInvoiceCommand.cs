/*
 * Command message carrying a caller-set reference time, with its Id assigned by the base class.
 */
namespace MIVITIX.LIS.Messaging.Commands
{
    using System;
    public class DetectPastDueInvoiceCommand : Command
    {
        public DetectPastDueInvoiceCommand()
        {
        }

        public DateTime ReferenceDatetime { get; set; }
    }
}
