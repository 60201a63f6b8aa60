using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    partial class IxteVoPublisher
    {
        private void SendAllClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var orders = GetSelectedOrders().ToList();
            if (!orders.Any())
            {
                return;
            }

            var hangfireScheduleClient = GlobalConfiguration.Current.Services.Get<MIVITIX.LIS.Scheduling.Hangfire.HangfireScheduleClient>();
            if (hangfireScheduleClient is null)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UnavailableSchedulingService,
                                           ReviewStage.Approved,
                                           MessageBoxButtons.OK,
                                           "",
                                           reportGrid.Options);
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162882));
            var failedCodes = new List<string>();
            foreach (var order in orders)
            {
                try
                {
                    var sendJob = new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.IxteVoPublisherSendJob();
                    hangfireScheduleClient.Enqueue(() => sendJob.Execute(order.Id, order.Code));
                }
                catch (Exception exception)
                {
                    LISLogger.WriteErrorLog(exception);
                    failedCodes.Add(order.Code);
                }
            }

            var ixtevoSetting = SettingsStore.LoadSetting<LIS.Services.Setting.IxtevoSetting>();

            if (ixtevoSetting is not null)
            {
                var url = ixtevoSetting.Url + ResourceStrings.GetString2(5932);
                var httpSendJob = new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.IxteVoPublisherHttpSendJob();
                hangfireScheduleClient.Enqueue(() => httpSendJob.Execute(url,
                                                                         orders.ToDictionary(order => order.Id, order => order.Code),
                                                                         DateTime.UtcNow));

                SplashHelper.CloseSplash(true);
                if (failedCodes.Any())
                {
                    MessageDialogs.ShowMessage(LIS.Properties.Resources.IxteVoReportSendingError + "\n" + string.Join(", ", failedCodes),
                                               ReviewStage.Submitted,
                                               MessageBoxButtons.OK,
                                               "",
                                               reportGrid.Options);

                    return;
                }
                MessageDialogs.ShowMessage(LIS.Properties.Resources.SuccessfulReportSent,
                                           ReviewStage.Draft,
                                           MessageBoxButtons.OK,
                                           "",
                                           reportGrid.Options);

                return;
            }

            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(LIS.Properties.Resources.IxteVoReportSendingError,
                                       ReviewStage.Submitted,
                                       MessageBoxButtons.OK,
                                       "",
                                       reportGrid.Options);
        }

        private void ViewSingleClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedOrder = GetSelectedOrders().FirstOrDefault();
            if (selectedOrder is null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162905));

            using (var transmissionForm = new IxteVoTransmissionForm(selectedOrder.Id))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(transmissionForm, reportGrid.Options);
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            reportGrid.CloseViewerForm();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void RefreshClick(object sender, EventArgs e)
        {
            reportGrid.ResetReport();
            ValidateSelection();
            reportGrid.ShowViewer(null);
            reportGrid.HideViewer(null);
        }

        private void LoadControlsLoad(object sender, EventArgs e)
        {
            gridPanel.Controls.Add(reportGrid);
            reportGrid.CloseViewerForm();
        }

        private void ClearFiltersChanged(object sender, EventArgs e)
        {
            priorityFilterEdit.SetEditValue(null);
            physicianComboBox.SetEditValue(null);
            FilterPanelFour.ReloadSelection();
            ResultGrid.CommitSelection();
            FilterPanelOne.ReloadSelection();
            FilterPanelTwo.ReloadSelection();
            FilterPanelThree.ReloadSelection();
            clientLookup.ResetDates();
            endDateEditor.ResetDates();
            startDateEditor.ResetDates();
        }

        private void OrdersChanged(object sender, SelectedRowsEventArgs e)
        {
            ValidateSelection();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                reportGrid.PrintRequested -= OrdersChanged;
                commandBar.SearchClickCompleted -= RefreshClick;
                commandBar.ResetClicked -= ClearFiltersChanged;
                components?.Dispose();
                orderIxtevoServices?.Dispose();
                lookupCache?.Dispose();
                ResultGrid?.Dispose();
                ResultGrid = null;
                providerService = null;
            }
            base.Dispose(disposing);
        }
    }
}
