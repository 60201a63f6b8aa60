using System.Threading.Tasks;

namespace MIVITIX.WebServices.RealTimeFeedback.Client.OrderCreation
{
    /// <summary>
    /// Receiving side of the order creation client: registering for finished-job notices and
    /// opening the hub connection.
    /// </summary>
    public interface IOrderCreationReceiverClient
    {
        /// <summary>
        /// Method to start listening for Finished Jobs
        /// </summary>
        void StartListeningForFinishedJobs();

        /// <summary>
        /// Method to start connecting and listening from Hub Server
        /// </summary>
        Task<bool> StartConnection();
    }
}
