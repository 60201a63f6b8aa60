/*
 * Reacts to selection changes in the insurance payments grid. The selection count decides which
 * two column groups are shown and whether the action buttons are enabled, and the charges either
 * reload or are cleared. Helper queries read the payment rows through predicates and projections
 * held in DelegateCache. ComputeChargeTotalsAsync builds a rebill job from a payment list and runs
 * it off the UI thread. OnClosing asks for confirmation before the form closes with amounts
 * entered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        #region ction
        private void HandleRowSelected(object sender, RowselectedEventArgs e)
        {
            int iQtyRowSelected = e.RowCount;
            // The first column group is shown whenever any row is selected; the second only for
            // exactly one. For example, 3 selected rows show the first group and hide the second,
            // and 0 rows hide both.
            bool bValSingleRow = iQtyRowSelected == 1;
            bool bThereAreRowSelected = iQtyRowSelected > 0;
            insurancePayments.SetColumnsVisibility(bThereAreRowSelected, new[]
            {
                ResourceStrings.GetString2(210307), ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(215375), ResourceStrings.GetString2(342591), ResourceStrings.GetString2(257985),
                ResourceStrings.GetString2(342624)
            });
            insurancePayments.SetColumnsVisibility(bValSingleRow, new[]
            {
                ResourceStrings.GetString2(342687), ResourceStrings.GetString2(342728), ResourceStrings.GetString2(216978),
                ResourceStrings.GetString2(270955), ResourceStrings.GetString2(273870), ResourceStrings.GetString2(274094)
            });
            firstActionButton.Enabled = bThereAreRowSelected;
            applyButton.Enabled = bThereAreRowSelected;
            clearAllButton.Enabled = bThereAreRowSelected;
            acceptButton.Enabled = bThereAreRowSelected;
            // Charges are reloaded only while something is selected; otherwise the charges grid is
            // emptied so it does not keep charges from the previous selection.
            if (bThereAreRowSelected)
            {
                LoadChargesFromPayments();
                return;
            }
            chargesGrid2.Clear();
        }

        private IEnumerable<string> GetDistinctPaymentCodes()
        {
            return insurancePayments.GetRows()
                .Where(DelegateCache.Instance.IsOverBilled)
                .Select(DelegateCache.Instance.GetInvoiceCode)
                .Distinct();
        }

        private IEnumerable<PaymentInsuranceDTO> GetFilteredPayments()
        {
            return insurancePayments.GetRows()
                .Where(DelegateCache.Instance.IsOverBilledFlag)
                .Select(DelegateCache.Instance.GetInsuranceRecord);
        }

        private bool AllPaymentsMatch()
        {
            // If no row passes the predicate and nothing is selected, both counts are 0 and this
            // returns true.
            return insurancePayments.GetRows().Count(DelegateCache.Instance.IsOverBilledCheck) == insurancePayments.GetSelectedCount();
        }

        /// <summary>
        /// Rows accepted by the filtered-payment predicate become the excluded set, the invoice ids
        /// of the remaining rows are collected, and the result is the selected rows that
        /// filter.HasInvoiceId accepts against those ids.
        /// </summary>
        private List<PaymentInsuranceDTO> LoadPendingPayments()
        {
            InvoiceFilter filter = new InvoiceFilter();
            List<PaymentInsuranceDTO> lstPayments = insurancePayments.GetRows().ToList();
            // Set lookups rely on PaymentInsuranceDTO equality, so excluded rows are matched by
            // that equality.
            filter.excludedPayments = new HashSet<PaymentInsuranceDTO>(GetFilteredPayments());
            lstPayments = lstPayments.Where(filter.IsNotExcluded).ToList();
            filter.invoiceIds = lstPayments.Select(DelegateCache.Instance.GetInvoiceId).ToList();
            return insurancePayments.GetSelectedRows3().Where(filter.HasInvoiceId).ToList();
        }

        private void ResetForm()
        {
            DisableEditing();
            insuranceGrid.UnSelectAllRow();
            chargesGrid2.Clear();
            firstActionButton.Enabled = true;
            insuranceGridPanel.CancelEdit();
            AdjustmentCodeBinder.CancelEdit();
        }

        private Task ComputeChargeTotalsAsync(List<PaymentInsuranceDTO> lstPaymentToProcess)
        {
            InvoiceRebillJob job = new InvoiceRebillJob();
            job.orderIds = lstPaymentToProcess.Select(DelegateCache.Instance.GetOrderRef).ToList();
            // Invoice ids are de-duplicated but order ids are not, so a repeated order stays
            // repeated in orderIds.
            job.invoiceIds = lstPaymentToProcess.Select(DelegateCache.Instance.GetInvoiceSequence).Distinct().ToList();
            job.secondaryInvoiceIds = lstPaymentToProcess
                .SelectMany(DelegateCache.Instance.GetCharges2)
                .Select(DelegateCache.Instance.GetEditablePatientResponsability)
                .Select(DelegateCache.Instance.GetResponsibilityRecordId)
                .ToList();
            // The returned task lets callers await the rebill, and any exception from
            // RebillInvoices surfaces through it.
            return Task.Run(() => job.RebillInvoices());
        }
        #endregion

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // If an earlier handler already cancelled the close, no prompt is shown.
                if (!e.Cancel)
                {
                    bool b = insurancePayments.GetVisibleRows().Any(DelegateCache.Instance.HasPaymentOrAdjustmentAmount);
                    // The close is cancelled only when some visible row carries an amount and the
                    // user answers No.
                    e.Cancel = b && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this, Array.Empty<object>()) == DialogResult.No;
                }

                // The base call comes after e.Cancel is set so later Closing handlers see the
                // decision.
                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and e.Cancel keeps whatever value it had
                // when the exception was thrown.
                LISLogger.WriteErrorLog(ex);
            }
        }

        private bool HasChargeAmounts()
        {
            // Only positive totals count: payments summing to 0 with adjustments summing to 5
            // still return true, but negative totals do not.
            bool bValidationCpt = AllCharges.Sum(DelegateCache.Instance.GetChargePayment) > 0;
            bool bValCommission = AllCharges.Sum(DelegateCache.Instance.GetChargeAdjustment) > 0;
            return bValidationCpt || bValCommission;
        }
    }
}
