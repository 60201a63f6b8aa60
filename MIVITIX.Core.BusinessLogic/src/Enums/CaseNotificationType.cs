/*
 * Three case notification kinds with implicit values: New is 0, Updated is 1 and AutoMatched is 2.
 * New is therefore the default value.
 */
namespace MIVITIX.Core.BusinessLogic.Enums
{
    public enum CaseNotificationType { New, Updated, AutoMatched }
}
