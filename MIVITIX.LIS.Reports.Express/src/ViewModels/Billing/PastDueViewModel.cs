/*
 * Lists billed orders under an id, code and price; Price is stored as given and is not summed from
 * the orders.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class PastDueViewModel
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public decimal Price { get; set; }
        public IEnumerable<OrderBilledViewModel> Orders { get; set; }
    }
}
