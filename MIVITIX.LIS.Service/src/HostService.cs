using System.Threading.Tasks;
using Newtonsoft.Json;
using MIVITIX.LIS.Service.Exceptions;
using MIVITIX.LIS.Service.Handlers;
using MIVITIX.LIS.Service.Enums;

namespace MIVITIX.LIS.Service
{
    /// <summary>
    /// Raised when a component reports an error at runtime; the sender identifies which component
    /// failed.
    /// </summary>
    public delegate void HostServiceErrorHandler(IHostServiceComponent sender, HostServiceRuntimeException exception);

    /// <summary>
    /// The API to control and manage the life cycle of a host service.
    /// </summary>
    public interface IHostService
    {
        /// <summary>
        /// Start both the host service (platform) and the host service component (OS' service or daemon)
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        /// <param name="parameters"> Starting parameters of the service</param>
        void Start(params object[] parameters);

        /// <summary>
        /// Start both the host service (platform) and the host service component (OS' service or daemon)
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        void Start();

        /// <summary>
        /// Stop both the host service (platform) and the host service component (OS' service or daemon)
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> if any errors are encountered</exception>
        void Stop();

        /// <summary>
        /// Graceful shutdown. Exit all the host service components and also the host service component.
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        void Shutdown();

        /// <summary>
        /// Continue the host service
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        void Continue();

        /// <summary>
        /// Pause the host service
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        void Pause();

        /// <summary>
        /// Register a host service component to the host service
        /// </summary>
        /// 
        /// <param name="component"> A host service component</param>
        void Register(IHostServiceComponent component);

        /// <summary>
        /// Register a list of host service components to the host service
        /// </summary>
        /// 
        /// <param name="components"> A list of host service components</param>
        void Register(params IHostServiceComponent[] components);
    }

    /// <summary>
    /// The API to control and manage the life cycle of a host service component (OS' service or daemon)
    /// </summary>
    public interface IHostServiceComponent
    {
        /// <summary>
        /// Return the status of the host service component
        /// </summary>
        ServiceStatus Status { get; }

        /// <summary>
        /// Start the host service component
        /// </summary>
        /// <param name="parameters"> Starting parameters of the service</param>
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        Task<bool> Start(params object[] parameters);

        /// <summary>
        /// Stop the host service component
        /// </summary>
        /// 
        /// <exception cref="HostServiceRuntimeException"> If any errors are encountered</exception>
        Task<bool> Stop();
    }
}
