/*
 * Handles the follow-up after requisitions are converted to orders: optional Zebra label printing,
 * an ABN review step, and removal of requisitions from the form's list.
 * ProcessConvertedOrdersAsync builds an OrderConversionQuery from the given items and shares it,
 * through AbnWorkflowState, with the label and ABN steps, keeping the order, billing and ABN
 * services open until both steps finish. Slow lookups and printing run on Task.Run under a splash
 * screen, and each splash is closed before a modal dialog or message opens.
 * RemoveRequisitionsAsync drops ids from the items field and then reloads fees once.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
    using MIVITIX.LIS.Zebra.Thermal;
    using MIVITIX.LIS.Zebra.Thermal.Printing;
    using LIS.Properties;

    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        private async Task ProcessConvertedOrdersAsync(IEnumerable<RequisitionSummary> items)
        {
            var conversion = new OrderConversionQuery();
            // With no items there is nothing to print or check, so the method returns before any
            // service is created.
            if (!items.Any())
            {
                return;
            }

            // ToList fixes the id list now, so the background lookups below all read the same ids.
            conversion.RequisitionIds = items.Select(DelegateCache.Instance.GetBillingRowIdAlt).ToList();
            conversion.Orders = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            // The order service is stored on the query so GetConvertedOrderIds can use it; this
            // using block disposes it only after both the label and ABN steps have finished.
            using (conversion.Orders)
            {
                using (var billingService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>())
                {
                    var workflowState = new AbnWorkflowState();
                    workflowState.Conversion = conversion;
                    workflowState.Abns = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AbnService>();
                    using (workflowState.Abns)
                    {
                        // Label printing is optional; with the setting off the method goes
                        // straight to the ABN step.
                        if (SettingsStore.GetGeneralSetting().ShowLabelPrinterForNewOrder)
                        {
                            var labelBuilder = new LabelBuilder();
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403080), false, false, ParentFormState.Unlocked);
                            labelBuilder.RequisitionIds = await Task.Run(() => workflowState.Conversion.GetConvertedOrderIds());
                            try
                            {
                                List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await Task.Run(() => labelBuilder.BuildLabels());
                                var zebraLabelPrintDialog = new ZebraPrinterSettingsForm(zebraLabels, default(LabelPrintPreferenceScope));
                                zebraLabelPrintDialog.StartPosition = FormStartPosition.CenterParent;
                                // The splash is closed before the printer dialog opens so it does
                                // not cover the modal dialog.
                                SplashHelper.CloseSplash(true);
                                // Only OK starts printing; any other result leaves the built
                                // labels unprinted without an error.
                                if (WinFormsHelpers.ShowDialogTracked(zebraLabelPrintDialog, this) == DialogResult.OK)
                                {
                                    var printJob = new LabelPrintRunner();
                                    printJob.Job = new ZebraPrintJob<ZebraOrderDataFieldSet>
                                    {
                                        Connection = zebraLabelPrintDialog.Connection,
                                        Settings = zebraLabelPrintDialog.Settings,
                                        Labels = zebraLabels
                                    };
                                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403111), false, false, ParentFormState.Unlocked);
                                    // Printing runs off the UI thread; the await resumes on the
                                    // form's context, where the splash can be closed.
                                    await Task.Run(() => printJob.RunPrintJob());
                                    SplashHelper.CloseSplash(true);
                                }
                            }
                            catch (Exception exception)
                            {
                                // The catch does not rethrow, so a label failure is logged and
                                // reported, and the ABN step below still runs.
                                LISLogger.WriteErrorLog(exception, null);
                                SplashHelper.CloseSplash(true);
                                MessageDialogs.ShowMessage(Resources.OrderMultipleErrorLabels, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                            }
                        }

                        // A requisition is kept only if it passes the HasActiveAbn filter and its
                        // first billing information row has ABNCheck set; a requisition with no
                        // billing rows is skipped. Each candidate costs one billing service call.
                        workflowState.Requisitions = new List<RequisitionSummary>();
                        foreach (RequisitionSummary item in items.Where(DelegateCache.Instance.HasActiveAbn))
                        {
                            M2MBillingInformationRequisitionDTO billingInformation = billingService.GetByRequisitionDto(item.Id).FirstOrDefault();
                            if (billingInformation != null && billingInformation.ABNCheck)
                            {
                                workflowState.Requisitions.Add(item);
                            }
                        }

                        if (workflowState.Requisitions.Any())
                        {
                            try
                            {
                                // The SetAbnStatus pass runs only when at least one kept
                                // requisition passes IsAbnStatusNone, using the ids from
                                // GetFilteredConvertedOrderIds.
                                if (workflowState.Requisitions.Any(DelegateCache.Instance.IsAbnStatusNone))
                                {
                                    var abnCheck = new AbnCheckHolder();
                                    abnCheck.Owner = workflowState;
                                    abnCheck.RequisitionIds = await Task.Run(() => abnCheck.Owner.GetFilteredConvertedOrderIds());
                                    await Task.Run(() => abnCheck.SetAbnStatus());
                                }

                                // Answering No skips the ABN orders form; the status update above
                                // has already run either way.
                                if (MessageDialogs.ShowMessage(Resources.AbnAlertRequisitionToOrder, ReviewStage.Rejected, MessageBoxButtons.YesNo, ResourceStrings.GetString2(399568), this, Array.Empty<object>()) == DialogResult.Yes)
                                {
                                    var abnRequisitions = new AbnRequisitionHolder();
                                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402461), false, false, ParentFormState.Unlocked);
                                    abnRequisitions.RequisitionIds = await Task.Run(() => workflowState.GetAllConvertedOrderIds());
                                    // The form's filter captures the fetched ids, so it shows only
                                    // orders whose Id is in that list; the using block disposes
                                    // the form once the dialog closes.
                                    using (var abnOrdersForm = new AbnOrdersForm(false, order => abnRequisitions.RequisitionIds.Contains(order.Id)))
                                    {
                                        SplashHelper.CloseSplash(true);
                                        WinFormsHelpers.ShowDialogTracked(abnOrdersForm, this);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                LISLogger.WriteErrorLog(exception, null);
                                // Closing the splash here also covers a failure thrown while it
                                // was still shown.
                                SplashHelper.CloseSplash(true);
                                MessageDialogs.ShowMessage(Resources.OrderMultipleErrorABN, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                            }
                        }
                    }
                }
            }
        }

        private async Task RemoveRequisitionsAsync(IReadOnlyCollection<int> requisitionIds)
        {
            foreach (int requisitionId in requisitionIds)
            {
                var holder = new RequisitionHolder();
                holder.id = requisitionId;
                // Single throws InvalidOperationException unless exactly one element of the items
                // field satisfies MatchesId, which stops the loop and skips the fee reload.
                RequisitionSummary item = items.Single(holder.MatchesId);
                items.Remove(item);
            }

            // Fees are reloaded once, after every id has been removed, rather than once per
            // requisition.
            await LoadFeesAsync(requisitionIds, true);
        }
    }
}
