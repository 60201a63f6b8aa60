/*
 * Binds two lookup grids (units and physicians) and handles toolbar commands for the orders
 * selected in the report grid. Units are limited to those whose client has an integration peer
 * with a given code, while physicians get no such restriction. Form load and tab validation both
 * re-run selection validation. The send command queues one background job per selected order, then
 * one HTTP job covering all of them when a setting can be loaded. The summary and export commands
 * show a locked-parent splash while their dialog is built, then close it before showing the dialog
 * modally.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation.Physicians;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private void BindUnitGrid()
        {
            // The relation starts with an empty id list; its filter is assigned separately below.
            var relation = new UnitRelation
            {
                ListIds = new List<int>()
            };

            var peerCode = ResourceStrings.GetString2(162440);
            // The peer code is read once, outside the lambda, and then shared by every unit test.
            // A unit passes only if at least one of its client's integration peers has exactly
            // that code.
            relation.Filter = unit => unit.Client.IntegrationPeers.Any(peer => peer.IntegrationPeer.Code == peerCode);

            // SetSource returns the grid, so Configure can be chained onto it. Sorting and filter
            // building come from the shared DelegateCache instance.
            ClientGrid
                .SetSource<UnitDTO, UnitEditForm>(relation, ResourceStrings.GetString2(162451), DelegateCache.Instance.ApplyUnitSort)
                .Configure<UnitDTO>(DelegateCache.Instance.BuildUnitFilters);

            // The layout is refreshed only after the source is bound. The grid is then enabled
            // with its required mark and check panel hidden.
            ClientGrid.RefreshLayout();
            ClientGrid.Enabled = true;
            ClientGrid.ShowRequiredMark = false;
            ClientGrid.ShowCheckPanel = false;
        }

        private void BindPhysicianGrid()
        {
            // Unlike the unit relation, no filter is set here, so physicians are not narrowed by
            // integration peer.
            var relation = new PhysicianAccessDbRelation
            {
                ListIds = new List<int>()
            };

            PhysicianPanel
                .SetSource<PhysicianDTO, ContactFilterBuilder>(relation, ResourceStrings.GetString2(150042), DelegateCache.Instance.ApplyPhysicianSort)
                .Configure<PhysicianDTO>(DelegateCache.Instance.BuildPhysicianFilters);

            PhysicianPanel.RefreshLayout();
            PhysicianPanel.Enabled = true;
            PhysicianPanel.ShowRequiredMark = false;
            PhysicianPanel.ShowCheckPanel = false;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // The saved layout is restored before selection is validated. A null filter and a null
            // sort are then applied.
            reportGrid.RestoreLayout();
            ValidateSelection();
            reportGrid.ApplyFilter(null);
            reportGrid.ApplySort(null);
        }

        private void OnTabValidating(object sender, SelectedRowsEventArgs e)
        {
            ValidateSelection();
        }

        private void EnqueueIxteVoReport(object sender, ItemClickEventArgs e)
        {
            // The selection is materialised once because it is read both by the loop and by the
            // dictionary built for the HTTP job.
            var orders = GetSelectedOrders().ToList();
            if (!orders.Any())
                return;

            // With no scheduling client registered, a message is shown and nothing is queued.
            var client = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
            if (client == null)
            {
                MessageDialogs.ShowMessage(Resources.UnavailableSchedulingService, ReviewStage.Approved, MessageBoxButtons.OK, "", reportGrid.Options);
                return;
            }

            foreach (var dto in orders)
            {
                // Each order is queued in its own try block. One failing enqueue is logged, and
                // the remaining orders still get their jobs.
                try
                {
                    var sendJob = new IxteVoPublisherSendJob();
                    client.Enqueue(() => sendJob.Execute(dto.Id, dto.Code));
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex, null);
                }
            }

            // When no setting loads, only the error message follows, and the per-order jobs queued
            // above stay queued.
            var setting = SettingsStore.LoadSetting<IxtevoSetting>();
            if (setting != null)
            {
                var url = string.Concat(setting.Url, ResourceStrings.GetString2(5932));
                var httpSendJob = new IxteVoPublisherHttpSendJob();
                // The HTTP job receives the selected orders keyed by Id, which requires each
                // selected Id to be distinct.
                client.Enqueue(() => httpSendJob.Execute(url, orders.ToDictionary(x => x.Id, x => x.Code), DateTime.UtcNow));

                MessageDialogs.ShowMessage(Resources.SuccessfulReportSent, ReviewStage.Draft, MessageBoxButtons.OK, "", reportGrid.Options);
                return;
            }

            MessageDialogs.ShowMessage(Resources.IxteVoReportSendingError, ReviewStage.Submitted, MessageBoxButtons.OK, "", reportGrid.Options);
        }

        private void ShowUnitSummary(object sender, ItemClickEventArgs e)
        {
            // Only the first selected order is shown; with none selected, no splash appears.
            var order = GetSelectedOrders().FirstOrDefault();
            if (order == null)
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162905), false, false, ParentFormState.Locked);
            // The splash stays up while the form's constructor runs and closes just before the
            // modal dialog opens.
            using (var form = new IxteVoTransmissionForm(order.Id))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
            }
        }

        private void ExportSelectedIxteVos(object sender, ItemClickEventArgs e)
        {
            var orders = GetSelectedOrders().ToList();
            if (!orders.Any())
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162847), false, false, ParentFormState.Locked);
            // RefreshOrders runs after the modal dialog returns, while the form is still inside
            // its using block.
            using (var form = OrderResultGridConfigurator.CreateForOrderIds(orders.Select(order => order.Id).ToList()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                RefreshOrders();
            }
        }
    }
}
