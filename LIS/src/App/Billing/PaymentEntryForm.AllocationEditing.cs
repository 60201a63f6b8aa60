using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Edit mode, posting and the column set-up of the client payment grid. The form is the
    /// client twin of PaymentPostingForm, so these follow that form's members.
    /// </summary>
    internal partial class PaymentEntryForm : ScannerForm
    {
        /// <summary>
        /// Set by EnterEditMode: the payment transaction being edited and whether every payment of
        /// it is updated (UpdateAllPayment) instead of the single one (UpdatePayment).
        /// </summary>
        private bool isAppendMode;

        /// <summary>
        /// Puts the form in update mode for the given payment transaction, as PaymentPostingForm's
        /// BeginEdit does: the allocate button goes away and the apply button becomes the update
        /// button.
        /// </summary>
        private void EnterEditMode(int paymentTransactionId, bool appendMode = false)
        {
            isAdjusting = true;
            autoAllocateButton.Visible = false;
            applyButton.Text = ResourceStrings.GetString2(109761);
            currentRowHandle = paymentTransactionId;
            isAppendMode = appendMode;
            UpdateValidationState(0);
        }

        /// <summary>
        /// Same rules as PaymentPostingForm.ApplyTransactionType: final operating room and
        /// ambulance payments cannot be written off or credited and their amount cells are
        /// locked; a simple invoice hides the credit item, the amount box and locks its cells.
        /// </summary>
        private void ApplyTransactionTypeVisibility(PaymentClientInfoDTO info)
        {
            switch (info.TransactionType)
            {
                case BillingTransactionType.OperatingRoomFinal:
                case BillingTransactionType.AmbulanceFinal:
                    paymentGrid.SetBarItemVisibility(BarItemVisibility.Never, new string[] { ResourceStrings.GetString2(336090), ResourceStrings.GetString2(336131) });
                    paymentGrid.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(169894)).OptionsColumn.AllowFocus = false;
                    paymentGrid.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335963)).OptionsColumn.AllowFocus = false;
                    break;
                case BillingTransactionType.SimpleInvoice:
                    paymentGrid.SetBarItemVisibility(BarItemVisibility.Never, new string[] { ResourceStrings.GetString2(336090) });
                    amountEdit.Visible = false;
                    paymentGrid.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335483)).OptionsColumn.AllowFocus = false;
                    paymentGrid.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335963)).OptionsColumn.AllowFocus = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Links the selected payments' transactions to cases.
        /// </summary>
        private async void OnSaveItemClickAsync(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> ids = paymentGrid.GetRowIds();
            await CaseLinkHelpers.LinkTransactionCasesAsync(this, ids);
        }

        /// <summary>
        /// Runs after the credit cell changes: an amount that would push the client's available
        /// credit below zero is rejected and the previous amount written back; otherwise the
        /// unallocated amount is refreshed and the remaining credit is copied to the client's
        /// other selected invoices (PaymentPostingForm.OnCellValueChanged for clients).
        /// </summary>
        private void OnAllocationCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            decimal available = (decimal)view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335819));
            decimal previous = (decimal)view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335850));
            int clientId = (int)view.GetRowCellValue(e.RowHandle, nameof(PaymentClientDTO.ClientId));
            decimal credit = available + previous - (decimal)e.Value;
            if (credit < 0m)
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(335894), ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this);
                view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335963), previous);
                return;
            }
            view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(334801), CalculateUnallocated(view, e.RowHandle));
            view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335850), e.Value);
            SetClientAvailableCredit(clientId, credit);
        }

        /// <summary>
        /// Rejects a negative credit or one above the unallocated amount; while a payment is being
        /// updated the amount already recorded on the row is added back to the maximum.
        /// </summary>
        private QueryOptions ValidateAllocation(object sender, int rowHandle, string fieldName, object value)
        {
            GridView view = (GridView)sender;
            QueryOptions result = new QueryOptions();
            decimal amount = (decimal)value;
            decimal previous = (decimal)view.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335850));
            if (amount < 0m)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335711);
                return result;
            }
            decimal maximum = isAdjusting
                ? CalculateUnallocated(view, rowHandle) + previous
                : CalculateUnallocated(view, rowHandle);
            if (amount > maximum)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(335999);
            }
            return result;
        }

        #region Column set-up
        // The columns keep their field names as captions. Identifier columns are hidden, read
        // columns fit their content and take no focus, and money columns are right aligned with
        // the numeric format of the other payment grids; Payment, Adjustment and Credit stay
        // editable.
        private void ConfigureIdColumn(GridColumnBuilder2<PaymentClientDTO, int> column)
        {
            column.WithVisible(false).HideFromCustomization();
        }

        private void ConfigureHiddenColumn(GridColumnBuilder2<PaymentClientDTO, int> column)
        {
            column.WithVisible(false);
        }

        private void ConfigureReferenceColumn(GridColumnBuilder2<PaymentClientDTO, string> column)
        {
            column.FitToBestWidth().WithAllowFocus(false);
        }

        private void ConfigureDateColumn(GridColumnBuilder2<PaymentClientDTO, DateTime> column)
        {
            column.FitToBestWidth().WithAllowFocus(false);
        }

        private void ConfigureDescriptionColumn(GridColumnBuilder2<PaymentClientDTO, string> column)
        {
            column.FitToBestWidth().WithAllowFocus(false);
        }

        private void ConfigurePaymentColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureAdjustmentColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureCreditColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureBalanceColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureEditableMoney(column);

        private void ConfigureDefaultDecimalColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureTotalColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureEditableMoney(column);

        private void ConfigureFeeColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureTaxColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureReadOnlyDecimalColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureDiscountColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureEditableMoney(column);

        private void ConfigureRoundingColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private void ConfigureCreditLimitColumn(GridColumnBuilder2<PaymentClientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

        private static void ConfigureReadOnlyMoney(GridColumnBuilder2<PaymentClientDTO, decimal> column)
        {
            column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
        }

        private static void ConfigureEditableMoney(GridColumnBuilder2<PaymentClientDTO, decimal> column)
        {
            column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
        }
        #endregion

        /// <summary>
        /// Posts or updates the client payments through the payment client service.
        /// </summary>
        private sealed class PaymentPoster
        {
            public PaymentEntryForm Owner;
            public List<PaymentClientDTO> Payments;

            internal void Post()
            {
                using (var paymentClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientService>())
                {
                    paymentClientService.PostPayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId);
                }
            }

            internal void Update()
            {
                using (var paymentClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientService>())
                {
                    // Append mode updates every payment of the transaction; otherwise only the one
                    // being edited.
                    if (Owner.isAppendMode)
                    {
                        paymentClientService.UpdateAllPayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId, Owner.currentRowHandle);
                    }
                    else
                    {
                        paymentClientService.UpdatePayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId, Owner.currentRowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the payment receipt e-mail: one line per payment in Builder, the whole text in
        /// Summary, sent to the confirmation address.
        /// </summary>
        private sealed class PaymentReportBuilder
        {
            public PaymentPoster Poster;
            public string ReportName;
            public StringBuilder Builder;
            public StringBuilder Summary;

            internal void AppendPayment(PaymentClientDTO payment)
            {
                Builder.Append(payment.Code + ResourceStrings.GetString2(112334) + payment.Payment.ToString(CultureInfo.GetCultureInfo(ResourceStrings.GetString2(407899))) + ResourceStrings.GetString2(407910));
            }

            internal void ExportReport()
            {
                MailHelper.SendEmail(Poster.Owner.confirmationEmail, ReportName, Summary.ToString(), null, null);
            }
        }
    }
}
