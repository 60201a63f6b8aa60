/*
 * Loads the active adjustment and remark codes into two lookup controls and filters the insurance
 * payment grid by the codes selected in them. It also collects payment and charge ids on a worker
 * thread, asks before closing when rows have changed, and checks for payments or adjustments to
 * post. Both code loaders sort the codes by Code, bind them, and attach a ValueChanged handler
 * that calls ApplySelectedCodes. ApplySelectedCodes reads both lookups, adds a filter to
 * invoiceTransactions, saves the grid layout and then updates row selection or button states.
 */
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// Prepare payment and charge data in the background
        /// </summary>
        /// <param name="paymentInsuranceDbo"></param>
        /// <returns></returns>
        private Task LoadPaymentDataAsync(List<PaymentInsuranceDTO> paymentInsuranceDbo)
        {
            // The payment ids are built into a list on the calling thread. The charges query is
            // deferred, so it runs on the worker thread when ToList is called. A payment whose
            // Charges is null adds no charges.
            var paymentIds = paymentInsuranceDbo.Select(payment => payment.Id).ToList();
            var charges = paymentInsuranceDbo.SelectMany(payment => payment.Charges ?? Enumerable.Empty<PaymentInsuranceChargesDTO>());
            return Task.Run(() =>
            {
                // These _taskCompleted fields are set only when the returned task runs, so read
                // them after it finishes.
                _taskCompleted.payment_Ids = paymentIds;
                // Distinct removes repeats: two payments that share charge 7 put 7 in the list
                // once.
                _taskCompleted.serviceCharge_ids = charges
                                                     .Select(charge => charge.ChargeId)
                                                     .Distinct()
                                                     .ToList();

            });
        }

        /// <summary>
        /// On close remind to save changes
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // A cancel set elsewhere is kept. The dialog is shown only if a visible row has
                // IsChange, because && stops early, and the close is cancelled only when the
                // answer is No.
                if (!e.Cancel)
                {
                    e.Cancel = invoiceTransactions.GetVisibleRows().Where(x => x.IsChange).Any() &&
                        NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
                }
                // An exception here is logged and swallowed, so closing goes on with e.Cancel as
                // it stood.
                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Determine if the selected payments have charges to post
        /// </summary>
        /// <returns>return true if a payment or an adjustment is present otherwise false</returns>
        private bool HasChargesToAdjust()
        {
            var paymentOrderIds = invoiceTransactions.GetRowIds();
            // Only selected rows whose Id is among the grid's current row ids count. A null
            // Charges counts as no charges.
            var paymentInsuranceCharges = invoiceTransactions.GetSelectedRows3()
                .Where(payment => paymentOrderIds.Contains(payment.Id))
                .SelectMany(x => (x.Charges ?? Enumerable.Empty<PaymentInsuranceChargesDTO>())).ToArray();
            // Payments and adjustments are summed apart, and each total must be above zero. For
            // example, payments of 10 and -10 sum to 0, so the result is true only if the
            // adjustments total more than 0.
            var checkAdjustmentChanges2 = paymentInsuranceCharges.Sum(c => c.Payment) > 0;
            var checkAdjustmentChanges = paymentInsuranceCharges.Sum(a => a.Adjustment) > 0;
            return checkAdjustmentChanges2 || checkAdjustmentChanges;
        }

        /// <summary>
        /// Filter the payments by the given ids
        /// </summary>
        /// <param name="paymentIds"></param>
        private void RemovePaymentsById(IEnumerable<int> paymentIds)
        {
            // paymentIds is a plain IEnumerable, so Contains enumerates it again for each row
            // checked.
            invoiceTransactions.FilterRows(payment => paymentIds.Contains(payment.Id));
        }

        /// <summary>
        /// Load all active adjustment codes
        /// </summary>
        private void LoadAdjustmentCodes()
        {
            // This local variable is the data service. The field adjustmentCodeService is the
            // bound lookup control that ApplySelectedCodes reads.
            var AdjusmentCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();
            var activesAdjCodes = AdjusmentCodeService.GetActives();
            adjustmentCodeService.SetFormType(typeof(AdjustmentCodeForm)).BindList<AdjusmentCodeDTO>(new AdjustmentCodeLoadContext { AdjustmentCodes = activesAdjCodes.OrderBy(code => code.Code).AsQueryable() }.BuildSortedAdjustmentCodes);
            // The handler is attached before Delete() is called, so any ValueChanged that Delete
            // raises reaches ApplySelectedCodes.
            adjustmentCodeService.ValueChanged += OnAdjustmentCodesLoaded;
            adjustmentCodeService.Delete();
        }

        private void OnAdjustmentCodesLoaded(object sender, EventArgs e)
        {
            ApplySelectedCodes();
        }

        /// <summary>
        /// Filter the payments by the selected remark and adjustment codes
        /// </summary>
        private void ApplySelectedCodes()
        {
            // If a lookup has no current item, or its item is of another type, an empty code is
            // used.
            string remarkCode = invoiceGridView.CurrentDataObject is RemarkCodeDTO value ? value.Code : string.Empty;
            string adjustmentCode = adjustmentCodeService.CurrentDataObject is AdjusmentCodeDTO value2 ? value2.Code : string.Empty;
            // The predicate is false for a payment with any charge whose remark list holds
            // remarkCode and whose group list holds adjustmentCode. For example, a charge with
            // remarks [A] and groups [B] fails the filter for A and B, but one with groups [C]
            // does not. A null list never matches.
            invoiceTransactions.AddFilters(new Func<PaymentInsuranceDTO, bool>[1]
            {
                (PaymentInsuranceDTO payment) => !payment.Charges.Any((charge) => (charge.RemarkCodesList?.Contains(remarkCode) ?? false) && (charge.GroupCodeList?.Contains(adjustmentCode) ?? false))
            });
            expressGrid.SaveLayout(false);
            UpdateSelectionState();
        }

        /// <summary>
        /// Clear the selection or refresh the button states
        /// </summary>
        private void UpdateSelectionState()
        {
            // If rows are present, the selection is cleared. If none are, the button states are
            // refreshed with a row count of 0.
            var rowSelected = invoiceTransactions.GetRowCount();
            if (rowSelected > 0)
            {
                expressGrid.UnSelectAllRow();
            }
            else
            {
                UpdateButtonStates(expressGrid, new RowselectedEventArgs(null, rowSelected, null));
            }
        }

        /// <summary>
        /// Filter the payments by the current rows
        /// </summary>
        private void ClearPaymentFilter()
        {
            // The ids are taken before FilterRows runs, so the filter uses the rows shown at the
            // moment of the call.
            var paymentIds = invoiceTransactions.GetRowIds();
            invoiceTransactions.FilterRows(payment => paymentIds.Contains(payment.Id));
        }

        /// <summary>
        /// Load all active remark codes
        /// </summary>
        private void LoadRemarkCodes()
        {
            // Remark Codes
            RemarkCodeService remarkCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();
            var listOfremarkCodes = remarkCodeService.GetActives();
            // invoiceGridView is the remark code lookup here. ApplySelectedCodes reads its
            // CurrentDataObject as a RemarkCodeDTO.
            invoiceGridView.SetFormType(typeof(RemarkCodeForm)).BindList<RemarkCodeDTO>(new RemarkCodeLoadContext { RemarkCodes = listOfremarkCodes.OrderBy(code => code.Code).AsQueryable() }.BuildSortedRemarkCodes);
            invoiceGridView.ValueChanged += OnRemarkCodesLoaded;
            invoiceGridView.Delete();
        }

        private void OnRemarkCodesLoaded(object sender, EventArgs e)
        {
            ApplySelectedCodes();
        }

        /// <summary>
        /// Disable the action buttons and hide their columns
        /// </summary>
        private void DisableActionButtons()
        {
            // All four action buttons are turned off together.
            adjustButton.Enabled = false;
            applyPaymentButton.Enabled = false;
            applyAdjustmentButton.Enabled = false;
            applyButton.Enabled = false;

            // The column captions come from resource strings: seven columns in invoiceTransactions
            // and one in charges are hidden.
            invoiceTransactions.SetColumnsVisibility(false, new[]
                { ResourceStrings.GetString2(210307), ResourceStrings.GetString2(342591), ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210373), ResourceStrings.GetString2(342687), ResourceStrings.GetString2(215375), ResourceStrings.GetString2(342728)});
            charges.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(342558)});
        }
    }
}
