/*
 * Handles the payment entry form's buttons: opening documents for the grid's rows, previewing an
 * invoice, dropping rows from the selection, and posting or updating payments. Every handler reads
 * its rows from paymentGrid, so the grid's current contents are the state they share. Longer work
 * runs under a splash screen that locks the form and is closed once the work completes. In the
 * apply handler, isAdjusting decides between posting all rows and updating only the visible ones.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PaymentEntryForm : ScannerForm
    {
        #region Transaction documents
        private async void DocumentsButton_Click(object sender, EventArgs e)
        {
            // Every row id in the grid is passed on; an empty grid still calls the helper, with an
            // empty list.
            List<int> ids = paymentGrid.GetRowIds().ToList();
            await ExpressDocumentHelper.SelectTransactionDocuments(this, ids);
        }
        #endregion

        #region Invoice preview
        private async void InvoiceButton_Click(object sender, EventArgs e)
        {
            // Returning on an empty grid also keeps First() below from throwing.
            if (!paymentGrid.GetRowIds().Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Only the first row's id is previewed, and the form is disposed when its dialog
            // closes.
            using (var invoiceForm = await InvoiceForm2.CreateAsync(paymentGrid.GetRowIds().First()))
            {
                // The splash is closed once the form is built and before the modal dialog blocks.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
            }
        }
        #endregion

        #region Removing invoices from the selection
        private async void RemoveUnpaidButton_Click(object sender, EventArgs e)
        {
            var loadedFilter = new LoadedIdFilter();

            IEnumerable<PaymentClientDTO> selected = paymentGrid.GetRows();
            // These are lazy LINQ queries, so HasPaymentOrCredit runs when Any or Select
            // enumerates them, not here.
            IEnumerable<PaymentClientDTO> unpaid = selected.Where(payment => DelegateCache.Instance.HasPaymentOrCredit(payment));
            // Except also removes duplicate rows from the result.
            IEnumerable<PaymentClientDTO> remaining = selected.Except(unpaid);

            // The dialog appears only if at least one row matched; if none matched or the user
            // answers No, the else branch runs.
            if (unpaid.Any() &&
                MessageDialogs.ShowMessage(Resources.BillingRemovingInvoice, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) == DialogResult.Yes)
            {
                var paidSelection = new PaidInvoiceSelection();
                // These ids come from GetOwnerId of every grid row, not only the matched ones.
                paidSelection.Ids = paymentGrid.GetRows().Select(payment => DelegateCache.Instance.GetOwnerId(payment)).ToList();

                paymentGrid.FilterRows(paidSelection.MatchesId);

                await ProcessIds(paidSelection.Ids);

                paymentGrid.RefreshView();
                // This branch always resets the validation state, while the else branch resets it
                // only when the grid ends up empty.
                UpdateValidationState(0);
            }
            else
            {
                // Ids come from GetTargetId of the remaining rows; with three rows and one match,
                // two ids are kept, filtered and processed.
                loadedFilter.Ids = remaining.Select(payment => DelegateCache.Instance.GetTargetId(payment)).ToList();

                paymentGrid.FilterRows(loadedFilter.MatchesId);

                await ProcessIds(loadedFilter.Ids);

                paymentGrid.RefreshView();

                if (!paymentGrid.GetRowIds().Any())
                {
                    UpdateValidationState(0);
                }
            }
        }
        #endregion

        #region Applying payments
        private async void ApplyButton_Click(object sender, EventArgs e)
        {
            var poster = new PaymentPoster();
            poster.Owner = this;
            // Posting uses all rows, while adjusting uses only the rows that are visible.
            poster.Payments = !isAdjusting
                ? paymentGrid.GetRows().ToList()
                : paymentGrid.GetVisibleRows().ToList();

            // This handler disables the button and never re-enables it.
            applyButton.Enabled = false;

            if (!isAdjusting)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                // When validation fails nothing is posted, and only the splash is closed.
                if (ValidatePayment())
                {
                    await Task.Run(() => poster.Post());

                    // The report is built only when a confirmation email is set and the method is
                    // UC; the cast expects EditValue to hold a PaymentMethod.
                    if (!string.IsNullOrEmpty(confirmationEmail) && (PaymentMethod)paymentMethodEdit.EditValue == PaymentMethod.UC)
                    {
                        var report = new PaymentReportBuilder();
                        report.Poster = poster;
                        report.ReportName = ResourceStrings.GetString2(408042) + SettingsStore.GetReportSetting().LaboratoryNameHeader;

                        // First() needs at least one payment, and the summary's client name comes
                        // from this first row alone.
                        PaymentClientDTO firstPayment = report.Poster.Payments.First();

                        report.Builder = new StringBuilder();
                        // Each payment's line goes into Builder, which is added to the end of
                        // Summary further down.
                        report.Poster.Payments.ForEach(report.AppendPayment);

                        report.Summary = new StringBuilder();
                        report.Summary.Append(ResourceStrings.GetString2(408079) + firstPayment.ClientName + ResourceStrings.GetString2(408088));

                        // The total is the sum of GetPaymentValue over the posted payments,
                        // formatted with a culture named in resources.
                        decimal total = report.Poster.Payments.Sum(payment => DelegateCache.Instance.GetPaymentValue(payment));
                        report.Summary.Append(ResourceStrings.GetString2(408109)
                            + total.ToString(CultureInfo.GetCultureInfo(ResourceStrings.GetString2(407899)))
                            + ResourceStrings.GetString2(408142)
                            + string.Format(ResourceStrings.GetString2(408221), cardTypeBox.EditValue, MaskCardNumber(cardHolderEdit.Text)));
                        report.Summary.Append(ResourceStrings.GetString2(408274));
                        report.Summary.AppendLine(SettingsStore.GetReportSetting().LaboratoryNameHeader + ResourceStrings.GetString2(408353));
                        report.Summary.Append(ResourceStrings.GetString2(408390));
                        report.Summary.Append(report.Builder);

                        await Task.Run(() => report.ExportReport());
                    }

                    // The inputs are reset before Initialize reloads the data, and
                    // PostPayment is set only after a validated post.
                    ResetForm();
                    await Initialize();
                    UpdateValidationState(0);
                    PostPayment = true;
                }

                SplashHelper.CloseSplash(true);
            }
            else
            {
                // Adjusting skips validation and calls Update instead of Post.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await Task.Run(() => poster.Update());

                gridEditor.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }
        #endregion
    }
}
