/*
 * Handles editing of the charge grid on the billing charge form. When a charge row changes
 * quantity or unit price, the grid's Amount cell is recomputed and the total label is refreshed
 * from the Amount column summary. Row selection refreshes the total and shows or hides the grid's
 * action items based on how many rows are selected, the charge type, and whether any loaded
 * invoice is closed. Modifier codes chosen for a charge are resolved to modifier ids, and travel
 * fees are added to every loaded invoice behind a locked splash form.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        #region Methods

        /// <summary>
        /// Sets the four modifier slots of the first charge row from the chosen codes, in order.
        /// Codes past the fourth are ignored, and any slot with no code or no match is cleared to
        /// null.
        /// </summary>
        private void ApplyModifiers(object input, IList<object> selectedItems)
        {
            var selectedCharge = this.chargeList.GetRows().FirstOrDefault();

            // With no charge row there is nothing to update, so the chosen codes are dropped.
            if (selectedCharge == null)
                return;

            var modifierCodes = selectedItems.Cast<string>();

            // Each slot matches only modifiers that are not deleted. SingleOrDefault throws if two
            // live modifiers share the code, so codes must be unique among non-deleted entries.
            var modifier1 = this.modifiers
                .SingleOrDefault(m => m.Code == modifierCodes.ElementAtOrDefault(0)
                    && m.DeletedDate == null)
                ?.Id;

            var modifier2 = this.modifiers
                .SingleOrDefault(m => m.Code == modifierCodes.ElementAtOrDefault(1)
                    && m.DeletedDate == null)
                ?.Id;

            var modifier3 = this.modifiers
                .SingleOrDefault(m => m.Code == modifierCodes.ElementAtOrDefault(2)
                    && m.DeletedDate == null)
                ?.Id;

            var modifier4 = this.modifiers
                .SingleOrDefault(m => m.Code == modifierCodes.ElementAtOrDefault(3)
                    && m.DeletedDate == null)
                ?.Id;

            selectedCharge.Modifier1 = modifier1 == null ? null : new ItemDTO() { Id = (int)modifier1 };
            selectedCharge.Modifier2 = modifier2 == null ? null : new ItemDTO() { Id = (int)modifier2 };
            selectedCharge.Modifier3 = modifier3 == null ? null : new ItemDTO() { Id = (int)modifier3 };
            selectedCharge.Modifier4 = modifier4 == null ? null : new ItemDTO() { Id = (int)modifier4 };
        }

        private QueryOptions ValidateCharge(object sender, int columnIndex, string fieldName, object newValue)
        {
            // A default QueryOptions is returned unchanged for accepted edits and for fields not
            // checked here.
            var result = new QueryOptions();

            var updateItemValue = true;

            if (fieldName == nameof(ChargeClientPatientDTO.NumberOfUnits))
            {
                // Unboxing requires the boxed value to be exactly a decimal, or an
                // InvalidCastException is thrown. A quantity of 0 or below is rejected.
                updateItemValue = (decimal)newValue > decimal.Zero;
            }

            if (fieldName == nameof(ChargeClientPatientDTO.UnitPrice))
            {
                // Unit price arrives as a boxed int and must be at least 1, so a zero price is
                // rejected.
                updateItemValue = (int)newValue > 0;
            }

            if (!updateItemValue)
            {
                // A rejected edit is reported by disabling the result and setting the failure
                // text. Nothing else is changed here.
                result.IsEnabled = false;
                result.SearchText = "Update Failed";
            }

            return result;
        }

        private void RecalculateAmountFromQuantity(object sender, CellValueChangedEventArgs e)
        {
            var view = (GridView)sender;

            // Only quantity edits are handled here. Other columns pass through untouched.
            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.NumberOfUnits))
            {
                var unitColumn = view.Columns[nameof(ChargeClientPatientDTO.UnitPrice)];
                var extendedColumn = view.Columns[nameof(ChargeClientPatientDTO.Amount)];

                var unitValue = view.GetRowCellValue(e.RowHandle, unitColumn);
                var quantityValue = Convert.ToDecimal(e.Value);

                // Amount is the stored unit price times the new quantity. For example, a price of
                // 25 and a quantity of 2.5 give 62.5. The price cell must hold a boxed int for
                // this cast to succeed.
                var extendedValue = (int)unitValue * quantityValue;

                view.SetRowCellValue(e.RowHandle, extendedColumn, extendedValue);

                this.UpdateTotalLabel(sender);
            }
        }

        /// <summary>
        /// Companion to the quantity handler. When UnitPrice changes, Amount is recomputed from the
        /// row's NumberOfUnits and the new price.
        /// </summary>
        private void RecalculateQuantityFromAmount(object sender, CellValueChangedEventArgs e)
        {
            var view = (GridView)sender;

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.UnitPrice))
            {
                var quantityColumn = view.Columns[nameof(ChargeClientPatientDTO.NumberOfUnits)];
                var extendedColumn = view.Columns[nameof(ChargeClientPatientDTO.Amount)];

                var unitValue = view.GetRowCellValue(e.RowHandle, quantityColumn);
                var quantityValue = (int)e.Value;

                // For example, a quantity of 3 and a new price of 40 set Amount to 120.
                var totalCharge = Convert.ToDecimal(unitValue) * quantityValue;

                view.SetRowCellValue(e.RowHandle, extendedColumn, totalCharge);

                this.UpdateTotalLabel(sender);
            }
        }

        private void UpdateTotalLabel(object sender)
        {
            // The total comes from the Amount column's summary item. Its SummaryValue must be a
            // boxed decimal, or the cast fails.
            var result = ((GridView)sender).Columns[nameof(ChargeClientPatientDTO.Amount)].SummaryItem.SummaryValue;

            this.captionLabel.Text = this.FormatTotalText((decimal)result);
        }

        private void UpdateSubtotalLabel(object sender)
        {
            // Same approach as the total, but reads the Paid column summary into the info label.
            var result = ((GridView)sender).Columns[nameof(ChargeClientPatientDTO.Paid)].SummaryItem.SummaryValue;

            this.infoLabel.Text = this.FormatSubtotalText((decimal)result);
        }

        private string FormatTotalText(decimal value)
        {
            // The "c" format uses the current culture's currency symbol and decimal places.
            return $"TOTAL CHARGE: {value.ToString("c")}";
        }

        private string FormatSubtotalText(decimal value)
        {
            return $"TOTAL PAYMENT: {value.ToString("c")}";
        }

        private void OnRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            // Single-row actions need exactly one selected row. Adding charges or transactions
            // needs at least one.
            var mustHaveSelection = e.RowCount == 1;

            // If any loaded invoice is Closed, every action toggled below is hidden, whatever the
            // selection.
            var isClosed = !(this.invoiceSource.GetRows().Any(m => m.InvoiceStatusId == (int)MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Closed)) ? false : true;

            this.UpdateTotalLabel(sender);

            this.chargeList.SetColumnsVisibility(
                e.RowCount >= 1 && !isClosed,
                new[]
                {
                    "btnAddCharge",
                    "btnAddTransaction",
                    "btnAddNewCharge"
                });

            this.chargeList.SetColumnsVisibility(
                mustHaveSelection && !isClosed,
                new[] { "ModifyClient_LISBarItem" });

            // If the single selected row is not a ChargeClientPatientDTO, editableItem is null.
            // Its lifted ChargeType comparison with Service is then false, so Remove is shown and
            // the pending item is hidden.
            var editableItem = mustHaveSelection ? e.ListDto.FirstOrDefault() as ChargeClientPatientDTO : null;

            // Remove and the pending item exclude each other: Remove applies to non-Service
            // charges, and the pending item only to Service charges.
            this.chargeList.SetColumnsVisibility(
                mustHaveSelection && editableItem?.ChargeType != BillingCharge.Service && !isClosed,
                new[] { "Remove_LISBarItem" });

            this.chargeList.SetColumnsVisibility(
                mustHaveSelection && editableItem?.ChargeType == BillingCharge.Service && !isClosed,
                new[] { "btnpendingGrid" });
        }

        private void StyleUnpricedRow(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;

            // Only the Amount cell is restyled, so a flagged row shows one yellow cell.
            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.Amount))
            {
                var isSelected = view.IsRowSelected(e.RowHandle);

                var dto = (ChargeClientPatientDTO)view.GetRow(e.RowHandle);

                // Highlights unbilled charges with a zero amount and no price rule. Selected rows
                // are skipped so the selection colour still shows.
                if (!isSelected && dto.ChargeStatus == BillingChargeStatus.Unbilled)
                    if (dto.Amount == 0)
                        if (dto.PriceRuleId == null)
                            e.Appearance.BackColor = Color.Yellow;
            }
        }

        private void RefreshGridDeferred()
        {
            // Runs NotifyRowsSelected through InvokeOnUiThread3 rather than directly from the
            // caller.
            this.InvokeOnUiThread3(this.NotifyRowsSelected);
        }

        private void ApplyTravelFees(StatusEventArgs e)
        {
            // The splash is shown locked before any work starts and is closed only after the fee
            // links have been added.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            // The event arguments carry the billing units in Code and the travel fee id in Count.
            var billingUnits = e.Code;
            var travelFeeId = e.Count;

            // A single fee order is built and applied to every invoice, not one order per invoice.
            var travelFeeOrders = new List<M2MBillingTravelFeeOrderDTO>()
            {
                new M2MBillingTravelFeeOrderDTO() { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };

            // Invoice rows are read here, before the task starts. The pool thread only projects
            // their ids.
            var invoices = this.invoiceSource.GetRows();

            var invoiceClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();

            try
            {
                // The fee links are added on a pool thread but awaited synchronously; the locked
                // splash keeps the form from taking input meanwhile.
                Task
                    .Run(() =>
                    {
                        using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
                        {
                            travelFeeService.AddTravelFeeFastToOrder(invoices.Select(invoice => invoice.Id), travelFeeOrders);
                        }
                    })
                    .Wait();
            }
            finally
            {
                (invoiceClientService as IDisposable)?.Dispose();
            }

            SplashHelper.CloseSplash(true);
        }

        #endregion Methods
    }
}
