/*
 * Turns scanned requisitions into orders, and lets the user reopen a single requisition.
 * CreateOrdersAsync builds one conversion parameter per requisition and runs the conversions in
 * turn off the UI thread under a progress splash. It returns the ids of the requisitions that
 * converted. ProcessRequisitionAsync opens the requisition editor, and only an update leads
 * HangfireBackgroundService to rerun the requisition's jobs and the fees to be saved.
 * GetLockedRequisitionNamesAsync moves its lookup onto a worker thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions;
using MIVITIX.LIS.System.Server.Services;
using LIS.Services.Hangfires;

namespace App.Billing
{
    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        #region Métodos Privados
        private async Task<Dictionary<int, string>> GetLockedRequisitionNamesAsync(IEnumerable<int> items)
        {
            // The reader gets this form as Owner and the requested ids, and its method runs on the
            // thread pool so the UI stays responsive.
            return await Task.Run<Dictionary<int, string>>(new LockedRequisitionNameReader { Owner = this, RequisitionIds = items }.GetLockedRequisitionNames);
        }

        private async Task<List<int>> CreateOrdersAsync(IEnumerable<RequisitionSummary> items)
        {
            // The splash locks this form until CloseSplash at the end of the conversions.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402988), false, false, ParentFormState.Locked);
            List<RequisitionToOrderParameter> parameters = new List<RequisitionToOrderParameter>();
            // The dates, selected additional fees and set travel fees are read from the form on
            // each pass, so every requisition's order gets the same values.
            foreach (RequisitionSummary item in items)
            {
                var parameter = new RequisitionToOrderParameter
                {
                    HostType = HangfireBackgroundService.HostType,
                    Id = item.Id,
                    Identifier = string.Format(ResourceStrings.GetString2(403029), item.Id),
                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                    CollectionDateTime = endDateEdit.Value,
                    ReceivedDateTime = fromDate.Value,
                    AdditionalFees = billingGrid.SelectedRecords.Cast<AditionalFeeDTO>().Select(DelegateCache.Instance.MapToAdditionalFeeOrder).ToList(),
                    TravelFees = calculatorGrid.AvailableItems.Cast<TravelFeeVM>().Where(DelegateCache.Instance.IsTravelFeeSet).Select(DelegateCache.Instance.MapToTravelFeeOrder).ToList(),
                    UserId = UserAuthenticator.CurrentUserId,
                    Origin = LocationType.Requisition,
                    CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments
                };
                parameters.Add(parameter);
            }
            // The range runs from 1 to the number of requisitions; for example, three requisitions
            // give a range of 1 to 3.
            SplashHelper.SetProgressRange(1, parameters.Count);
            List<int> res = new List<int>();
            foreach (RequisitionToOrderParameter parameter in parameters)
            {
                RequisitionItemWorker current = new RequisitionItemWorker();
                current.Parameter = parameter;
                SplashHelper.ResetSplash();
                // A failed conversion is logged and skipped, so the loop goes on. With three items
                // where the second fails, the result holds the first and third ids.
                try
                {
                    // Each conversion is awaited before the next starts, so they run one at a
                    // time.
                    await Task.Run(current.RunConversion);
                    res.Add(current.Parameter.Id);
                }
                catch (Exception e)
                {
                    LISLogger.WriteErrorLog(e, null);
                }
            }
            SplashHelper.CloseSplash(true);
            return res;
        }

        private async Task ProcessRequisitionAsync(int id)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (ExpressOrderRequisitionForm requisitionForm = new ExpressOrderRequisitionForm())
            {
                // The splash closes before the editor opens because the editor needs user input.
                SplashHelper.CloseSplash(true);
                await requisitionForm.OpenRequisitionAsync(id, true, this);
                if (requisitionForm.Updated)
                {
                    // Only the requisition's failed or scheduled jobs are requeued; jobs that are
                    // queued or running are left alone.
                    HangfireBackgroundService.ProcessRequisitions(new int[] { id });
                    await SaveFeesAsync(new int[] { id });
                }
            }
        }
        #endregion Métodos Privados
    }
}
