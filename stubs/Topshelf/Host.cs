// Stand-in for Topshelf's Host: runs the service in the console. It reads the command line (the
// verb "run", which is also the default, and -name:value for each AddCommandLineDefinition),
// starts the service, and then waits for signals: SIGINT (Ctrl+C) stops it, SIGTERM shuts it down
// and stops it, and, when pause and continue are enabled, SIGTSTP (Ctrl+Z) pauses it and SIGCONT
// continues it. Exceptions of the callbacks go to OnException. Installing, starting or stopping a
// Windows service (the other verbs) is not done here.
using System;
using System.Linq;

using Mono.Unix;
using Mono.Unix.Native;

namespace Topshelf
{
    public class Host
    {
        private readonly HostConfigurator _configurator;

        internal Host(HostConfigurator configurator)
        {
            _configurator = configurator;
        }

        public TopshelfExitCode Run()
        {
            string verb = "run";
            foreach (string argument in Environment.GetCommandLineArgs().Skip(1))
            {
                if (!argument.StartsWith("-"))
                {
                    verb = argument;
                    continue;
                }

                int separator = argument.IndexOf(':');
                string name = separator < 0 ? argument.Substring(1) : argument.Substring(1, separator - 1);
                if (!_configurator.CommandLineDefinitions.TryGetValue(name, out Action<string> definition))
                {
                    Console.Error.WriteLine("Unknown command-line option: {0}", argument);
                    return TopshelfExitCode.AbnormalExit;
                }
                definition(separator < 0 ? string.Empty : argument.Substring(separator + 1));
            }

            if (!string.Equals(verb, "run", StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("'{0}' controls a Windows service; this host only runs the service in the console ('run').", verb);
                return TopshelfExitCode.NotRunningOnWindows;
            }

            IServiceControl service = _configurator.ServiceControl;
            if (!Invoke(() => { service.Construct(); service.Start(); }))
            {
                return TopshelfExitCode.AbnormalExit;
            }

            Console.WriteLine("{0} is running; press Control+C to stop it.", _configurator.DisplayName ?? _configurator.ServiceName);

            UnixSignal[] signals = _configurator.PauseAndContinue
                ? new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGTSTP), new UnixSignal(Signum.SIGCONT) }
                : new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) };
            try
            {
                while (true)
                {
                    UnixSignal signal = signals[UnixSignal.WaitAny(signals)];
                    switch (signal.Signum)
                    {
                        case Signum.SIGINT:
                            return Invoke(service.Stop) ? TopshelfExitCode.Ok : TopshelfExitCode.AbnormalExit;
                        case Signum.SIGTERM:
                            return Invoke(service.Shutdown) && Invoke(service.Stop) ? TopshelfExitCode.Ok : TopshelfExitCode.AbnormalExit;
                        case Signum.SIGTSTP:
                            Invoke(service.Pause);
                            break;
                        case Signum.SIGCONT:
                            Invoke(service.Continue);
                            break;
                    }
                }
            }
            finally
            {
                foreach (UnixSignal signal in signals)
                {
                    signal.Dispose();
                }
            }
        }

        private bool Invoke(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception exception)
            {
                _configurator.ExceptionHandler?.Invoke(exception);
                return false;
            }
        }
    }
}
