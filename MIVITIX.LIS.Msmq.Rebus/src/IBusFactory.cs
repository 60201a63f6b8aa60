/*
 * Declares a one-method contract for producing an IMsmqBus; implementations decide how the bus is
 * built.
 */
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using Rebus.Config;
using Rebus.NLog;
using Rebus.Routing;
using Rebus.Routing.TypeBased;
using Rebus.Transport.Msmq;
using Rebus.Serialization.Json;
using MIVITIX.LIS.Msmq.Rebus;

namespace MIVITIX.LIS.Msmq.Rebus
{
    public interface IBusFactory
    {
        IMsmqBus CreateBus();
    }
}
