/*
 * Two handlers for the invoice form share `formStatus`, the rows of `invoiceGrid` and the splash
 * screen. `EditInvoiceOrder` opens the order editor for the single grid row, then either reloads
 * the whole form or waits for order approval and refreshes that one invoice. `ValidateInvoice`
 * checks the rows for missing information on a background task and offers a report if any fail. It
 * then sorts out rows flagged by `HasCanceledTests`, applies charges to the rest, and either
 * closes the form or re-enables `continueButton`.
 */
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
    internal partial class InvoiceForm3
    {
        /// <summary>
        /// `async void`, so exceptions are not returned to any caller. `Single()` throws unless the
        /// grid holds exactly one row.
        /// </summary>
        private async void EditInvoiceOrder()
        {
            var invoicePatient = invoiceGrid.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Locked);

            using var orderEditor = new OrderRequisitionForm2();
            // The splash is closed before the editor opens, so it is not shown while the user
            // edits the order.
            SplashHelper.CloseSplash(true);
            await orderEditor.ShowOrder(this, OrderEditSource.Invoice, invoicePatient.Id, true);

            // In update mode with a selected patient, the whole form reloads instead of waiting
            // for approval.
            if (formStatus == InvoiceFormStatus.Update && selectedPatientId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await LoadAsync();
                SplashHelper.CloseSplash(true);
                return;
            }

            var invoiceId = invoicePatient.Id;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Only the edited invoice's id is refreshed, and only when the wait reports approval;
            // otherwise the splash simply closes.
            if (await WaitForOrderApprovalAsync(invoiceId))
            {
                await DoRefreshData(true, new[] { invoiceId });
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// In update mode the button only closes the form. Otherwise `continueButton` stays
        /// disabled, and each path that keeps the form open re-enables it.
        /// </summary>
        private async void ValidateInvoice()
        {
            if (formStatus == InvoiceFormStatus.Update)
            {
                Close();
                return;
            }

            continueButton.Enabled = false;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var nonConsolidatedInvoicePatients = invoiceGrid.GetRows();

            using var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            // The check runs on a thread-pool thread so the form stays responsive; the service is
            // disposed when the method ends.
            var invoicePatientsThatCantBeConsolidatedInvoices = await Task.Run(() => patientService.CheckMissingInfo(nonConsolidatedInvoicePatients));
            SplashHelper.CloseSplash(true);

            // If any rows fail the check, the user is asked whether to see the report, and nothing
            // is charged.
            if (invoicePatientsThatCantBeConsolidatedInvoices.Any())
            {
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.InvoiceRejectionReport, null, ResourceStrings.GetString2(304792), null, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", ParentForm, SwitchState.Off) != DialogResult.Yes)
                {
                    continueButton.Enabled = true;
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                ShowRequiredResultsReport(invoicePatientsThatCantBeConsolidatedInvoices);
                continueButton.Enabled = true;
                return;
            }

            var invoicePatientsList = invoiceGrid.GetRows().ToList();
            // Holds the order ids of rows matched by `HasCanceledTests`; these rows are left out
            // of normal charging.
            var recordsWithSingleInvoiceAndNoInvoiceNumber = invoicePatientsList.Where(DelegateCache.Instance.HasCanceledTests).Select(DelegateCache.Instance.GetInvoiceOrderId).ToList();

            // A lone flagged row gets its own Yes/No dialog: Yes charges it anyway and closes the
            // form, No leaves the form open.
            if (invoicePatientsList.Count == 1 && recordsWithSingleInvoiceAndNoInvoiceNumber.Any())
            {
                var singleRecordWithoutInvoiceNumberForm = new MessageDialog2(ResourceStrings.GetString2(409428), BuildCanceledTestsText(invoicePatientsList), MessageBoxButtons.YesNo, SystemIcons.Warning, "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), null, null, SwitchState.Off)
                {
                    StartPosition = FormStartPosition.CenterParent
                };

                var dialog = singleRecordWithoutInvoiceNumberForm.ShowOwnedDialog(this);
                switch (dialog)
                {
                    case DialogResult.Yes:
                        await ApplyChargesAsync(invoicePatientsList);
                        ShowInfoAndClose();
                        break;
                    case DialogResult.No:
                        continueButton.Enabled = true;
                        break;
                }
                return;
            }

            // Every row is flagged, so nothing is charged; for example, 3 rows with 3 flagged ids
            // ends here.
            if (invoicePatientsList.Count == recordsWithSingleInvoiceAndNoInvoiceNumber.Count)
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.InvoiceCanceledTestAlert, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                continueButton.Enabled = true;
                return;
            }

            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(408858), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) != DialogResult.Yes)
            {
                continueButton.Enabled = true;
                return;
            }

            // For example, 5 rows with 2 flagged ids charges 3 and then shows the alert below with
            // the form left open. With none flagged, all rows are charged and the form closes.
            var invoicesToInvoice = invoicePatientsList.Where(p => !recordsWithSingleInvoiceAndNoInvoiceNumber.Contains(DelegateCache.Instance.GetInvoiceOrderId(p))).ToList();
            await ApplyChargesAsync(invoicesToInvoice);

            if (recordsWithSingleInvoiceAndNoInvoiceNumber.Any())
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.InvoiceCanceledTestAlert, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                continueButton.Enabled = true;
                return;
            }

            ShowInfoAndClose();
        }
    }
}
