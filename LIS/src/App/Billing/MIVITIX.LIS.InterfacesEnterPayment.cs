/*
 * This part of the payment form checks that the chosen payment method has its required fields, and
 * asks the user before closing when visible invoice rows still have payments or adjustments. It
 * also loads active remark and adjustment codes into two lookup views. A change in either view
 * rebuilds a filter on the invoice list from both selected codes and then refreshes row selection.
 * The save helpers hand bulk status and patient-responsibility work to small closure objects and
 * run that work on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        #region Events
        private bool IsPaymentMethodValid()
        {
            // Errors on all four card fields are cleared first, so a field that has been
            // corrected, or a switch away from Card, leaves no old icons behind.
            ClearFieldError(paymentMethodEditor.cardNumberBox);
            ClearFieldError(paymentMethodEditor.cardHolderBox);
            ClearFieldError(paymentMethodEditor.securityCodeBox);
            ClearFieldError(paymentMethodEditor.expirationDateEdit);
            // The flag builds up instead of returning early, so every invalid card field gets
            // marked in one pass.
            var error = false;
            // Only the listed methods are handled; any other parsed value falls to the default
            // branch and throws ArgumentOutOfRangeException.
            switch (EnumHelper.StringToValue<PaymentMethod>(paymentMethodEditor.paymentMethodEdit.EditValue.ToString()))
            {
                case PaymentMethod.Card:
                    if (string.IsNullOrEmpty(paymentMethodEditor.cardNumberBox.Text.Trim()))
                    {
                        error = true;
                        SetFieldError(paymentMethodEditor.cardNumberBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    // Length is checked only when the box is not empty, so an empty box shows just
                    // the required message. A 12-character trimmed number fails, and a
                    // 16-character one passes.
                    if (!string.IsNullOrEmpty(paymentMethodEditor.cardNumberBox.Text.Trim()))
                    {
                        if(paymentMethodEditor.cardNumberBox.Text.Trim().Length < 13 || paymentMethodEditor.cardNumberBox.Text.Trim().Length > 19)
                        {
                            error = true;
                            SetFieldError(paymentMethodEditor.cardNumberBox, ReviewStage.Submitted, Resources.CreditCardLengthAlert, ErrorIconAlignment.MiddleRight);
                        }
                    }
                    if (string.IsNullOrEmpty(paymentMethodEditor.cardHolderBox.Text.Trim()))
                    {
                        error = true;
                        SetFieldError(paymentMethodEditor.cardHolderBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (string.IsNullOrEmpty(paymentMethodEditor.securityCodeBox.Text.Trim()))
                    {
                        error = true;
                        SetFieldError(paymentMethodEditor.securityCodeBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    if (string.IsNullOrEmpty(paymentMethodEditor.expirationDateEdit.Text.Trim()))
                    {
                        error = true;
                        SetFieldError(paymentMethodEditor.expirationDateEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    }
                    break;
                case PaymentMethod.Cash:
                // These methods need no extra fields, so on their own they never make validation
                // fail.
                case PaymentMethod.Check:
                case PaymentMethod.DepositTransfer:
                case PaymentMethod.Other:
                case PaymentMethod.Offsetting:
                case PaymentMethod.BankTransfer:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return !error;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // If something else has already cancelled the close, no prompt is shown.
                if (!e.Cancel)
                {
                    var hasPendingPayments = InvoiceList.GetVisibleRows().Any(DelegateCache.Instance.HasPaymentOrAdjustment);
                    // The close is cancelled only when pending rows exist and the user answers No.
                    // Without pending rows the dialog is never shown.
                    e.Cancel = hasPendingPayments && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
                }

                base.OnClosing(e);
            }

            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the close goes on with whatever value
                // e.Cancel held at that point.
                LISLogger.WriteErrorLog(ex);
            }
        }

        private void OnAdjustmentCodesChanged(object sender, EventArgs e)
        {
            ApplyRemarkAndAdjustment();
        }

        private void OnRemarkCodesChanged(object sender, EventArgs e)
        {
            ApplyRemarkAndAdjustment();
        }
        #endregion Events

        #region Private Methods
        private Task SaveIdListAsync(IList<int> billingIds)
        {
            // The caller gets the running task. The ids travel inside the closure object rather
            // than through a lambda.
            return Task.Run(new BulkStatusUpdate { billingIds = billingIds }.ApplyBulkStatus);
        }

        private Task BuildChargeSummaryAsync(List<PaymentInsuranceDTO> list)
        {
            var closure = new ChargeClosure
            {
                orderIds = list.Select(p => p.LiquidationChargesId).ToList()
            };
            // SelectMany is deferred, so the charges are enumerated only when
            // ApplyPatientResponsibility runs on the background thread.
            closure.chargesToUpdate = list.SelectMany(p => p.Charges);
            return Task.Run(closure.ApplyPatientResponsibility);
        }

        private bool HasOutstandingCharges()
        {
            var filter = new ChargeFilterClosure { paymentIdSet = InvoiceList.GetRowIds() };
            var charges = InvoiceList.GetSelectedRows3().Where(filter.IsPaymentInSet).SelectMany(p => p?.Charges).ToArray();
            var hasPayments = charges.Sum(p => p.Payment) > decimal.Zero;
            var hasAdjustments = charges.Sum(p => p.Adjustment) > decimal.Zero;
            // Returns true when either total is positive. For example, payments of 0 and
            // adjustments of 5 give true.
            return hasPayments | hasAdjustments;
        }

        private void LoadAdjustmentCodes()
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AdjusmentCodeService>();
            var loader = new AdjustmentCodeLoadClosure { adjustmentCodes = service.GetActives() };
            InvoiceView.SetFormType(typeof(AdjustmentCodeForm)).BindList<AdjusmentCodeDTO>(loader.SortAdjustmentCodes);
            // Each call adds one more handler, so a later change in the view triggers
            // ApplyRemarkAndAdjustment once for each load.
            InvoiceView.ValueChanged += OnAdjustmentCodesChanged;
            InvoiceView.Delete();
        }

        private void ApplyRemarkAndAdjustment()
        {
            var matcher = new ChargeCodeMatcher();
            var remark = ChargeView.CurrentDataObject as RemarkCodeDTO;
            // An empty code stands in when no remark is selected, and the adjustment below is
            // treated the same way. The matcher always gets two non-null strings.
            matcher.remarkCode = remark != null ? remark.Code : string.Empty;
            var adjustment = InvoiceView.CurrentDataObject as AdjusmentCodeDTO;
            matcher.adjustmentCode = adjustment != null ? adjustment.Code : string.Empty;
            InvoiceList.AddFilters(matcher.HasMatchingCharge);
            InvoiceGrid.SaveLayout(false);
            // Selection is refreshed only after the new filter is applied and the layout is saved.
            UpdateRowSelection();
        }

        private void UpdateRowSelection()
        {
            var count = InvoiceList.GetRowCount();
            // When any rows remain, all selection is cleared and no event is raised. The
            // selection-changed handler runs with a count of zero only when the list is empty.
            if (count > 0)
            {
                InvoiceGrid.UnSelectAllRow();
                return;
            }
            OnRowSelectionChanged(InvoiceGrid, new RowselectedEventArgs(null, count, null));
        }

        private void LoadRemarkCodes()
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RemarkCodeService>();
            var loader = new RemarkCodeLoadClosure { remarkCodes = service.GetActives() };
            ChargeView.SetFormType(typeof(RemarkCodeForm)).BindList<RemarkCodeDTO>(loader.SortRemarkCodes);
            ChargeView.ValueChanged += OnRemarkCodesChanged;
            // This mirrors LoadAdjustmentCodes, but for the charge view and remark codes.
            ChargeView.Delete();
        }
        #endregion Private Methods
    }
}
