using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class BillingController
    {
        /// <summary>
        /// Order charges item (shown when a transaction has an order): opens the charge editor of
        /// the first selected transaction's order, as the order screens' item of the same name
        /// does; the view is refreshed when the editor reports changes.
        /// </summary>
        private async void OnPrintReceiptClick(object sender, ItemClickEventArgs e)
        {
            var transaction = GetTransactions().FirstOrDefault();
            if (transaction == null || !transaction.OrderId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (ChargeOrderForm chargeForm = await ChargeOrderForm.CreateAsync(transaction.OrderId.Value, true))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(chargeForm, this);
                if (chargeForm.HasUnsavedChanges)
                {
                    ResetValidation();
                }
            }
        }
    }
}
