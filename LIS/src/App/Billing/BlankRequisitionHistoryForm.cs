/*
 * Lists the history of one blank requisition template for a chosen date range and shows counts for
 * the current month and year. SetTemplateId stores the id and starts LoadHistoryItems; the filter
 * button reruns that load with the same id and the new dates. Each load queries
 * BlankRequisitionSettingsService on background tasks, then fills the controls on the UI thread.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.BlankRequisitions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BlankRequisitionHistoryForm : ScannerForm
    {
        /// <summary>
        /// Stays 0 until SetTemplateId accepts an id; every service query reads this field.
        /// </summary>
        private int requisitionId;
        public BlankRequisitionHistoryForm()
        {
            InitializeComponent();

            // default startDate is first day of current month and endDate is the last minute of the current day
            dtpListDate.StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dtpListDate.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void SetTemplateId(int requisitionId)
        {
            // Ids below 1 are ignored, so the stored id and the shown list stay as they were.
            if (requisitionId < 1)
                return;

            this.requisitionId = requisitionId;
            LoadHistoryItems();
        }

        private async void LoadHistoryItems()
        {
            // Clearing first removes the old list and counts while the awaits below are pending.
            lbHistory.Items.Clear();
            lblMonthCountAmount.Text = string.Empty;
            lblYearCountAmount.Text = string.Empty;

            IEnumerable<HistoryItemDTO> list = await HandleDataAsync();

            // The three queries run one after another, each awaited before the next starts.
            int countMonthTotal = await Task.Run(() => CountHistoryItemsForMonth(requisitionId, DateTime.Now.Month));
            int countYearTotal = await Task.Run(() => CountHistoryItemsForYear(requisitionId, DateTime.Now.Year));

            // The form can close during the awaits, and touching disposed controls would throw.
            if (!IsDisposed && !Disposing)
            {
                // Reverse shows the items in the opposite of the order the service returned them.
                lbHistory.Items.AddRange(list.Reverse().ToArray());
                lblMonthCountAmount.Text = "Deze maand: " + countMonthTotal.ToString();
                lblYearCountAmount.Text = "Dit jaar: " + countYearTotal.ToString();
            }
        }

        private int CountHistoryItemsForMonth(int requisitionId, int month)
        {
            // Each query creates its own service instance and disposes it once the count returns.
            using (var sc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsService>())
            {
                return sc.GetTotalHistoryItemsForMonth(this.requisitionId, month);
            }
        }

        private int CountHistoryItemsForYear(int requisitionId, int year)
        {
            using (var sc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsService>())
            {
                return sc.GetTotalHistoryItemsForYear(this.requisitionId, year);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            LoadHistoryItems();
        }

        private IEnumerable<HistoryItemDTO> HandleData()
        {
            using (var sc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BlankRequisitionSettingsService>())
            {
                return sc.GetHistoryItems(this.requisitionId, dtpListDate.StartDate, dtpListDate.EndDate);
            }
        }

        private Task<IEnumerable<HistoryItemDTO>> HandleDataAsync()
        {
            return Task.Run(() => HandleData());
        }
    }
}
