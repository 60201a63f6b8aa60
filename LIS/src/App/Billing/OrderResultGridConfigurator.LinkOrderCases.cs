using System.Linq;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator
    {
        private async void LinkSelectedOrderCases()
        {
            int[] array = orderGrid.GetRowIds().ToArray<int>();
            // With no picked orders there is nothing to link, so the helper is never called.
            if (array.Length == 0)
            {
                return;
            }
            await CaseLinkHelpers.LinkOrderCasesAsync(ParentForm, array);
        }

        private async void ProcessSelectedOrder()
        {
            // Single throws unless exactly one order is picked, and the throw escapes this async
            // void method.
            int e = orderGrid.GetRowIds().Single<int>();
            await ProcessOrderAsync(e);
        }

        internal enum LoadState : int
        {
            Idle,

            Active,

            Closed
        }
    }
}
