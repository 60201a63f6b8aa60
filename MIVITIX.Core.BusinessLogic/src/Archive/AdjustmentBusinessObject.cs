/*
 * Presents an archived adjustment to the shared transaction base. Amount totals the adjustment
 * values across its transaction managers, while the detail count and the detail text only consider
 * managers whose value is above zero.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Linq;
namespace MIVITIX.Core.BusinessLogic.Archive
{
    [System.Obsolete("This wont be used anymore.")]
    public class AdjustmentBusinessObject : TransactionBusinessObject
    {
        private Adjustment _adjustment;

        public AdjustmentBusinessObject(Adjustment adjustment)
            : base(adjustment)
        {
            _adjustment = adjustment;
        }

        public override decimal Amount
        {
            get
            {
                if (_adjustment.TransactionManagers == null)
                    return 0;

                // With managers valued 10, 0 and 5, this gives 15, while GetInnerDetailsCount
                // gives 2 because the zero row is skipped.
                return _adjustment.TransactionManagers.Sum(t => t.AdjustmentValue);
            }
        }

        public override int GetInnerDetailsCount()
        {
            return _adjustment.TransactionManagers.Count(t => t.AdjustmentValue > 0);
        }

        public override string GetDetails()
        {
            // After this header, each row adds a newline, the invoice code, four spaces and the
            // value.
            string detailsText = "Invoice ID               Adjustment";

            foreach (TransactionManager item in _adjustment.TransactionManagers.Where(t => t.AdjustmentValue > 0))
            {
                string invoiceCode = item.Invoice.Code;
                decimal adjustmentValue = item.AdjustmentValue;
                detailsText += string.Format("\n{0}    {1}", invoiceCode, adjustmentValue);
            }

            return detailsText;
        }
    }
}
