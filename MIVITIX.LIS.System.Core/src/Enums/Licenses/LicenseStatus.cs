/*
 * License states and check outcomes; Active is zero, so a default or unset value reads as Active.
 */
namespace MIVITIX.LIS.System.Core.Enums.Licenses
{
    public enum LicenseStatus
    {
        Active,
        Blocked,
        Expired,
        Unverified,
        InvalidSignature,
        InvalidEncryption,
        InvalidDecryption,
        NotFound,
        UnsupportedFeature,
        InvalidVersion,
        Invalid,
        Offline,
        Valid,
        FeatureNotEnabled,
        FeatureNotIncluded
    }
}
