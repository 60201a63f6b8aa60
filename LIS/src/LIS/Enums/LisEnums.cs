using System;

namespace LIS.Enums
{
    /// <summary>
    /// Licensed modules
    /// </summary>
    [Flags]
    public enum LicenseModule
    {
        /// <summary>
        /// Bits combine into a set of modules; None (0) means no module, and HasFlag(None) is
        /// always true, so test other bits rather than None.
        /// </summary>
        None = 0,
        MicrobiologyResult = 1,
        PathologyResult = 2,
        ToxicologyResult = 4,
        Billing = 8
    }

    /// <summary>
    /// Connection mode of a requirement
    /// </summary>
    public enum RequirementMode
    {
        /// <summary>
        /// Online is 0, so an uninitialized value means online.
        /// </summary>
        Online = 0,
        Offline = 1
    }

    /// <summary>
    /// Kind of response of a requirement
    /// </summary>
    public enum RequirementResponseType
    {
        None = 0,
        Account = 1,
        Profile = 2,
        License = 3,
        CommunicationModule = 4
    }

    /// <summary>
    /// Kind of scheduled task
    /// </summary>
    public enum TaskSchedulerType
    {
        /// <summary>
        /// Default is 0, the value a field of this type has before it is set.
        /// </summary>
        Default = 0,
        ReportRule = 1,
        StandingOrder = 2
    }
}
