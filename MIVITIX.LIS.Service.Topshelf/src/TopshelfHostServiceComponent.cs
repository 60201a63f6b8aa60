/*
 * Runs a component's start and stop hooks on a thread-pool task and tracks its status through
 * pending, running or stopped, and faulted. Subtypes override the protected hooks. Start calls
 * OnExecuting, OnExecution and then OnExecuted, and Stop calls OnStopping, OnStop and then
 * OnStopped.
 */
using System;
using System.Threading.Tasks;

using MIVITIX.LIS.Service.Enums;
using MIVITIX.LIS.Service.Exceptions;

namespace MIVITIX.LIS.Service.Topshelf
{
    public class TopshelfHostServiceComponent : IHostServiceComponent
    {
        public ServiceStatus Status { get; private set; }

        public Task<bool> Start(params object[] parameters)
        {
            // The continuation runs whether or not the work threw, so a failure shows as a false
            // result instead of an exception. The bool is read from Status, not from the task.
            return
                Task.Run(() => { InvokeStart(); })
                .ContinueWith(t => (Status != ServiceStatus.Faulted));
        }

        public Task<bool> Stop()
        {
            return
                Task.Run(() => { InvokeStop(); })
                .ContinueWith(t => (Status != ServiceStatus.Faulted));
        }
        
        protected virtual void OnExecuting() { }
        protected virtual void OnExecution() { }
        protected virtual void OnExecuted() { }
        protected virtual void OnStop() { }
        protected virtual void OnStopping() { }
        protected virtual void OnStopped() { }

        private void InvokeStart()
        {
            // This guard throws before Status changes, so starting a component that is already
            // Running leaves it Running and Start still yields true.
            if ((Status == ServiceStatus.StartPending) || (Status == ServiceStatus.Running))
            {
                throw new HostServiceRuntimeException("Operation can't be performed when runnable status is StartPending or Running.", null);
            }
            try
            {
                Status = ServiceStatus.StartPending;
                OnExecuting();
                OnExecution();
                // Running is set before OnExecuted, so an error there still changes the status to
                // Faulted.
                Status = ServiceStatus.Running;
                OnExecuted();
            }
            catch (Exception ex)
            {
                Status = ServiceStatus.Faulted;
                throw new HostServiceRuntimeException(ex.Message, ex.InnerException);
            }
        }

        private void InvokeStop()
        {
            // Stop has no status guard, so it runs from any state.
            try
            {
                Status = ServiceStatus.StopPending;
                OnStopping();
                OnStop();
                Status = ServiceStatus.Stopped;
                OnStopped();
            }
            catch (Exception ex)
            {
                Status = ServiceStatus.Faulted;
                throw new HostServiceRuntimeException(ex.Message, ex.InnerException);
            }
        }
    }
}
