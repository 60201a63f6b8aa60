/*
 * Report areas used by ReportAreaAttribute; Billing is the only member, with value 0.
 */
namespace MIVITIX.LIS.Reports.Express.Enums
{
    public enum ReportArea
    {
        Billing
    }
}
