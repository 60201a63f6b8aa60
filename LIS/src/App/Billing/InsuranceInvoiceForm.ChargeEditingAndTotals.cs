/*
 * Handles toolbar actions and totals for the charge grid. Each action takes the single selected
 * charge row, shows a locked splash, opens a charge, billing-rule or CPT-code editor for it, and
 * then refreshes the form. Two grid-view handlers read a column's summary value and write it into
 * a label. LoadCharges flattens the charges of every insurance into the grid. The queue methods
 * pass a selection reset to InvokeOnUiThread3.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

using LIS.Express.Forms.Billing.Enums;

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        private void OpenSelectedCharge(object sender, ItemClickEventArgs e)
        {
            // Single requires exactly one row; with no rows or several rows it throws instead of
            // guessing which charge to open.
            var invoiceInsurance = chargeInsuranceRules.GetRows().Single();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Locked);

            OrderSelectionHelper.EditBillingCharge(this, invoiceInsurance.ChargeType, invoiceInsurance.ChargeId, default(BillingType));

            RefreshAsync();
        }

        private void EditSelectedCharge(object sender, ItemClickEventArgs e)
        {
            var invoiceInsurance = chargeInsuranceRules.GetRows().Single();

            // A ChargeId of 0 has no billing rule to edit, so the method returns before any splash
            // is shown.
            if (invoiceInsurance.ChargeId == 0)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);

            using var billingRuleEditForm = new BillingRuleEditForm(invoiceInsurance.ChargeId);

            // The splash closes once the editor is built and before the modal dialog opens, so it
            // does not stay over the dialog.
            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowDialogTracked(billingRuleEditForm, this);

            // The form refreshes only when the editor reports a change. The CPT path below always
            // refreshes.
            if (billingRuleEditForm.Updated)
                RefreshAsync();
        }

        private void EditCptCode(object sender, ItemClickEventArgs e)
        {
            var invoiceInsurance = chargeInsuranceRules.GetRows().Single();

            // Without a CPT code id there is no permitted-diagnosis list to open.
            if (invoiceInsurance.CptCodeId == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(346003), false, true, ParentFormState.Locked);

            using var permittedDiagnosisForm = new PermittedDiagnosisForm(invoiceInsurance.CptCodeId);

            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowDialogTracked(permittedDiagnosisForm, this);

            RefreshAsync();
        }

        private string FormatPrimaryTotal(decimal total)
        {
            return string.Format(ResourceStrings.GetString2(346066), total);
        }

        private string FormatSecondaryTotal(decimal total)
        {
            return string.Format(ResourceStrings.GetString2(346125), total);
        }

        private void UpdatePrimaryTotal(object sender)
        {
            // SummaryValue is an object, and the unboxing cast below expects a boxed decimal. A
            // null value or a value of another type throws.
            var total = ((GridView)sender).Columns[ResourceStrings.GetString2(170995)].SummaryItem.SummaryValue;

            filterLabel.Text = FormatPrimaryTotal((decimal)total);
        }

        private void UpdateSecondaryTotal(object sender)
        {
            var total = ((GridView)sender).Columns[ResourceStrings.GetString2(338830)].SummaryItem.SummaryValue;

            statusLabel.Text = FormatSecondaryTotal((decimal)total);
        }

        private void LoadCharges(IEnumerable<InvoiceInsuranceDTO> insuranceInformation)
        {
            // Insurances whose Charges is null or empty are skipped before flattening. For
            // example, insurances with 2, 0 and 3 charges bind 5 rows.
            var chargesInsurance = insuranceInformation.Where(insurance => insurance.Charges != null && insurance.Charges.Any())
                                                       .SelectMany(insurance => insurance.Charges)
                                                       .ToList();

            chargeInsuranceRules.BindRows(chargesInsurance);
            chargeInsuranceRules.AddFilters(new[] { chargeFilter });

            // The custom sort is applied only when the form is not in Update status. The sort
            // expression is built from the Status property path and the upper-cased Eliminated
            // status name.
            if (formStatus != InvoiceFormStatus.Update)
            {
                var chargeTypePropertyName = ExpressionHelper.GetExpressionPath<ChargeInsuranceDTO, string>(dto => dto.Status);
                var expression = ResourceStrings.GetString2(263271) + chargeTypePropertyName + ResourceStrings.GetString2(338740) + BillingChargeStatus.Eliminated.ToString().ToUpper() + ResourceStrings.GetString2(329880);

                chargeInsuranceRules.SortBy(chargeTypePropertyName, expression);
            }

            // After rebinding, groups are collapsed and no row stays selected from the previous
            // data.
            chargeInsuranceRules.GetGridView().CollapseAllGroups();
            chargeGrid.UnSelectAllRow();
        }

        private void QueueChargeLoad()
        {
            InvokeOnUiThread3(ResetInvoiceSelection);
        }

        /// <summary>
        /// A refresh resets only the charge selection, while a load resets the invoice selection.
        /// </summary>
        private void QueueChargeRefresh()
        {
            InvokeOnUiThread3(ResetChargeSelection);
        }
    }
}
