using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    /// <summary>
    /// Contains all methods to generate specialized 
    /// Service Interfaces instances
    /// </summary>
    public interface IProviderService
    {
        /// <summary>
        /// Builds a service of any type from the default configuration.
        /// </summary>
        T Create<T>();
        /// <summary>
        /// Same as Create, but against the given SQL configuration.
        /// </summary>
        T Create<T>(SqlConfiguration configuration);
        /// <summary>
        /// Creates a specialized service instance for T with its necessary dependencies.
        /// </summary>
        /// <typeparam name="T">DTO type handled by the service.</typeparam>
        /// <returns>An implementation of IBasicOperationService interface.</returns>
        IBasicOperationService<T> CreateBasicOperationService<T>() where T : LISDTO;

        /// <summary>
        /// Creates a specialized service instance for T with its necessary dependencies.
        /// </summary>
        /// <typeparam name="T">DTO type handled by the service.</typeparam>
        /// <returns>An implementation of IInternalCommentService interface.</returns>
        IInternalCommentService<T> CreateInternalCommentService<T>() where T : LISDTO;
    }
}
