/*
 * Links charges to invoice rows, computes change-detection checksums for charges and invoices,
 * colors empty required cells yellow in the invoice grid, and reacts to filter and selection
 * changes on the insurance billing form. The two filter handlers replace the chargeFilter or
 * invoiceFilter predicate and then call ApplyFilters, which rebuilds the invoice grids by running
 * ResetInvoiceGrids through InvokeOnUiThread3. AssignChargesToInvoices gives each order's charge
 * list to the visible invoice row with the same order id and marks that invoice Ready.
 * UpdateButtonStates turns three flags into column visibility on the invoice grid and the refresh
 * button's enabled state.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using Castle.Core.Internal;

namespace App.Billing
{
    internal partial class InsuranceBillingForm
    {
        /// <summary>
        /// Only rows currently visible in the invoice grid are searched, so an order whose invoice
        /// is filtered out is skipped and its charges stay unassigned.
        /// </summary>
        private void AssignChargesToInvoices(Dictionary<int, List<ChargeInsuranceDTO>> chargesByOrder)
        {
            // An empty dictionary returns early, so the grid layout is not saved in that case.
            if (!chargesByOrder.Any())
                return;

            foreach (int orderId in chargesByOrder.Keys)
            {
                // If GetVisibleRows returns null, the null-conditional makes the result null and
                // the order is skipped; if two visible rows share an order id, only the first
                // receives the charges.
                InvoiceInsuranceDTO invoice = invoiceInsurances.GetVisibleRows()?.Where(x => x.OrderId == orderId).FirstOrDefault();
                if (invoice == null)
                    continue;

                // After the list is attached, every charge in it is stamped with the invoice's
                // order id and the invoice's job status is set to Ready.
                invoice.Charges = chargesByOrder[orderId];
                foreach (var charge in invoice.Charges) charge.OrderId = invoice.OrderId;
                invoice.JobStatus = OrderRequisitionStatus.Ready;
            }

            // The layout is saved once, after all orders have been processed.
            invoiceInsurances.SaveLayout();
        }

        /// <summary>
        /// Create a checksum using the information from each field that edit is supported.
        /// </summary>
        /// <param name="charge"></param>
        /// <returns></returns>
        private string ComputeChargeChecksum(ChargeInsuranceDTO charge) => Checksum.GetCheckSum(string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}",
            charge.OrderingPhysician?.Id,
            charge.Diagnosis1?.Id,
            charge.Diagnosis2?.Id,
            charge.Diagnosis3?.Id,
            charge.Diagnosis4?.Id,
            charge.Modifier,
            charge.Price,
            charge.NumberOfUnits
            ));

        /// <summary>
        /// Create a checksum using the charges of the invoice
        /// </summary>
        /// <param name="invoice"></param>
        /// <returns></returns>
        private string ComputeInvoiceChecksum(InvoiceInsuranceDTO invoice)
        {
            // A null Charges list hashes only the order id, for example "OrderId-7". An empty list
            // hashes the empty text. Each charge adds "ChargeId-CptCodeId-OrderId" with no
            // separator between charges, so charge 5 with CPT code 12 on order 7 adds "5-12-7",
            // and the same charges in a different order give a different checksum.
            string text = string.Empty;
            if (invoice.Charges == null)
                return Checksum.GetCheckSum(string.Format("OrderId-{0}", invoice.OrderId));
            foreach (ChargeInsuranceDTO charge in invoice.Charges)
                text += string.Format("{0}-{1}-{2}", charge.ChargeId, charge.CptCodeId, charge.OrderId);
            return Checksum.GetCheckSum(text);
        }
        
        /// <summary>
        /// Cell-style handler for the invoice grid. Each column branch colors the cell yellow when
        /// the invoice's billing setup marks that field as required and the invoice value is empty.
        /// </summary>
        private void HighlightMissingCells(object sender, RowCellStyleEventArgs e)
        {
            /* the following formats the row */
            GridView view = sender as GridView;
            if (view == null)
                return;

            // Non-data rows, such as group rows, and selected rows keep their default appearance.
            if (!view.IsDataRow(e.RowHandle) || view.IsRowSelected(e.RowHandle))
                return;

            InvoiceInsuranceDTO invoice = view.GetRow(e.RowHandle) as InvoiceInsuranceDTO;
            if (invoice == null)
                return;

            // ColumnView refers to the same view object through its base type.
            ColumnView columnView = view;

            /* In the grid, if the field is required and empty set the background to yellow */
            if (captions.Contains(e.Column.FieldName))
            {
                // Every column whose field name is in captions shares one check: the cell is
                // flagged when the insured address is required and Billing.MissingAddress is true.
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                if (invoice.Billing != null)
                    if (invoice.Billing.requiredInfo != null)
                        if (invoice.Billing.requiredInfo.InsuredAddress)
                            missing = invoice.Billing.MissingAddress;

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "ProviderNumber")
            {
                // ProviderNumber does not depend on the billing requirements; it is flagged
                // whenever the cell's value is null or converts to an empty string.
                string fieldName = e.Column.FieldName;
                var rowSelected = columnView.IsRowSelected(e.RowHandle);
                var cellValue = columnView.GetRowCellValue(e.RowHandle, fieldName);

                if (!rowSelected)
                    if (cellValue == null || string.IsNullOrEmpty(cellValue.ToString()))
                        e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "BillingProvider")
            {
                // The BillingProvider cell is judged by invoice.Physicians and is flagged when an
                // ordering physician is required and that string is empty.
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                if (invoice.Billing != null)
                    if (invoice.Billing.requiredInfo != null)
                        if (invoice.Billing.requiredInfo.OrderingPhysician)
                            missing = string.IsNullOrEmpty(invoice.Physicians);

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "PayerName")
            {
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                // This rule differs from the others. With no Billing at all, an empty payer name
                // is flagged. With Billing present, it is flagged only when requiredInfo exists
                // and BillTypeMultiPayer is true. With Billing present but requiredInfo null, it
                // is never flagged.
                if (invoice.Billing == null || (invoice.Billing.requiredInfo != null && invoice.Billing.BillTypeMultiPayer))
                    missing = string.IsNullOrEmpty(invoice.PayerName);

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "Gender")
            {
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                // Flagged when patient gender is required and invoice.PatientGender is null or
                // empty.
                if (invoice.Billing != null)
                    if (invoice.Billing.requiredInfo != null)
                        if (invoice.Billing.requiredInfo.PatientGender)
                            missing = string.IsNullOrEmpty(invoice.PatientGender);

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "PatientBirthday")
            {
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                // BirthDate is a string, so only null or empty counts as missing; any other text
                // passes.
                if (invoice.Billing != null && invoice.Billing.requiredInfo != null)
                    if (invoice.Billing.requiredInfo.PatientBirthdate)
                        missing = string.IsNullOrEmpty(invoice.BirthDate);

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "NumeroIdentificacion")
            {
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                // The identification column is checked against Billing.InsurancedID when the
                // insurance id is required.
                if (invoice.Billing != null)
                    if (invoice.Billing.requiredInfo != null)
                        if (invoice.Billing.requiredInfo.InsuranceId)
                            missing = string.IsNullOrEmpty(invoice.Billing.InsurancedID);

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
            else if (e.Column.FieldName == "GrupoNumero")
            {
                bool selected = columnView.IsRowSelected(e.RowHandle);
                bool missing = false;
                // The group number column is checked against Billing.InsuranceGroup when the
                // insurance group is required.
                if (invoice.Billing != null)
                    if (invoice.Billing.requiredInfo != null)
                        if (invoice.Billing.requiredInfo.InsuranceGroup)
                            missing = string.IsNullOrEmpty(invoice.Billing.InsuranceGroup);

                if (!selected && missing)
                    e.Appearance.BackColor = Color.Yellow;
            }
        }

        private void ChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            ChargesFilters filter = (ChargesFilters)e.SelectedValue;

            // WithPrice means nonzero price; any value other than WithPrice or All selects
            // zero-priced charges.
            if (filter == ChargesFilters.WithPrice)
                chargeFilter = charge => charge.Price != 0;
            else if (filter == ChargesFilters.All)
                chargeFilter = charge => true;
            else
                chargeFilter = charge => charge.Price == 0;

            // The predicate is replaced before the rebuild, so the rebuilt grids use the new
            // charge filter.
            ApplyFilters();
        }

        /// <summary>
        /// When the charge grid has rows, the selection in chargeGrid2 is cleared. Otherwise the
        /// row-selected handler is called directly with null and zero arguments, because there is
        /// no row to select.
        /// </summary>
        private void ToggleChargeSelection()
        {
            if (chargeInsurances.GetRowCount() > 0)
                chargeGrid2.UnSelectAllRow();
            else
                OnChargeRowSelected(chargeInsurances.GetGridView(), new RowselectedEventArgs(null, 0, null));
        }

        private void MissingTypeChanged(object sender, SelectedValueEventArgs e)
        {
            MissingTypes missingType = (MissingTypes)e.SelectedValue;

            // All accepts every invoice; any other value keeps only invoices whose MissingType
            // exactly equals the selection.
            if (missingType == MissingTypes.All)
                invoiceFilter = invoice => true;
            else
                invoiceFilter = invoice => invoice.MissingType == missingType;

            ApplyFilters();
            // The footer total is recalculated after ApplyFilters returns, using the same sender
            // that raised the event.
            UpdateFooterTotal(sender);
        }

        private void ApplyFilters()
        {
            // Both filter handlers route their grid refresh through this one call.
            InvokeOnUiThread3(ResetInvoiceGrids);
        }

        private void ToggleInvoiceSelection()
        {
            // This clears the selection in chargeGrid, not chargeGrid2. With no invoice rows, the
            // call (false, false, true) hides the batch column, the message column group and the
            // last column, and disables refresh.
            if (invoiceInsurances.GetRowCount() > 0)
                chargeGrid.UnSelectAllRow();
            else
                UpdateButtonStates(false, false, true);
        }

        private void UpdateButtonStates(bool renext, bool batch, bool hasMessage)
        {
            // The non-short-circuit & gives the same result as && here, because both operands are
            // plain booleans.
            bool enabled = batch & hasMessage;

            // This column is visible only when batch is true.
            invoiceInsurances.SetColumnsVisibility(batch, new string[] { ResourceStrings.GetString2(210373) });
            // This group of columns is visible only when batch and hasMessage are both true.
            invoiceInsurances.SetColumnsVisibility(enabled, new string[]
            {
                ResourceStrings.GetString2(210336),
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
                ResourceStrings.GetString2(338513),
                ResourceStrings.GetString2(338634)
            });
            // This column is visible only when renext and hasMessage are both true.
            invoiceInsurances.SetColumnsVisibility(renext & hasMessage, new string[] { ResourceStrings.GetString2(215330) });

            // The refresh button follows the same enabled flag as the column group above.
            refreshButton.Enabled = enabled;
        }
    }
}
