/*
 * Defines the host service's process exit codes, the states a component can report, and the
 * startup modes. ServiceStatus values are distinct powers of two, so states can be combined with
 * OR and tested bitwise.
 */
using System;

namespace MIVITIX.LIS.Service.Enums
{
    public enum HostServiceExitCode
    {
        Ok = 0,
        SudoRequired = 2,
        NotRunningOnWindows = 11,
        ServiceAlreadyRunning = 1056,
        ServiceNotRunning = 1062,
        ServiceControlRequestFailed = 1064,
        AbnormalExit = 1067,
        ServiceAlreadyInstalled = 1242,
        ServiceNotInstalled = 1243
    }

    [Flags]
    public enum ServiceStatus
    {
        StartPending = 1,
        Running = 2,
        Stopped = 4,
        StopPending = 8,
        Faulted = 16
    }

    public enum StartupMode
    {
        Automatically = 0,
        AutomaticallyDelayed = 1,
        Manually = 2,
        Disabled = 3
    }
}
