/*
 * Handles the billing menu's item clicks for the charge grid and the invoice grid. Removing
 * charges narrows the charge grid to its current rows, then strips those charge ids from the
 * invoices that hold them. Filtering narrows the invoice grid to chosen bills with no DownloadedBy
 * value. Editing sends the chosen charge to an OrderSelectionHelper editor by its charge type.
 * Adding a comment opens a dialog seeded with the invoice row ids. The edit and comment handlers
 * show a splash form first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels.InternalComments;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
        /// <summary>
        /// Charges appear both as chargeSource rows and inside the Charges list of invoiceSource
        /// rows, linked only by ChargeId.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> invoiceSource;
        private IGridPresenter<ChargeClientPatientDTO> chargeSource;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;

        private void OnRemoveChargesItemClick(object sender, ItemClickEventArgs e)
        {
            // ToList fixes the set now, so the loop below does not re-read the grid after
            // FilterRows has run.
            List<ChargeClientPatientDTO> selectedCharges = chargeSource.GetRows().ToList();
            // The predicate keeps a row only when its ChargeId matches a captured charge; with
            // captured ids {3, 8}, rows 3 and 8 stay and all others are hidden.
            chargeSource.FilterRows((ChargeClientPatientDTO row) => selectedCharges.Any(selected => selected.ChargeId == row.ChargeId));
            RefreshChargeFilter();
            var enumerable = invoiceSource.GetRows();
            foreach (var charge in selectedCharges)
            {
                // First throws InvalidOperationException when no invoice holds the charge id, so
                // every captured charge must belong to some invoice row; only the first invoice
                // found is changed.
                InvoiceClientPatientDTO invoiceClientPatientDTO = enumerable.First((InvoiceClientPatientDTO invoice) => invoice.Charges.Any((ChargeClientPatientDTO chargeFromInvoices) => chargeFromInvoices.ChargeId == charge.ChargeId));
                List<ChargeClientPatientDTO> list = new List<ChargeClientPatientDTO>();
                list = invoiceClientPatientDTO.Charges.ToList();
                // RemoveAll drops every entry with this id, so duplicates within one invoice go
                // together; the new list is then assigned back to Charges rather than edited in
                // place.
                list.RemoveAll((ChargeClientPatientDTO invoiceCharge) => invoiceCharge.ChargeId == charge.ChargeId);
                invoiceClientPatientDTO.Charges = list;
            }
            invoiceSource.SaveLayout();
            chargeGrid.UnSelectAllRow();
        }

        private void OnEditChargeItemClick(object sender, ItemClickEventArgs e)
        {
            // First throws when the grid returns no rows; with several rows only the first one is
            // edited.
            ChargeClientPatientDTO chargeClientPatientDTO = chargeSource.GetRows().First();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
            bool chargeUpdated = false;
            // Charge types without a case leave chargeUpdated false, so no editor opens and the invoice
            // selection is kept.
            switch (chargeClientPatientDTO.ChargeType)
            {
                case BillingCharge.Patient:
                    chargeUpdated = OrderSelectionHelper.EditOrderEntryById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Order:
                    chargeUpdated = OrderSelectionHelper.EditAdditionalFeeById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Test:
                    chargeUpdated = OrderSelectionHelper.EditProcedureById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.Bundler:
                    chargeUpdated = OrderSelectionHelper.EditRecordById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.AdditionalCharge:
                    chargeUpdated = OrderSelectionHelper.EditOrganismById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.BundlerTestPrice:
                    chargeUpdated = OrderSelectionHelper.EditSensitivityById(this, chargeClientPatientDTO.ChargeId);
                    break;
                case BillingCharge.BundlerPriceAssignment:
                    chargeUpdated = OrderSelectionHelper.EditIdentifierById(this, chargeClientPatientDTO.ChargeId);
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
            // ClearSelection6 runs only when the editor reported a change, so a cancelled or
            // unmatched edit leaves the invoice state alone.
            if (chargeUpdated)
            {
                invoiceSource.ClearSelection6();
            }
        }

        private void OnFilterSelectedInvoicesItemClick(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> selectedIds = invoiceSource.GetRowIds();
            invoiceSource.FilterRows((InvoiceClientPatientDTO invoice)=>
            {
                // With selected ids {5, 7}, invoice 7 with an empty DownloadedBy stays, invoice 5
                // with DownloadedBy set is hidden, and every other bill is hidden; selectedIds is
                // enumerated again for each row checked.
                return invoice != null && selectedIds.Contains(invoice.BillId) && string.IsNullOrEmpty(invoice.DownloadedBy);
            });
            RefreshMissingFilter();
            ScheduleRefresh();
        }

        private void OnAddCommentItemClick(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> enumerable = invoiceSource.GetRowIds();
            // With no ids the handler returns before the splash form is shown, so nothing is left
            // open.
            if (!enumerable.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);
            using (CommentDialog commentsView = new CommentDialog())
            {
                commentsView.SetCommentType(TypeComment.TabComment);
                commentsView.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(LocationType.LOC_Laboratory,
                    ResourceStrings.GetString2(310034));
                commentsView.SetSelectedIds(enumerable);
                // The splash closes before the modal dialog opens; the using block disposes the
                // dialog once it returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(commentsView, this);
            }
        }

        private void OnEditBillingChargeItemClick(object sender, ItemClickEventArgs e)
        {
            // Single throws unless the grid returns exactly one row, so this edit needs a single
            // charge.
            ChargeClientPatientDTO selected = chargeSource.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(339035), false, true, ParentFormState.Unlocked);
            OrderSelectionHelper.EditBillingCharge(this, selected.ChargeType, selected.ChargeId, BillingType.Transmission);
            // The invoice grid is refreshed after the editor returns, whatever the edit did.
            RefreshInvoiceGrid();
        }
    }
}
