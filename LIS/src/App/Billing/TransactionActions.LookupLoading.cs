namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Data.Async.Helpers;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;

    /// <summary>
    /// Represents the billing transactions screen.
    /// </summary>
    internal partial class TransactionActions : GridForm
    {
        #region Event Handler Methods
        /// <summary>
        /// Handles the event when a cell in the grid view is clicked.
        /// </summary>
        /// <param name="sender">The object that triggered the cell click event.</param>
        /// <param name="e">An <see cref="RowCellClickEventArgs"/> object that contains the event data.</param>
        private void OnRowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column.FieldName == nameof(TransactionSearchDTO.PaymentMethod))
            {
                // If the clicked column is PaymentMethod and there is a value, bill the transaction
                if (e.CellValue is PaymentMethod)
                {
                    // Grid rows come back wrapped in a thread-safe proxy, so the row must be
                    // unwrapped through OriginalRow before it can be read as a
                    // TransactionSearchDTO; the cast throws if the row is not such a proxy.
                    var transaction = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)this.reportGrid.MainGridView.GetRow(e.RowHandle)).OriginalRow as TransactionSearchDTO;
                    this.BillTransaction(transaction, true);
                }
            }

            // This check runs even after the payment method branch above, so a click is tested
            // against both sets of columns.
            if (e.Column.FieldName == nameof(TransactionSearchDTO.PatientFirstName) || e.Column.FieldName == nameof(TransactionSearchDTO.PatientLastName) || e.Column.FieldName == nameof(TransactionSearchDTO.Order))
            {
                // The "as string" cast yields null for non-string values, so only non-empty text
                // cells go on to the placeholder checks.
                if (!string.IsNullOrEmpty(e.CellValue as string))
                {
                    var transaction = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)this.reportGrid.MainGridView.GetRow(e.RowHandle)).OriginalRow as TransactionSearchDTO;
                    // A cell showing the empty-invoice placeholder text means the transaction has
                    // no invoice yet, so clicking it bills the transaction and skips the payment
                    // check below.
                    if (((string)e.CellValue).Equals(Resources.EmptyInvoiceFieldText))
                    {
                        this.BillTransaction(transaction);
                        return;
                    }

                    // A cell showing the empty-payment placeholder text releases the transaction
                    // instead; any other non-empty text in these columns does nothing.
                    if (((string)e.CellValue).Equals(Resources.EmptyPaymentFieldText))
                    {
                        this.BillTransaction(transaction, false);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the event when a refresh of the selected rows is requested.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">A <see cref="SelectedRowsEventArgs"/> object that contains the event data.</param>
        private void OnRefreshRequested(object sender, SelectedRowsEventArgs e)
        {
            // Refreshing the selected rows revalidates the selection so the actions offered match
            // the rows now chosen.
            this.ValidateSelection();
        }
        #endregion

        #region Formatting Methods
        /// <summary>
        /// Formats a payment method for display.
        /// </summary>
        /// <param name="paymentMethod">The payment method, if any.</param>
        /// <returns>The display text, or an empty string when there is no value.</returns>
        private string FormatPaymentMethod(PaymentMethod? paymentMethod)
        {
            if (!paymentMethod.HasValue)
            {
                // A missing payment method shows as blank text so empty cells stay empty in the
                // grid.
                return string.Empty;
            }

            return EnumHelper.ValueToString(paymentMethod.Value, true);
        }

        /// <summary>
        /// Formats an amount for display.
        /// </summary>
        /// <param name="amount">The amount, if any.</param>
        /// <returns>The display text, or an empty string when there is no value.</returns>
        private string FormatAmount(decimal? amount)
        {
            if (!amount.HasValue)
            {
                return string.Empty;
            }

            // A missing amount shows as blank text rather than zero, and a present amount uses the
            // current culture's default decimal format, for example 12.5 shows as "12.5" with no
            // fixed number of decimals.
            return amount.ToString();
        }
        #endregion

        #region Filter Methods
        /// <summary>
        /// Selects the default entry of the radio group.
        /// </summary>
        public void SelectDefaultView()
        {
            // Index 2 is the third radio group entry, so reordering or removing entries changes
            // which view is the default.
            this.statusRadioGroup.SelectedIndex = 2;
        }
        #endregion

        #region Lookup Handler Methods
        /// <summary>
        /// Initializes the transaction types lookup.
        /// </summary>
        private void PopulateTransactionTypes()
        {
            // Every BillingTransactionType value becomes a checked item, so a value added to the
            // enum shows up in this list without further changes.
            foreach (BillingTransactionType type in Enum.GetValues(typeof(BillingTransactionType)).Cast<BillingTransactionType>())
            {
                this.statusComboBox.Properties.Items.Add(new CheckedListBoxItem(type, EnumHelper.ValueToString(type, true)));
            }

            // The combo starts on the enum's default value, which is the member with value zero if
            // there is one.
            this.statusComboBox.SetEditValue(default(BillingTransactionType));
        }

        /// <summary>
        /// Populates the bill types lookup.
        /// </summary>
        private void LoadBillTypes()
        {
            // An empty id list is passed as the starting selection, so the lookup opens with
            // nothing preselected.
            var searchParams = new BillTypeDbRelation
            {
                ListIds = new List<int>(),
            };

            this.adjustmentLookup.SetSource<BillTypeDTO, BillTypeEditor>(
                        searchParams,
                        nameof(BillTypeDTO.Description),
                        DelegateCache.Instance.SortBillTypes)
                .Configure<BillTypeDTO>(DelegateCache.Instance.SortBillTypesByCodeThenName);
            // The layout is refreshed after binding so the loader's columns and ordering take
            // effect before the check panel and required mark are hidden.
            this.adjustmentLookup.RefreshLayout();
            this.adjustmentLookup.ShowCheckPanel = false;
            this.adjustmentLookup.ShowRequiredMark = false;
        }

        /// <summary>
        /// Populates the payers lookup.
        /// </summary>
        private void LoadPayers()
        {
            var searchParams = new PayerRelation
            {
                ListIds = new List<int>(),
            };

            this.billingTypeFilter.SetSource<PayerDTO, PayerEditorBinder>(
                        searchParams,
                        nameof(PayerDTO.FullDescription),
                        DelegateCache.Instance.SortPayers)
                .Configure<PayerDTO>(DelegateCache.Instance.BuildPayerOrdering);
            this.billingTypeFilter.RefreshLayout();
            this.billingTypeFilter.ShowCheckPanel = false;
            this.billingTypeFilter.ShowRequiredMark = false;
        }

        /// <summary>
        /// Populates the clients lookup.
        /// </summary>
        private void LoadProcedures()
        {
            var searchParams = new ClientRelation
            {
                ListIds = new List<int>(),
            };

            this.amountFilter.SetSource<ClientSummary, ClientEditForm>(
                        searchParams,
                        ResourceStrings.GetString2(17756),
                        DelegateCache.Instance.ApplyCodeSort)
                .Configure<ClientSummary>(DelegateCache.Instance.BuildCodeNameOrdering);
            this.amountFilter.RefreshLayout();
            this.amountFilter.ShowCheckPanel = false;
            this.amountFilter.ShowRequiredMark = false;
        }

        /// <summary>
        /// Populates the patient search lookup.
        /// </summary>
        private void LoadPatients()
        {
            // Patients are bound with an empty id sequence, so no patient is preselected, and the
            // external facing id is the display member.
            this.dateFilter.BindLoader<PatientDTO, PatientModel2, PatientForm>(
                        Enumerable.Empty<int>(),
                        nameof(PatientDTO.PatientExternalFacingId),
                        DelegateCache.Instance.SortPatientColumns)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.BuildPatientNameFilters);
            this.dateFilter.ToggleCustomization();
            this.dateFilter.CheckPanelVisible = false;
            this.dateFilter.WarningVisible = false;
        }
        #endregion
    }
}
