/*
 * Support tiers; None is zero, then Bronze through Platinum take 1 to 4.
 */
namespace MIVITIX.LIS.System.Core.Enums.Licenses
{
    public enum LicenseSupportPlan
    {
        None,
        Bronze,
        Silver,
        Gold,
        Platinum
    }
}
