/*
 * Loads the data shown on the requisition form's tabs: comments, documents, cases, additional
 * copies and additional options. Each loader creates a service from the global provider service
 * and reads by the form's requisitionId, or by patientId and clientId for comments. When no
 * requisition exists yet, comments come from client and patient defaults, and documents and cases
 * come back empty. The two history methods await a list of recent requisitions or patients, then
 * apply it to the form through a closure run on the UI thread.
 */
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Controls.ExpressOrderCommentsControl.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        private TabCommentsInfo LoadCommentsTab()
        {
            // With no saved requisition, only default requisition comments exist, so they are
            // built from the client's and patient's own comment records.
            if (!requisitionId.HasValue)
            {
                using var patientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientServices>();
                using var clientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>();
                PatientCommentDTO patientCommentDTO = patientServices.GetComments(patientId);
                ClientCommentDTO clientCommentDTO = clientServices.GetClientComments(clientId);

                string text = string.Empty;

                // Both present gives one HTML document joining the client comment and then the
                // patient comment; with only one present that text is used as is; with neither,
                // text stays empty.
                if (!string.IsNullOrEmpty(clientCommentDTO.RequisitionsComment) && !string.IsNullOrEmpty(patientCommentDTO.RequisitionsComment))
                    text = ExpressDocumentHelper.ConcatTwoHtmlDocument(clientCommentDTO.RequisitionsComment, patientCommentDTO.RequisitionsComment);
                else if (!string.IsNullOrEmpty(clientCommentDTO.RequisitionsComment))
                    text = clientCommentDTO.RequisitionsComment;
                else if (!string.IsNullOrEmpty(patientCommentDTO.RequisitionsComment))
                    text = patientCommentDTO.RequisitionsComment;
                // Only RequisitionComments is filled here; the alert, report, reference lab and
                // internal comment properties keep their defaults for a new requisition.
                return new TabCommentsInfo
                {
                    RequisitionComments = text
                };
            }

            var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();

            // The try/finally disposes the service after the DTO is mapped, including when
            // GetCommentsDTO throws.
            try
            {
                var commentDto = requisitionService.GetCommentsDTO(requisitionId.Value);

                // Internal comments are converted item by item through the shared DelegateCache
                // converter and then materialized with ToList.
                return new TabCommentsInfo
                {
                    AlertComments = commentDto.AlertComments,
                    ReportComments = commentDto.ReportComments,
                    RequisitionComments = commentDto.RequisitionComments,
                    RefLabRequisitionComments = commentDto.RefLabRequisitionComments,
                    RequisitionInternalComments = commentDto.RequisitionInternalComments.Select(DelegateCache.Instance.ToInternalCommentEntity).ToList()

                };
            }
            finally
            {
                requisitionService?.Dispose();
            }
        }
        private List<DocumentOrderRequisitionDTO> LoadDocuments()
        {
            var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();

            // A new requisition has no stored documents, so an empty list is returned rather than
            // querying.
            if (!requisitionId.HasValue)
                return new List<DocumentOrderRequisitionDTO>();

            return documentService.GetByRequisitionIdDocumentsForOrderRequisition(requisitionId.Value).ToList();
        }

        private List<CaseOrderRequisitionDTO> LoadCases()
        {
            using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();

            // Same rule as LoadDocuments: without a requisitionId the cases list is empty.
            if (!requisitionId.HasValue)
                return new List<CaseOrderRequisitionDTO>();
            return requisitionService.GetCasesByRequisition(requisitionId.Value).ToList();
        }

        private async Task StoreRequisitionHistory()
        {
            // The recent requisition list is awaited before switching to the UI thread, so the
            // closure only updates the form.
            List<RequisitionHistoryModel> lastRequisitions = await RequisitionHistoryModel.MyLastRequisitions();

            InvokeOnUiThread3(() =>
            {
                new HistoryClosure { Owner = this, RequisitionHistory = lastRequisitions }.UpdateRequisitionHistory();
            });
        }

        private async Task StorePatientHistory()
        {
            // Mirrors StoreRequisitionHistory for the patient history list.
            List<PatientHistoryModel> lastPatients = await PatientHistoryModel.MyLastPatients();

            InvokeOnUiThread3(() =>
            {
                new PatientHistoryClosure { Owner = this, PatientHistory = lastPatients }.UpdatePatientHistory();

            });
        }

        private IQueryable<AdditionalCopyOrderRequisitionDTO> LoadAdditionalCopies()
        {
            var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();

            // The query itself is returned rather than a list, so it runs when the caller
            // enumerates it.
            return requisitionService.GetAdditionalCopiesByRequisition(requisitionId.Value);
        }

        private TabAdditionalOptionsVM BuildAdditionalOptionsTab()
        {
            // Most of the sub-tab's fields come from this one DTO; life stages are fetched
            // separately below.
            var dto = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>().GetAdditionalOptionsTabDTO(requisitionId.Value);

            TabAdditionalOptionsVM tabAdditionalOptionsVM = new TabAdditionalOptionsVM();

            var subTabAdditionalOptions = new SubTabAdditionalOptionsVM();

            var UrineDrugScreenTestService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LifeStageService>();
            // Life stages for the requisition come from LifeStageService, held in a variable named
            // UrineDrugScreenTestService.
            subTabAdditionalOptions.LifeStages = UrineDrugScreenTestService.GetByRequisition(requisitionId.Value);

            subTabAdditionalOptions.Medications = dto.Medications.Select(DelegateCache.Instance.ToMedicationViewModel);
            subTabAdditionalOptions.AllMedicationsTestsChecked = dto.AllMedicationsTestsChecked;

            subTabAdditionalOptions.RelatedAuto = dto.RelatedAuto;
            subTabAdditionalOptions.RelatedEmployment = dto.RelatedEmployment;
            // Nullable IDs and dates are copied only when set, so the view model keeps its own
            // default value otherwise.
            if (dto.RequisitionTypeId.HasValue)
                subTabAdditionalOptions.RequisitionTypeId = dto.RequisitionTypeId.Value;
            if (dto.EmployerId.HasValue)
                subTabAdditionalOptions.EmployerId = dto.EmployerId.Value;
            if (dto.AttorneyId.HasValue)
                subTabAdditionalOptions.AttorneyId = dto.AttorneyId.Value;

            // NonLabEmployee ends true only when EmployeeId is null and NonLabEmployeeName is
            // non-empty; for example EmployeeId null and a name present gives true with that name,
            // while an EmployeeId present gives false whatever the name.
            subTabAdditionalOptions.NonLabEmployee = false;
            if (dto.EmployeeId.HasValue)
            {
                subTabAdditionalOptions.NonLabEmployee = false;
                subTabAdditionalOptions.EmployeeId = dto.EmployeeId.Value;
            }
            else if (!string.IsNullOrEmpty(dto.NonLabEmployeeName))
            {
                subTabAdditionalOptions.NonLabEmployee = true;
                subTabAdditionalOptions.NonLabEmployeeName = dto.NonLabEmployeeName;
            }
            if (dto.AccidentDate != null)
                subTabAdditionalOptions.AccidentDate = dto.AccidentDate.Value;
            if (dto.AccidentStateId != null)
                subTabAdditionalOptions.AccidentStateId = dto.AccidentStateId.Value;

            // The result holds only this sub-tab; the view model's other members are left as
            // constructed.
            tabAdditionalOptionsVM.SubTabAdditionalOptions = subTabAdditionalOptions;

            return tabAdditionalOptionsVM;
        }
    }
}
