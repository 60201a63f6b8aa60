/*
 * License kinds; Enterprise is zero, so an unset value reads as Enterprise.
 */
namespace MIVITIX.LIS.System.Core.Enums.Licenses
{
    public enum LicenseType
    {
        Enterprise,
        Trial
    }
}
