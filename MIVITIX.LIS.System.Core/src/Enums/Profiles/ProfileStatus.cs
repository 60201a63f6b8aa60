/*
 * Profile states and lookup outcomes; Success is zero, so a default or unset value reads as
 * Success.
 */
namespace MIVITIX.LIS.System.Core.Enums.Profiles
{
    public enum ProfileStatus
    {
        Success,
        Unverified,
        NotFound,
        InvalidEncryption,
        InvalidDecryption,
        InvalidSignature,
        Active,
        Disabled,
        Invalid
    }
}
