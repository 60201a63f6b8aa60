// Stand-in for Topshelf's HostConfigurator: collects the service, its callbacks, the exception
// handler and the command-line definitions. Start modes only matter when installing a Windows
// service, which this stand-in does not do, so they are accepted and ignored.
using System;
using System.Collections.Generic;

namespace Topshelf
{
    public class HostConfigurator
    {
        internal string ServiceName { get; private set; }
        internal string DisplayName { get; private set; }
        internal bool PauseAndContinue { get; private set; }
        internal Action<Exception> ExceptionHandler { get; private set; }
        internal IServiceControl ServiceControl { get; private set; }
        internal Dictionary<string, Action<string>> CommandLineDefinitions { get; } = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase);

        public void OnException(Action<Exception> handler) { ExceptionHandler = handler; }

        public void SetServiceName(string name) { ServiceName = name; }

        public void SetDisplayName(string name) { DisplayName = name; }

        public void StartAutomatically() { }

        public void StartAutomaticallyDelayed() { }

        public void StartManually() { }

        public void Disabled() { }

        public void EnablePauseAndContinue() { PauseAndContinue = true; }

        /// <summary>
        /// The action receives the value of -name:value from the command line.
        /// </summary>
        public void AddCommandLineDefinition(string name, Action<string> action)
        {
            CommandLineDefinitions[name] = action;
        }

        public void Service<T>(Action<ServiceConfigurator<T>> configure) where T : class
        {
            var configurator = new ServiceConfigurator<T>();
            configure(configurator);
            ServiceControl = configurator;
        }
    }
}
