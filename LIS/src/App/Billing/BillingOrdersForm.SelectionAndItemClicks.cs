/*
 * Event handlers for a billing order grid: picking patients, selecting documents, billing orders
 * and resetting the form. Each path reads the grid through orderList. Batch completion and billing
 * both finish by calling RemoveSelectedOrders, clearing billToControl and clearing the comments,
 * so the form returns to an empty state.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class BillingOrdersForm : ScannerForm
    {

        #region Private Methods

        /// <summary>
        /// Runs the same three reset steps that end OnBillOrdersItemClick, without billing
        /// anything.
        /// </summary>
        private void ClearSelection(object sender, BatchCompletedEventArgs e)
        {
            RemoveSelectedOrders();
            billToControl.Clear();
            commentButton.ClearComments();
        }

        private void ShowPatientSelectionDialog(object sender, ItemClickEventArgs e)
        {
            // A HashSet collapses duplicate patient ids, since one patient can have several
            // orders, and makes each Contains check in the predicate given to PatientForm
            // constant-time.
            var selectedIds = new HashSet<int>(orderList.GetRows().Select(x => x.PatientId));

            using (var patientForm = new PatientForm(patient => selectedIds.Contains(patient.Id)))
            {
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                // Called after the modal dialog returns but inside the using block, so it runs
                // before patientForm is disposed.
                ReloadGridIfNeeded(true);
            }
        }

        /// <summary>
        /// Takes the selected orders off the list; the other orders stay.
        /// </summary>
        private void RemoveSelectedOrders()
        {
            // ToList reads the ids once, before FilterRows starts, and the filter lambda then
            // checks each order against this fixed list.
            var selectedIds = orderList.GetRowIds().ToList();
            orderList.FilterRows(order => selectedIds.Contains(order.Id));
        }

        private void OnRefreshItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedOrders();
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            IEnumerable<BillingOrderSearchDTO> selectedOrders = orderList.GetRows();
            int selectedCount = orderList.GetSelectedCount();
            // The first argument is null; only the count and the rows are filled in.
            OnRowSelected(gridEdit, new RowselectedEventArgs(null, selectedCount, selectedOrders));
        }

        private void OnSelectDocumentsItemClick(object sender, ItemClickEventArgs e)
        {
            ExpressDocumentHelper.SelectOrdersDocuments(orderList.GetRows().Select(x => x.Id), this, null);
        }

        private void OnBillOrdersItemClick(object sender, BatchCompletedEventArgs e)
        {
            // An empty batch returns here, before the splash screen is shown.
            if (!e.Items.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(327245), false, false, ParentFormState.Unlocked);

            // With Multiple, the first grid row decides the type: if that row's OrderBillTo is
            // Insurance, every order in the batch is billed as Insurance.
            BillingType billingType = billToControl.BillTypeSelected == BillingType.Multiple ? GetDefaultBillingType() : billToControl.BillTypeSelected;

            // BillOrders is not awaited, so the splash closes and the selection is cleared
            // while billing may still be running.
            BillOrders(billingType, e.Items);
            SplashHelper.CloseSplash(true);
            RemoveSelectedOrders();
            billToControl.Clear();
            commentButton.ClearComments();
        }

        private BillingType GetDefaultBillingType()
        {
            // First throws if the grid has no rows.
            return orderList.GetRows().First().OrderBillTo;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when the finalizer
            // calls this.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
