using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Runs when the payments grid's data changes: passes every listed payment through
        /// RunGridUpdateAsync under a splash, as PaymentInsuranceForm.RefreshAllPayments does.
        /// </summary>
        private async void RefreshGridAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var ids = insurancePayments.GetRows().Select(DelegateCache.Instance.GetRecordRef).ToList();
            await RunGridUpdateAsync(ids);

            SplashHelper.CloseSplash(true);
        }
    }
}
