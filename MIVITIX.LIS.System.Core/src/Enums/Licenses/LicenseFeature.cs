using System;

namespace MIVITIX.LIS.System.Core.Enums.Licenses
{
    /// <summary>
    /// Each member is a distinct power of two so combinations never overlap; a new one must use
    /// 512.
    /// </summary>
    [Flags]
    public enum LicenseFeature
    {
        None = 0,
        MicrobiologyResult = 1,
        PathologyResult = 2,
        ToxicologyResult = 4,
        Billing = 8,
        TechnicalSupport = 16,
        RemoteAccess = 32,
        MultiLocation = 64,
        InterfaceSupport = 128,
        Hub = 256
    }
}
