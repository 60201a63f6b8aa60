/*
 * Writes a requisition's data into the database tab by tab, using services that are all created
 * from the connection string carried in the parameter, and then marks the requisition Active. The
 * main tab is always written. The other tabs are written only when their Use flag is set, except
 * additional copies, which fall back to the main tab's tests. Test documents are snapshotted
 * before any write and applied again after every tab is saved. The status change comes last, so a
 * failure in any earlier step leaves the requisition without the Active status from this run.
 */
using Hangfire;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Filters;
using System;
using System.Linq;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions
{
    /// <summary>
    /// Defines the <see cref="RequisitionCreationJob" />
    /// </summary>
    [BackgroundJobKeyFilter]
    public class RequisitionCreationJob : EntityJob
    {
        #region Constructors

        /// <summary>
        /// Defines the IdentifierFormat
        /// </summary>
        public const string IdentifierFormat = "RequisitionCreationJob_{0}";

        /// <summary>
        /// Initializes a new instance of the <see cref="RequisitionCreationJob"/> class.
        /// </summary>
        public RequisitionCreationJob() { }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The Execute
        /// </summary>
        /// <param name="parameter">The <see cref="RequisitionCreationParameter"/></param>
        public void Execute(RequisitionCreationParameter parameter)
        {
            // A null parameter is rejected before any service is created.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Both null and empty strings are rejected, because every service below is built on
            // this connection string.
            if (string.IsNullOrEmpty(parameter.LISConnectionString))
            {
                throw new ArgumentNullException("parameter.LISConnectionString", "Database connection of context is required.");
            }

            // Every service below comes from this one ProviderService, so they all work against
            // the same LIS database.
            var providerService = new ProviderService(parameter.LISConnectionString);
            var requisitionService = providerService.Create<RequisitionService>();
            var lifeStageService = providerService.Create<LifeStageService>();
            var diagnosisService = providerService.Create<DiagnosisService>();

            var patientBillingInformationService = providerService.Create<PatientBillingInformationService>();
            var additionalFeeService = providerService.Create<AditionalFeeService>();
            var travelFeeService = providerService.Create<TravelFeeService>();
            var requisitionTestPayerService = providerService.Create<RequisitionTestsPayerService>();
            var documentService = providerService.Create<DocumentService>();

            // The snapshot is taken before SetRequisitionMain and the other setters run, and it is
            // handed back at the end through UpdateRequisitionTestDocumentsUsingSnapshot.
            var requisitionTestDocuments = documentService.GetRequisitionTestDocumentsSnapshot(parameter.Id);

            var mainInfoTab = parameter.RequisitionMainTab;
            // The main tab is written unconditionally, and IsUpdate is passed through to tell
            // SetRequisitionMain whether the requisition already exists.
            int accessionNumberToUse = requisitionService.SetRequisitionMain(parameter.Id, mainInfoTab, parameter.IsUpdate);

            if (parameter.UseComments)
            {
                var commentsInfoTab = parameter.CommentsInfoTab;
                requisitionService.SetRequisitionComments(parameter.Id, commentsInfoTab);
            }

            // Billing writes the billing tab, the diagnoses and the patient billing information
            // together under one flag.
            if (parameter.UseBilling)
            {
                var billingInfoTab = parameter.BillingInfoTab;
                requisitionService.SetRequisitionBilling(parameter.Id, billingInfoTab);
                diagnosisService.UpdateRequisitions(parameter.Id, parameter.Diagnosis);
                patientBillingInformationService.UpdateRequisitions(parameter.Id, parameter.BillingInformations);

                // A null value skips the per-test payer update while still keeping the other
                // billing writes.
                if (parameter.RequisitionTestBillingInfo != null)
                {
                    requisitionTestPayerService.UpdateRequisitionTestPayer(parameter.Id, parameter.RequisitionTestBillingInfo);
                }
            }

            if (parameter.UseMedicalNecessity)
            {
                requisitionService.SetRequisitionMedicalNotes(parameter.Id, parameter.MedicalNotes);
            }

            // Additional and travel fees are updated as a pair, only when UseBillingFees is set.
            if (parameter.UseBillingFees)
            {
                additionalFeeService.UpdateRequisitions(parameter.Id, parameter.AdditionalFees);
                travelFeeService.UpdateRequisitions(parameter.Id, parameter.TravelFees);
            }

            // When this flag is set, AdditionalOptionsInfoTab must not be null, because its
            // LifeStages are read directly.
            if (parameter.UseAdditionalOptions)
            {
                var additionalOptionsInfoTab = parameter.AdditionalOptionsInfoTab;
                requisitionService.SetAdditionalOptionsTab(parameter.Id, additionalOptionsInfoTab);
                lifeStageService.UpdateRequisitions(parameter.Id, additionalOptionsInfoTab.LifeStages);
            }

            // When the flag is off, the else branch still sets additional-copy tests, taking them
            // from the main tab.
            if (parameter.UseAdditionalCopies)
            {
                var additionalCopiesInfoTab = parameter.AdditionalCopiesInfoTab;
                requisitionService.SetAdditionalCopiesTab(parameter.Id, additionalCopiesInfoTab);
            }
            else
            {
                // RequisitionMainTab.TestsDto must not be null here, because ToList throws on a
                // null source.
                requisitionService.SetAdditionalCopyTests(parameter.Id,
                                                            parameter.RequisitionMainTab.TestsDto.ToList());
            }

            if (parameter.UseDocuments)
            {
                var documentsInfoTab = parameter.DocumentsInfoTab;
                requisitionService.SetRequisitionDocuments(parameter.Id, documentsInfoTab);
            }

            if (parameter.UseCases)
            {
                var CasesInfo = parameter.CasesInfo;
                requisitionService.SetRequisitionCases(parameter.Id, CasesInfo);
            }

            // The snapshot is applied again after all tabs are written, whichever Use flags were
            // set.
            documentService.UpdateRequisitionTestDocumentsUsingSnapshot(parameter.Id, requisitionTestDocuments);
            // The status is set last, so Active is only written once every earlier step has
            // finished without throwing.
            requisitionService.UpdateRequisitionJobStatus(parameter.Id, OrderRequisitionStatus.Active);
        }

        #endregion Public Methods
    }
}
