/*
 * Builds the data objects behind the requisition form's billing, fees and medical-necessity tabs,
 * plus small lookup helpers over the tests tree and the active requisitions. Each Build method
 * asks the global provider service for the services it needs and reads data keyed by
 * requisitionId. When there is no requisition id, each tab is filled with empty or default values
 * instead. The billing tab additionally depends on isBusy and reads the tests tree's tests and
 * test ids, so the tree must be populated before the tab is built.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// The projection runs on the IQueryable, so the query provider can select just these six
        /// columns instead of materializing whole Physician entities.
        /// </summary>
        internal static IQueryable<PhysicianDTO> ProjectPhysicians(IQueryable<Physician> physicians)
        {
            return physicians.Select(physician => new PhysicianDTO()
            {
                Id = physician.Id,
                NPI = physician.NPI,
                Code = physician.Code,
                LastName = physician.LastName,
                FirstName = physician.FirstName,
                Active = physician.Active
            });
        }

        /// <summary>
        /// Keeps the tree tests that pass the context's IsActiveChild check, which is given the
        /// parent through ParentTest before filtering.
        /// </summary>
        private IEnumerable<TreeTestInfo> FilterTreeTests(TreeTestInfo parentTest)
        {
            var childTestContext = new ChildTestContext();
            childTestContext.ParentTest = parentTest;
            return this.testsTree.GetTests().Where(childTestContext.IsActiveChild);
        }

        private void ShowAlerts()
        {
            this.requisitionHeader.ShowAllAlerts();
        }

        /// <summary>
        /// Returns null when no active requisition has this Id, and the first match if several do.
        /// </summary>
        private TestOrderRequisitionDTO FindOrderedTestById(int testOrderRequisitionId)
        {
            return this.activeRequisitions.FirstOrDefault(testDialog => testDialog.Id == testOrderRequisitionId);
        }

        /// <summary>
        /// Matches on PrimaryViewModelId, not Id, and returns null when nothing matches.
        /// </summary>
        private TestOrderRequisitionDTO FindOrderedTestByNumber(int primaryViewModelId)
        {
            return this.activeRequisitions.FirstOrDefault(testDialog => testDialog.PrimaryViewModelId == primaryViewModelId);
        }

        /// <summary>
        /// The using declarations dispose every service when the method returns, on either the
        /// early-return path or the default path.
        /// </summary>
        private TabBillingInfo BuildBillingTab()
        {
            var result = new TabBillingInfo();
            using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
            using var patientBillingInformationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>();
            using var diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
            using var billingInfoService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>();
            using var requisitionTestsPayerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionTestsPayerService>();
            // Stored billing is loaded only when isBusy is set and a requisition id exists; every
            // other case falls through to the defaults below.
            if (this.isBusy)
            {
                if (this.requisitionId.HasValue)
                {
                    var billingSaveState = new BillingSaveState();
                    var requisitionBilling = requisitionService.GetBillingDTO(this.requisitionId.Value);
                    result.BillingType = requisitionBilling.BillingType;
                    result.PriorAuthorization = requisitionBilling.BillingPriorAuthorization;
                    // Each requisition link costs one extra GetById call; the link's Position is
                    // copied onto the loaded billing so the tab keeps the requisition's ordering.
                    result.Billings = patientBillingInformationService.GetByRequisitionDto(this.requisitionId.Value).Select(e => { var billing = patientBillingInformationService.GetById(e.BillingInformationId); billing.Position = e.Position; return billing; }).ToList();
                    result.Diagnoses = diagnosisService.GetByRequisition(requisitionId.Value).ToList();
                    billingSaveState.TreeTests = this.testsTree.Tests;
                    // Payer info is requested only for the test ids currently in the tree, so it
                    // reflects the tree at the time the tab is built.
                    var payers = requisitionTestsPayerService.GetRequisitionTestPayerInfo(this.requisitionId.Value,
                        this.testsTree.TestIds);
                    var orderRequisitionTestInfo = payers.Select(DelegateCache.Instance.ToOrderRequisitionTestInfo).ToList();
                    // Each converted test info is applied to a save state that holds the current
                    // tree tests.
                    orderRequisitionTestInfo.ForEach(billingSaveState.ApplyTestInfo);
                    result.OrderRequisitionTestInfo = orderRequisitionTestInfo;
                    return result;
                }
            }
            // Defaults for a new or not-yet-loaded requisition: no prior authorization or
            // diagnoses, the header's billing type, and the patient's active billings.
            result.PriorAuthorization = string.Empty;
            result.BillingType = this.requisitionHeader.GetBillingType();
            result.Diagnoses = Enumerable.Empty<int>().ToList();
            result.Billings = billingInfoService.GetActives().Where(x => x.PatientId == patientId).ToList();
            return result;
        }

        private TabBillingFeesInfo BuildFeesTab()
        {
            var result = new TabBillingFeesInfo();
            var addtionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>();
            var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
            // Select is deferred here, so fee rows are projected only when the tab enumerates
            // AdditionalFees; Id and AdditionalFeeId both receive AdditionalFeeId.
            result.AdditionalFees = requisitionId == null ? Enumerable.Empty<AdditionalFeeVM>() :
                addtionalFeeService.GetByRequisition(requisitionId.Value).
                Select(e => new AdditionalFeeVM()
                {
                    Id = e.AdditionalFeeId,
                    AdditionalFeeId = e.AdditionalFeeId,
                    Code = e.Code,
                    Name = e.Name,
                    Active = e.Active
                });

            // Like AdditionalFees, travel fees stay a deferred query, and a missing requisition
            // yields an empty sequence rather than null.
            result.TravelFees = requisitionId == null ? Enumerable.Empty<TravelFeeVM>() :
                travelFeeService.GetRequisitionTravelFeeByRequisitionId(requisitionId.Value).
                Select(DelegateCache.Instance.ToTravelFeeViewModel);
            return result;
        }

        private TabMedicalNecessityInfo BuildMedicalNecessityTab()
        {
            // Without a requisition the tab gets empty notes, and no service is created.
            if (!requisitionId.HasValue)
                return new TabMedicalNecessityInfo() { MedicalNecessityNotes = string.Empty };
            using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionServices>();
            var notes = requisitionService.GetRequisitionMedicalNotes(requisitionId.Value);
            return new TabMedicalNecessityInfo() { MedicalNecessityNotes = notes };
        }
    }
}
