/*
 * Declares the data-access contract for requisitions, on top of the generic IDAO<Requisition>
 * contract. Reads come back in three shapes: IQueryable sequences that stay composable and
 * deferred until they are enumerated, single DTOs for one id, and IEnumerable results. Writes come
 * in single-id and batch forms, and a batch form pairs a collection of ids with one value or DTO,
 * so every id in that call gets the same input. The search members fit together by type:
 * GetAllVwRequisitions supplies the view query, the ToFilter methods build predicates for it, and
 * ProjectionRequisitionSearch maps the filtered query to RequisitionViewDTO.
 */
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public interface IDAORequisition : IDAO<Requisition>
    {
        /// <summary>
        /// Returns entities, while GetAllRequisitions returns DTOs. Both are IQueryable, so a
        /// caller can add Where or Select calls that become part of the same query before it runs.
        /// </summary>
        IQueryable<Requisition> GetAllRequisitionEntities();
        IQueryable<RequisitionDTO> GetAllRequisitions();
        IQueryable<RequisitionHistoryDTO> GetRequisitionHistoryByPatient(int Id);
        /// <summary>
        /// One collectionDate and one sendNotification flag cover every id passed. Giving
        /// requisitions different dates takes separate calls.
        /// </summary>
        void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification);
        IQueryable<CaseOrderRequisitionDTO> GetCasesByRequisition(int requisitionId);
        IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByRequisition(int requisitionId);
        RequisitionDTO GetByIdDto(int id);
        /// <summary>
        /// The lookup uses the patient, the collection date and the status together. The result is
        /// a single DTO rather than a sequence.
        /// </summary>
        RequisitionIxtevoDTO GetRequisitionIxtevoBy(int patientId, DateTime collectionDate, RequisitionStatus status);
        IEnumerable<int> GetTags(int id);
        int InsertFromRequisitionForm(RequisitionDTO dto);
        /// <summary>
        /// isFullUpdate defaults to false, so a caller that leaves it out gets the non-full update.
        /// </summary>
        void Update(RequisitionDTO dto, bool isFullUpdate = false);
        OrderRequisitionStatus GetRequisitionJobStatus(int requisitionId);
        void UpdateRequisitionJobStatus(int requisitionId, OrderRequisitionStatus status);
        void UpdateTags(IEnumerable<int> requisitionIds, IEnumerable<int> tagIds);
        void UpdateMassCancelations(IEnumerable<int> requisitionIds, IList<int> cancellationIds, IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment);
        /// <summary>
        /// GetMainTabDTO and GetMainTabDTOSimple return the same DTO type, so callers can switch
        /// between them without changing how they read the result.
        /// </summary>
        RequisitionMainTabDTO GetMainTabDTO(int id);
        RequisitionMainTabDTO GetMainTabDTOSimple(int id);
        RequisitionAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id);
        RequisitionCommentsDTO GetCommentsDTO(int id);
        RequisitionBillingDTO GetBillingDTO(int id);
        /// <summary>
        /// Both overloads take the same DTO. The batch overload gives one set of comment values to
        /// every id in requisitionIds, and the billing pair below follows the same pattern.
        /// </summary>
        void SetRequisitionComments(int id, RequisitionCommentsDTO dto);
        void SetRequisitionComments(IEnumerable<int> requisitionIds, RequisitionCommentsDTO dto);
        void SetRequisitionBilling(int id, RequisitionBillingDTO dto);
        void SetRequisitionBilling(IEnumerable<int> requisitionIds, RequisitionBillingDTO dto);
        void SetRequisitionDocuments(int requisitionId, IList<int> documentIds);
        void SetRequisitionCases(int requisitionId, IList<int> caseIds);
        void SetAdditionalOptionsTab(int id, RequisitionAdditionalOptionsTabDTO dto);
        void SetAdditionalCopiesTab(int id, IList<RequisitionAdditionalCopyDTO> dtos);
        void SetAdditionalCopyTests(int id, List<DataTransferObjects.OrderEntry.Tests.RequisitionTestDTO> tests);
        void AddAdditionalCopies(IEnumerable<int> requisitionIds, IList<RequisitionAdditionalCopyDTO> dtos);
        /// <summary>
        /// requisitionId is nullable, so one member serves calls with or without an existing id.
        /// buildLog has no default, so every caller must choose it.
        /// </summary>
        int SetRequisitionMain(int? requisitionId, RequisitionMainTabDTO dto, bool buildLog);
        void UpdateMassReactivation(IEnumerable<int> requisitionIds, IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment);
		void SetPrintedLabel(int id);
        void SetRelatedEntry(int requisitionId, int orderId);
        void SetRequisitionAsDone(int requisitionId, LocationType locationType, int userId);
        void AddInternalComments(List<int> requisitionIds, RequisitionInternalCommentDTO comment);
        void AddCases(List<int> requisitionIds, List<int> caseIds);
        /// <summary>
        /// The two overloads select requisitions differently: one by a starDate-to-endDate window,
        /// the other by explicit ids. Both return an int.
        /// </summary>
        int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate);
        int UpdatePatientInformation(IEnumerable<int> requisitionIds, PatientDTO patientDto);
        void UpdateNotification(IEnumerable<int> requisitionIds, bool notification);
        void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp);
        bool UpdateFromIxtevo(RequisitionIxtevoDTO requisition);
        bool UpdateFasting(int requisitionId, ClinicalInfo fasting);
        IEnumerable<RequisitionToOrderDTO> GetRequisitionToOrder(IEnumerable<int> ids);
        /// <summary>
        /// The answer comes in two parts: the bool result and code through an out parameter. The
        /// caller must supply a variable for code, and the language requires that it be assigned on
        /// every return.
        /// </summary>
        bool IsConvertedRequisition(int requisitionId, out string code);
        IQueryable<Requisition> GetAllRequisitionWithAbn();
        void UpdateAbnStatus(IEnumerable<int> requisitionIds, ABNStatus status);
        ABNStatus GetRequisitionAbnStatus(int requisitionId);
        IQueryable<RequisitionPickerDTO> GetPickerRequisitionByIds(IEnumerable<int> requisitionIds);
        IQueryable<RequisitionPickerDTO> GetPickerRequisitionByCaseId(int caseId);
        IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> Ids);
        IEnumerable<RequisitionSearchDTO> GetRequisitionSearchById(IEnumerable<int> ids);
        /// <summary>
        /// Returns a function rather than a query. The caller applies it to an
        /// IQueryable&lt;vwRequisitions&gt; it has already narrowed, such as GetAllVwRequisitions
        /// filtered with the predicates below.
        /// </summary>
        Func<IQueryable<vwRequisitions>, IQueryable<RequisitionViewDTO>> ProjectionRequisitionSearch();
        IQueryable<vwRequisitions> GetAllVwRequisitions();
        /// <summary>
        /// Each ToFilter method returns an expression tree rather than a compiled delegate, so a
        /// LINQ provider can translate the predicate when it is passed to Where on the view query.
        /// Several filters can be combined with successive Where calls.
        /// </summary>
        Expression<Func<vwRequisitions, bool>> GetRequisitionsTestToFilter(IEnumerable<int> testIds);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsPhysiciansToFilter(IEnumerable<int> physicianIds);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsInstrumentToFilter(IEnumerable<string> instruments);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsWorksheetToFilter(IEnumerable<int> worksheetIds);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsEmployeeToFilter(IEnumerable<int> ids);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsTestTypeToFilter(IEnumerable<TestType> testTypes);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsCodeRangeToFilter(string codeFrom, string codeTo);
        int InsertFromIxtevo(RequisitionIxtevoDTO requisition);
        void SetRequisitionMedicalNotes(int requisitionId, string medicalNotes);
    }
}
