/*
 * Handles the charge commands of an insurance invoice screen and keeps its totals and charge grid
 * in step with which invoices are flagged as selected. The edit handlers read the current charge
 * row and show a splash while a dialog is built. They close the splash before showing the dialog
 * modally, and some of them reload the invoices afterwards. LoadCharges binds the charges of the
 * flagged invoices to the charge grid. UpdateTotals and UpdateSummaryLabel turn amounts into label
 * text through resource format strings. The reload helpers pass their work to InvokeOnUiThread3.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

#region DataTransferObject
using DataTransferObject = MIVITIX.Core.DataTransferObjects;
using BillingDataTransferObject = MIVITIX.Core.DataTransferObjects.Billing.Rules;
#endregion

#region DomainData
using MIVITIX.Core.Shared.Enums.MasterFiles;
using BillingChargeInsuranceDataTransferObject = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
#endregion

namespace App.Billing
{
    partial class InvoiceInsuranceForm
    {
        #region Event

        #region EditChargeClick
        private void EditChargeClick(object sender, ItemClickEventArgs e)
        {
            // Single throws unless exactly one charge row is returned, so this handler needs one
            // row; a ChargeId of 0 ends it before any splash appears.
            var charge = chargeInsurances.GetRows().Single();

            if (charge.ChargeId == 0)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Unlocked);

            // The splash covers only the construction of the edit form, since it closes before the
            // modal dialog opens; invoices reload only when the form reports Updated.
            using (BillingRuleEditForm form_ChargeAdd = new BillingRuleEditForm(charge.ChargeId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form_ChargeAdd, this);
                if (form_ChargeAdd.Updated)
                    RefreshInvoices();
            }
        }
        #endregion EditChargeClick

        #region AddPermittedDiagnosisClick
        private void AddPermittedDiagnosisClick(object sender, ItemClickEventArgs e)
        {
            // FirstOrDefault accepts an empty grid, unlike the other edit handlers; no row, or a
            // null PermittedDXRuleId, ends the handler without showing anything.
            var charge = chargeInsurances.GetRows().FirstOrDefault();
            if (charge == null || charge.PermittedDXRuleId == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(345922), false, false, ParentFormState.Unlocked);

            // Builds x => x.Id == charge.PermittedDXRuleId.Value as an expression tree rather than
            // a delegate; the charge is held as a constant, so the filter reads that object's
            // current value whenever it is evaluated.
            ParameterExpression diagnosis = Expression.Parameter(typeof(BillingDataTransferObject.BillingPermittedDiagnosisDTO), "x");

            var filter = Expression.Lambda<Func<BillingDataTransferObject.BillingPermittedDiagnosisDTO, bool>>
                (Expression.Equal(Expression.Property(diagnosis, nameof(DataTransferObject.LISDTO.Id)), Expression.Property(Expression.Property(Expression.Constant(charge), nameof(BillingChargeInsuranceDataTransferObject.ChargeInsuranceDTO.PermittedDXRuleId)), "Value")), diagnosis);

            using (AgeSelectionForm form_DiagnosisIcdCChargesAdd = new AgeSelectionForm(filter))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form_DiagnosisIcdCChargesAdd, this);
            }
        }
        #endregion

        #region EditCptCodeClick
        private void EditCptCodeClick(object sender, ItemClickEventArgs e)
        {
            var charge = chargeInsurances.GetRows().Single();

            if (charge.CptCodeId == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(346003), false, true, ParentFormState.Unlocked);

            // Unlike EditChargeClick, the invoices are reloaded after this dialog closes whatever
            // happened inside it.
            using (AgeSelectionForm form_CptCodeCharges = new AgeSelectionForm(charge.CptCodeId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form_CptCodeCharges, this);
                RefreshInvoices();
            }
        }
        #endregion

        #region FormatAmount
        /// <summary>
        /// Both formatters insert the amount into a resource format string and differ only in which
        /// string they use.
        /// </summary>
        private string FormatAmount(decimal amount)
        {
            return string.Format(ResourceStrings.GetString2(346066), amount);
        }
        #endregion

        #region FormatSummary
        private string FormatSummary(decimal amount)
        {
            return string.Format(ResourceStrings.GetString2(346125), amount);
        }
        #endregion

        #region UpdateTotals
        private void UpdateTotals(object sender)
        {
            // Selection here means each invoice's IsSelected flag, not the grid's row selection;
            // for example, two flagged invoices with charges of 10 and 5 and of 20 give a total of
            // 35.
            var selectedInvoices = invoiceInsurances.GetRows().Where(t => t.IsSelected).ToList();

            // The full Amount of every charge of the selected invoices is summed. With no selected
            // invoices, the total is 0.
            decimal total = selectedInvoices
                .SelectMany(x => x.Charges).Sum(y => y.Amount);

            primaryLabel.Text = FormatAmount(total);
        }
        #endregion

        #region UpdateSummaryLabel
        private void UpdateSummaryLabel(object sender)
        {
            var grdView = (GridView)sender;
            // The column is looked up by the Amount property name; if the view has no such column,
            // the status label keeps its previous text.
            GridColumn gridColumn = grdView.Columns[nameof(BillingChargeInsuranceDataTransferObject.ChargeInsuranceDTO.Amount)];

            if (gridColumn == null)
                return;

            // The cast unboxes the summary value, so the summary must hold a boxed decimal.
            Object gridSummary = gridColumn.SummaryItem.SummaryValue;
            statusLabel.Text = FormatSummary((decimal)gridSummary);
        }
        #endregion

        #region LoadCharges
        private void LoadCharges(IEnumerable<BillingChargeInsuranceDataTransferObject.InvoiceInsuranceDTO> invoices)
        {
            // Only charges of flagged invoices are bound; with three invoices and one flagged,
            // only that invoice's charges appear.
            var chargesOfSelectedInsurance = invoices
                .Where(t => t.IsSelected).SelectMany(x => x.Charges).ToList();

            chargeInsurances.BindRows(chargesOfSelectedInsurance);
            chargeInsurances.AddFilters(new[] { chargeFilter });
            // Editing is on whenever at least one invoice is unflagged, and off when every invoice
            // is flagged or the list is empty, because Any returns false on an empty sequence.
            chargeInsurances.IsEditing = invoices.Any(x => !x.IsSelected);

            if (this.formStatus != InvoiceFormStatus.Update)
            {
                // Outside Update status, the sort expression joins resource text around the Status
                // property path and the upper-case name of BillingChargeStatus.Recalculated.
                string status = ExpressionHelper.GetExpressionPath((BillingChargeInsuranceDataTransferObject.ChargeInsuranceDTO t) => t.Status);
                string param1 = ResourceStrings.GetString2(263271) + status + ResourceStrings.GetString2(338740) + BillingChargeStatus.Recalculated.ToString().ToUpper() + ResourceStrings.GetString2(329880);
                chargeInsurances.SortBy(status, param1);
            }

            // After binding, the invoice grid's layout is saved and its row selection cleared.
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
        }
        #endregion

        #region ReloadAll
        private void ReloadAll()
        {
            // Reloading runs through InvokeOnUiThread3 so that ResetInvoices executes on the UI
            // thread.
            InvokeOnUiThread3(ResetInvoices);
        }
        #endregion

        #region ClearChargeSelection
        private void ClearChargeSelection()
        {
            // The invoice row count decides the branch: when invoices exist, only the charge
            // grid's selection is cleared; otherwise the buttons are set with false, false, true.
            if (invoiceInsurances.GetRowCount() > 0)
            {
                this.chargeGrid.UnSelectAllRow();
                return;
            }

            this.UpdateButtonStates(false, false, true);
        }
        #endregion

        #region RefreshCharges
        private void RefreshCharges()
        {
            // ResetCharges is passed to InvokeOnUiThread3 in the same way as ReloadAll passes
            // ResetInvoices.
            InvokeOnUiThread3(ResetCharges);
        }
        #endregion

        #region ToggleRowSelection
        private void ToggleRowSelection()
        {
            // When charge rows exist, the invoice grid's selection is cleared; otherwise
            // OnRowSelected is called directly with the charge grid's view and arguments of null,
            // 0 and null.
            if (chargeInsurances.GetRowCount() > 0)
            {
                invoiceGrid.UnSelectAllRow();
                return;
            }

            OnRowSelected(chargeInsurances.GetGridView(),
                new RowselectedEventArgs(null, 0, null));
        }
        #endregion ToggleRowSelection

        #region RefreshAll
        private void RefreshAll()
        {
            // NotifyRowsSelected is passed to InvokeOnUiThread3 rather than being called directly.
            InvokeOnUiThread3(NotifyRowsSelected);
        }
        #endregion

        #endregion Event
    }
}
