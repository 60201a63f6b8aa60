namespace MIVITIX.LIS.Environment
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 全局服务容器
    /// </summary>
    public class ServiceContainer
    {
        /// <summary>
        /// Each type maps to a list, so one type may hold several services, and the same instance
        /// may be added twice.
        /// </summary>
        private readonly IDictionary<Type, ICollection<object>> services;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceContainer"/> class.
        /// </summary>
        public ServiceContainer()
        {
            services = new Dictionary<Type, ICollection<object>>();
        }

        /// <summary>
        /// Adds the specified service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <param name="service">The service.</param>
        public void Add(Type serviceType, object service)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            // The list is created on first add, and a type is never removed from the map except by
            // Clear().
            if (!services.ContainsKey(serviceType))
            {
                services.Add(serviceType, new List<object>());
            }

            // Duplicates are kept. Adding the same instance twice makes Get throw until one copy
            // is removed.
            services[serviceType].Add(service);
        }

        /// <summary>
        /// Adds the specified service.
        /// </summary>
        /// <typeparam name="TService">The type of the service.</typeparam>
        /// <param name="service">The service.</param>
        /// <exception cref="System.ArgumentNullException">service</exception>
        public void Add<TService>(
            TService service) where TService : class
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            // The key is typeof(TService), not the runtime type, so a derived instance added this
            // way is found only under TService.
            Add(typeof(TService), service);
        }

        /// <summary>
        /// Removes the specified service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <param name="service">The service.</param>
        public bool Remove(Type serviceType, object service)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            // An unknown type reports false rather than throwing. Remove takes only the first
            // matching entry, found by Equals.
            if (!services.ContainsKey(serviceType))
            {
                return false;
            }

            return services[serviceType].Remove(service);
        }

        /// <summary>
        /// Clears the specified service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <exception cref="System.ArgumentNullException">serviceType</exception>
        public void Clear(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (!services.ContainsKey(serviceType))
            {
                return;
            }

            // The key stays with an empty list, so Has still returns true afterwards, and Get then
            // fails on an empty sequence instead of "no registration".
            services[serviceType].Clear();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear<T>()
        {
            var type = typeof(T);
            Clear(type);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // This drops every key, after which Has returns false and Get and Gets throw the "no
            // registration" error.
            services.Clear();
        }

        /// <summary>
        /// Gets the specified service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <exception cref="System.ArgumentNullException">serviceType</exception>
        /// <exception cref="System.Exception">容器中没有相应的服务注册</exception>
        public IEnumerable<object> Gets(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (!services.ContainsKey(serviceType))
            {
                throw new Exception("容器中没有相应的服务注册");
            }

            // This returns the stored list itself, which may be empty after Clear(Type). Casting
            // it back to a collection would change the registry.
            return services[serviceType];
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <typeparam name="T">The type of the service.</typeparam>
        public T Get<T>() where T : class
        {
            var type = typeof(T);
            // A stored object that is not a T yields null here instead of an exception.
            return Get(type) as T;
        }

        /// <summary>
        /// Gets the specified service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <exception cref="System.ArgumentNullException">serviceType</exception>
        /// <exception cref="System.Exception">容器中没有相应的服务注册</exception>
        public object Get(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (!services.ContainsKey(serviceType))
            {
                throw new Exception("容器中没有相应的服务注册");
            }

            // Single throws InvalidOperationException when the type holds zero or more than one
            // service, for example two registrations give an error, not the first one.
            return services[serviceType].Single();
        }

        /// <summary>
        /// Determines whether this instance has.
        /// </summary>
        public bool Has<T>()
        {
            return services.ContainsKey(typeof(T));
        }

        /// <summary>
        /// Determines whether the specified type has.
        /// </summary>
        /// <param name="type">The type.</param>
        public bool Has(Type type)
        {
            // This checks only for the key, not for a registered service. A null type makes the
            // dictionary throw.
            return services.ContainsKey(type);
        }
    }
}
