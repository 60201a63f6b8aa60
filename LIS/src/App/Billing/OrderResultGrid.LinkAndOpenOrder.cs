/*
 * Takes row ids from mainGridLoader and passes them either to case linking on the parent form or
 * to the order editor.
 */
using DevExpress.XtraSplashScreen;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class OrderResultGrid
    {
        private async void LinkSelectedOrderCases()
        {
            var orderIds = mainGridLoader.GetRowIds().ToArray();

            // With no row ids, returns without calling the linking helper.
            if (orderIds.Length == 0)
            {
                return;
            }

            await CaseLinkHelpers.LinkOrderCasesAsync(ParentForm, orderIds);
        }

        private async void OpenSelectedOrder()
        {
            // Single() throws unless exactly one row id comes back, so opening needs one row.
            var orderId = mainGridLoader.GetRowIds().Single();

            await EditOrderAsync(orderId);
        }

        internal enum CallOrderMode
        {
            Inactive,
            Active
        }
    }
}
