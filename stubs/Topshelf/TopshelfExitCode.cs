// Stand-in for Topshelf's exit codes: the values the console host returns. The programs cast them
// to MIVITIX.LIS.Service.Enums.HostServiceExitCode, so each value equals the member of that name there.
namespace Topshelf
{
    public enum TopshelfExitCode
    {
        Ok = 0,
        NotRunningOnWindows = 11,
        AbnormalExit = 1067
    }
}
