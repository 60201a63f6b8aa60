/*
 * Exposes a read-write integer OrderId to the view models that implement it.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public interface IOrderCode
    {
        int OrderId { get; set; }
    }
}
