using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.ViewModels;
using LIS.Services.Hangfires;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;

namespace App.Billing
{
    internal partial class RequisitionScanForm
    {
        /// <summary>
        /// Requisitions are locked in the standard (order entry) area, under the lock type the
        /// locked-requisitions screen reads.
        /// </summary>
        private const ConcurrenceArea RequisitionLockArea = ConcurrenceArea.Standard;

        #region handlers

        /// <summary>
        /// The form stays open while a release runs; on close the locks this form holds are given
        /// back.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            if (closeLocked)
            {
                e.Cancel = true;
                return;
            }

            feeService.ReleaseLocks<LockedRequisitionDTO>(items.Select(DelegateCache.Instance.GetRequisitionRowId).ToList(), RequisitionLockArea);
        }

        /// <summary>
        /// Search button: picks requisitions and adds them to the list.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            ImportMultipleOrders();
        }

        /// <summary>
        /// Release button: converts the selected requisitions to orders.
        /// </summary>
        private void OnDeactivated(object sender, EventArgs e)
        {
            ReleaseSelectedRequisitions();
        }

        /// <summary>
        /// Removes the selected requisitions from the list.
        /// </summary>
        private async void ShowDocumentsClick(object sender, ItemClickEventArgs e)
        {
            List<int> requisitionIds = feeGrid.GetSelectedRowObjects<RequisitionSummary>().Select(DelegateCache.Instance.GetRequisitionRowId).Distinct().ToList();
            if (!requisitionIds.Any())
            {
                return;
            }

            await RemoveRequisitionsAsync(requisitionIds);
            feeGrid.RefreshEngine(false);
        }

        /// <summary>
        /// Opens the one selected requisition in the requisition editor.
        /// </summary>
        private async void MarkPrintedClick(object sender, ItemClickEventArgs e)
        {
            RequisitionSummary requisition = feeGrid.GetSelectedRowObjects<RequisitionSummary>().FirstOrDefault();
            if (requisition == null)
            {
                return;
            }

            await ProcessRequisitionAsync(requisition.Id);
        }

        private void SendLabelsClick(object sender, ItemClickEventArgs e)
        {
            OnConvertToOrderClick(sender, e);
        }

        private void ReprintClick(object sender, ItemClickEventArgs e)
        {
            OnEditPatientsClick(sender, e);
        }

        private void OnSearchAsync(object sender, EventArgs e)
        {
            SaveButtonClick(sender, e);
        }

        #endregion

        #region requisitions

        /// <summary>
        /// Adds the given requisitions to the list (removed is false) and locks them, or gives
        /// back the locks of requisitions just taken off the list (removed is true).
        /// </summary>
        private async Task LoadFeesAsync(IEnumerable<int> requisitionIds, bool removed)
        {
            List<int> ids = requisitionIds.Distinct().ToList();
            if (removed)
            {
                await Task.Run(() => feeService.ReleaseLocks<LockedRequisitionDTO>(ids, RequisitionLockArea));
                return;
            }

            LoadContext context = new LoadContext();
            context.missingIds = ids.Where(id => items.All(item => item.Id != id)).ToList();
            if (!context.missingIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            List<RequisitionToOrderDTO> requisitions;
            List<PayerCommentsDTO> payerComments;
            using (context.requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                requisitions = await Task.Run(new Func<List<RequisitionToOrderDTO>>(context.FetchRequisitions));
            }

            context.requisitionIds = requisitions.Select(DelegateCache.Instance.GetRequisitionPatientId).Distinct().ToList();
            using (context.patientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientServices>())
            {
                payerComments = await Task.Run(new Func<List<PayerCommentsDTO>>(context.FetchPayerComments));
            }

            foreach (RequisitionToOrderDTO requisition in requisitions)
            {
                RequisitionCopyContext copy = new RequisitionCopyContext { Requisition2 = requisition };
                items.Add(new RequisitionSummary
                {
                    Id = requisition.Id,
                    Code = requisition.Code,
                    Priority = requisition.Priority,
                    CollectionDate = requisition.CollectionDate,
                    FirstName = requisition.FirstName,
                    LastName = requisition.LastName,
                    PatientCode = requisition.PatientCode,
                    PatientId = requisition.PatientId,
                    BirthDate = requisition.BirthDate,
                    Client = requisition.Client,
                    Unit = requisition.Unit,
                    Room = requisition.Room,
                    Bed = requisition.Bed,
                    OrderEntryAlert = requisition.OrderEntryAlert,
                    PatientOrderEntryAlert = requisition.PatientOrderEntryAlert,
                    ClientOrderEntryAlert = requisition.ClientOrderEntryAlert,
                    Tests = requisition.Tests,
                    HasUnansweredAoes = requisition.HasUnansweredAoes,
                    HasABN = requisition.HasABN,
                    InactiveTests = requisition.InactiveTests,
                    Status = requisition.Status,
                    ABNStatus = requisition.ABNStatus,
                    BillingInfoType = requisition.BillingInfoType,
                    RequisitionStatusJob = requisition.RequisitionStatusJob,
                    CollectedByFirstName = requisition.CollectedByFirstName,
                    CollectedByLastName = requisition.CollectedByLastName,
                    PayerAlertComments = payerComments.Where(copy.MatchesPatient).Select(DelegateCache.Instance.GetPayerOrderEntryAlert).ToList(),
                    Active = true
                });
            }

            await LockRequisitionsAsync(requisitions.Select(requisition => requisition.Id).ToList());
            feeGrid.RefreshEngine(false);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Adds the fees chosen in the fee panels (additional fees and travel fees) to the given
        /// requisitions.
        /// </summary>
        private async Task SaveFeesAsync(IEnumerable<int> requisitionIds)
        {
            List<int> ids = requisitionIds.Distinct().ToList();
            List<M2MBillingAdditionalFeeRequisitionDTO> additionalFees = billingGrid.SelectedRecords.Cast<AditionalFeeDTO>()
                .Select(fee => new M2MBillingAdditionalFeeRequisitionDTO { AdditionalFeeId = fee.Id, BillingLevel = BillChargeStatus.Client })
                .ToList();
            List<M2MBillingTravelFeeRequisitionDTO> travelFees = calculatorGrid.AvailableItems.Cast<TravelFeeVM>()
                .Where(DelegateCache.Instance.IsTravelFeeSet)
                .Select(fee => new M2MBillingTravelFeeRequisitionDTO { TravelFeeId = fee.TravelFeeId, BillingUnits = fee.BillingUnits })
                .ToList();
            if (!ids.Any() || (!additionalFees.Any() && !travelFees.Any()))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (AditionalFeeService additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            using (TravelFeeService travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                if (additionalFees.Any())
                {
                    await Task.Run(() => additionalFeeService.AddAdditionalFeesMultipleRequisitions(ids, additionalFees));
                }
                if (travelFees.Any())
                {
                    await Task.Run(() => travelFeeService.AddTravelFeeMultipleRequisitions(ids, travelFees));
                }
            }
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Runs the requisitions' background jobs again (failed or waiting ones).
        /// </summary>
        private async Task ProcessIdsAsync(IEnumerable<int> requisitionIds)
        {
            List<int> ids = requisitionIds.ToList();
            if (!ids.Any())
            {
                return;
            }

            await Task.Run(() => HangfireBackgroundService.ProcessRequisitions(ids));
        }

        /// <summary>
        /// Locks the requisitions for this user; requisitions another user holds stay unlocked.
        /// </summary>
        private void LockRequisitions(IEnumerable<int> requisitionIds)
        {
            feeService.AcquireLocks<LockedRequisitionDTO>(requisitionIds, RequisitionLockArea).ToList();
        }

        /// <summary>
        /// Tells the user how many requisitions are being edited by others, and by whom.
        /// </summary>
        private void ShowConcurrenceAlert(Dictionary<int, string> lockedRequisitions)
        {
            int count = lockedRequisitions.Keys.Distinct().Count();
            string owners = string.Join(Environment.NewLine, lockedRequisitions.Values.Distinct());
            string message = string.Format(LIS.Properties.Resources.RequisitionConcurrenceAlert, count) + Environment.NewLine + owners;
            InvokeOnUiThread3(() => MessageDialogs.ShowMessage(message, ReviewStage.Submitted, MessageBoxButtons.OK, "", this));
        }

        #endregion

        #region closures

        private sealed class LockedRequisitionNameReader
        {
            public RequisitionScanForm Owner;

            public IEnumerable<int> RequisitionIds;

            /// <summary>
            /// Locked requisition id → name of the user who holds it.
            /// </summary>
            internal Dictionary<int, string> GetLockedRequisitionNames()
            {
                return Owner.feeService.GetLockOwners<LockedRequisitionDTO>(RequisitionIds, RequisitionLockArea);
            }
        }

        /// <summary>
        /// Finds the orders that were made from the given requisitions.
        /// </summary>
        private sealed class OrderConversionQuery
        {
            public List<int> RequisitionIds;

            public OrderService Orders;

            internal List<int> GetConvertedOrderIds()
            {
                return Orders.GetOrderConvertedFromRequisition(RequisitionIds).ToList();
            }
        }

        /// <summary>
        /// State of the advance-notice (ABN) check after a conversion.
        /// </summary>
        private sealed class AbnWorkflowState
        {
            public OrderConversionQuery Conversion;

            public AbnService Abns;

            /// <summary>
            /// The converted requisitions whose billing asks for an ABN.
            /// </summary>
            public List<RequisitionSummary> Requisitions;

            /// <summary>
            /// Orders made from the kept requisitions that have no ABN status yet.
            /// </summary>
            internal List<int> GetFilteredConvertedOrderIds()
            {
                List<int> requisitionIds = Requisitions.Where(DelegateCache.Instance.IsAbnStatusNone).Select(DelegateCache.Instance.GetRequisitionRowId).ToList();
                return Conversion.Orders.GetOrderConvertedFromRequisition(requisitionIds).ToList();
            }

            /// <summary>
            /// Orders made from every kept requisition.
            /// </summary>
            internal List<int> GetAllConvertedOrderIds()
            {
                List<int> requisitionIds = Requisitions.Select(DelegateCache.Instance.GetRequisitionRowId).ToList();
                return Conversion.Orders.GetOrderConvertedFromRequisition(requisitionIds).ToList();
            }
        }

        private sealed class AbnCheckHolder
        {
            public AbnWorkflowState Owner;

            /// <summary>
            /// The converted orders whose ABN is still to be sent.
            /// </summary>
            public List<int> RequisitionIds;

            /// <summary>
            /// Marks the orders as needing an ABN that is not sent yet.
            /// </summary>
            internal void SetAbnStatus()
            {
                Owner.Abns.UpdateOrderAbnStatus(RequisitionIds, ABNStatus.Unsent);
            }
        }

        private sealed class AbnRequisitionHolder
        {
            /// <summary>
            /// The converted orders shown in the ABN screen.
            /// </summary>
            public List<int> RequisitionIds;
        }

        /// <summary>
        /// Builds the order labels of the converted orders.
        /// </summary>
        private sealed class LabelBuilder
        {
            /// <summary>
            /// The converted orders.
            /// </summary>
            public List<int> RequisitionIds;

            internal List<ZebraLabel<ZebraOrderDataFieldSet>> BuildLabels()
            {
                using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    return ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, RequisitionIds, LabelType.Order).ToList();
                }
            }
        }

        private sealed class LabelPrintRunner
        {
            public ZebraPrintJob<ZebraOrderDataFieldSet> Job;

            internal void RunPrintJob()
            {
                PrintZebraLabels(Job.Connection, Job.Settings, Job.Labels);
            }
        }

        /// <summary>
        /// The travel fee being chosen in the travel fee panel.
        /// </summary>
        private sealed class TravelFeeFilter
        {
            public TravelFeeVM SelectedFee;

            public int? TravelFeeId;

            /// <summary>
            /// True for a listed fee with the fee id the dialog started from.
            /// </summary>
            internal bool MatchesTravelFeeId(TravelFeeVM fee)
            {
                return TravelFeeId.HasValue && fee.TravelFeeId == TravelFeeId.Value;
            }

            /// <summary>
            /// True for a listed fee with the same fee as the one just chosen.
            /// </summary>
            internal bool MatchesSelectedFee(TravelFeeVM fee)
            {
                return fee.TravelFeeId == SelectedFee.TravelFeeId;
            }
        }

        #endregion
    }
}
