/*
 * Drives the charge grid of the insurance billing form. The row-selection handler shows or hides
 * charge-grid columns based on how many charges are selected, their charge types, and whether any
 * invoice for their orders is adjusted. Toolbar handlers remove charges, open an editor chosen by
 * charge type, and filter invoices. All handlers work on the shared chargeInsurances and
 * invoiceInsurances grids. Removing a charge changes both the charge grid filter and the matching
 * invoice's Charges list before the invoice layout is saved.
 */
namespace App.Billing {
    using System.Linq;
    using System.Collections.Generic;

    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using LIS.Express.Core.ExpressGridEditEntity;

    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;
    internal partial class InsuranceBillingForm : ScannerForm {
        /// <summary>
        /// Each SetColumnsVisibility call is independent, and every one requires that no selected
        /// order's invoice is adjusted. For example, with two charges selected, the groups gated on
        /// RowCount &gt;= 1 can show, but every single-row group is hidden.
        /// </summary>
        private void OnChargeRowSelected(object sender, RowselectedEventArgs e) {
            bool isSingleRow = e.RowCount == 1;
            // A ListDto that is not a ChargeInsuranceDTO sequence becomes an empty list, so
            // orderIds is empty and isAdjusted ends up false.
            var charges = (e.ListDto as IEnumerable<ChargeInsuranceDTO> ?? Enumerable.Empty<ChargeInsuranceDTO>()).ToList();
            var orderIds = charges.Select(s => s.OrderId).Distinct().ToList();

            var charges1 = chargeInsurances.GetRows().ToList();

            // A single adjusted invoice among the selected orders is enough to hide every gated
            // column group below.
            var isAdjusted = invoiceInsurances.GetRows().Any(a => orderIds.Contains(a.OrderId) && a.IsAdjusted);

            UpdateChargeTotal(sender);

            // Both checks scan charges1, the rows from chargeInsurances.GetRows, not the event's
            // charges list. One professional-fee row makes isValidRow false.
            bool isValidRow = charges1.All(a => a.ChargeType != BillingCharge.ProfessionalFee);
            bool isValidRow2 = charges1.All(a => a.ChargeType != BillingCharge.TechnicianFee);

            chargeInsurances.SetColumnsVisibility((e.RowCount >= 1 && !isAdjusted) && isValidRow2,
                new string[] { ResourceStrings.GetString2(338847) });

            chargeInsurances.SetColumnsVisibility((e.RowCount >= 1 && !isAdjusted) && isValidRow,
                new string[] { ResourceStrings.GetString2(340273) });

            chargeInsurances.SetColumnsVisibility(e.RowCount >= 1 && !isAdjusted,
                new string[] { ResourceStrings.GetString2(338896), ResourceStrings.GetString2(344633) });

            chargeInsurances.SetColumnsVisibility(isSingleRow && !isAdjusted,
                new string[] { ResourceStrings.GetString2(162639), ResourceStrings.GetString2(344676) });

            // When the first item is not a ChargeInsuranceDTO, currentTag is null. The
            // null-conditional then makes the != TechnicianFee test pass, while the ==
            // TechnicianFee test and the CptCodeId test fail.
            var currentTag = (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO);
            chargeInsurances.SetColumnsVisibility(isSingleRow && currentTag?.ChargeType != BillingCharge.TechnicianFee && !isAdjusted,
                new string[] { ResourceStrings.GetString2(323361) });
            chargeInsurances.SetColumnsVisibility(isSingleRow && currentTag?.ChargeType == BillingCharge.TechnicianFee && !isAdjusted,
                new string[] { ResourceStrings.GetString2(338933) });
            chargeInsurances.SetColumnsVisibility(e.RowCount == 1 && currentTag?.CptCodeId != null && !isAdjusted,
                new string[] { ResourceStrings.GetString2(344739) });
        }
        private void OnRemoveSelectedCharges(object sender, ItemClickEventArgs e) {
            var charges = chargeInsurances.GetRows().ToList();
            chargeInsurances.FilterRows(s => charges.Any(c => c.ChargeId == s.ChargeId));

            var invoices = invoiceInsurances.GetRows();

            foreach (var charge in charges) {
                // First throws when no invoice row has the charge's OrderId, so each charge must
                // belong to a listed invoice.
                var invoiceInsurance = invoices.First(s => s.OrderId == charge.OrderId);
                // The Charges list is copied, pruned and reassigned rather than edited in place,
                // so the Charges setter receives a new list.
                var pcs = new List<ChargeInsuranceDTO>(invoiceInsurance.Charges);
                var nPCs = pcs.RemoveAll(s => s.ChargeId == charge.ChargeId);
                invoiceInsurance.Charges = pcs;
            }

            // The layout is saved only after every invoice's Charges has been updated.
            invoiceInsurances.SaveLayout();

            chargeGrid2.UnSelectAllRow();
        }

        private void OnEditChargeClick(object sender, ItemClickEventArgs e) {
            // First throws if the grid returns no rows. Only the first returned charge is edited.
            var selectedCharge = chargeInsurances.GetRows().First();
            // In this method, only the default branch closes this splash.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true,
                    ParentFormState.Locked);

            var hasCloned = false;
            switch (selectedCharge.ChargeType) {
                case BillingCharge.Lab: {
                        hasCloned = OrderSelectionHelper.EditOrderEntryById(this, selectedCharge.ChargeId);
                        break;
                    }
                case BillingCharge.Item: {
                        hasCloned = OrderSelectionHelper.EditAdditionalFeeById(this, selectedCharge.ChargeId);
                        break;
                    }
                case BillingCharge.Procedure: {
                        hasCloned = OrderSelectionHelper.EditProcedureById(this, selectedCharge.ChargeId);
                        break;
                    }
                case BillingCharge.Medical: {
                        hasCloned = OrderSelectionHelper.EditRecordById(this, selectedCharge.ChargeId);
                        break;
                    }
                case BillingCharge.Other: {
                        hasCloned = OrderSelectionHelper.EditOrganismById(this, selectedCharge.ChargeId);
                        break;
                    }
                case BillingCharge.ProfessionalFee: {
                        hasCloned = OrderSelectionHelper.EditSensitivityById(this, selectedCharge.ChargeId);
                        break;
                    }
                case BillingCharge.TechnicianFee: {
                        hasCloned = OrderSelectionHelper.EditIdentifierById(this, selectedCharge.ChargeId);
                        break;
                    }
                default: {
                        SplashHelper.CloseSplash(true);
                        break;
                    }
            }

            // hasCloned stays false for unmatched charge types, so the invoice selection is
            // cleared only when an edit helper returns true.
            if (hasCloned)
                invoiceInsurances.ClearSelection6();
        }

        private void OnFilterInvoicesClick(object sender, ItemClickEventArgs e) {
            // The row filter is set before ApplyFilters and the idle refresh, so both see the
            // restricted rows.
            var orderIds = invoiceInsurances.GetRowIds();
            invoiceInsurances.FilterRows(s => orderIds.Contains(s.OrderId));
            ApplyFilters();
            RefreshOnIdle();
        }
    }
}
