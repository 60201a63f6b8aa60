using System.Threading.Tasks;

namespace MIVITIX.WebServices.RealTimeFeedback.Client.OrderCreation
{
    /// <summary>
    /// Sending side of the order creation client: the connection must be started before sending
    /// finished jobs.
    /// </summary>
    public interface IOrderCreationSenderClient
    {
        /// <summary>
        /// Send jobFinished 
        /// </summary>
        /// <param name="orderId">The order id</param>
        Task SendJobFinished(int orderId);

        /// <summary>
        /// Method to start connecting and listening from Hub Server
        /// </summary>
        Task<bool> StartConnection();
    }
}
