/*
 * Reads row ids from orderGrid and either hands them all to CaseLinkHelpers for case linking or
 * processes one order; also declares a load-state enum.
 */
using System.Linq;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator
    {
        private async void LinkSelectedOrderCases()
        {
            int[] orderIds = orderGrid.GetRowIds().ToArray<int>();
            // With no ids, linking is skipped.
            if (orderIds.Length == 0)
            {
                return;
            }
            await CaseLinkHelpers.LinkOrderCasesAsync(ParentForm, orderIds);
        }

        private async void ProcessSelectedOrder()
        {
            // Single throws unless exactly one id comes back.
            int orderId = orderGrid.GetRowIds().Single<int>();
            await ProcessOrderAsync(orderId);
        }

        internal enum LoadState : int
        {
            Idle,

            Active,

            Closed
        }
    }
}
