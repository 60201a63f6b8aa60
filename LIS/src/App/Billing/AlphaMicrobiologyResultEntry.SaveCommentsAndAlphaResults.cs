/*
 * Supplies the save steps for a microbiology result entry form. Two helpers each copy their input
 * to a list, return true at once when it is empty, run a synchronous service call on a background
 * thread, and turn any exception into a logged false result. A click handler reads microbiology
 * results from ResultData, lets the user edit additional comments for the released ones, and then
 * saves that info while a splash form is shown.
 */
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        private async Task<bool> SaveInternalCommentsAsync(IEnumerable<OrderInternalCommentDTO> comments)
        {
            // Copying to a list once lets the emptiness check and the background call use the same
            // items without enumerating the source again.
            var internalComments = comments.ToList();
            if (!internalComments.Any())
            {
                return true;
            }

            try
            {
                using (var orderServices = ProviderService.Create<OrderServices>())
                {
                    // Task.Run keeps the UI thread free, and the using block disposes the service
                    // only after the awaited call finishes.
                    await Task.Run(() => orderServices.AddOrUpdateInternalComments(internalComments));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false rather than passed on, so callers
                // must check the return value.
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }

        private async Task<bool> SaveAlphaResultsAsync(IEnumerable<MicrobiologyTestResult> results)
        {
            var testResults = results.ToList();
            if (!testResults.Any())
            {
                return true;
            }

            try
            {
                using (var microbiologyServices = ProviderService.Create<MicrobiologyResultServices>())
                {
                    // The UI result items are mapped to alpha DTOs before the service saves them.
                    var alphaResults = LISMapper.Instance.Mapper.Map<IEnumerable<MicrobiologyTestResult>, IEnumerable<ResultMicrobiologyAlphaDTO>>(testResults.ToList());
                    await Task.Run(() => microbiologyServices.Save(alphaResults));
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }

        private async void TestItem_ItemClick(object sender, EventArgs e)
        {
            var testResults = ResultData.GetItems<MicrobiologyTestResult>().ToList();
            if (!testResults.Any())
            {
                return;
            }

            UpdatedResultAdditionalInfoDTO additionalInfo = null;
            if (testResults.Any())
            {
                // Only released results are passed in, and a false return ends the handler before
                // the splash appears, so nothing is saved.
                if (!TryEditAdditionalComments(testResults.Where(result => result.Released), out additionalInfo))
                {
                    return;
                }
            }

            // The splash locks this form while the save is awaited.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397272), false, false, ParentFormState.Locked);
            await SaveAdditionalInfoAsync(additionalInfo);
            SplashHelper.CloseSplash(true);
        }
    }
}
