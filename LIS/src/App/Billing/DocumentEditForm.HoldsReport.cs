/*
 * Counts the billing transactions linked to the selected document, and opens or saves that
 * document through DocumentArchiveSync. Both document actions show a splash that locks the form
 * while they run, and do nothing when SelectedId is null.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using System;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
namespace App.Billing {
internal partial class DocumentEditForm : GridForm {
		/// <summary>
		/// With onlyActive, only transactions whose HoldCriteria is not None are counted. For
		/// example, three linked transactions with one None give 2, or 3 without onlyActive.
		/// </summary>
		private int CountHeldTransactions(bool onlyActive)
		{
            Func<BillingHoldCriteria, bool> predicate;
            if (onlyActive)
            {
                predicate = (hc => hc != BillingHoldCriteria.None);
            }
            else
            {
                predicate = (hc => true);
            }

            // A new service is created on each call and disposed when the count is done.
            using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                // SelectedId must have a value here, because this method does not check it first.
                var billingTransactionsWithHoldInvoicing = transactionService.GetAllDomain()
                    .Where(d => d.Documents.Select(doc => doc.Id).Contains(SelectedId.Value)).ToList()
                    .Select(bt => bt.HoldCriteria).ToList()
                    .Where(predicate);

                return billingTransactionsWithHoldInvoicing.Count();
            }
		}
		private void RunHoldsReport()
		{
if (SelectedId == null)
{
return;
}

SplashHelper.ShowSplashForm(this, true, true, Text, LIS.Properties.Resources.Common_Processing, false, false, ParentFormState.Locked);

DocumentArchiveSync.OpenDocument(this, SelectedId.Value);
SplashHelper.CloseSplash(true);

		}
		private void OnExportClick(object sender, ItemClickEventArgs e)
        { ExportHoldsToFolder(); }

        private void ExportHoldsToFolder()
		{
if (SelectedId == null)
{
return;
}

using (var dlg = new FolderBrowserDialog())
{
// Cancelling the dialog skips the export.
if (WinFormsHelpers.ShowCommonDialog(dlg, this) == DialogResult.OK)
{
SplashHelper.ShowSplashForm(this, true, true, Text, LIS.Properties.Resources.Common_Processing, false, false, ParentFormState.Locked);

DocumentArchiveSync.SaveDocumentToFolder(this, SelectedId.Value, dlg.SelectedPath);
SplashHelper.CloseSplash(true);
}
}

		}
}

}
