/*
 * Drives the charge and invoice grids of the insurance invoice form. On load it fetches modifiers
 * off the UI thread, then refreshes charges, then shows the amount total. Charges are gathered
 * from every invoice whose detail is not reset and bound with a filter and a status sort. Cell
 * edits are validated and recomputed into a per-row total, and labels are read back from the grid
 * column summaries. Column visibility on both grids follows the billing, rebill and selection
 * state. ApplyModifiers reads the modifiers list that OnLoadedAsync fills.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        #region Private Methods

        private void UpdateSubmitState(bool isSentToBillingSystem, bool IsBilledSuccessfully, bool IsRebillSelected)
        {
            // The refresh button and the seventeen columns below share this flag. For example,
            // billed but not selected for rebill hides them and disables refresh, while the column
            // at 28 stays visible.
            bool enableSaveButton = (IsBilledSuccessfully && IsRebillSelected);

            invoiceGrid.SetColumnsVisibility(IsBilledSuccessfully, [ResourceStrings.GetString2(210373)]);
            invoiceGrid.SetColumnsVisibility(enableSaveButton, [ResourceStrings.GetString2(210336),
                                                                ResourceStrings.GetString2(210307),
                                                                ResourceStrings.GetString2(337860),
                                                                ResourceStrings.GetString2(215375),
                                                                ResourceStrings.GetString2(337919),
                                                                ResourceStrings.GetString2(337974),
                                                                ResourceStrings.GetString2(338025),
                                                                ResourceStrings.GetString2(338072),
                                                                ResourceStrings.GetString2(338386),
                                                                ResourceStrings.GetString2(338437),
                                                                ResourceStrings.GetString2(338474),
                                                                ResourceStrings.GetString2(338115),
                                                                ResourceStrings.GetString2(338160),
                                                                ResourceStrings.GetString2(338223),
                                                                ResourceStrings.GetString2(338278),
                                                                ResourceStrings.GetString2(338329),
                                                                ResourceStrings.GetString2(338513)]);
            // This column needs only the sent flag and rebill, not a successful billing.
            invoiceGrid.SetColumnsVisibility(isSentToBillingSystem && IsRebillSelected, [ResourceStrings.GetString2(215330)]);

            refreshButton.Enabled = enableSaveButton;
        }

        private async void OnLoadedAsync(object sender, EventArgs e)
        {
            // ToList runs inside Task.Run, so the modifier query is enumerated on a pool thread.
            // The list is assigned back on the awaiting context before charges are refreshed.
            modifiers = await Task.Run(() => LoadModifiers().ToList());

            await RefreshChargesAsync(true);

            // The totals are shown only after both loads finish; if either throws they are not.
            UpdateTotals(chargeGrid2.GetGridView());
        }

        private void LoadChargesForInvoices(IEnumerable<InvoiceInsuranceDTO> getInvoiceDTOs)
        {
            // Invoices flagged InvoiceDetailReset give no charges. The others' Charges are
            // flattened into one list, so an empty input binds an empty grid.
            List<ChargeInsuranceDTO> invoiceCharges = getInvoiceDTOs
                                                      .Where((InvoiceInsuranceDTO x) => !x.InvoiceDetailReset)
                                                      .SelectMany((InvoiceInsuranceDTO x) => x.Charges)
                                                      .ToList();

            chargeGrid2.BindRows(invoiceCharges);

            chargeGrid2.AddFilters([chargeFilter]);

            string statusField = ExpressionHelper.GetExpressionPath<ChargeInsuranceDTO, string>(x => x.Status);
            // Builds a filter expression from the Status field path and the upper-cased Ready
            // status name, joined between resource strings. SortBy receives it together with the
            // same field path.
            string statusFilter = string.Concat(ResourceStrings.GetString2(263271), statusField, ResourceStrings.GetString2(338740), BillingChargeStatus.Ready.ToString().ToUpper(), ResourceStrings.GetString2(329880));
            chargeGrid2.SortBy(statusField, statusFilter);

            expressGrid.RefreshRows();

            // Selection is cleared after the refresh, so no invoice rows stay selected from before
            // the rebind.
            expressGrid.UnSelectAllRow();
        }

        private async void ReloadAsync()
        {
            ReloadInvoices();
        }

        private async Task LoadInvoicesAsync(IEnumerable<int> selectedRowHandlers)
        {
            // The parent form stays locked while the splash is shown, so the user cannot edit
            // during the save.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            try
            {
                await SaveData(selectedRowHandlers);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether SaveData succeeds or throws, so the splash never stays open. The
                // exception still reaches the caller.
                SplashHelper.CloseSplash(true);
            }
        }

        private void ApplyModifiers(object rowObject, IList<object> selectedObject)
        {
            // The target is the first row bound to chargeGrid2, and an empty grid leaves nothing
            // changed. modifiers must already be loaded by OnLoadedAsync.
            ChargeInsuranceDTO getCharge = chargeGrid2.GetRows().FirstOrDefault();

            if (getCharge == null) { return; }

            // Slot N of the selection fills ModifierN; a missing slot yields no code. A code with
            // no match leaves that modifier null, and duplicate codes in modifiers make
            // SingleOrDefault throw.
            getCharge.Modifier1 = ToInsuranceModifier(modifiers.SingleOrDefault(x => x.Code == selectedObject.Cast<string>().ElementAtOrDefault(0)));
            // With a selection of two codes, Modifier1 and Modifier2 are set and Modifier3 and
            // Modifier4 become null.
            getCharge.Modifier2 = ToInsuranceModifier(modifiers.SingleOrDefault(x => x.Code == selectedObject.Cast<string>().ElementAtOrDefault(1)));
            getCharge.Modifier3 = ToInsuranceModifier(modifiers.SingleOrDefault(x => x.Code == selectedObject.Cast<string>().ElementAtOrDefault(2)));
            getCharge.Modifier4 = ToInsuranceModifier(modifiers.SingleOrDefault(x => x.Code == selectedObject.Cast<string>().ElementAtOrDefault(3)));
        }

        private ModifierInsuranceDTO ToInsuranceModifier(ModifierDTO modifierDTO)
        {
            // Copies only Id, Code and Name, and a null input maps to a null modifier.
            return modifierDTO == null ? null : new ModifierInsuranceDTO(){Id = modifierDTO.Id, Code = modifierDTO.Code, Name = modifierDTO.Name};
        }

        private QueryOptions ValidateChangedValue(object sender, int rowHandle, string fieldName, object value)
        {
            QueryOptions result = new QueryOptions();
            bool isValid = true;

            // value arrives boxed and must match the cast exactly: a decimal for this field, an
            // int for the next. Any other boxed type throws.
            if (fieldName == ResourceStrings.GetString2(283215))
            {
                isValid = (decimal)value >= decimal.Zero;
            }

            if (fieldName == ResourceStrings.GetString2(337818))
            {
                isValid = (int)value >= 0;
            }

            // Either check failing, for example an entry of -1, returns options with IsEnabled
            // false and a resource message in SearchText. Valid input returns default options.
            if (!isValid)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(340532);
            }

            return result;
        }
        #endregion Private Methods

        private void OnQuantityChanged(object sender, CellValueChangedEventArgs e)
        {
            var view = (GridView)sender;

            // The field check limits the handler to one column. That includes the total column it
            // writes below, so that write does not recompute again.
            if (e.Column.FieldName == ResourceStrings.GetString2(283215))
            {
                var unitPriceColumn = view.Columns[ResourceStrings.GetString2(337818)];
                var totalAmountColumn = view.Columns[ResourceStrings.GetString2(170995)];


                var unitPriceObj = view.GetRowCellValue(e.RowHandle, unitPriceColumn);
                var quantity = Convert.ToDecimal(e.Value);


                // The other cell must hold a boxed int. For example, 25 times a quantity of 2.5
                // stores 62.5 in the total cell.
                var totalAmount = (int)unitPriceObj * quantity;

                view.SetRowCellValue(e.RowHandle, totalAmountColumn, totalAmount);

                // Runs after the cell write so the label reads the summary that includes the new
                // total.
                UpdateTotals(sender);
            }
        }

        private void OnPriceChanged(object sender, CellValueChangedEventArgs e)
        {
            var view = (GridView)sender;

            if (e.Column.FieldName == ResourceStrings.GetString2(337818))
            {
                var quantityColumn = view.Columns[ResourceStrings.GetString2(283215)];
                var totalAmountColumn = view.Columns[ResourceStrings.GetString2(170995)];

                // Convert.ToDecimal turns a null cell into 0, so an empty quantity gives a total
                // of 0.
                var quantity = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, quantityColumn));
                // e.Value must be a boxed int; for example, a quantity of 4 and a value of 12 give
                // 48.
                var unitPrice = (decimal)(int)e.Value;

                var totalAmount = quantity * unitPrice;

                view.SetRowCellValue(e.RowHandle, totalAmountColumn, totalAmount);

                UpdateTotals(sender);
            }
        }

        private void HighlightUnpricedCharges(object sender, RowCellStyleEventArgs e)
        {
            var getGridView = sender as GridView;
            // Only the total column is styled. A row turns yellow only when it is unselected,
            // Ready, has a zero Amount and has no PriceRuleId, so selected rows keep the selection
            // colour.
            if (e.Column.FieldName == ResourceStrings.GetString2(170995))
            {
                var isRowSelected = getGridView.IsRowSelected(e.RowHandle);
                var getRowObject = (ChargeInsuranceDTO)getGridView.GetRow(e.RowHandle);

                if (!isRowSelected)
                {
                    if (getRowObject.ChargeStatus == BillingChargeStatus.Ready)
                    {
                        if (getRowObject.Amount == decimal.Zero)
                        {
                            if (!getRowObject.PriceRuleId.HasValue)
                            {
                                e.Appearance.BackColor = Color.Yellow;
                            }
                        }
                    }
                }
            }
        }

        private string FormatAmount(decimal totalAmount)
        {
            // Both formatters use the same numeric format resource and differ only in their
            // prefix.
            return ResourceStrings.GetString2(338751) + totalAmount.ToString(ResourceStrings.GetString2(338784));
        }

        private string FormatQuantity(decimal totalCount)
        {
            return ResourceStrings.GetString2(338803) + totalCount.ToString(ResourceStrings.GetString2(338784));
        }

        private void UpdateTotals(object sender)
        {
            // The summary value must be a boxed decimal for the cast at 228. The label shows the
            // column summary, not a sum computed here.
            var totalAmount = ((GridView)sender).Columns[ResourceStrings.GetString2(170995)].SummaryItem.SummaryValue;

            amountLabel.Text = FormatAmount((decimal)totalAmount);
        }

        private void UpdateQuantityTotal(object sender)
        {
            // The label uses a different column's summary but the same decimal cast and number
            // format as the amount total.
            var totalCount = ((GridView)sender).Columns[ResourceStrings.GetString2(338830)].SummaryItem.SummaryValue;

            quantityLabel.Text = FormatQuantity((decimal)totalCount);
        }
        
        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            bool isSingleRow = e.RowCount == 1;

            // Any invoice marked IsReBill hides every charge column toggled below, whatever the
            // selection.
            bool isAnyChargeHasValueForRebill = invoiceGrid.GetRows().Where(x => x.IsReBill).Any();

            UpdateTotals(sender);

            // These five columns need at least one selected charge. The later ones need exactly
            // one.
            chargeGrid2.SetColumnsVisibility(e.RowCount >= 1 && !isAnyChargeHasValueForRebill, [ResourceStrings.GetString2(338847),
                                                                                                ResourceStrings.GetString2(338896),
                                                                                                ResourceStrings.GetString2(340273),
                                                                                                ResourceStrings.GetString2(344676),
                                                                                                ResourceStrings.GetString2(344633)
                                                                                              ]);

            chargeGrid2.SetColumnsVisibility(isSingleRow && !isAnyChargeHasValueForRebill, [ResourceStrings.GetString2(162639)]);

            // If the first DTO is null or not a ChargeInsuranceDTO, the null-conditional yields
            // null. null != ConsultationFee is true, so this column can show while the one at 258
            // stays hidden.
            chargeGrid2.SetColumnsVisibility(isSingleRow && (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO)?.ChargeType != BillingCharge.ConsultationFee && !isAnyChargeHasValueForRebill
                                        , [ResourceStrings.GetString2(323361)]);

            chargeGrid2.SetColumnsVisibility(isSingleRow && (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO)?.ChargeType == BillingCharge.ConsultationFee && !isAnyChargeHasValueForRebill
                                        , [ResourceStrings.GetString2(338933)]);

            // The comparison with true turns a null from a missing DTO into false, so the column
            // shows only when a CptCodeId is set.
            chargeGrid2.SetColumnsVisibility(e.RowCount == 1 && (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO)?.CptCodeId.HasValue == true && !isAnyChargeHasValueForRebill
                                        , [ResourceStrings.GetString2(344739)]);
        }
    }
}
