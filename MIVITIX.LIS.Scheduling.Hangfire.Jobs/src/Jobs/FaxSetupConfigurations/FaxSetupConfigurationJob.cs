using MIVITIX.LIS.Msmq;
using MIVITIX.LIS.Msmq.Rebus.Fluent;
using MIVITIX.LIS.Messaging.Commands;
using Rebus.Activation;
using Routing = Rebus.Routing.TypeBased.TypeBasedRouterConfigurationExtensions;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.FaxSetupConfigurations
{
    /// <summary>
    /// Fax Setup Configuration job.
    /// </summary>
    public class FaxSetupConfigurationJob : Job
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FaxSetupConfigurationJob" /> class.
        /// </summary>
        public FaxSetupConfigurationJob()
        {
        }

        /// <summary>
        /// Executes this job.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(FaxSetupConfigurationParameter parameter)
        {
            // This runs before the bus is built so that the queue the command is routed to already
            // exists and is transactional when Send runs.
            this.CheckExecutionServerMsmqInstallation();

            // As a one-way client the bus has no input queue of its own and can only send.
            // SetupFaxPlusConfiguration is routed to the incoming command queue.
            using (var activator = new BuiltinHandlerActivator())
            using (var bus = new MsmqBusFluentConfigurer(activator)
                .Routing((router) =>
                    Routing.TypeBased(router).Map<SetupFaxPlusConfiguration>(Settings.IncomingCommandQueueName))
                .Logging((logging) => logging.NLog())
                .Serialization(serialization => serialization.UseNewtonsoftJson())
                .Transport(transport => transport.UseMsmqAsOneWayClient())
                .Start())
            {

            // The parameter values are copied as they are, with no checks for null or empty
            // strings.
            var command = new SetupFaxPlusConfiguration()
            {
                Number = parameter.Number,
                PersonalToken = parameter.PersonalToken,
                UserId = parameter.UserId
            };

            // Send is asynchronous. Waiting blocks the job until the command is handed to MSMQ, so
            // any send failure faults this execution instead of being lost after the job ends.
            bus.Send(command).Wait();
            }
        }

        private void CheckExecutionServerMsmqInstallation()
        {
            var inputQueuePath = MsmqService.GetQueuePath(Settings.IncomingCommandQueueName);
            MsmqService.EnsureMessageQueueExists(inputQueuePath);
            // Existence is ensured first, because the transactional check needs a queue at this
            // path.
            MsmqService.EnsureMessageQueueIsTransactional(inputQueuePath);
        }
    }

    /// <summary>
    /// Fax Setup Configuration parameter.
    /// </summary>
    public class FaxSetupConfigurationParameter
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the personal token.
        /// </summary>
        /// <value>
        /// The personal token.
        /// </value>
        public string PersonalToken { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public string Number { get; set; }
    }
}
