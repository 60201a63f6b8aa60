#nullable enable
namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        /// <summary>
        /// Saves the changed results and the internal comments of the orders, then runs their
        /// order processing, and returns the order ids to rebuild; a failed save shows its alert and
        /// returns no ids.
        /// </summary>
        private async Task<IEnumerable<int>> UpdateResults(IEnumerable<PatientOrder> orders)
        {
            List<PatientOrder> orderList = orders.ToList();
            if (!orderList.Any())
            {
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));
            if (!await SaveAlphaResultsAsync(orderList.SelectMany(o => o.Results).Cast<MicrobiologyTestResult>().Where(r => r.HasChanges)))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertResultSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397129));
            if (!await SaveInternalCommentsAsync(orderList.SelectMany(o => o.InternalComments)))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertInternalCommentSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397178));
            await ProcessOrderDataAsync(orderList);

            return orderList.Select(o => o.Id);
        }
    }
}
