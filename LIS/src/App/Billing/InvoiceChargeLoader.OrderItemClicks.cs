/*
 * Context-menu handlers on the invoice charge form that act on the rows currently in
 * invoiceClientPatients. Most read the row ids first, run a helper or dialog, show the progress
 * splash, reload with those ids through ApplyExpandedIdsAsync or ApplySelectedIdsAsync, and then
 * close the splash. The link, document and patient handlers also drop the charge selection and
 * empty the invoice grid after reloading. The comment handler instead sends the entered text, with
 * the distinct row ids, to the client service on a background task.
 */
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.ButtonComments;

namespace App.Billing
{
    partial class InvoiceChargeLoader
    {
        private async void LinkCasesItemClick(object sender, EventArgs e)
        {
            // The same id list feeds both the link call and the reload, so the reload targets
            // exactly the rows that were linked.
            List<int> selectedIds = invoiceClientPatients.GetRowIds().ToList();

            await CaseLinkHelpers.LinkOrderCasesAsync(this, selectedIds.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            await ApplyExpandedIdsAsync(selectedIds);

            // After the reload, the charge selection is dropped and the invoice grid emptied, so
            // nothing shown still comes from the earlier selection.
            chargeGrid.UnSelectAllRow();

            invoiceGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void SelectDocumentsItemClick(object sender, EventArgs e)
        {
            List<int> selectedIds = invoiceClientPatients.GetRowIds().ToList();

            ExpressDocumentHelper.SelectOrdersDocuments(selectedIds, this);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            await ApplyExpandedIdsAsync(selectedIds);

            chargeGrid.UnSelectAllRow();

            invoiceGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void EditPatientSelectionItemClick(object sender, EventArgs e)
        {
            List<int> selectedIds = invoiceClientPatients.GetRowIds().ToList();

            // Rows for the same patient collapse here, so three rows belonging to two patients
            // give a set of two ids.
            HashSet<int> patientIds = new HashSet<int>(invoiceClientPatients.GetRows().Select(a => a.PatientID));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true);

            OrderSelectionHelper.EditPatientSelection(this, patientIds);

            // Calling this again replaces the splash shown before the dialog with the plain
            // loading splash for the reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            await ApplySelectedIdsAsync(selectedIds);

            chargeGrid.UnSelectAllRow();

            invoiceGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void AddCommentItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647));

            using (CommentDialog commentDialog = new CommentDialog())
            {
                commentDialog.SetCommentType(TypeComment.Comment);

                // The splash is closed before the modal dialog opens so that it does not sit over
                // the dialog.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
                {
                    commentDialog.ClearComments();

                    return;
                }

                var comment = commentDialog.GetFormattedText();

                // Empty formatted text ends the handler without calling the service.
                if (string.IsNullOrEmpty(comment))
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true);

                // Distinct removes repeated ids, so rows with Ids 5, 5 and 7 give the list [5, 7].
                List<int> itemIds = invoiceClientPatients.GetRows().Select(a => a.Id).Distinct().ToList();

                using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    // The service call runs off the UI thread, and the service is disposed only
                    // after the awaited task completes.
                    await System.Threading.Tasks.Task.Run(() => clientService.AddInternalComment(comment, itemIds, MIVITIX.Core.Shared.Enums.LocationType.BillingWindow, UserAuthenticator.CurrentUserId));
                }

                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditAdditionalFeesItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true);

            int[] selectedIds = invoiceClientPatients.GetRowIds().ToArray();

            // A false result ends the handler before any reload.
            if (!OrderSelectionHelper.EditAdditionalFees(this, selectedIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            // Unlike the other reloads, this one leaves the charge selection and invoice grid as
            // they were.
            await ApplySelectedIdsAsync(selectedIds);

            SplashHelper.CloseSplash(true);
        }
    }
}
