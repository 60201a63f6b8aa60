/*
 * Handles the order grid's toolbar commands and turns the filter controls into query predicates
 * over vwOrders. Most command handlers read the current selection through GetSelectedOrders and
 * return early when it is empty. Otherwise they show a locked splash while a modal form is built,
 * close the splash, and show the form owned by ParentForm.Owner. Several handlers only forward to
 * other handlers of the form. The Build*Filter methods each turn one piece of filter state into an
 * expression, and all but BuildVWOrderFilter return null when their criterion is inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Helpers;
namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm {

        /// <summary>
        /// Opens the patient list limited to the patients of the selected orders. Several orders of
        /// one patient give repeated ids, which is harmless for Contains. For example, orders for
        /// patients 5, 5 and 9 give a predicate matching patients 5 and 9.
        /// </summary>
        private void ShowPatientOrderSelection(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Copying into a list takes one snapshot of the selection, so the Any check and the
            // later Select see the same orders.
            List<OrderViewDTO> orders = new List<OrderViewDTO>(GetSelectedOrders());if (!orders.Any()) {
                return;
            }

            // The splash stays up while the form's constructor runs. It is closed inside the using
            // block, after construction and before the dialog is shown, so it never covers the
            // modal form.
            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // This Select is deferred over the copied list, so the ids are read whenever the
            // predicate is evaluated.
            IEnumerable<int> patientIds = orders.Select((OrderViewDTO od) => od.PatientId);
            using (PatientForm form = new PatientForm(p => patientIds.Contains(p.Id))) {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ParentForm.Owner);
            }
        }

        private void ShowOrderIdSelectionDialog(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            List<OrderViewDTO> selectedOrders = new List<OrderViewDTO>(GetSelectedOrders());if (!selectedOrders.Any()) {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The audit form receives only the order ids, one per selected order, in selection
            // order.
            using (OrderAuditForm c = new OrderAuditForm(selectedOrders.Select((OrderViewDTO od) => od.Id).ToList())) {
                SplashHelper.CloseSplash(true);
                DialogResult id = WinFormsHelpers.ShowDialogTracked(c, ParentForm.Owner);
            }
        }

        private async void OnSelectOrdersClickedAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // "Technician Comments" (tags icon): edits the tags of the selected orders.
            EditTags_Click(sender, e);
        }

        private async void OnExportClickedAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // "Work in Process Info" (cases icon): links the selected orders' cases.
            LinkOrderCases();
        }

        private void OpenOrderDocuments(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // GetSelectedOrders is enumerated once for each list below.
            IEnumerable<OrderViewDTO> selectedOrders = GetSelectedOrders();
            List<int> selectedIds = selectedOrders.Select((OrderViewDTO od) => od.Id).ToList();
            // Has one entry per selected order, so it can hold repeated patient ids.
            List<int> patientIds = selectedOrders.Select((OrderViewDTO od) => od.PatientId).ToList();
            // The emptiness check uses the id list, so an empty selection never reaches the
            // document helper.
            if (!selectedIds.Any()) {
                return;
            }

            ExpressDocumentHelper.SelectOrdersDocuments(selectedIds, ParentForm.Owner, patientIds);
        }

        private void OnOpenDocumentsClickedAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Opens the selected orders' documents (the reception-bills step of another version
            // has no counterpart here).
            OpenOrderDocuments(sender, e);
        }

        private void OnRowIndicatorCustomDraw(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            // The painter receives the draw arguments before the checks below.
            RowIndicatorPainter painter = new RowIndicatorPainter();
            painter.DrawArgs = e;
            // Only row-indicator cells of data rows get an image. DevExpress uses negative row
            // handles for group and special rows, so those are skipped.
            if (!e.Info.IsRowIndicator || e.RowHandle < 0) {
                return;
            }

            GridView view = sender as GridView;
            if (view != null) {
                // The painter's SetRowIndicatorImage is passed as the callback for this row
                // handle.
                view.EnsureRowLoaded(e.RowHandle, painter.SetRowIndicatorImage);
            }
        }

        private void ShowOrderDocumentEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            IEnumerable<OrderViewDTO> selectedOrders = GetSelectedOrders();
            List<int> selectedIds = selectedOrders.Select((OrderViewDTO od) => od.Id).ToList();
            if (!selectedIds.Any()) {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm.Owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The ids are passed as an array together with a false flag, as this constructor takes
            // them.
            using (CollectedByDialog c = new CollectedByDialog(selectedIds.ToArray(), false)) {
                SplashHelper.CloseSplash(true);
                DialogResult id = WinFormsHelpers.ShowDialogTracked(c, ParentForm.Owner);
                // The grid is reloaded only when the dialog reports a change, so closing it
                // without edits keeps the current view.
                if (c.Updated) {
                    RefreshView();
                }
            }
        }

        private async void OnRefreshClickedAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // "Resubmit" (reset job icon): resets the selected orders sent to the reference lab,
            // so they are sent again.
            OnResetSentOrdersClick(sender, e);
        }

        private void OnOkClicked(object sender, EventArgs e) {
            // The report panel is shown before the dialog result is set. Setting DialogResult to
            // OK on a modal form also ends it, and Close then closes the form.
            reportGrid.ShowPanel();
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void OnLoadAddPanel(object sender, EventArgs e) {
            // The report grid is added to the panel only when this load handler runs, and its
            // panel is shown right away.
            gridPanel.Controls.Add(reportGrid);
            reportGrid.ShowPanel();
        }

        private async void OnReportClickedAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // "Export HL7": exports the selected orders' billing as HL7.
            ExportBillingHl7(e);
        }

        private async void OnBatchActionBAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // "Custom Export": exports the selected orders with the chosen export settings (the
            // work-list-group batch of another version has no counterpart here).
            ExportDataItem_ItemClick(sender, e);
        }

        /// <summary>
        /// Adds one BillingType for each checked box, in a fixed order: none to Emitted, prepaid to
        /// NoEmitted, credit to Canceled. With no box checked, the list is empty. For example,
        /// prepaid plus credit gives [NoEmitted, Canceled].
        /// </summary>
        private IEnumerable<BillingType> GetSelectedBillingTypes(CheckEdit checkEdit) {
            List<BillingType> billingTypes = new List<BillingType>();
            if (billingNoneCheck.Checked) {
                billingTypes.Add(BillingType.Emitted);
            }
            if (billingPrepaidCheck.Checked) {
                billingTypes.Add(BillingType.NoEmitted);
            }
            if (billingCreditCheck.Checked) {
                billingTypes.Add(BillingType.Canceled);
            }
            return billingTypes;
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildTestIdFilter() {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> result = null;
            // No checked tests means no test predicate, and the method returns null.
            if (TestGrid.CheckedIds.Any()) {
                result = orderService.GetOrdersTestToFilter(TestGrid.CheckedIds);
            }
            return result;
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildPendingResultFilter() {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> result = null;
            // The pending-result predicate comes from the service and applies only while
            // flagCheckThree is checked.
            if (flagCheckThree.Checked) {
                result = orderService.GetOrderPendingResult();
            }
            return result;
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildRefLabsFilter() {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> result = null;
            // Both a null and an empty orderIds give null, so the reference-lab predicate is built
            // only from real ids.
            if (orderIds != null && orderIds.Any()) {
                result = orderService.GetRefLabsFilter(orderIds);
            }
            return result;
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildSelectedIdsFilter() {
            // Null means no id restriction. An empty but non-null collection instead yields a
            // predicate that matches no order.
            if (selectedOrderIds == null) {
                return null;
            }
            // The expression refers to the selectedOrderIds field, so it uses the field's value at
            // evaluation time, not at build time.
            return o => selectedOrderIds.Contains(o.Id);
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildCodeRangeFilter() {
            // Both bounds are trimmed, so "  A100 " becomes "A100" and blank text counts as empty.
            string codeFrom = codeFromBox.Text.Trim();
            string codeTo = codeToBox.Text.Trim();
            // Returns null only when both bounds are empty. One empty bound is still passed on as
            // an empty string, and the upper bound is given to the service first.
            if (string.IsNullOrEmpty(codeTo) && string.IsNullOrEmpty(codeFrom)) {
                return null;
            }

            return orderService.GetOrdersCodeRangeToFilter(codeTo, codeFrom);
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildVWOrderFilter() {
            // Each checked combo value is cast to TestType, and all of them go to the service
            // together with searchFilter.
            List<TestType> testTypeIds = channelCombo.Properties.Items.GetCheckedValues().ConvertAll((object value) => (TestType)value);
            // Unlike the other builders, this one has no null shortcut of its own and always
            // returns the service's expression.
            return orderService.GetvWOrderFilter(searchFilter, testTypeIds);
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildTestTypeFilter() {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> result = null;
            // Reads the same checked values as BuildVWOrderFilter. No checked test type leaves the
            // result null.
            List<TestType> checkedTestTypes = channelCombo.Properties.Items.GetCheckedValues().ConvertAll((object value) => (TestType)value);
            if (checkedTestTypes.Any()) {
                result = orderService.GetOrdersTestTypeToFilter(checkedTestTypes);
            }
            return result;
        }

        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> BuildPhysiciansFilter() {
            System.Linq.Expressions.Expression<Func<MIVITIX.Core.Domain.Data.Views.vwOrders, bool>> result = null;
            // The predicate is built only when at least one physician is checked, otherwise the
            // method returns null.
            if (PhysicianGrid.CheckedIds.Any()) {
                result = orderService.GetOrdersPhysiciansToFilter(PhysicianGrid.CheckedIds);
            }
            return result;
        }
    }
}
