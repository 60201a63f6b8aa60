/*
 * Runs the toolbar actions of the billing charge form. Each edit action follows the same pattern.
 * It shows a locked splash and takes the row ids from invoiceSource. It then opens an
 * OrderSelectionHelper editor for those ids. If that editor returns true, it shows a splash with
 * no description, awaits ProcessOrderIdsAsync on the ids, and closes the splash. InvoiceWorkflow
 * works differently: it asks for a comment in a CommentDialog and passes it, with the distinct
 * ClientId values of the rows, to an InternalCommentAdder that runs on a worker thread.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {

        private async void InvoiceWorkflow()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            using (var commentDialog = new CommentDialog())
            {
                // The adder is created before the dialog opens, but it is only filled and run
                // after the user confirms with OK and enters non-empty text.
                var commentAdder = new InternalCommentAdder();
                commentDialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                // The first splash is closed before the modal dialog opens so the user can type,
                // and a second splash covers the save.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
                {
                    // On any result other than OK, the typed comments are cleared and nothing is
                    // saved.
                    commentDialog.ClearComments();
                    return;
                }
                commentAdder.Comment = commentDialog.GetFormattedText();
                // Null or empty formatted text ends the workflow without creating a ClientService.
                if (string.IsNullOrEmpty(commentAdder.Comment))
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

                // Duplicate ClientId values across rows collapse, so each id is passed once. For
                // example, rows with ClientId 5, 5 and 9 give OrderIds [5, 9].
                commentAdder.OrderIds = this.invoiceSource.GetRows().Select(x => x.ClientId).Distinct().ToList();

                // The ClientService is assigned to the adder and disposed when this using block
                // ends, which is only after the awaited AddComment has finished.
                using (commentAdder.ClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    // AddComment runs on the thread pool, which keeps the UI thread free while the
                    // splash is shown. The method resumes on the form's context before closing the
                    // splash.
                    await Task.Run(() => commentAdder.AddComment());
                }

                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnBarItemClick8()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);
            // ToArray takes one snapshot of the ids, so the editor and the reprocessing both
            // receive the same array.
            var listIncludes = this.invoiceSource.GetRowIds().ToArray();

            if (OrderSelectionHelper.EditAdditionalFees(this, listIncludes))
            {
                // The splash is shown again with a null description for the reprocessing step.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await this.ProcessOrderIdsAsync(listIncludes);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void PrintClick()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            // Only the ids of charges marked IsSelected go to the sensitivity editor. The
            // reprocessing below still works on all the selected orders.
            var listChargesIdsOfPatients = this.invoiceSource.GetRows().SelectMany(x => x.Charges).Where(x => x.IsSelected)
                                                                                                           .Select(x => x.Id).ToList();

            // Reprocessing happens only when the editor returns true. It then covers every row id,
            // not just the ids of the selected charges.
            if (OrderSelectionHelper.EditSensitivitySelection(this, listChargesIdsOfPatients))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Unlike the other handlers, this one reads the row ids only after the editor has
                // returned.
                await this.ProcessOrderIdsAsync(this.invoiceSource.GetRowIds().ToArray());
                SplashHelper.CloseSplash(true);
            }
        }

        private async void RefreshClick()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);
            var listIncludes = this.invoiceSource.GetRowIds().ToArray();

            // The organism editor gets the same id snapshot that is reprocessed below.
            if (OrderSelectionHelper.EditOrganismSelection(this, listIncludes))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await this.ProcessOrderIdsAsync(listIncludes);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void PrintInvoice()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);
            var listIncludes = this.invoiceSource.GetRowIds().ToArray();

            // A false result from the procedure editor skips reprocessing.
            if (OrderSelectionHelper.EditProcedureSelection(this, listIncludes))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await this.ProcessOrderIdsAsync(listIncludes);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnBarItemClick7()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);
            var listIncludes = this.invoiceSource.GetRowIds().ToArray();

            // The order test editor and ProcessOrderIdsAsync share the listIncludes array.
            if (OrderSelectionHelper.EditOrderTestSelection(this, listIncludes))
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await this.ProcessOrderIdsAsync(listIncludes);
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
