/*
 * Builds and runs a service host for one TopshelfHostService subtype. It reads the service section
 * from the config file and applies its name, display name, start mode and pause flag to the host
 * configurator. It then wires the host's start, stop, pause, continue and shutdown events to one
 * service instance, and returns the host's exit code once Run returns.
 */
using System;
using System.Configuration;
using System.Reflection;
using Topshelf;

using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Service.Configuration;
using MIVITIX.LIS.Service.Enums;

namespace MIVITIX.LIS.Service.Topshelf
{
    public static class HostServiceFactory
    {
        /// <summary>
        /// The type argument needs a public parameterless constructor because
        /// Activator.CreateInstance makes the instance, and TopshelfHostService's own constructor
        /// is protected.
        /// </summary>
        public static HostServiceExitCode Run<THostService>()
            where THostService : TopshelfHostService
        {
            var configuration = HostServiceConfiguration.LoadFromConfigFile();
            if (configuration == null) { throw new ConfigurationErrorsException("The section service is not defined on app.config."); }

            // Taken here, in Run's own frame: inside the lambda below the calling assembly is the
            // host library that invokes it.
            var callingAssemblyName = Assembly.GetCallingAssembly().GetName().Name;

            var exitCode = HostFactory.New(configurator =>
            {
                configurator.OnException(exception => LISLogger.WriteErrorLog(exception));
                // A null Name or Display falls back to the calling assembly's name, so a host in
                // assembly Lab.Worker with no name set is registered as Lab.Worker.
                configurator.SetServiceName(configuration.Name ?? callingAssemblyName);
                configurator.SetDisplayName(configuration.Display ?? callingAssemblyName);
                switch (configuration.StartUpMode)
                {
                    case StartupMode.Automatically:
                        configurator.StartAutomatically();
                        break;
                    case StartupMode.AutomaticallyDelayed:
                        configurator.StartAutomaticallyDelayed();
                        break;
                    case StartupMode.Manually:
                        configurator.StartManually();
                        break;
                    case StartupMode.Disabled:
                        configurator.Disabled();
                        break;
                    default:
                        // Any start mode outside the four handled values ends host configuration
                        // with an exception.
                        throw new ArgumentOutOfRangeException();
                }
                if (configuration.Pauseable)
                {
                    configurator.EnablePauseAndContinue();
                }
                configurator.Service<THostService>(sc =>
                {
                    sc.ConstructUsing(Activator.CreateInstance<THostService>);
                    sc.WhenStarted(s => s.Start());
                    sc.WhenStopped(s => s.Stop());
                    sc.WhenPaused(s => s.Pause());
                    sc.WhenContinued(s => s.Continue());
                    sc.WhenShutdown(s => s.Shutdown());
                });
            }).Run();
            // The cast keeps the host's numeric exit code as it is.
            return (HostServiceExitCode)exitCode;
        }
    }
}
