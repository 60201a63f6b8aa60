/*
 * Small helper classes each hold a few fields set by the form and expose one method, used as a
 * filter, a per-item action or a background job, so invoice and charge work can be passed as
 * method groups. InvoicePatientsAsync collects the chosen patients' charges, voids zero-amount
 * rule charges, creates invoices off the UI thread, then reloads the grid and narrows it to the
 * affected rows. PrintRejection runs a missing-information check over the grid rows and shows
 * either a report or an empty-result message. Both show a splash form that locks the parent while
 * they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private sealed partial class InvoiceRecordIdMatcher
        {
            internal bool Matches(ChargeClientPatientDTO charge)
            {
                // Compares the charge's OrderId, not its own Id, with InvoiceId.
                return charge.OrderId == InvoiceId;
            }
        }

        private sealed class ParentAssigner
        {
            public InvoiceClientPatientDTO Parent;

            internal void AssignParent(ChargeClientPatientDTO charge)
            {
                // Every charge passed in gets the same Parent reference, so Parent must be set
                // before this is used as an action.
                charge.Parent = Parent;
            }
        }

        private sealed class OrderStatusFilter
        {
            public List<int> OrderIds;

            internal bool IsActiveOrder(InvoiceClientPatientDTO invoice)
            {
                // An invoice passes only if its order is listed and its job status is Completed,
                // InProgress or Pending; any other status returns false.
                if (OrderIds.Contains(invoice.OrderId))
                {
                    return invoice.OrderJobStatus == OrderRequisitionStatus.Completed
                        || invoice.OrderJobStatus == OrderRequisitionStatus.InProgress
                        || invoice.OrderJobStatus == OrderRequisitionStatus.Pending;
                }

                return false;
            }
        }

        private sealed class PhysicianAssignment
        {
            public int[] OrderIds;
            public List<int> PhysicianIds;

            internal void AssignPhysicians()
            {
                // Both services are created per call and disposed when the using block ends.
                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                using (var physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                {
                    // Physicians are linked to the orders first, then the order tests are updated
                    // for the same order ids.
                    physicianService.AddPhysicianToOrders(OrderIds, PhysicianIds);
                    orderService.UpdatePhysicianToAllOrderTest(OrderIds);
                }
            }
        }

        private sealed class SelectedIdFilter
        {
            public List<int> SelectedIds;

            internal bool IsSelected(InvoiceClientPatientDTO invoice)
            {
                return SelectedIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeWaiver
        {
            public ChargeService ChargeService;
            public BillingOrderService BillingOrderService;
            public SelectedIdFilter Selection;

            internal void WaiveCharges()
            {
                // Reads the id list through the shared SelectedIdFilter, so whatever list that
                // filter holds when this runs is the one waived and then status-updated.
                ChargeService.WaiveOrderCharges(Selection.SelectedIds);
                BillingOrderService.UpdateBillingStatus(Selection.SelectedIds);
            }
        }

        private sealed class TravelFeeAssignment
        {
            public List<int> OrderIds;
            public List<M2MBillingTravelFeeOrderDTO> TravelFees;

            internal void AssignTravelFees()
            {
                using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                {
                    // All orders and travel fees go in one call; the service is disposed right
                    // after.
                    travelFeeService.AddTravelFeeToOrder(OrderIds, TravelFees);
                }
            }
        }

        private sealed class DiagnosisAssignment
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;

            internal void AssignDiagnoses()
            {
                // The service is supplied from outside and is neither created nor disposed here,
                // so its lifetime belongs to the caller.
                DiagnosisService.AddDiagnosisToPatient(OrderIds, DiagnosisIds);
            }
        }

        private sealed class PatientIdFilter
        {
            public int[] PatientIds;

            internal bool HasPatient(InvoiceClientPatientDTO invoice)
            {
                // Linear search of the array for each invoice tested.
                return PatientIds.Contains(invoice.PatientID);
            }
        }

        private async Task InvoicePatientsAsync(List<InvoiceClientPatientDTO> patients)
        {
            var creation = new InvoiceCreationState();
            creation.Patients = patients;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);

            // Flattens every patient's charges into one list, so zero-amount and active charges
            // are both picked from the full set.
            var charges = creation.Patients.SelectMany(DelegateCache.Instance.GetInvoiceCharges).ToList();
            var zeroAmountCharges = charges.Where(DelegateCache.Instance.IsRuleChargeZeroAmount).ToList();
            creation.Charges = charges.Where(DelegateCache.Instance.IsPersistedActiveCharge).ToList();

            if (zeroAmountCharges.Any())
            {
                // Removes by equality any zero-amount charge that also passed the active filter,
                // then voids all zero-amount charges by record id.
                creation.Charges = creation.Charges.Except(zeroAmountCharges).ToList();
                await SetChargeStatusAsync(zeroAmountCharges.Select(DelegateCache.Instance.GetChargeRecordId2), BillingChargeStatus.Voided);
            }

            // Invoice creation runs on a worker thread; its result is stored in the form's
            // selectedIds field.
            selectedIds = await Task.Run<IList<int>>(creation.CreateAndMarkInvoices);

            // Overwrites the creation state's ids with the patients' invoice keys, which
            // IsSelectedInvoice then uses to filter the reloaded grid.
            creation.SelectedIds = creation.Patients.Select(DelegateCache.Instance.GetInvoiceKey).ToList();
            await LoadInvoiceClientPatientsIdsAsync(creation.SelectedIds);

            invoices.FilterRows(creation.IsSelectedInvoice);

            RefreshGrids();
            RefreshInvoiceView();

            // Row selection and charge edits are cleared only after the grids and view have been
            // refreshed.
            invoiceEditEntity.UnSelectAllRow();
            chargeEditEntity.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void PrintRejection()
        {
            var check = new MissingInfoCheckState();
            // Takes the grid rows as a list; with no rows the method returns before any splash is
            // shown.
            check.Patients = invoices.GetRows().ToList();
            if (!check.Patients.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The service is stored on the check state so RunMissingInfoCheck can use it on the
            // worker thread, and it is disposed after the report call.
            using (check.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                var requiredResults = await Task.Run<List<RequiredResultDTO>>(check.RunMissingInfoCheck);
                if (!requiredResults.Any())
                {
                    // On an empty result the splash is closed first, then the empty-report message
                    // is shown.
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(LIS.Properties.Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    return;
                }

                ShowRequiredResultsReport(requiredResults);
            }
        }
    }
}
