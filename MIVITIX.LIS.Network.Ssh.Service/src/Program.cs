/*
 * Runs the SSH host as a Topshelf service. It loads the service section from the config file and
 * maps its name, display name, startup mode and pause flag onto Topshelf settings. It also reads
 * two command-line values, profile and configuration, which the start callback passes to
 * HostService.Start. Stop, pause, continue and shutdown go straight to the matching HostService
 * methods, and the exit code is logged once the host returns.
 */
using System;
using System.Configuration;
using System.Reflection;

using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Service.Configuration;
using MIVITIX.LIS.Service.Enums;
using MIVITIX.LIS.Service.Topshelf;

using Topshelf;

namespace MIVITIX.LIS.Network.Ssh.Service
{
    internal static class Program
    {
        public static void Main(string[] args)
        {
            HostServiceConfiguration configuration = HostServiceConfiguration.LoadFromConfigFile(null);

            // A null result means the service section is missing, and the host cannot be named or
            // configured without it, so startup stops here.
            if (configuration == null)
            {
                throw new ConfigurationErrorsException("The section service is not defined on app.config.");
            }

            // Run blocks until the host ends, and its Topshelf exit code is cast to this program's
            // own exit-code enum for logging.
            HostServiceExitCode result = (HostServiceExitCode)HostFactory.New(configurator =>
            {
                configurator.OnException(exception =>
                {
                    LISLogger.WriteErrorLog(exception, null);
                });

                // When no name is configured, this program's assembly name is used for both the
                // service name and the display name.
                configurator.SetServiceName(configuration.Name ?? typeof(Program).Assembly.GetName().Name);
                configurator.SetDisplayName(configuration.Display ?? typeof(Program).Assembly.GetName().Name);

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
                    // Any StartupMode value not listed above stops configuration with an exception
                    // instead of falling back to a default.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                if (configuration.Pauseable)
                {
                    configurator.EnablePauseAndContinue();
                }

                string profile = null;
                configurator.AddCommandLineDefinition("profile", value => { profile = value; });

                string sshConfiguration = null;
                configurator.AddCommandLineDefinition("configuration", value => { sshConfiguration = value; });

                configurator.Service<Service.HostService>(sc =>
                {
                    sc.ConstructUsing(Activator.CreateInstance<Service.HostService>);

                    // The lambda reads profile and sshConfiguration when the service starts, not
                    // when it is registered, so it sees whatever the command-line definitions
                    // above assigned; either stays null if its option was not given.
                    sc.WhenStarted(s => s.Start(profile, sshConfiguration));
                    sc.WhenStopped(s => s.Stop());
                    sc.WhenPaused(s => s.Pause());
                    sc.WhenContinued(s => s.Continue());
                    sc.WhenShutdown(s => s.Shutdown());
                });
            }).Run();

            LISLogger.WriteInfoLog("Exit code: {0}.", result);
        }
    }
}
