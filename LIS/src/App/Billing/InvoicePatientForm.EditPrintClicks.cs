/*
 * Handles two buttons on the patient invoice form. The edit handler opens the order behind the
 * single selected row and, when that dialog returns OK, reapplies its charge id and resets both
 * grids. The print handler runs the missing-info check and the responsibility query on the thread
 * pool, then branches on dialog answers. Rows with missing info stop the action and can open a
 * rejection report. Selected ids found in the responsibility list lead to a batch form plus charge
 * removal, to invoice creation anyway, or to nothing. Only selections passing both checks reach
 * CreateInvoicesAsync directly.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        #region Event Handlers

        /// <summary>
        /// Single throws unless invoiceActions returns exactly one row, so this handler presumes a
        /// one-row selection.
        /// </summary>
        private async void btneditar_Click(object sender, EventArgs e)
        {
            var invoiceClientPatient = this.invoiceActions.GetRows().Single();

            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.PleaseWait, ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);

            // The splash covers construction of the order form and is closed before ShowOrder, so
            // it does not sit over the dialog.
            using (var orderDetailsForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);

                await orderDetailsForm.ShowOrder(this, OrderEditSource.Default, invoiceClientPatient.Id, true);

                // On any result other than OK nothing is refreshed, and the grids keep their
                // current state.
                if (orderDetailsForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.PleaseWait, null, false, false, ParentFormState.Unlocked);
                    // The edited row's id goes in as a one-element array; the grids are cleared
                    // only after this await finishes, and the splash is closed last.
                    await this.ApplyChargeIdsAsync(new[] { invoiceClientPatient.Id });

                    this.invoiceGrid.UnSelectAllRow();

                    this.chargeGrid.Clear();

                    SplashHelper.CloseSplash(true);
                }
            }
        }
        private async void btnImprimir_Click(object sender, EventArgs e)
        {
            // While isBusy is set, the click closes the form instead of running the checks.
            if (this.isBusy)
            {
                this.Close();
                return;
            }

            var invoices = this.invoiceActions.GetRows();

            using (var invoicePatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // CheckMissingInfo runs off the UI thread; a non-empty result ends the handler
                // whichever answer the user gives to the report prompt.
                var result = await Task.Run(() => invoicePatientService.CheckMissingInfo(invoices));

                if (result.Any())
                {
                    if (MessageDialogs.ShowMessage(LIS.Properties.Resources.InvoiceRejectionReport, null, ResourceStrings.GetString2(304792), null, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this.ParentForm, SwitchState.Off) == DialogResult.Yes)
                    {
                        WinFormsHelpers.ShowModeless(ReportFactory.Instance.CreateReport<RequiredResultDTO>(result, ReportTypeEnum.Invoice_Clients_Rejected, ReportFormat.Preview, null, null, null), this.ParentForm, true, true);
                    }

                    return;
                }

                using (var invoicePatientResponsibilityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientResponsabilityService>())
                {
                    var invoiceId = invoices.Select(x => x.Id).ToList();

                    // Intersect keeps only selected ids that also appear in this list, with
                    // duplicates dropped; for example, selected {4, 7, 9} and returned {7, 9, 12}
                    // give {7, 9}.
                    IEnumerable<int> responseInvoiceId = await Task.Run(() => invoicePatientResponsibilityService.GetOrderPatientResponsability());

                    List<int> missingInvoiceIds = invoiceId.Intersect(responseInvoiceId).ToList();

                    if (missingInvoiceIds.Count() > 0)
                    {
                        DialogResult msgDialogResult = MessageDialogs.ShowMessage(LIS.Properties.Resources.DoNotMeetRequirementsForRejectionStopAction, LIS.Properties.Resources.FewOrdersDoesNotMeetRequirements, LIS.Properties.Resources.DoYouWantToReject, ResourceStrings.GetString2(106295), ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, "", this.ParentForm, SwitchState.Off);

                        // Abort shows the batch form for the matched ids, removes their charges
                        // and then passes a predicate matching those ids to FilterRows. Retry
                        // creates invoices anyway. Any other answer returns with no change.
                        if (msgDialogResult == DialogResult.Abort)
                        {
                            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.PleaseWait, null, false, false, ParentFormState.Unlocked);

                            using (var formResult = new InvoiceBatchForm(missingInvoiceIds))
                            {
                                SplashHelper.CloseSplash(true);
                                DialogResult batchResult = WinFormsHelpers.ShowDialogTracked(formResult, this);
                            }

                            await this.RemoveChargeIdsAsync(missingInvoiceIds);

                            this.invoiceActions.FilterRows(x => missingInvoiceIds.Contains(x.Id));
                        }
                        else if (msgDialogResult == DialogResult.Retry)
                            await this.CreateInvoicesAsync();

                        return;
                    }
                }

                // Reached only when no row lacks information and no selected id matched the
                // responsibility list.
                await this.CreateInvoicesAsync();
            }
        }
        #endregion
    }
}
