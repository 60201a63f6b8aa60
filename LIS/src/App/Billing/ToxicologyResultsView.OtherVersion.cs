// Another version's members of ToxicologyResultsView: they use BillingReportControl.UndoLastInformationalMessage and ClearInformationalMessages, which exist nowhere; nothing in the program calls them. Out of the build (README).
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        private async Task ExecuteSaveTaskAsync(IList<int> Ids)
        {
            // Duplicate ids are removed so each order is processed once.
            List<int> orderIDs = Ids.Distinct().ToList();

            OrderData.UndoLastInformationalMessage();
            OrderData.ClearInformationalMessages();

            foreach (int TargetId in orderIDs)
            {
                var resultsForOrder = this.OrderDataSource.Where(p1 => p1.Id == TargetId).ToList();
                foreach (PatientOrder resultRow in resultsForOrder)
                {
                    bool Saved = CanEditOrder(resultRow);
                }
            }

            List<int> TestResultIDs = SelectedIds.ToList();
            List<int> TestResultIDs_Influenced = FilteredIds.ToList();

            // Reflex processing runs before RefreshData, so the refreshed view includes its
            // changes.
            await this.ProcessOrderDataAsync(this.OrderDataSource.Where(p1 => orderIDs.Contains(p1.Id)).ToList());

            OrderData.RefreshGrid();
        }

    }
}
