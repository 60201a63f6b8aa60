/*
 * Keeps the components a hosted service registers and passes the host's start and stop calls to
 * each of them in registration order. Pause, continue and shutdown do nothing unless a subtype
 * overrides them.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Service.Topshelf
{
    public class TopshelfHostService : IHostService
    {
        private readonly ICollection<IHostServiceComponent> _serviceComponents;

        protected TopshelfHostService()
        {
            _serviceComponents = new List<IHostServiceComponent>();
        }

        public virtual void Start(params object[] parameters)
        {
            foreach (var component in _serviceComponents)
            {
                component.Start(parameters);
            }
        }

        /// <summary>
        /// This overload is the one the host calls. No component's start task is waited on here, so
        /// this can return before the components have started.
        /// </summary>
        public virtual void Start()
        {
            foreach (var component in _serviceComponents)
            {
                component.Start();
            }
        }

        /// <summary>
        /// Each stop task is waited on before the next, so components stop one at a time in
        /// registration order.
        /// </summary>
        public virtual void Stop()
        {
            foreach (var component in _serviceComponents)
            {
                component.Stop().Wait();
            }
        }

        public virtual void Shutdown()
        {

        }

        public virtual void Continue()
        {

        }

        public virtual void Pause()
        {

        }

        public void Register(IHostServiceComponent serviceComponent)
        {
            if (serviceComponent == null) { throw new ArgumentNullException("serviceComponent"); }

            _serviceComponents.Add(serviceComponent);
        }

        public void Register(params IHostServiceComponent[] components)
        {
            if (components == null) { throw new ArgumentNullException("components"); }

            foreach (var component in components)
            {
                Register(component);
            }
        }
    }
}
