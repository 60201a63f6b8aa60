using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingController
    {
        /// <summary>
        /// Billing-trail menu item: shows the transactions in the billing trail of the first selected
        /// transaction; with no selection or an empty trail no dialog opens.
        /// </summary>
        private async void MarkUnsentAsync(object sender, ItemClickEventArgs e)
        {
            var context = new BatchRemovalContext();
            context.Transaction = GetTransactions().FirstOrDefault();
            if (context.Transaction == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401205), false, false, ParentFormState.Locked);

            using (context.TransactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                var billingTrailIds = await Task.Run(() => context.GetBillingTrailIds());

                if (!billingTrailIds.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                using (var transactionsForm = new BillingTransactionsForm(false, x => billingTrailIds.Contains(x.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
                }
            }
        }
    }
}
