/*
 * Lets the user pick documents for a set of transactions and links them through the billing
 * transaction service. The async entry shows a locked splash while the picker loads. It closes the
 * splash before the modal dialog and, on OK, shows it again while LinkDocument runs on a worker
 * thread.
 */
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace LIS.Express.Helpers
{
    public static partial class ExpressDocumentHelper
    {
        public static async Task SelectTransactionDocuments(Form parent, IEnumerable<int> transactionIds)
        {
            SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The transaction ids, materialized once, are both the picker's input and the
            // transactions that LinkDocument updates.
            List<int> documentIds = transactionIds.ToList();

            using (DocumentPickerForm dialog = await DocumentPickerForm.ShowForIdsAsync(documentIds))
            {
                // The splash closes before the picker appears, so a cancelled dialog returns with
                // no splash left open.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, parent);
                if (dialog.DialogResult != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(parent, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                List<int> transactionDocuments = dialog.GetAllPickerIds().ToList();
                // Running off the UI thread keeps the form responsive behind the splash during the
                // service calls.
                await Task.Run(() => LinkDocument(documentIds, transactionDocuments));
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Links the picked documents to the transactions: one transaction gets its document set
        /// replaced, several each get the documents added.
        /// </summary>
        private static void LinkDocument(List<int> transactionIds, List<int> documentIds)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService>())
            {
                // Exactly one id takes the replace path; zero or several ids take the add path.
                if (transactionIds.Count == 1)
                    service.UpdateDocumentFromTransaction(documentIds, transactionIds.First());
                else
                    service.AddDocumentToTransaction(documentIds, transactionIds);
            }
        }
    }
}
