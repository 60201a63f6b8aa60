/*
 * Four read-write decimal amounts, Billed, Cost, Paid and Comission; this interface sets no rule
 * that links them.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public interface IComission
    {
        decimal Billed { get; set; }

        decimal Cost { get; set; }

        decimal Paid { get; set; }

        decimal Comission { get; set; }
    }
}
