/*
 * Sets up the two billing grids on this form and the yellow highlighting that marks required claim
 * data as missing. Each setup method binds a grid to its row type and a column-building callback,
 * fills its filter drop-down from an enum starting at the first item, and subscribes the form's
 * handlers for selection, filter change and reload. Selecting invoice rows loads their charges
 * into the other grid, and changing the missing-type filter swaps the shared invoiceFilter
 * predicate before reloading everything. The cell-style handlers run per cell while painting and
 * read each row's Billing.requiredInfo flags to decide which empty fields count as missing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private void SetupInvoiceGrid()
        {
            // Binds chargeGrid to InvoiceInsuranceDTO rows with BuildInvoiceInsuranceGrid; the
            // returned builder is kept in invoiceInsurances for later use by the form.
            invoiceInsurances = chargeGrid.CreateGridBuilder<InvoiceInsuranceDTO>(BuildInvoiceInsuranceGrid);
            var mi    = EnumItem.GetEnumItems<MissingTypes>();
            chargeGrid.SetFilterItems(mi, 0);
            chargeGrid.RowSelected        += OnInvoiceRowsSelected;
            chargeGrid.ValueChanged += OnMissingTypeChanged;
            chargeGrid.Reload           += OnGridReloaded;
        }

        private void SetupChargeGrid()
        {
            // Binds invoiceGrid to ChargeInsuranceDTO rows; its reload runs OnFormLoadAsync rather
            // than only refreshing the summary.
            chargeInsurances = invoiceGrid.CreateGridBuilder<ChargeInsuranceDTO>(BuildChargeInsuranceGrid);
            var filters = EnumItem.GetEnumItems<ChargesFilters>();
            invoiceGrid.SetFilterItems(filters, 0);
            invoiceGrid.RowSelected        += OnRowSelected;
            invoiceGrid.ValueChanged += OnChargesFilterChanged;
            invoiceGrid.Reload             += OnFormLoadAsync;
        }

        private async void HandleItemClickAsync(object s, ItemClickEventArgs e)
        {
            try
            {   
                XtraMessageBox.Show(this, "Complete enable only for MissingOnly filter",
                                "Complete Invoices", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch(Exception ex)
            {
                // Any failure while showing the message is shown in the message dialog, as the load
                // failures are (OnLoadCompleted2); async void means nothing outside this handler can
                // catch it.
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                MessageDialogs.ShowMessage(ex.GetBaseException().Message, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
            }
        }

        /// <summary>
        /// Runs LoadModifiers on a thread-pool thread and blocks the calling thread until it
        /// finishes, so the returned task is already complete and any exception surfaces from Wait
        /// as an AggregateException.
        /// </summary>
        public Task RunAndWait()
        {
            var completeTask = Task.Run(new Action(LoadModifiers));
     
            completeTask.Wait();
            return completeTask;
        }

        /// <summary>
        /// Paints a missing required value yellow on an invoice row; a field counts as missing only
        /// when the row's Billing.requiredInfo asks for it, with special cases for the address and
        /// payer columns.
        /// </summary>
        private void ColorInvoiceInsuranceCells(object s, RowCellStyleEventArgs e)
        {
            var gv = s as GridView;
            if (gv == null) return;
            // Group rows, other non-data rows and selected rows keep their normal look, so the
            // later focus checks never find a selected row.
            if (!gv.IsDataRow(e.RowHandle) || gv.IsRowSelected(e.RowHandle)) return;
            
            if (!(gv.GetRow(e.RowHandle) is InvoiceInsuranceDTO dto))
                return;
            // Address-related columns are grouped by name in LocalizedLabels and share one rule
            // instead of separate cases.
            if (LocalizedLabels.Contains(e.Column.FieldName))
            {
                // With no Billing at all the address is treated as missing; with Billing, it is
                // missing only when requiredInfo exists, marks InsuredAddress as required, and
                // MissingAddress is set. Billing present but requiredInfo null leaves the cell
                // unflagged.
                Boolean missingAddress = dto.Billing == null;
                if(dto.Billing?.requiredInfo != null)
                    if(dto.Billing.requiredInfo.InsuredAddress)
                        missingAddress = dto.Billing.MissingAddress;
                if (missingAddress) e.Appearance.BackColor = Color.Yellow;
            }
            else
            {
                switch (e.Column.FieldName)
                {
                    case "PatientBirthdate":
                        var value = gv.GetRowCellValue(e.RowHandle, "PatientBirthdate");
                        var focus = gv.IsRowSelected(e.RowHandle);
                        // This column is checked purely on its cell value, without consulting
                        // requiredInfo.
                        if (!focus && (value == null || string.IsNullOrEmpty(value.ToString())))
                            e.Appearance.BackColor = Color.Yellow;
                        break;
                    case "Physicians":

                        var focus1 = gv.IsRowSelected(e.RowHandle);
                        var missing = false;
                        if(dto.Billing?.requiredInfo != null)
                            if (dto.Billing.requiredInfo.OrderingPhysician)
                                missing = string.IsNullOrEmpty(dto.Physicians);
                        if (!focus1 && missing)
                            e.Appearance.BackColor = Color.Yellow;
                        break;

                    case "PayerName":

                        var focus2 = gv.IsRowSelected(e.RowHandle);
                        var misssssing = false;
                        // Example: requiredInfo present, BillTypeMultiPayer false, PayerName empty
                        // gives no highlight; Billing null with an empty PayerName is highlighted;
                        // Billing present with requiredInfo null is never highlighted.
                        if(dto?.Billing?.requiredInfo != null)
                        {
                            if (dto.Billing.BillTypeMultiPayer)
                                misssssing = string.IsNullOrEmpty(dto.PayerName);
                        }
                        else if (dto.Billing == null)
                            misssssing = string.IsNullOrEmpty(dto.PayerName);
                        if (!focus2 && misssssing)
                            e.Appearance.BackColor = Color.Yellow;
                        break;

                    case "PatientGender":
                        var focus3 = gv.IsRowSelected(e.RowHandle);
                        var mm = false;
                        if(dto?.Billing?.requiredInfo != null)
                            if (dto.Billing.requiredInfo.PatientGender)
                                mm = string.IsNullOrEmpty(dto.PatientGender);
                        if (!focus3 && mm)
                            e.Appearance.BackColor = Color.Yellow;
                        break;
                    
                    case "BirthDate":
                        var focus33 = gv.IsRowSelected(e.RowHandle);
                        var mmm = false;
                        if(dto?.Billing?.requiredInfo != null)
                            if (dto.Billing.requiredInfo.PatientBirthdate)
                                mmm = string.IsNullOrEmpty(dto.BirthDate);
                        if (!focus33 && mmm)
                            e.Appearance.BackColor = Color.Yellow;
                        break;
                    
                    case "InsuranceId":
                        var focus331 = gv.IsRowSelected(e.RowHandle);
                        var mmmm = false;
                        if(dto?.Billing?.requiredInfo != null)
                            if (dto.Billing.requiredInfo.InsuranceId)
                                mmmm = string.IsNullOrEmpty(dto.Billing.InsurancedID);
                        if (!focus331 && mmmm)
                            e.Appearance.BackColor = Color.Yellow;
                        break;
                    
                    case "InsuranceGroup":
                        var focus332 = gv.IsRowSelected(e.RowHandle);
                        var mmmmm = false;
                        if(dto?.Billing?.requiredInfo != null)
                            if (dto.Billing.requiredInfo.InsuranceGroup)
                                mmmmm = string.IsNullOrEmpty(dto.Billing.InsuranceGroup);
                        if (!focus332 && mmmmm)
                            e.Appearance.BackColor = Color.Yellow;
                        break;
                    
                    case "InsuredZipCodeExtra":
                        var focus333 = gv.IsRowSelected(e.RowHandle);
                        var mmmmmm = false;
                        if(dto?.Billing?.requiredInfo != null)
                            if (dto.Billing.requiredInfo.InsuredZipCodeExtra)
                                mmmmmm = string.IsNullOrEmpty(dto.Billing.InsuranceZipCodeExtra);
                        if (!focus333 && mmmmmm)
                            e.Appearance.BackColor = Color.Yellow;
                        break;
                    
                }
            }
        }

        private void EnsureIndicatorRowLoaded(object s, RowIndicatorCustomDrawEventArgs e)
        {
            // Only indicator cells of rows with non-negative handles are handled; negative handles
            // are group and special rows, which have no data row to load.
            if (!e.Info.IsRowIndicator || e.RowHandle < 0)
                return;
            var view = s as GridView;
            view.EnsureRowLoaded(e.RowHandle, l => 
            {

            });
        }

        /// <summary>
        /// Charge-grid counterpart of the invoice highlighting; required-field rules come from the
        /// parent invoice's Billing.requiredInfo.
        /// </summary>
        private void ColorChargeCells(object s, RowCellStyleEventArgs e)
        {
            var gv = (GridView)s;
            if (!gv.IsDataRow(e.RowHandle) || gv.IsRowSelected(e.RowHandle)) return;
            
            if (!(gv.GetRow(e.RowHandle) is ChargeInsuranceDTO dto))
                return;
            
            // Waived charges, and charges priced by a rule at zero, are never highlighted in any
            // column.
            if (dto.ChargeStatus == BillingChargeStatus.Waived || dto.PriceRuleId.HasValue && dto.Amount == 0) return;
            switch (e.Column.FieldName)
            {

                case "k़cRevenueCode":
                    var focus = gv.GetRowCellValue(e.RowHandle, "k़cRevenueCode");
                    // A null cell value or one whose text is empty is flagged, with no
                    // requiredInfo check.
                    if (focus == null || string.IsNullOrEmpty(focus.ToString()))
                        e.Appearance.BackColor = Color.Yellow;
                    break;
                case "RenderingPhysician":
                    var missing = false;
                    if (dto.Parent.Billing?.requiredInfo != null)
                        if (dto.Parent.Billing.requiredInfo.OrderingPhysician)
                            missing = string.IsNullOrEmpty(dto.OrderingPhysician?.Name);
                    // Because zero amounts with a price rule already returned above, this flags a
                    // missing physician for any amount of zero or more; a negative amount, e.g.
                    // -5, is not highlighted.
                    if (missing && dto.Amount > 0 || missing  && dto.Amount == 0 && !dto.PriceRuleId.HasValue)
                        e.Appearance.BackColor = Color.Yellow;
                    break;
                case "TotalAmount":
                    // Flags an updated charge whose amount is still zero without a price rule to
                    // explain it.
                    if (dto.ChargeStatus == BillingChargeStatus.Updated && dto.Amount == 0 && !dto.PriceRuleId.HasValue)
                        e.Appearance.BackColor = Color.Yellow;
                    break;
                case "Diagnosis1":
                    var missing1 = false;
                    if (dto.Parent.Billing?.requiredInfo != null)
                        if (dto.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 1)
                            missing1 = dto.Diagnosis1?.Id == 0;
                    if (missing1 && dto.Amount > 0 || missing1  && dto.Amount == 0 && !dto.PriceRuleId.HasValue)
                        e.Appearance.BackColor = Color.Yellow;
                    break;
                case "Diagnosis2":
                    var missing2 = false;
                    if (dto.Parent.Billing?.requiredInfo != null)
                        if (dto.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 2)
                            missing2 = dto.Diagnosis2?.Id == 0;
                    if (missing2 && dto.Amount > 0 || missing2  && dto.Amount == 0 && !dto.PriceRuleId.HasValue)
                        e.Appearance.BackColor = Color.Yellow;
                    break;
                case "Diagnosis3":
                    var missing3 = false;
                    if (dto.Parent.Billing?.requiredInfo != null)
                        if (dto.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 3)
                            missing3 = dto.Diagnosis3?.Id == 0;
                    if (missing3 && dto.Amount > 0 || missing3  && dto.Amount == 0 && !dto.PriceRuleId.HasValue)
                        e.Appearance.BackColor = Color.Yellow;
                    break;
                case "Diagnosis4":
                    var missing4 = false;
                    if (dto.Parent.Billing?.requiredInfo != null)
                        if (dto.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 4)
                            missing4 = dto.Diagnosis4?.Id == 0;
                    if (missing4 && dto.Amount > 0 || missing4  && dto.Amount == 0 && !dto.PriceRuleId.HasValue)
                        e.Appearance.BackColor = Color.Yellow;
                    break;
            }
        }

        /// <summary>
        /// Selection changes are ignored while isBusy is set, which prevents reloading charges
        /// during a running operation.
        /// </summary>
        private void OnInvoiceRowsSelected(object s, RowselectedEventArgs e)
        {
            if(isBusy)
                return;
            // All over an empty selection is true, so with no rows selected isEditable is true and
            // UpdateButtonStates relies on the rows flag instead.
            var isEditable = e.ListDto.Cast<InvoiceInsuranceDTO>().All(i=>i.CanEdit);
            var rowCount   = e.RowCount;
            var singleRow  = rowCount  == 1;
            var rows       = rowCount > 0;
            if (rows)
            {
                // Loads charges for every selected invoice, not only the first, so multi-selection
                // shows the combined charges.
                LoadCharges(e.ListDto.Cast<InvoiceInsuranceDTO>());
            }
            else
            {
                // With nothing selected the charge side is reset: the total shows a formatted zero
                // and the charge grid is emptied.
                statusLabel.Text = FormatAmount(0);
                invoiceGrid.Clear();
                ToggleRowSelection();
            }
            UpdateButtonStates(singleRow, rows, isEditable);
            UpdateSummaryLabel(s);
        }

        private void OnMissingTypeChanged(object s, SelectedValueEventArgs e)
        {
            // The selected value must be a MissingTypes value; a different boxed type makes this
            // cast throw.
            var missingType = (MissingTypes)e.SelectedValue;
            // MissingOnly keeps rows whose MissingType is Rejected; every other choice keeps rows
            // that can be completed. ReloadAll then uses the new predicate.
            invoiceFilter = missingType == MissingTypes.MissingOnly ? new Func<InvoiceInsuranceDTO, bool>(m => m.MissingType == MissingTypes.Rejected) : new Func<InvoiceInsuranceDTO, bool>(i => i.CanComplete);
            ReloadAll();
            UpdateSummaryLabel(s);
        }

        private void OnGridReloaded(object s, EventArgs e)
        {
            // Keeps the summary label in step with the invoice grid's contents after each reload.
            UpdateSummaryLabel(s);
        }
    }
}
