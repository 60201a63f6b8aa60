/*
 * Keeps the invoice form's totals and charge-grid state in step with the invoice grid's rows and
 * the current charge selection. UpdateTotal sums the non-deleted charge amounts across all
 * invoice-grid rows into totalLabel, and UpdateSummary copies a grid view's Amount column summary
 * into infoLabel. OnRowSelected refreshes the total and then calls chargeGrid.SetColumnsVisibility
 * several times in sequence. Each call's condition combines the form status, the selection size,
 * charge properties and whether a selected department already appears in the invoice grid.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Express.Forms.Billing.Enums;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class InvoiceForm3 : ScannerForm
    {
        private void UpdateTotal(object sender)
        {
            // Rows whose Charges is null are skipped, and status is compared as a string with the
            // Deleted enum name. For example, charges 100, 50 (Deleted) and 25 total 125.
            var totalAmount = this.invoiceGrid.GetRows()
                .Where(x => x.Charges != null)
                .SelectMany(x => x.Charges)
                .Where(x => x.RowStatus != MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Deleted.ToString())
                .Sum(x => x.Amount);
            this.totalLabel.Text = this.FormatAmountText(totalAmount);
        }

        private void UpdateSummary(object sender)
        {
            // The sender must be a GridView with an Amount column that has a summary item, whose
            // value is unboxed to decimal.
            var totalAmountColumnView = (GridView)sender;
            var column = totalAmountColumnView.Columns[nameof
                                            (ChargeClientPatientDTO
                                                .Amount)];
            var totalAmount = column.SummaryItem.SummaryValue;
            this.infoLabel
                .Text = this.FormatTotalText((decimal)totalAmount);
        }

        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            var isSingleRowSelected = e.RowCount == 1;
            // If ListDto is not an enumerable of these DTOs, an empty list is used, and the All
            // checks below are then true.
            var chargeDto = (e.ListDto as IEnumerable<ChargeClientPatientDTO>)?.ToList() ??
                            Enumerable.Empty<ChargeClientPatientDTO>().ToList();
            var department = chargeDto.Select(x => x.DepartmentId).Distinct().ToList();
            // True when any invoice row shares a department with any selected charge. For example,
            // selected departments {3} against invoice rows {3, 5} gives true.
            var isAlreadyInvoiced = this.invoiceGrid.GetRows()
                .Any(x => department.Contains(x.DepartmentId));
            // The total is recomputed on every selection change.
            this.UpdateTotal(sender);
            var isAllAdvance = chargeDto.All(x => x.IsAdvance);
            var isAllWithDepartment = chargeDto.All(x => x.DepartmentId != 0);
            this.chargeGrid.SetColumnsVisibility(
                (this.formStatus == InvoiceFormStatus.Add &&
                 e.RowCount >= 1 &&
                 !isAlreadyInvoiced) &
                 isAllWithDepartment,
                new[] { nameof(this.actionButton.Enabled) });

            this.chargeGrid.SetColumnsVisibility(
                (this.formStatus == InvoiceFormStatus.Add &&
                 e.RowCount >= 1 &&
                 !isAlreadyInvoiced) &
                 isAllAdvance,
                new[] { nameof(this.actionButton.Enabled) });

            this.chargeGrid.SetColumnsVisibility(
                (this.formStatus == InvoiceFormStatus.Add &&
                 e.RowCount >= 1 &&
                 !isAlreadyInvoiced),
                new[] { nameof(this.actionButton.Enabled) });

            this.chargeGrid.SetColumnsVisibility(
                (this.formStatus == InvoiceFormStatus.Add &
                isSingleRowSelected &&
                !isAlreadyInvoiced),
                new[] { nameof(this.actionButton.Enabled) });

            // If the first item is not a ChargeClientPatientDTO, the null-conditional gives null,
            // which is not RegFee, so that part is true.
            this.chargeGrid.SetColumnsVisibility(
               (this.formStatus == InvoiceFormStatus.Add &
                isSingleRowSelected &&
                ((e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType != BillingCharge.RegFee &&
                !isAlreadyInvoiced)),
               new[] { nameof(this.actionButton.Enabled) });

            // This condition has no form-status check and passes the chargeEditEntity name rather
            // than the action button's.
            this.chargeGrid.SetColumnsVisibility(
                (isSingleRowSelected &&
                 ((e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType == BillingCharge.RegFee &&
                 !isAlreadyInvoiced)),
                new[] { nameof(this.chargeEditEntity.Enabled) });
        }
    }
}
