using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

#region

using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.BusinessLogic.Interfaces;

#endregion


namespace MIVITIX.Core.BusinessLogic.Services
{
    /// <summary>
    ///     Service provider for objects of every business logic Service
    /// </summary>
    public class ProviderService : IProviderService
    {
        /// <summary>
        ///     Connection string through which the connection to the database will be made
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Holds only the connection string; every service it creates opens its own connection from
        /// it.
        /// </summary>
        public ProviderService(string connectionString)
        {
            // Fails at construction rather than later, when a created service first uses the
            // string.
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }
        /// <summary>
        ///     Creates the specified parameter of the specific type
        ///     Usually used when you need to work in a dependent transaction
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Create<T>()
        {
            // T must expose a public constructor taking a string and a second reference parameter;
            // the null goes in that second slot, otherwise CreateInstance throws
            // MissingMethodException.
            return (T)Activator.CreateInstance(typeof(T), _connectionString, null);
        }
        /// <summary>
        ///     Creates the specified parameter of the specific type with specific 
        /// SqlConfiguration (parameter: _configuration = new SqlConfiguration { ThrowDbEntityValidationException = true };)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public T Create<T>(SqlConfiguration configuration)
        {
            // Rejects null here, because the overload above is the one meant to pass a null
            // configuration.
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            return (T)Activator.CreateInstance(typeof(T), _connectionString, configuration);
        }
        /// <summary>
        ///     Creates a service that allows the interaction between servers and the business logic, with base operation 
        /// services functions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IBasicOperationService<T> CreateBasicOperationService<[SuppressMessage("ReSharper", "AnnotationRedundancyInGenericConstraint")] T>() where T : LISDTO
        {
            // Scans every type in this assembly on each call and takes the first implementer
            // found; if two types implement the same interface, which one is picked depends on
            // type order.
            var service = Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(x=>x.GetInterfaces().Any(i => i == typeof(IBasicOperationService<T>)));

            // A null result means no implementer exists, and callers must check for it.
            if (service == null) return null;
            // The implementer needs a (string, configuration) constructor, just like Create<T>.
            return (IBasicOperationService<T>)Activator.CreateInstance(service, _connectionString, null);
        }
        /// <summary>
        ///     Creates a service that allows the interaction between servers and the business logic, with basic comments operation 
        /// services functions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IInternalCommentService<T> CreateInternalCommentService<[SuppressMessage("ReSharper", "AnnotationRedundancyInGenericConstraint")] T>() where T : LISDTO
        {
            // Same reflection lookup as CreateBasicOperationService, with the same first-match
            // rule.
            var service = Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(x => x.GetInterfaces().Any(i => i == typeof(IInternalCommentService<T>)));

            if (service == null) return null;
            return (IInternalCommentService<T>)Activator.CreateInstance(service, _connectionString, null);
        }
    }
}
