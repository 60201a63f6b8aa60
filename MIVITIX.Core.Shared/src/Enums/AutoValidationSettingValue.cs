/*
 * Setting values 0 to 4 choosing whether and how an autovalidation rule applies.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum AutoValidationSettingValue
    {
        DisableAutovalidationRule = 0,
        EnableAutovalidationRule = 1,
        EnableAutovalidationRuleWithAlert = 2,
        EnableAutovalidationRuleWithoutAlert = 3,
        ValidateButDontRelease = 4
    }
}
