/*
 * Order volume report kinds with explicit values from 1 to 9. Declaration order differs from
 * numeric order, so casting 3 gives RangeDate rather than Billtype.
 */
namespace MIVITIX.Core.BusinessLogic.Enums
{
    public enum ReportOrderVolumeType
    {
        Total = 1,
        Today = 2,
        Billtype = 4,
        Months = 6,
        Client = 7,
        Billed = 8,
        SalesPerson = 9,
        Status = 5,
        RangeDate = 3
    }
}
