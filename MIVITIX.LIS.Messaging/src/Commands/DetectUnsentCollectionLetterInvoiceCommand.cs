/*
 * Command whose only payload is a reference time, which stays DateTime.MinValue unless the caller
 * sets it.
 */
namespace MIVITIX.LIS.Messaging.Commands
{
    using System;

    public class DetectUnsentCollectionLetterInvoiceCommand : Command
    {
        public DetectUnsentCollectionLetterInvoiceCommand()
        {
        }

        public DateTime ReferenceDatetime { get; set; }
    }
}
