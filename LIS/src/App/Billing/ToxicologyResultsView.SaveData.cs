/*
 * Holds the save steps of the toxicology result view. The save methods turn their input into a
 * list, return true at once when it is empty, and otherwise hand it to a result or order service
 * on a thread-pool task. Each save method disposes its service after the awaited call and turns
 * any exception into a logged false, so callers learn the outcome only from the returned flag.
 */
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        private async void uiLockout_Click(object sender, EventArgs e)
        {
            // Saves the selected results the way the base result entry does.
            ConfirmAndSaveResults(sender, e);
        }

        private async Task<bool> SaveData(IEnumerable<ResultToxicology> toxicologyRows)
        {
            // Cast is deferred, so ToList does the casting here, before the try; a row that is not
            // a ToxicologyResult2 throws to the caller instead of giving false.
            var items = toxicologyRows.Cast<ToxicologyResult2>().ToList();

            // Empty input counts as success, and no mapping or service call happens.
            if (!items.Any())
            {
                return true;
            }

            // Update result Toxicology
            try
            {
                // The mapper turns every row into a ResultToxicologyDTO; ToList runs the mapping
                // now, inside the try, so mapping errors are caught below.
                var results = LISMapper.Instance.Mapper
                    .Map<IEnumerable<ToxicologyResult2>, IEnumerable<ResultToxicologyDTO>>(items).ToList();

                using (var resultServices = ProviderService.Create<ResultToxicologyServices>())
                {
                    // Task.Run keeps the blocking Save off the UI thread, and the await returns to
                    // the form's context; the using block disposes the service only after Save has
                    // finished.
                    await Task.Run(() => resultServices.Save(results));
                }
            }
            catch (Exception ex)
            {
                // Mapping and save failures both end here, are logged, and become false.
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        private async Task<bool> SaveValidRunData(IEnumerable<ResultToxicology> testRuns)
        {
            var items = testRuns.ToList();

            if (!items.Any())
            {
                return true;
            }

            // Update result Toxicology
            try
            {
                // Each TestRunDTO copies both the current values and their Source counterparts
                // from the row; a row whose ValidRunId is null is sent with Id 0.
                var check = items.Select(x => new TestRunDTO()
                {
                    Id = x.ValidRunId ?? 0,
                    Symbol = x.Symbol,
                    Result = x.Result,
                    SpecialResult = x.SpecialResult,
                    Flag = x.Flag,
                    Cutoff = x.CutOff,
                    ReportAs = x.ReportAs,
                    DeltaCheckId = x.DeltaCheckId,
                    ToxicologyVerificationValue = x.ToxicologyVerificationValue,
                    Comments = x.Comments,
                    Active = x.Active,
                    SourceSymbol = x.SourceSymbol,
                    SourceResult = x.SourceResult,
                    SourceSpecialResult = x.SourceSpecialResult,
                    SourceFlag = x.SourceFlag,
                    SourceCutOff = x.SourceCutOff,
                    SourceReportAs = x.SourceReportAs,
                    SourceComments = x.SourceComment,
                    SourceDeltaCheckId = x.SourceDeltaCheckId,
                    SourceToxicologyVerificationValue = x.SourceToxicologyVerificationValue,
                    SourceActive = x.SourceActive,
                }).ToList();

                using (var resultServices = ProviderService.Create<ResultToxicologyServices>())
                {
                    await Task.Run(() => resultServices.SaveRuns(check));
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        private async Task<bool> SaveInternalComment(IEnumerable<OrderInternalCommentDTO> comments)
        {
            // The comments are listed once, so the emptiness check and the service call see the
            // same items.
            var commentToSave = comments.ToList();

            // If the list is empty, return true
            if (!commentToSave.Any())
            {
                return true;
            }

            try
            {
                using (var serviceOrder = ProviderService.Create<OrderServices>())
                {
                    // The order service adds or updates the whole list in one call on a
                    // thread-pool task; any failure is logged and returned as false.
                    await Task.Run(() => serviceOrder.AddOrUpdateInternalComments(commentToSave));
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }
    }
}
