/*
 * Declares requisition operations on top of the shared IService contract for RequisitionDTO.
 * Single requisitions load either as entities or as one DTO per edit tab (main, additional
 * options, comments, billing), and each tab has a matching Set… method. Bulk members take
 * collections of requisition ids for cancellation, reactivation, collection dates, tags, comments,
 * billing and patient data. Search runs over the vwRequisitions view: callers combine filter
 * expressions from the GetRequisitions…ToFilter builders, then apply ProjectionRequisitionSearch
 * to get RequisitionViewDTO rows.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Domain.Data.Views;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions
{
    public interface IRequisitionService : IService<RequisitionDTO>
    {
        /// <summary>
        /// Returns the Requisition entity itself; GetByIdDto below returns the mapped
        /// RequisitionDTO for the same id.
        /// </summary>
        Requisition GetByIdEntity(int requisitionId);

        IQueryable<CaseOrderRequisitionDTO> GetCasesByRequisition(int requisitionId);

        IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByRequisition(int requisitionId);

        IQueryable<Requisition> GetAllEntities();

        IEnumerable<int> GetTags(int id);

        /// <summary>
        /// Cancellation takes a list of cancellation ids and one internal comment DTO per entry in
        /// the comment collection, alongside the requisitions to cancel.
        /// </summary>
        void UpdateMassCancelations(IEnumerable<int> requisitionIds,
            IList<int> cancellationIds,
            IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment
            );

        void UpdateMassReactivation(
            IEnumerable<int> requisitionIds,
            IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment
        );

        /// <summary>
        /// sendNotification lets the caller decide per call whether the date change triggers a
        /// notification.
        /// </summary>
        void UpdateCollectionDate(
            IEnumerable<int> ids,
            DateTime collectionDate,
            bool sendNotification);

        int Insert(RequisitionDTO dto);

        /// <summary>
        /// isFullUpdate defaults to true, so a partial update must be requested explicitly by
        /// passing false.
        /// </summary>
        void Update(RequisitionDTO dto, bool isFullUpdate = true);

        void UpdateRequisitionJobStatus(int requisitionId, OrderRequisitionStatus status);
        void UpdateTags(IEnumerable<int> requisitionIds, IEnumerable<int> tagIds);
        /// <summary>
        /// Nullable status, so callers must handle null as well as an OrderRequisitionStatus value.
        /// </summary>
        OrderRequisitionStatus? GetRequisitionJobStatus(int requisitionId);
        void SetRequisitionComments(IEnumerable<int> requisitionIds, RequisitionCommentsDTO dto);

        RequisitionDTO GetByIdDto(int id);

        RequisitionIxtevoDTO GetRequisitionIxtevoBy(int patientId, DateTime collectionDate, RequisitionStatus status);

        /// <summary>
        /// Takes the requisition id being edited as a nullable int and returns a nullable id, so a
        /// check for a new requisition passes null and a null result means no match.
        /// </summary>
        int? GetExistsRequisition(int patienId, DateTime collectionDate, int? requisitionId);
        RequisitionMainTabDTO GetMainTabDTO(int id);
        RequisitionMainTabDTO GetMainTabDTOSimple(int id);
        RequisitionAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id);
        RequisitionCommentsDTO GetCommentsDTO(int requisitionId);
        RequisitionBillingDTO GetBillingDTO(int requisitionId);

        /// <summary>
        /// Single-id overload of SetRequisitionComments; the same single and batch pairing exists
        /// for SetRequisitionBilling.
        /// </summary>
        void SetRequisitionComments(int requisitionId, RequisitionCommentsDTO dto);
        void AddInternalComments(List<int> requisitionIds, RequisitionInternalCommentDTO comment);
        void SetRequisitionBilling(int requisitionId, RequisitionBillingDTO dto);
        void SetRequisitionBilling(IEnumerable<int> requisitionIds, RequisitionBillingDTO dto);
        void SetAdditionalOptionsTab(int id, RequisitionAdditionalOptionsTabDTO dto);
        void SetAdditionalCopiesTab(int id, IList<RequisitionAdditionalCopyDTO> dtos);
        void SetAdditionalCopyTests(int id, List<RequisitionTestDTO> tests);
        void AddAdditionalCopies(IEnumerable<int> requisitionIds, IList<RequisitionAdditionalCopyDTO> dtos);
        void SetRequisitionDocuments(int requisitionId, IList<int> documentIds);
        void SetRequisitionCases(int requisitionId, IList<int> caseIds);
        /// <summary>
        /// A null requisitionId makes this callable for a requisition that has no id yet, and the
        /// int result gives callers the id to use afterwards; buildLog turns logging of the change
        /// on or off.
        /// </summary>
        int SetRequisitionMain(int? requisitionId, RequisitionMainTabDTO dto, bool buildLog);

        void SetPrintedLabel(int id);

        /// <summary>
        /// Two overloads update patient data on requisitions, one selecting them by a date range
        /// and one by explicit ids, and both return an int.
        /// </summary>
        int UpdatePatientInformation(DataTransferObjects.OrderEntry.Patients.PatientDTO patientDto, DateTime starDate, DateTime endDate);

        int UpdatePatientInformation(IEnumerable<int> requisitionIds, DataTransferObjects.OrderEntry.Patients.PatientDTO patientDto);

        void UpdateNotification(IEnumerable<int> requisitionIds, bool notification);
        void UpdateComments(IEnumerable<int> requisitionIds, RequisitionCommentsDTO requisitionComments);

        void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp);

        bool UpdateFromIxtevo(RequisitionIxtevoDTO requisition);
        bool UpdateFasting(int requisitionId, ClinicalInfo fasting);

        IEnumerable<RequisitionToOrderDTO> GetRequisitionToOrder(IEnumerable<int> ids);

        /// <summary>
        /// Returns its answer as a bool and hands back a code through the out parameter, which
        /// callers read after a true result.
        /// </summary>
        bool IsConvertedRequisition(int requisitionId, out string code);

        void SetRequisitionAsDone(int requisitionId, LocationType locationType, int userId);
        IQueryable<RequisitionPickerDTO> GetPickerRequisitionByIds(IEnumerable<int> requisitionIds);
        IQueryable<RequisitionPickerDTO> GetPickerRequisitionByCaseId(int caseId);
        IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> Ids);

        IEnumerable<RequisitionSearchDTO> GetRequisitionSearchById(IEnumerable<int> Ids);
        /// <summary>
        /// Returns a mapping function instead of data, so callers can filter the query from
        /// GetAllVwRequisitions first and project to RequisitionViewDTO last.
        /// </summary>
        Func<IQueryable<vwRequisitions>, IQueryable<RequisitionViewDTO>> ProjectionRequisitionSearch();
        IQueryable<vwRequisitions> GetAllVwRequisitions();
        int InsertFromIxtevo(RequisitionIxtevoDTO requisition);
        /// <summary>
        /// Each builder below returns an expression over vwRequisitions rather than results, so
        /// several can be combined and passed to Where on the view query before it runs.
        /// </summary>
        Expression<Func<vwRequisitions, bool>> GetRequisitionsTestToFilter(IEnumerable<int> testIds);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsPhysiciansToFilter(IEnumerable<int> physicianIds);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsWorksheetToFilter(IEnumerable<int> worksheetIds);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsInstrumentToFilter(IEnumerable<string> instruments);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsEmployeeToFilter(IEnumerable<int> ids);
        Expression<Func<vwRequisitions, bool>> GetRequisitionsTestTypeToFilter(IEnumerable<TestType> testTypes);
        /// <summary>
        /// Takes the code range as two strings, so the bounds are compared as text, not as numbers.
        /// </summary>
        Expression<Func<vwRequisitions, bool>> GetRequisitionCodeRangeToFilter(string codeFrom, string CodeTo);
    }
}
