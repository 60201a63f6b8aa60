/*
 * Event handlers for the insurance invoice form's two grids. Cell-style handlers paint a cell
 * yellow when the invoice or charge lacks a value that its billing's required-info settings
 * demand, and rows that are selected are never painted. Selecting invoice rows sets button states
 * and loads their charges into chargeGrid, or clears the grid and zeroes the total when nothing is
 * selected. Changing the missing-type choice replaces invoiceFilter, queues a charge load and
 * clears the charge grid. Every selection, filter or data change ends by recomputing the secondary
 * total.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        /// <summary>
        /// Style handler for the invoice grid that picks a rule by the cell's field name. Most
        /// rules highlight a cell only when the row is unselected, the matching requiredInfo flag
        /// is true and the value is empty. The Address and PayerName rules differ, as noted below.
        /// </summary>
        private void HighlightMissingFields(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView gridView1 = sender as GridView;
            if (gridView1 != null)
            {
                // This set is checked before the named columns, so a field listed in
                // columnCaptions always uses the insured-address rule, even if it also matches a
                // later branch.
                if (columnCaptions.Contains(e.Column.FieldName))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    // Stays false unless Billing and requiredInfo are both present and
                    // InsuredAddress is exactly true; only then does the row's MissingAddress
                    // value decide the highlight.
                    bool conditionMet = false;
                    if (row.Billing != null)
                    {
                        if (row.Billing.requiredInfo != null)
                        {
                            if (row.Billing.requiredInfo.InsuredAddress == true)
                            {
                                conditionMet = row.Billing.MissingAddress;
                            }
                        }
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.Address))
                {
                    // This branch reads the cell value rather than the DTO and consults no
                    // requiredInfo flag. Both a null value and one whose text is empty count as
                    // missing.
                    var fieldName = e.Column.FieldName;
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    var dr = gridView1.GetRowCellValue(e.RowHandle, fieldName);
                    if (!selectedRow)
                    {
                        if (dr == null || string.IsNullOrEmpty(dr.ToString()))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.Physicians))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    // The name is checked only when the billing says an ordering physician is
                    // required; a null or empty Physicians string then highlights the cell.
                    bool conditionMet = false;
                    if (row.Billing != null)
                    {
                        if (row.Billing.requiredInfo != null)
                        {
                            if (row.Billing.requiredInfo.OrderingPhysician == true)
                            {
                                conditionMet = (string.IsNullOrEmpty(row.Physicians));
                            }
                        }
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.PayerName))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    bool conditionMet = false;
                    // Highlights an empty payer name in two cases: the billing has requiredInfo
                    // and is marked multi-payer, or the row has no Billing at all. For example, a
                    // row whose Billing is null and whose PayerName is "" turns yellow.
                    if ((row?.Billing?.requiredInfo != null && row.Billing.BillTypeMultiPayer == true) || row?.Billing == null)
                    {
                        conditionMet = (string.IsNullOrEmpty(row.PayerName));
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.PatientGender))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    bool conditionMet = false;
                    // The null-conditional chain leaves conditionMet false when the row, its
                    // Billing or its requiredInfo is null, so such rows are not highlighted here.
                    if (row?.Billing?.requiredInfo != null)
                    {
                        if (row.Billing.requiredInfo.PatientGender == true)
                        {
                            conditionMet = string.IsNullOrEmpty(row.PatientGender);
                        }
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.BirthDate))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    bool conditionMet = false;
                    if (row?.Billing?.requiredInfo != null)
                    {
                        if (row.Billing.requiredInfo.PatientBirthdate == true)
                        {
                            conditionMet = string.IsNullOrEmpty(row.BirthDate);
                        }
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.InsuredID))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    bool conditionMet = false;
                    if (row?.Billing?.requiredInfo != null)
                    {
                        if (row.Billing.requiredInfo.InsuranceId == true)
                        {
                            // The value tested is Billing.InsurancedID, not the InsuredID cell
                            // shown in this column.
                            conditionMet = string.IsNullOrEmpty(row.Billing.InsurancedID);
                        }
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }
                else if (e.Column.FieldName == nameof(InvoiceInsuranceDTO.InsuranceGroup))
                {
                    bool selectedRow = gridView1.IsRowSelected(e.RowHandle);
                    InvoiceInsuranceDTO row = (InvoiceInsuranceDTO)gridView1.GetRow(e.RowHandle);
                    bool conditionMet = false;
                    if (row?.Billing?.requiredInfo != null)
                    {
                        if (row.Billing.requiredInfo.InsuranceGroup == true)
                        {
                            // As with the insured ID, the group tested is the one on Billing, not
                            // the row's own InsuranceGroup value.
                            conditionMet = string.IsNullOrEmpty(row.Billing.InsuranceGroup);
                        }
                    }
                    if (!selectedRow && conditionMet)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    }
                }

            }
        }


        /// <summary>
        /// Builds a RowIndicatorContext holding the draw arguments and this form. It then passes
        /// the row handle and the context's DrawRowIndicator to EnsureRowLoaded for the view that
        /// raised the event.
        /// </summary>
        private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            RowIndicatorContext context = new RowIndicatorContext();
            context.DrawArgs = e;
            context.Owner = this;
            // Negative handles and a null currentFrame return without touching the event
            // arguments, so no custom indicator is drawn for them.
            if (e.RowHandle < 0 || currentFrame == null)
            {
                return;
            }
            (sender as GridView).EnsureRowLoaded(e.RowHandle, context.DrawRowIndicator);
        }
        /// <summary>
        /// Style handler for the charge grid. Selected rows and Noncovered charges return before
        /// any column is examined, so neither is ever highlighted. The physician and diagnosis
        /// checks also need the charge to be billable: Amount above zero, or zero with a price rule
        /// attached.
        /// </summary>
        private void HighlightChargeCells(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView grid = (GridView)sender;
            bool selectedRow = grid.IsRowSelected(e.RowHandle);
            if (selectedRow)
            {
                return;
            }
            // Required-info settings come from the charge's parent invoice, reached through
            // r.Parent.Billing.
            ChargeInsuranceDTO r = (ChargeInsuranceDTO)grid.GetRow(e.RowHandle);
            if (r.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Noncovered)
            {
                return;
            }
            switch (e.Column.FieldName)
            {
                case nameof(ChargeInsuranceDTO.LisProcedureCode):
                    {
                        // The procedure code is flagged whenever it is null or empty, with no
                        // requiredInfo condition.
                        object val = grid.GetRowCellValue(e.RowHandle, nameof(ChargeInsuranceDTO.LisProcedureCode));
                        if (val == null || string.IsNullOrEmpty(val.ToString()))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;
                case nameof(ChargeInsuranceDTO.PricingCode):
                    {
                        bool conditionMet = false;
                        // The PricingCode cell carries the ordering-physician check: it is flagged
                        // when a physician is required and the charge's OrderingPhysician is null
                        // or has an empty name.
                        if (r.Parent.Billing?.requiredInfo != null)
                        {
                            if (r.Parent.Billing.requiredInfo.OrderingPhysician == true)
                            {
                                conditionMet = string.IsNullOrEmpty(r.OrderingPhysician?.Name);
                            }
                        }

                        // Worked cases with conditionMet true: Amount 50 is highlighted; Amount 0
                        // with a PriceRuleId is highlighted; Amount 0 with a null PriceRuleId is
                        // not, because the ChargeCode rule covers that charge; a negative Amount
                        // matches neither branch.
                        if ((conditionMet && r.Amount > 0) || (conditionMet && r.Amount == 0 && r.PriceRuleId != null))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;
                case nameof(ChargeInsuranceDTO.ChargeCode):
                    {
                        // Flags a covered charge that has a zero amount and no price rule.
                        if (selectedRow == false && r.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Covered && r.Amount == 0 && r.PriceRuleId == null)
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;

                case nameof(ChargeInsuranceDTO.Diagnosis1):
                    {
                        bool conditionMet = false;
                        if (r.Parent.Billing?.requiredInfo != null)
                        {
                            // Diagnosis N is required when NumberOfDiagnoses is at least N. With a
                            // count of 2, only Diagnosis1 and Diagnosis2 can be flagged.
                            if (r.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 1)
                            {
                                // A missing diagnosis is an object whose Id is 0. A null
                                // Diagnosis1 makes the lifted comparison false, so it is not
                                // highlighted.
                                conditionMet = r.Diagnosis1?.Id == 0;
                            }
                        }
                        if ((conditionMet && r.Amount > 0) || (conditionMet && r.Amount == 0 && r.PriceRuleId != null))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;

                case nameof(ChargeInsuranceDTO.Diagnosis2):
                    {
                        bool conditionMet = false;
                        if (r.Parent.Billing?.requiredInfo != null)
                        {
                            if (r.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 2)
                            {
                                // Same test as Diagnosis1 against the second slot, which is
                                // required from a count of 2 upward.
                                conditionMet = r.Diagnosis2?.Id == 0;
                            }
                        }
                        if ((conditionMet && r.Amount > 0) || (conditionMet && r.Amount == 0 && r.PriceRuleId != null))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;
                case nameof(ChargeInsuranceDTO.Diagnosis3):
                    {
                        bool conditionMet = false;
                        if (r.Parent.Billing?.requiredInfo != null)
                        {
                            if (r.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 3)
                            {
                                // Required from a count of 3 upward; a null Diagnosis3 again
                                // compares false and is not flagged.
                                conditionMet = r.Diagnosis3?.Id == 0;
                            }
                        }
                        if ((conditionMet && r.Amount > 0) || (conditionMet && r.Amount == 0 && r.PriceRuleId != null))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;
                case nameof(ChargeInsuranceDTO.Diagnosis4):
                    {
                        bool conditionMet = false;
                        if (r.Parent.Billing?.requiredInfo != null)
                        {
                            if (r.Parent.Billing.requiredInfo.NumberOfDiagnoses >= 4)
                            {
                                // Required only when the count is 4 or more.
                                conditionMet = r.Diagnosis4?.Id == 0;
                            }
                        }
                        if ((conditionMet && r.Amount > 0) || (conditionMet && r.Amount == 0 && r.PriceRuleId != null))
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Ignored while isBusy is set. isOriginal is true only when every selected invoice's
        /// Billing.IsOriginal is true; an empty selection also gives true, since All over no items
        /// is true.
        /// </summary>
        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            if (!isBusy)
            {
                IEnumerable<InvoiceInsuranceDTO> res = e.ListDto.Cast<InvoiceInsuranceDTO>();
                bool isOriginal = res.All(x => x.Billing.IsOriginal == true);
                var rowCount = e.RowCount;
                bool isSingleRow = rowCount == 1;
                bool anyRows = rowCount > 0;
                // Button states are set from the single-row, any-row and original flags, both
                // before and after the charges are loaded or cleared, using the same values.
                UpdateButtonStates(isSingleRow, anyRows, isOriginal);
                if (anyRows)
                {
                    LoadCharges(e.ListDto.Cast<InvoiceInsuranceDTO>());
                }
                else
                {
                    // With no rows selected, the status label shows a formatted zero total and the
                    // charge grid is emptied instead of loading charges.
                    statusLabel.Text = FormatPrimaryTotal(0);
                    chargeGrid.Clear();
                }
                UpdateButtonStates(isSingleRow, anyRows, isOriginal);
                // The secondary total is refreshed on every non-busy selection change, after the
                // charge grid has been updated.
                UpdateSecondaryTotal(sender);
            }
        }
        /// <summary>
        /// Replaces invoiceFilter for the chosen MissingTypes value. All keeps only unlocked
        /// invoices. Every other choice also requires Missing to be true, so OnlyError and
        /// OnlyWarning match only invoices that are flagged missing. For example, an unlocked
        /// invoice with Missing false and an Error status passes under All but not under OnlyError.
        /// </summary>
        private void OnMissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            MissingTypes missingTypes = (MissingTypes)e.SelectedValue;
            if (missingTypes == MissingTypes.All)
            {
                invoiceFilter = x =>
                   x.Billing.NotLocked == true;
            }
            else
            {
                // The lambda captures the local missingTypes, so each new filter keeps the value
                // chosen at the moment it was built.
                invoiceFilter = x =>
                    x.Billing.NotLocked == true && x.Missing == true &&
                   ((missingTypes == MissingTypes.MissingData && x.Missing == true)
                    || (missingTypes == MissingTypes.OnlyError && x.ErrorStatus == MIVITIX.Core.Shared.Enums.MasterFiles.ClaimErrors.Error)
                    || (missingTypes == MissingTypes.OnlyWarning && x.ErrorStatus == MIVITIX.Core.Shared.Enums.MasterFiles.ClaimErrors.Warning));

            }
            // A charge load is queued before the current charges are cleared and the secondary
            // total is recomputed.
            QueueChargeLoad();
            chargeGrid.Clear();
            UpdateSecondaryTotal(sender);
        }
        /// <summary>
        /// Any data change in the sending grid only triggers a recount of the secondary total.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            UpdateSecondaryTotal(sender);
        }

    }
}
