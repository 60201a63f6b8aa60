/*
 * Controls one named Windows service: checks that it exists, reads its running state, and starts
 * or stops it within a timeout. Every operation finds the service again by listing the local
 * services in TryGetService. Failures are logged and come back as false instead of being thrown.
 * isStarted records only the result of this instance's own Start and Stop calls, while IsRunning
 * asks for the live status. Default lazily creates one shared instance for the service name in
 * Resources.
 */
using LIS.Properties;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.ServiceProcess;
using System.Linq;

namespace App.Billing
{
    internal class WindowsServiceHelper
    {
        private readonly string serviceName;

        private bool isStarted;

        /// <summary>
        /// Created on the first read of Default and reused after that.
        /// </summary>
        private static WindowsServiceHelper defaultInstance;

        /// <summary>
        /// A null name throws ArgumentNullException, with its message taken from a resource string.
        /// </summary>
        public WindowsServiceHelper(string serviceName) {
            string name = serviceName;
            if (serviceName == null) {
                throw new ArgumentNullException(ResourceStrings.GetString2(14394));
            }
            this.serviceName = name;
        }

        public static WindowsServiceHelper Default {
            get {
                WindowsServiceHelper helper = WindowsServiceHelper.defaultInstance;
                if (helper == null) {
                    helper = new WindowsServiceHelper(Resources.ServiceName);
                    WindowsServiceHelper.defaultInstance = helper;
                }
                return helper;
            }
        }

        public bool Exists() {
            ServiceController controller;
            return WindowsServiceHelper.TryGetService(this.serviceName, out controller);
        }

        /// <summary>
        /// Reflects only the last Start or Stop call on this instance, not changes made elsewhere.
        /// </summary>
        public bool IsStarted() {
            return this.isStarted;
        }

        /// <summary>
        /// Any status other than Stopped counts as running, including StartPending, Paused and
        /// StopPending.
        /// </summary>
        public bool IsRunning() {
            ServiceController controller;
            return WindowsServiceHelper.TryGetService(this.serviceName, out controller) && controller.Status != ServiceControllerStatus.Stopped;
        }

        /// <summary>
        /// Returns false if the service is missing, or if it fails to reach Running within the
        /// timeout; WaitForStatus signals that with System.ServiceProcess.TimeoutException. Any
        /// failure is logged and clears isStarted.
        /// </summary>
        public bool Start(string[] args, TimeSpan timeout) {
            ServiceController controller;
            if (!WindowsServiceHelper.TryGetService(this.serviceName, out controller)) {
                return false;
            }
            try {
                controller.Start(args);
                controller.WaitForStatus(ServiceControllerStatus.Running, timeout);
                this.isStarted = true;
                return true;
            } catch (System.ServiceProcess.TimeoutException exception) {
                LISLogger.WriteErrorLog(exception, null);
            } catch (Exception exception2) {
                LISLogger.WriteErrorLog(exception2, null);
            }
            this.isStarted = false;
            return false;
        }

        /// <summary>
        /// A service that is already stopped returns true without touching isStarted. A failed stop
        /// leaves isStarted as it was.
        /// </summary>
        public bool Stop(TimeSpan timeout) {
            ServiceController controller;
            if (!WindowsServiceHelper.TryGetService(this.serviceName, out controller)) {
                return false;
            }
            if (controller.Status == ServiceControllerStatus.Stopped) {
                return true;
            }
            try {
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                this.isStarted = false;
                return true;
            } catch (System.ServiceProcess.TimeoutException exception) {
                LISLogger.WriteErrorLog(exception, null);
            } catch (Exception exception2) {
                LISLogger.WriteErrorLog(exception2, null);
            }
            return false;
        }

        /// <summary>
        /// Matches on ServiceName with a case-sensitive == comparison, not on the display name, and
        /// builds the controller for the local machine. An enumeration error is logged and gives
        /// false with a null controller.
        /// </summary>
        private static bool TryGetService(string name, out ServiceController controller) {
            ServiceNameFilter filter = new WindowsServiceHelper.ServiceNameFilter();
            filter.serviceName = name;
            try {
                if (ServiceController.GetServices().Any(filter.Matches)) {
                    controller = new ServiceController(filter.serviceName, Environment.MachineName);
                    return true;
                }
            } catch (Exception exception) {
                LISLogger.WriteErrorLog(exception, null);
            }
            controller = null;
            return false;
        }

        /// <summary>
        /// Carries the wanted name into the Any predicate.
        /// </summary>
        private sealed class ServiceNameFilter
        {
            public string serviceName;

            public ServiceNameFilter() {
            }

            internal bool Matches(ServiceController x) {
                return x.ServiceName == serviceName;
            }
        }
    }
}
