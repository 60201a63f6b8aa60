/*
 * Event handlers and setup steps for a toxicology order filter form, built on a grid-edit base
 * class. The two grid loaders bind the unit and physician filter grids with sort and column
 * delegates, then set the same panel flags. Button handlers read the current items from
 * toxicologyOrders and open audit, document or result views for their ids. Filter handlers clear
 * every filter control, or narrow the unit grid to the client ids checked in FilterTwo.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Express.Helpers;
    using LIS.Express.ViewModels;
    using LIS.Express.ViewModels.Physicians;

    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        /// <summary>
        /// Binds the unit grid with an empty initial id set, then sets up columns. The
        /// customization toggle and the flag settings come after binding, so they apply to the
        /// loaded grid.
        /// </summary>
        private void LoadUnitGrid(
            )
        {
            FilterOne.BindLoader<UnitDTO, UnitGlassDTO, UnitEditForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(162451),
                    DelegateCache.Instance.SortUnitGlassRows)
                .InitializeData<UnitDTO, UnitGlassDTO>(DelegateCache.Instance.ConfigureUnitColumns);
            FilterOne.ToggleCustomization();
            FilterOne.Enabled = true;
            FilterOne.WarningVisible = false;
            FilterOne.CheckPanelVisible = false;
        }

        /// <summary>
        /// Same sequence as LoadUnitGrid, but for physicians, using the physician sort and name
        /// delegates.
        /// </summary>
        private void LoadPhysicianGrid(
            )
        {
            FilterThree.BindLoader<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(150042),
                    DelegateCache.Instance.SortPhysiciansDescending)
                .InitializeData<PhysicianDTO, PhysicianGlassDTO>(DelegateCache.Instance.SortPhysiciansByName);
            FilterThree.ToggleCustomization();
            FilterThree.Enabled = true;
            FilterThree.WarningVisible = false;
            FilterThree.CheckPanelVisible = false;
        }

        private void RefreshOrders()
        {
            gridEditor.ReloadData();
        }

        private void OpenOrderSearch(object sender, EventArgs e)
        {
            // Clears the current selection before the full-screen search opens, so the search does
            // not start with earlier rows still selected.
            gridEditor.UnselectAll();
            gridEditor.InitFullScreen(LIS.Properties.Resources.OrderSearch);
            gridEditor.ShowFullScreen(null);
        }

        private void ClearFilters(object sender, EventArgs e)
        {
            // Each combo goes to null and each checkbox is unchecked, so no filter value is left
            // over from the previous search.
            billTypeCombo.SetEditValue(null);
            billingStatusCombo.SetEditValue(null);
            clientFilter.SetEditValue(null);
            FilterCheckFour.Checked = false;
            FilterCheckFive.Checked = false;
            BillingTypeZeroCheck.Checked = false;
            BillingTypeOneCheck.Checked = false;
            BillingTypeTwoCheck.Checked = false;

            UnitSearchFilter.ResetDates();
            PhysicianSearchFilter.ResetDates();
            ClientSearchFilter.ResetDates();
            // Each grid filter commits its selection after the dates are reset, and StatusFilter
            // is cleared last.
            FilterTwo.CommitSelection();
            DocumentGrid.CommitSelection();
            FilterOne.CommitSelection();
            FilterThree.CommitSelection();
            ClientGrid.CommitSelection();
            StatusFilter.SetEditValue(null);
        }

        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            ValidateOrders();
        }

        private void ApplyClientFilter(object sender, CollectionChangedEventArgs e)
        {
            // The checked ids are copied once, so the predicate below checks a fixed list. With
            // ids {3, 7}, the predicate matches only units whose ClientId is 3 or 7.
            var clientIds = FilterTwo.CheckedIds.ToList();
            if(clientIds.Any())
            {
                FilterOne.RemoveFiltered<UnitDTO, UnitGlassDTO>(
                    unit => clientIds.Contains(unit.ClientId));
                return;
            }
            // With no client checked, the unit grid is loaded in full instead of narrowed.
            FilterOne.EnsureLoaded();
        }

        private void PrintToxicologyOrders(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // An empty item list returns early, so no splash screen or dialog is opened for
            // nothing.
            var orderList = toxicologyOrders.GetItems().ToList();
            if(!orderList.Any())
                return;
            // The splash locks the parent form while the audit form is being built from the order
            // ids.
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var orderAudit = new OrderAuditForm(orderList.Select(rel => rel.Id).ToList()))
            {
                // The splash is closed before the modal dialog opens, so it does not cover the
                // dialog. The using block disposes the form when the dialog returns.
                SplashHelper.CloseSplash(true);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(orderAudit, this);
            }
        }

        private void OpenOrderDocuments(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var SelectedOrdersIds = toxicologyOrders.GetItems().Select(rel => rel.Id).ToList();
            if(!SelectedOrdersIds.Any())
                return;
            ExpressDocumentHelper.SelectOrdersDocuments(SelectedOrdersIds, gridEditor.ParentForm, null);
        }

        private void ShowOrderDialog(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var orderList = toxicologyOrders.GetItems().ToList();
            if(!orderList.Any())
                return;
            var SelectedOrdersIds = orderList.Select(rel => rel.Id).ToList();
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The same splash pattern as printing, but the result grid's dialog is owned by
            // gridEditor.ParentForm rather than this form.
            using (var resultGrid = OrderResultGridConfigurator.CreateForOrderIds(SelectedOrdersIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultGrid, gridEditor.ParentForm);
            }
        }
    }
}
