/*
 * Event handlers and setup helpers for an order-selection form built on GridForm. The two Build
 * methods each bind a filter panel to a relation whose id list starts empty. The load,
 * selection-change and shown handlers keep reportGrid's layout and toolbar availability in step
 * with the selected orders. The two toolbar actions open a modal dialog for the current selection
 * and refresh the grid's cache afterwards, while the reset handler clears every filter control.
 */
namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.AccessDbRelation.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using MIVITIX.Core.DataTransferObjects.Vendors;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class CaseOrderForm : GridForm
    {
        private void BuildClientFilter()
        {
            // The id list starts empty, and the Filter set below keeps only units whose client has
            // an integration peer with the looked-up code.
            var relation = new UnitRelation
            {
                ListIds = new List<int>()
            };

            // The code is read once into a local, and the lambda below captures that local.
            var peerCode = ResourceStrings.GetString2(167098);
            relation.Filter = x => x.Client.IntegrationPeers.Any(y => y.IntegrationPeer.Code == peerCode);

            // The sort delegate goes into SetSource and the filter delegate is attached by the
            // chained Configure call, before RefreshLayout redraws the panel.
            clientPanel.SetSource<UnitDTO, UnitEditForm>(relation, ResourceStrings.GetString2(162451), DelegateCache.Instance.ConfigureUnitSorting)
                .Configure<UnitDTO>(DelegateCache.Instance.FilterUnitsByCodeAndActive);
            clientPanel.RefreshLayout();
            clientPanel.Enabled = true;
            clientPanel.ShowRequiredMark = false;
            clientPanel.ShowCheckPanel = false;
        }

        private void BuildPhysicianFilter()
        {
            // Same setup as the client panel, except the relation gets no extra Filter predicate.
            var relation = new PhysicianAccessDbRelation
            {
                ListIds = new List<int>()
            };

            firstGridBar.SetSource<PhysicianDTO, ContactFilterBuilder>(relation, ResourceStrings.GetString2(150042), DelegateCache.Instance.SortPhysiciansByNpiName)
                .Configure<PhysicianDTO>(DelegateCache.Instance.ApplyDefaultSort);
            firstGridBar.RefreshLayout();
            firstGridBar.Enabled = true;
            firstGridBar.ShowRequiredMark = false;
            firstGridBar.ShowCheckPanel = false;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // The saved layout is restored before availability is computed, and null is then
            // passed to both ApplyFilter and ApplySort.
            reportGrid.RestoreLayout();
            ValidateSelection();
            reportGrid.ApplyFilter(null);
            reportGrid.ApplySort(null);
        }

        private void OnSelectionEdited(object sender, SelectedRowsEventArgs e)
        {
            // Availability is re-evaluated on every selection change, so toolbar items follow the
            // current rows.
            ValidateSelection();
        }

        private void ImportPracticeFusionOrders(object sender, ItemClickEventArgs e)
        {
            var orders = GetSelectedOrders().ToList();

            // With nothing selected, no splash or dialog is shown.
            if (!orders.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(162847), false, false, ParentFormState.Unlocked);

            // The configurator is built from each selected order's display id and disposed by the
            // using block, and the grid is refreshed whatever the dialog's result.
            using (var configurator = OrderResultGridConfigurator.CreateForOrderIds(orders.Select(DelegateCache.Instance.GetDisplayId).ToList()))
            {
                // The splash is closed before the modal dialog opens so it does not stay up while
                // the dialog is in use.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(configurator, reportGrid.Options);
                RefreshGrid();
            }
        }

        private void ApplyPracticeFusionFilter(object sender, ItemClickEventArgs e)
        {
            var orders = GetSelectedOrders().ToList();

            if (!orders.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(162808), false, false, ParentFormState.Unlocked);

            // Duplicate patients collapse, so three orders for two patients give two ids for the
            // PatientForm filter.
            var patientIds = orders.Select(DelegateCache.Instance.GetPatientId).Distinct().ToList();

            using (var patientForm = new PatientForm(x => patientIds.Contains(x.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, reportGrid.Options);

                // Unlike the import action, the grid is refreshed here only when the patient form
                // reports a change.
                if (patientForm.Updated)
                {
                    RefreshGrid();
                }
            }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            // The panel is shown again before the OK result is set and the form closes.
            reportGrid.ShowPanel();

            DialogResult = DialogResult.OK;

            Close();
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            // The report grid is added to its host panel only once the form has been shown.
            gridPanel.Controls.Add(reportGrid);
            reportGrid.ShowPanel();
        }

        private void RefreshGrid()
        {
            reportGrid.RefreshCache();
        }

        private void ValidateSelection()
        {
            var orders = GetSelectedOrders().ToList();

            // Five items need at least one selected order, and the next item needs exactly one.
            reportGrid.ApplyItemAvailability(orders.Count > 0, new[]
            {
                ResourceStrings.GetString2(162518),
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(162561),
                ResourceStrings.GetString2(162602)
            });
            reportGrid.ApplyItemAvailability(orders.Count == 1, new[] { ResourceStrings.GetString2(162639) });

            // Any on an empty list is false, which is why the last item also requires a count
            // above zero. With two orders and one matching, it is disabled.
            var noneMatchStatus = !orders.Any(DelegateCache.Instance.MatchesFirstStatus);
            reportGrid.ApplyItemAvailability(orders.Count > 0 & noneMatchStatus, new[] { ResourceStrings.GetString2(167103) });
        }

        private void OnResetClicked(object sender, EventArgs e)
        {
            // Both combo boxes are cleared first, then each panel reloads or commits its
            // selection, and the three date filters are reset last.
            physicianComboBox.SetEditValue(null);
            clientComboBox.SetEditValue(null);
            clientGrid.ReloadSelection();
            orderPanel.CommitSelection();
            firstGridBar.ReloadSelection();
            clientPanel.ReloadSelection();
            patientGrid.ReloadSelection();
            dateToFilter.ResetDates();
            dateFromFilter.ResetDates();
            clientFilter.ResetDates();
        }
    }
}
