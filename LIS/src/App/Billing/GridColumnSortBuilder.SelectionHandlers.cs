/*
 * Works with the orders selected in the report grid's main view and acts on that selection.
 * GetSelectedOrders turns the selected row handles into order DTOs, skipping rows the async view
 * has not loaded yet. The confirm handler opens a patient form for the patients behind those
 * orders and rebuilds the grid summary when that form reports an update. ValidateSelection turns
 * command items on or off from the size and content of the selection. The remaining handlers reset
 * filter editors, close the form with an OK result, and detach events and dispose owned objects on
 * Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private void OnConfirmSelectionClick(object sender, ItemClickEventArgs e)
        {
            List<OrderIxteVoDTO> orders = GetSelectedOrders().ToList();
            // With nothing selected the handler returns before the splash is shown, so no splash
            // is left open.
            if (!orders.Any())
            {
                return;
            }

            // The splash covers the construction of PatientForm and is closed as soon as the form
            // exists, before the dialog is shown.
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162808), false, false, ParentFormState.Locked);
            // Distinct shows each patient once: orders for patients 7, 7 and 9 give [7, 9].
            List<int> patientIds = orders.Select(DelegateCache.Instance.GetPatientId).Distinct().ToList();

            using (PatientForm patientForm = new PatientForm(p => patientIds.Contains(p.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, reportGrid.Options);
                // The summary is rebuilt only when the patient dialog reports a change.
                if (patientForm.Updated)
                {
                    RefreshOrders();
                }
            }
        }

        private void OnOkClicked(object sender, System.EventArgs e)
        {
            // The viewer form is closed before the dialog result is set and this form closes.
            reportGrid.CloseViewerForm();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnLoadAddToParent(object sender, System.EventArgs e)
        {
            // The report grid is put into the panel on load, then its viewer form is closed.
            gridPanel.Controls.Add(reportGrid);
            reportGrid.CloseViewerForm();
        }

        private void RefreshOrders()
        {
            reportGrid.RebuildGridSummary();
        }

        private void ValidateSelection()
        {
            List<OrderIxteVoDTO> orders = GetSelectedOrders().ToList();
            // Each group's items are turned on or off by its condition. With two orders selected,
            // the first group is on and the second is off.
            reportGrid.ApplyItemAvailability(orders.Count > 0, new string[]
            {
                ResourceStrings.GetString2(162518),
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(162561),
                ResourceStrings.GetString2(162602)
            });
            reportGrid.ApplyItemAvailability(orders.Count == 1, new string[]
            {
                ResourceStrings.GetString2(162639),
                ResourceStrings.GetString2(162674)
            });
            // With nothing selected Any is false, so this item is on.
            reportGrid.ApplyItemAvailability(!orders.Any(ShouldPublishOrder), new string[]
            {
                ResourceStrings.GetString2(162723)
            });
        }

        private void OnResetFilters(object sender, System.EventArgs e)
        {
            // Passing null clears the priority and status choices.
            this.orderPriorityList.SetEditValue(null);
            this.orderStatusList.SetEditValue(null);
            this.ClientSearchGrid.ReloadSelection();
            this.PatientDetailGrid.CommitSelection();
            this.PhysicianPanel.ReloadSelection();
            this.ClientGrid.ReloadSelection();
            this.PatientSearchGrid.ReloadSelection();
            this.cityEditor.ResetDates();
            this.amountEditor.ResetDates();
            this.dateEditor.ResetDates();
        }

        public IEnumerable<OrderIxteVoDTO> GetSelectedOrders()
        {
            GridRowLookup lookup = new GridRowLookup();
            lookup.View = reportGrid.MainGridView;
            // Handles are mapped to row objects through the view, unloaded rows are dropped and
            // proxies are unwrapped. ToList makes the result a snapshot of the selection at call
            // time.
            return lookup.View.GetSelectedRows()
                .Select(lookup.GetRowByHandle)
                .Where(DelegateCache.Instance.IsRowLoaded)
                .Select(DelegateCache.Instance.UnwrapOriginalRow)
                .ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached from the command bar events so it does not keep this
                // disposed form alive or call into it.
                reportGrid.PrintRequested -= new BillingSummaryPanel.GridEventHandler(OnTabValidating);
                commandBar.PartialCancelRequested -= new ActionCompletedHandler(OnFormLoad);
                commandBar.ResetClicked -= new CloseHandler(OnResetFilters);
                // Owned components and services are disposed after the handlers are detached. The
                // grid field is then set to null.
                components?.Dispose();
                ixteVoService?.Dispose();
                selectionComponent?.Dispose();
                PatientDetailGrid?.Dispose();
                PatientDetailGrid = null;
                providerService = null;
            }

            base.Dispose(disposing);
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Instance methods here are passed as method groups to the LINQ calls above.
            /// </summary>
            internal int GetPatientId(OrderIxteVoDTO order) => order.PatientId;

            // In async server mode a row not loaded yet is a NotLoadedObject; a loaded one comes
            // as a thread-safe proxy whose OriginalRow is the DTO.
            internal bool IsRowLoaded(object row) => !(row is DevExpress.Data.NotLoadedObject);

            /// <summary>
            /// The row is cast to the proxy, and an OriginalRow that is not an OrderIxteVoDTO gives
            /// null.
            /// </summary>
            internal OrderIxteVoDTO UnwrapOriginalRow(object row) => ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as OrderIxteVoDTO;
        }

        /// <summary>
        /// Holds the view so GetRowByHandle can be passed to Select as a method group. View must be
        /// set before that method is used.
        /// </summary>
        private sealed class GridRowLookup
        {
            public DevExpress.XtraGrid.Views.Grid.GridView View;

            internal object GetRowByHandle(int rowHandle) => View.GetRow(rowHandle);
        }
    }
}
