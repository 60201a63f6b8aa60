/*
 * Returns toxicology results as non-generic lists, either for one order or for all orders.
 */
using System.Collections;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public interface IToxicologyResult
    {
        IList GetResultsByOrder(int orderId);

        IList GetResults();
    }
}
