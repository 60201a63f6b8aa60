/*
 * Saves microbiology results in two entry points. The first marks the selected results for rerun,
 * loads them, groups them by order and loads the order groups, each step awaited on a background
 * thread, then passes the filled SaveContext to the UI thread to save. The second collects the
 * selected orders' results under a splash form, validates them, then collects patient ids.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{  
    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {    
        private async Task SaveMicrobiologyResultsAsync(UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            SaveContext context = new SaveContext();
            context.UpdatedAdditionalInfo = additionalInfo;
            context.Owner = this;
            context.ResultIds = ResultData.SelectedIds.ToList();

            // With nothing selected it returns before any service is created.
            if (!context.ResultIds.Any())
            {
                return;
            }

            context.MicrobiologyServices = ProviderService.Create<MicrobiologyResultServices>();
            using (context.MicrobiologyServices)
            {
                await Task.Run(() => context.MarkResultsForRerun());

                List<MicrobiologyTestResult> results = await Task.Run(() => context.LoadMicrobiologyResults());

                // For results with OrderIds 5, 5 and 7, this gives two groups, and OrderIds
                // becomes [5, 7].
                context.ResultGroups = results.GroupBy(r => r.OrderId).ToList();
                context.OrderIds = results.Select(r => r.OrderId).Distinct().ToList();

                context.OrderServices = ProviderService.Create<OrderServices>();
                using (context.OrderServices)
                {
                    context.OrderGroups = await Task.Run(() => context.LoadOrderGroups());

                    // This runs inside both using blocks, so both services are still undisposed
                    // when the call is made.
                    InvokeOnUiThread3(context.SaveResults);
                }
            }
        }
        
        internal async void SaveProcessUpdatedResults()
        {
            MinusOrderButton.Enabled = false;

            List<PatientOrder> orders = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            // Cast throws if any order holds a result that is not a MicrobiologyTestResult.
            List<MicrobiologyTestResult> results = orders.SelectMany(o => o.Results).Cast<MicrobiologyTestResult>().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Locked);

            if (!ValidateResults(results))
            {
                MinusOrderButton.Enabled = true;
                return;
            }

            // The continuation passes the finished task to HasCompletedPageLoad, and the whole
            // chain is awaited before the splash closes.
            await CollectPatientIdsAsync(orders).ContinueWith<bool>(HasCompletedPageLoad);

            SplashHelper.CloseSplash(true);

            // The button comes back enabled only when the order grid is editable.
            MinusOrderButton.Enabled = OrderData.IsEditable;
        }        
    }
}
