/*
 * Supports a transaction grid form by turning the grid's selected rows into transaction records
 * and using that selection to enable or disable named grid items. It opens a billing dialog for
 * one transaction, clears the filter controls and releases the form's services on disposal.
 * GetSelectedTransactions feeds ValidateSelection. BillTransaction shows a splash before building
 * a dialog and closes it in every branch before any dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        #region Methods

        #region Public Methods

        /// <summary>
        /// Returns a materialized list built from the selected row handles. A row object that is
        /// not a TransactionSearchDTO, including null, fails the type check and is dropped, so the
        /// count can be lower than the number of selected handles.
        /// </summary>
        public IEnumerable<TransactionSearchDTO> GetSelectedTransactions()
        {
            var gridView = reportGrid.MainGridView;

            return gridView.GetSelectedRows()
                .Select(rowHandle => gridView.GetRow(rowHandle))
                .Where(row => row is TransactionSearchDTO)
                .Select(row => (TransactionSearchDTO)row)
                .ToList();
        }

        #endregion

        #region Private Methods

        private void BillTransaction(TransactionSearchDTO model, bool isNew = false)
        {
            // The splash is shown before the dialog is constructed, so it covers construction
            // time; each switch branch is responsible for closing it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333646), false, false, ParentFormState.Unlocked);

            // Only HealthPlan and Patient open a dialog; for any other BillTo value the splash
            // shown above is closed without opening one.
            switch (model.BillTo)
            {
                case BillingType.HealthPlan:

                    var form1 = new PaymentEntryForm(model.Id, isNew);

                    try
                    {
                        // Closing happens before the modal call because ShowDialogTracked does not
                        // return until the dialog is closed.
                        SplashHelper.CloseSplash(true);

                        WinFormsHelpers.ShowDialogTracked(form1, this);
                    }
                    finally
                    {
                        // The finally block disposes the dialog even if showing it throws.
                        form1?.Dispose();
                    }

                    break;

                case BillingType.Patient:

                    using (var form2 = new PaymentPostingForm(model.Id, isNew))
                    {
                        SplashHelper.CloseSplash(true);

                        var dialogResult = WinFormsHelpers.ShowDialogTracked(form2, this);
                    }

                    break;

                default:

                    SplashHelper.CloseSplash(true);

                    break;
            }
        }

        private void ResetSession()
        {
            reportGrid.RefreshCache();
        }

        private void ValidateSelection()
        {
            var selection = GetSelectedTransactions().ToList();

            bool hasSelection = selection.Count > 0;
            bool isSingle = selection.Count == 1;

            // All returns true on an empty list, so hasSelection is checked first to keep an empty
            // selection from counting as uniform.
            bool sameBillTo = hasSelection && selection.All(t => t.BillTo == selection[0].BillTo);
            bool sameType = hasSelection && selection.All(t => t.Type == selection[0].Type);

            // Example: one selected row whose Order holds real text enables the item; an empty
            // Order, either placeholder text, or two selected rows disable it.
            bool hasOrder = isSingle
                && !string.IsNullOrEmpty(selection.First().Order)
                && !selection.First().Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText)
                && !selection.First().Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText);

            // The first item needs a non-empty selection in which every row shares BillTo and
            // Type. For example, a Patient row and a HealthPlan row together disable it.
            Grid.ApplyItemAvailability(hasSelection & sameType & sameBillTo, new[] { ResourceStrings.GetString2(162639) });
            Grid.ApplyItemAvailability(hasSelection, new[]
            {
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(274143),
                ResourceStrings.GetString2(274272),
                ResourceStrings.GetString2(274407),
                ResourceStrings.GetString2(162602)
            });
            Grid.ApplyItemAvailability(hasOrder, new[] { ResourceStrings.GetString2(216978) });
        }

        private void ClearFilters(object sender, EventArgs e)
        {
            searchEdit.Text = String.Empty;

            statusComboBox.SetEditValue(null);

            adjustmentLookup.ReloadSelection();
            billingTypeFilter.ReloadSelection();
            amountFilter.ReloadSelection();

            dateFilter.CommitSelection();

            adjustmentCodeBox.CancelEdit();
            remarkCodeBox.CancelEdit();

            transactionGrid.ResetDates();
        }

        /// <summary>
        /// The three services are disposed only when disposing is true and components is non-null,
        /// while base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();

                adjustmentCodeService.Dispose();
                remarkCodeService.Dispose();
                transactionService.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
