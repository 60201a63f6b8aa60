/*
 * Report areas. Billing is the only member, and it is also the default value 0.
 */
namespace MIVITIX.Core.BusinessLogic.Enums;

public enum ReportArea
{
    Billing
}
