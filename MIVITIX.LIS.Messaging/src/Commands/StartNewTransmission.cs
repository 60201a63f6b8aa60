/*
 * Command that starts a transmission for an order id, with a group id and event time.
 */
using System;

namespace MIVITIX.LIS.Messaging.Commands
{
    public class StartNewTransmission : Command
    {
        public int OrderId { get; set; }
        public string GroupId { get; set; }
        public DateTime EventDateTime { get; set; }
    }
}
