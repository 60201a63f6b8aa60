/*
 * Reacts to two kinds of UI events on the invoice form. When charge rows are selected, it works
 * out which charge columns the grid shows. It does this from the form status, how many rows are
 * selected, whether any invoice row matches the selected charges' orders, and the charges' states.
 * Each toolbar item handler forwards straight to another form method, some passing the sender and
 * args on and some calling with no arguments. The comments handler opens a modal comment dialog
 * for the ids of the invoice grid's rows.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        #region charges
        /// <summary>
        /// Recomputes every visibility flag on each selection change, so a column shown for one
        /// selection is hidden again when a later selection no longer qualifies.
        /// </summary>
        private void OnChargeRowSelected(object sender, RowselectedEventArgs args)
        {
            InvoiceForm2.OrderStatusFilter filter = new InvoiceForm2.OrderStatusFilter();
            bool singleRow = args.RowCount == 1;
            IEnumerable<ChargeClientPatientDTO> selectedCharges = args.ListDto as IEnumerable<ChargeClientPatientDTO>;
            // If ListDto is null or holds another type, the list is empty, and All() then returns
            // true for both allCancelled and allPending. Those flags still only show columns when
            // canChange holds.
            List<ChargeClientPatientDTO> charges = selectedCharges != null ? selectedCharges.ToList() : new List<ChargeClientPatientDTO>();
            // Distinct collapses charges that share an order. For example, charges on orders 5, 5
            // and 7 give OrderIds [5, 7] for the invoice check below.
            filter.OrderIds = charges.Select(new Func<ChargeClientPatientDTO, int>(DelegateCache.Instance.GetChargeOrderId2)).Distinct().ToList();
            // The filter is used as the predicate over the invoice grid's rows, so
            // hasActiveInvoice is true as soon as any one row matches.
            bool hasActiveInvoice = invoices.GetRows().Any(new Func<InvoiceClientPatientDTO, bool>(filter.IsActiveOrder));
            UpdateTotal(sender);
            bool allCancelled = charges.All(new Func<ChargeClientPatientDTO, bool>(DelegateCache.Instance.IsCancelledCharge));
            bool allPending = charges.All(new Func<ChargeClientPatientDTO, bool>(DelegateCache.Instance.IsPendingCharge));

            // Requires the form to be in its default status, at least one selected row and no
            // matching invoice. Every column below except the travel-fee one depends on these same
            // conditions in some form.
            bool canChange = formStatus == default(InvoiceFormStatus) && args.RowCount >= 1 && !hasActiveInvoice;
            // The non-short-circuit & evaluates both sides, but on bools it gives the same result
            // as &&.
            this.charges.SetColumnsVisibility(canChange & allPending, new string[] { ResourceStrings.GetString2(338847) });
            this.charges.SetColumnsVisibility(canChange & allCancelled, new string[] { ResourceStrings.GetString2(340273) });
            this.charges.SetColumnsVisibility(canChange, new string[] { ResourceStrings.GetString2(347757), ResourceStrings.GetString2(338896) });

            // Only a single selected row in Add status can show this column and the other-charge
            // column.
            bool addingSingleCharge = formStatus == InvoiceFormStatus.Add & singleRow;
            this.charges.SetColumnsVisibility(addingSingleCharge && !hasActiveInvoice, new string[] { ResourceStrings.GetString2(162639) });

            bool showForOtherCharge = false;
            if (addingSingleCharge)
            {
                // A null or non-charge first item still takes the other-charge path, because the
                // test below treats null like any non-travel-fee charge.
                ChargeClientPatientDTO charge = args.ListDto.FirstOrDefault() as ChargeClientPatientDTO;
                if (charge == null || charge.ChargeType != BillingCharge.TravelFee)
                {
                    showForOtherCharge = !hasActiveInvoice;
                }
            }
            this.charges.SetColumnsVisibility(showForOtherCharge, new string[] { ResourceStrings.GetString2(323361) });

            // Unlike the block above, this ignores formStatus. For example, one travel-fee row
            // with no matching invoice shows this column in any status, while showForOtherCharge
            // stays false.
            bool showForTravelFee = false;
            if (singleRow)
            {
                ChargeClientPatientDTO charge = args.ListDto.FirstOrDefault() as ChargeClientPatientDTO;
                if (charge != null && charge.ChargeType == BillingCharge.TravelFee)
                {
                    showForTravelFee = !hasActiveInvoice;
                }
            }
            this.charges.SetColumnsVisibility(showForTravelFee, new string[] { ResourceStrings.GetString2(338933) });
        }
        /// <summary>
        /// Each toolbar handler below runs an async void body: the form's own async method for its
        /// action, or its state machine started with state -1 on the calling UI thread, so work runs
        /// synchronously until the first incomplete await. Exceptions go to the synchronization
        /// context instead of to the caller.
        /// </summary>
        private void OnSaveClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards with no arguments, so the sender and event args are dropped.
            fPopulateCases();
        }
        private void OnPrintClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            fPopulateDocuments();
        }
        private void OnPostClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards the sender and args unchanged, so the target sees the toolbar item as the
            // sender.
            AssignPhysiciansItemClick(sender, e);
        }
        private void OnVoidClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ProcessSelectedInvoices();
        }
        private void OnRefundClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            waiveInvoiceChargesButton_Click(sender, e);
        }
        private void OnCloseClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddTravelFee();
        }
        /// <summary>
        /// Unlike the button handlers, this one passes the event args on to the flow. The args
        /// must stay valid until the flow reads them after an await.
        /// </summary>
        private void OnGridRefreshAsync(StatusEventArgs args)
        {
            AssignTravelFeeToSelectedOrders(args);
        }
        private void OnApproveClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditOrderTestsButton_Click(sender, e);
        }
        private void OnReopenClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            fApplyAdditionalFees();
        }
        private void OnExportClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditProceduresButton_Click(sender, e);
        }
        private void OnEmailClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditOrganismsButton_Click(sender, e);
        }
        private void OnDiscountClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditSensitivitiesButton_Click(sender, e);
        }
        private void OnAuditClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddDiagnosis();
        }
        private void OnHistoryClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditPatientAddressesItemClick(sender, e);
        }
        private void OnAttachClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            removeChargesButton_Click(sender, e);
        }
        private void OnCopyClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditChargeButton_Click(sender, e);
        }
        private void OnSplitClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshInvoices();
        }
        private void OnMergeClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditOrderItemClick(sender, e);
        }
        private void OnSettleClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditInvoiceTags();
        }
        private void OnCommentsClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Uses the ids of the invoice grid's rows. With no rows the handler returns before any
            // splash or dialog is created.
            IEnumerable<int> invoiceIds = invoices.GetRowIds();
            if (!invoiceIds.Any())
            {
                return;
            }
            // Shows the splash while the dialog is built and loaded, which can take a moment.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
            // The using block disposes the dialog once the modal call below returns.
            using (CommentDialog dialog = new CommentDialog())
            {
                // The comment type and location must be set before the ids, matching the order the
                // dialog is loaded in here.
                dialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.TabComment);
                dialog.LoadForLocation<OrderInternalCommentDTO, LIS.Express.ViewModels.InternalComments.OrderInternalCommentGridDTO>(LocationType.Patient, ResourceStrings.GetString2(310034));
                // Hands the invoice ids to the dialog so the comment it records is tied to those
                // rows.
                dialog.SetSelectedIds(invoiceIds);
                // Closes the splash before the modal dialog opens, so the splash does not stay
                // over it while the user works in the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }
        #endregion
    }
}
