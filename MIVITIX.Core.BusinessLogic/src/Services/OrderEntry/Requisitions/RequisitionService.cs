/*
 * Exposes requisition reads and writes through IService<RequisitionDTO> by handing nearly every
 * call to a DAORequisition that the constructor builds from the given connection string and
 * SqlConfiguration. The service owns that DAO for its whole life and releases it in Dispose, so
 * every query and update made through one instance shares the same DAO. Read methods return DTOs,
 * entities or IQueryable sequences that callers can still narrow, and write methods pass ids and
 * DTOs straight through. The vwRequisitions members form a search path: take the view query from
 * GetAllVwRequisitions, narrow it with the filter expressions, then shape rows with the
 * projection. GetExistsRequisition is the one method that builds its own query, over the entity
 * set.
 */
namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data.Entity;
    using global::System.Linq;
    using global::System.Linq.Expressions;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.DataTransferObjects.Common.Cases;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
    using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
    using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Data.Views;
    using MIVITIX.Core.Domain.Services.Requisitions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.ReferenceLab;

    public class RequisitionService : IService<RequisitionDTO>
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// The single data-access object behind every member. It is readonly and set only in the
        /// constructor, so one service instance never switches DAOs.
        /// </summary>
        private readonly IDAORequisition _daoRequisition;

        /// <summary>
        /// Creates its own DAORequisition from the same connection string and configuration, so
        /// each service instance gets a separate DAO rather than a shared one.
        /// </summary>
        public RequisitionService(string connectionString, SqlConfiguration configuration)
        {
            this._connectionString = connectionString;
            _configuration = configuration;
            this._daoRequisition = new DAORequisition(connectionString, configuration);
        }

        /// <summary>
        /// Disposes the DAO created in the constructor. Because the service creates that DAO,
        /// disposing the service is how it gets released.
        /// </summary>
        public void Dispose()
        {
            _daoRequisition?.Dispose();
        }

        /// <summary>
        /// Returned as IQueryable, so callers can add Where, paging or projection before the query
        /// is run.
        /// </summary>
        public IQueryable<RequisitionDTO> GetAll()
        {
            return _daoRequisition?.GetAllRequisitions();
        }

        /// <summary>
        /// Calls the same DAO method as GetAll, so both return the same query.
        /// </summary>
        public IQueryable<RequisitionDTO> GetActives()
        {
            return _daoRequisition?.GetAllRequisitions();
        }

        /// <summary>
        /// Returns the domain entity, not a DTO; GetByIdDto is the DTO counterpart.
        /// </summary>
        public Requisition GetByIdEntity(int requisitionId)
        {
            return _daoRequisition?.GetById(requisitionId);
        }


        public IQueryable<CaseOrderRequisitionDTO> GetCasesByRequisition(int requisitionId)
        {
            return _daoRequisition?.GetCasesByRequisition(requisitionId);
        }

        public IQueryable<AdditionalCopyOrderRequisitionDTO> GetAdditionalCopiesByRequisition(int requisitionId)
        {
            return _daoRequisition?.GetAdditionalCopiesByRequisition(requisitionId);
        }


        public IQueryable<Requisition> GetAllEntities()
        {
            return _daoRequisition?.GetAllRequisitionEntities();
        }
        public IEnumerable<int> GetTags(int id)
        {
            return _daoRequisition.GetTags(id);
        }

        /// <summary>
        /// Cancels many requisitions in one call; the cancellation ids and the internal comments
        /// are handed to the DAO along with the requisition ids.
        /// </summary>
        public void UpdateMassCancelations(IEnumerable<int> requisitionIds
                                         , IList<int> cancellationIds
                                         , IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment)
        {
            _daoRequisition.UpdateMassCancelations(requisitionIds, cancellationIds, requisitionInternalComment);
        }

        /// <summary>
        /// Counterpart of UpdateMassCancelations; it takes no cancellation ids, only the
        /// requisitions and the comments to record.
        /// </summary>
        public void UpdateMassReactivation(IEnumerable<int> requisitionIds
                                         , IEnumerable<RequisitionInternalCommentDTO> requisitionInternalComment)
        {
            _daoRequisition.UpdateMassReactivation(requisitionIds, requisitionInternalComment);
        }

        /// <summary>
        /// Applies one collection date to every id in the list; sendNotification is passed through
        /// for the DAO to act on.
        /// </summary>
        public void UpdateCollectionDate(IEnumerable<int> ids, DateTime collectionDate, bool sendNotification)
        {
            _daoRequisition?.UpdateCollectionDate(ids, collectionDate, sendNotification);
        }

        /// <summary>
        /// Inserts through the DAO's requisition-form path and returns the int that method gives
        /// back.
        /// </summary>
        public int Insert(RequisitionDTO dto)
        {
            return _daoRequisition.InsertFromRequisitionForm(dto);
        }

        /// <summary>
        /// isFullUpdate defaults to true, so a caller that omits it asks the DAO for a full update.
        /// </summary>
        public void Update(RequisitionDTO dto, bool isFullUpdate = true)
        {
            _daoRequisition.Update(dto,isFullUpdate);
        }

        public void UpdateRequisitionJobStatus(int requisitionId, OrderRequisitionStatus status)
        {
            _daoRequisition.UpdateRequisitionJobStatus(requisitionId, status);
        }

        public void UpdateTags(IEnumerable<int> requisitionIds, IEnumerable<int> tagIds)
        {
            _daoRequisition.UpdateTags(requisitionIds, tagIds);
        }

        public OrderRequisitionStatus? GetRequisitionJobStatus(int requisitionId)
        {
            return _daoRequisition?.GetRequisitionJobStatus(requisitionId);
        }

        /// <summary>
        /// Overload for many requisitions; UpdateComments reaches this same DAO method.
        /// </summary>
        public void SetRequisitionComments(IEnumerable<int> requisitionIds, RequisitionCommentsDTO dto)
        {
            _daoRequisition?.SetRequisitionComments(requisitionIds, dto);
        }

        public RequisitionDTO GetByIdDto(int id)
        {
            return _daoRequisition?.GetByIdDto(id);
        }

        public RequisitionIxtevoDTO GetRequisitionIxtevoBy(int patientId, DateTime collectionDate
            , RequisitionStatus status)
        {
            return _daoRequisition.GetRequisitionIxtevoBy(patientId, collectionDate, status);
        }

        /// <summary>
        /// Looks for another active requisition of the same patient whose collection falls on the
        /// same calendar day as collectionDate. When requisitionId is given, that requisition is
        /// skipped, so a requisition is not reported as matching itself. DbFunctions.TruncateTime
        /// drops the time of day on both sides of the comparison. For example, a stored collection
        /// at 08:00 and a requested 17:30 on the same day match, while the same time on the next
        /// day does not.
        /// </summary>
        public int? GetExistsRequisition(int patienId, DateTime collectionDate, int? requisitionId)
        {
            var requisitions = _daoRequisition?.GetAllRequisitionEntities()
                .Where(t => t.PatientId == patienId && t.Id != requisitionId && t.Status == RequisitionStatus.Active &&
                            DbFunctions.TruncateTime(collectionDate) == DbFunctions.TruncateTime(t.CollectionDate))
                .Select(r => r.Id);
            // Count() and First() each send a query to the database. No OrderBy is applied, so
            // when several rows match, the database decides which id comes back.
            if (requisitions.Count() > 0)
            {
                return requisitions.First();
            }

            // Null means no active requisition for that patient on that day.
            return null;
        }


        public RequisitionMainTabDTO GetMainTabDTO(int id)
        {
            return _daoRequisition?.GetMainTabDTO(id);
        }

        public RequisitionMainTabDTO GetMainTabDTOSimple(int id)
        {
            return _daoRequisition?.GetMainTabDTOSimple(id);
        }

        public RequisitionAdditionalOptionsTabDTO GetAdditionalOptionsTabDTO(int id)
        {
            return _daoRequisition?.GetAdditionalOptionsTabDTO(id);
        }

        public RequisitionCommentsDTO GetCommentsDTO(int requisitionId)
        {
            return _daoRequisition?.GetCommentsDTO(requisitionId);
        }

        public RequisitionBillingDTO GetBillingDTO(int requisitionId)
        {
            return _daoRequisition?.GetBillingDTO(requisitionId);
        }
        
        /// <summary>
        /// Single-id overload of SetRequisitionComments; the list form above applies one comments
        /// DTO to many requisitions.
        /// </summary>
        public void SetRequisitionComments(int requisitionId, RequisitionCommentsDTO dto)
        {
            _daoRequisition?.SetRequisitionComments(requisitionId, dto);
        }

        public void AddInternalComments(List<int> requisitionIds, RequisitionInternalCommentDTO comment)
        {
            _daoRequisition.AddInternalComments(requisitionIds, comment);
        }
        
        public void SetRequisitionBilling(int requisitionId, RequisitionBillingDTO dto)
        {
            _daoRequisition?.SetRequisitionBilling(requisitionId, dto);
        }

        /// <summary>
        /// List form of SetRequisitionBilling: one billing DTO is applied to each given
        /// requisition.
        /// </summary>
        public void SetRequisitionBilling(IEnumerable<int> requisitionIds, RequisitionBillingDTO dto)
        {
            _daoRequisition?.SetRequisitionBilling(requisitionIds, dto);
        }

        public void SetAdditionalOptionsTab(int id, RequisitionAdditionalOptionsTabDTO dto)
        {
            _daoRequisition?.SetAdditionalOptionsTab(id, dto);
        }

        /// <summary>
        /// Hands the DAO the whole list of additional copies for one requisition.
        /// AddAdditionalCopies below takes many requisition ids with the same copy list.
        /// </summary>
        public void SetAdditionalCopiesTab(int id, IList<RequisitionAdditionalCopyDTO> dtos)
        {
            _daoRequisition?.SetAdditionalCopiesTab(id, dtos);
        }

        public void SetAdditionalCopyTests(int id, List<RequisitionTestDTO> tests)
        {
            _daoRequisition?.SetAdditionalCopyTests(id, tests);
        }

        public void AddAdditionalCopies(IEnumerable<int> requisitionIds, IList<RequisitionAdditionalCopyDTO> dtos)
        {
            _daoRequisition?.AddAdditionalCopies(requisitionIds, dtos);
        }

        public void SetRequisitionDocuments(int requisitionId, IList<int> documentIds)
        {
            _daoRequisition.SetRequisitionDocuments(requisitionId, documentIds);
        }

        public void SetRequisitionCases(int requisitionId, IList<int> caseIds)
        {
            _daoRequisition.SetRequisitionCases(requisitionId, caseIds);
        }

        /// <summary>
        /// requisitionId is nullable and, like dto and buildLog, goes to the DAO unchanged; the
        /// method returns the DAO's int result.
        /// </summary>
        public int SetRequisitionMain(int? requisitionId, RequisitionMainTabDTO dto, bool buildLog)
        {
            return _daoRequisition.SetRequisitionMain(requisitionId, dto, buildLog);
        }

        public void SetPrintedLabel(int id)
        {
            _daoRequisition.SetPrintedLabel(id);
        }

        public void AddCases(List<int> requisitionIds, List<int> caseIds)
        {
            _daoRequisition.AddCases(requisitionIds, caseIds);
        }

        /// <summary>
        /// This overload picks its requisitions from the patient and the start and end dates; the
        /// next one takes explicit ids. Both return the DAO's int result.
        /// </summary>
        public int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate)
        {
            return _daoRequisition.UpdatePatientInformation(patientDto, starDate, endDate);
        }

        public int UpdatePatientInformation(IEnumerable<int> requisitionIds, PatientDTO patientDto)
        {
            return _daoRequisition.UpdatePatientInformation(requisitionIds, patientDto);
        }


        public void UpdateNotification(IEnumerable<int> requisitionIds, bool notification)
        {
            _daoRequisition.UpdateNotification(requisitionIds, notification);
        }

        /// <summary>
        /// Uses the same DAO call as the list overload of SetRequisitionComments, so both names
        /// have the same effect.
        /// </summary>
        public void UpdateComments(IEnumerable<int> requisitionIds, RequisitionCommentsDTO requisitionComments)
        {
            _daoRequisition.SetRequisitionComments(requisitionIds, requisitionComments);
        }

        public void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp)
        {
            _daoRequisition.UpdateCollectedBy(ids, employeeId, nonLabEmp);
        }

        /// <summary>
        /// Returns the DAO's bool; InsertFromIxtevo below is the insert counterpart and returns an
        /// int instead.
        /// </summary>
        public bool UpdateFromIxtevo(RequisitionIxtevoDTO requisition)
        {

            return _daoRequisition.UpdateFromIxtevo(requisition);
        }

        public bool UpdateFasting(int requisitionId, ClinicalInfo fasting)
        {
            return _daoRequisition.UpdateFasting(requisitionId, fasting);
        }

        public IEnumerable<RequisitionToOrderDTO> GetRequisitionToOrder(IEnumerable<int> ids)
        {
            return _daoRequisition.GetRequisitionToOrder(ids);
        }

        /// <summary>
        /// The out parameter code carries the value the DAO assigns along with the bool result.
        /// </summary>
        public bool IsConvertedRequisition(int requisitionId, out string code)
        {
            return _daoRequisition.IsConvertedRequisition(requisitionId, out code);
        }

        public void SetRequisitionAsDone(int requisitionId, LocationType locationType, int userId)
        {
            _daoRequisition.SetRequisitionAsDone(requisitionId, locationType, userId);
        }

        public IQueryable<RequisitionPickerDTO> GetPickerRequisitionByIds(IEnumerable<int> requisitionIds)
        {
            return _daoRequisition?.GetPickerRequisitionByIds(requisitionIds);
        }

        public IQueryable<RequisitionPickerDTO> GetPickerRequisitionByCaseId(int caseId)
        {
            return _daoRequisition?.GetPickerRequisitionByCaseId(caseId);
        }

        public IEnumerable<OrderRequisitionDTO> GetOrderRequition(IEnumerable<int> Ids)
        {
            return _daoRequisition.GetOrderRequition(Ids);
        }

        public IEnumerable<RequisitionSearchDTO> GetRequisitionSearchById(IEnumerable<int> Ids)
        {
            return _daoRequisition.GetRequisitionSearchById(Ids);
        }

    
        /// <summary>
        /// Returns a function rather than results: apply it to a vwRequisitions query, usually
        /// after filtering, to get RequisitionViewDTO rows.
        /// </summary>
        public Func<IQueryable<vwRequisitions>, IQueryable<RequisitionViewDTO>> ProjectionRequisitionSearch()
        {
            return _daoRequisition.ProjectionRequisitionSearch();
        }


        /// <summary>
        /// Starting point for the search path; the filter expressions below are meant to be
        /// combined with Where on this query.
        /// </summary>
        public IQueryable<vwRequisitions> GetAllVwRequisitions()
        {
            return _daoRequisition.GetAllVwRequisitions();
        }



        /// <summary>
        /// Returned as an expression tree rather than a delegate, so it can go into Where on an
        /// IQueryable and be translated by the query provider instead of running in memory.
        /// </summary>
        public Expression<Func<vwRequisitions, bool>> GetRequisitionsTestToFilter(IEnumerable<int> testIds)
        {
            return _daoRequisition.GetRequisitionsTestToFilter(testIds);
        }

        public Expression<Func<vwRequisitions, bool>> GetRequisitionsPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            return _daoRequisition.GetRequisitionsPhysiciansToFilter(physicianIds);
        }

        public Expression<Func<vwRequisitions, bool>> GetRequisitionsWorksheetToFilter(IEnumerable<int> worksheetIds)
        {
            return _daoRequisition.GetRequisitionsWorksheetToFilter(worksheetIds);
        }

        public Expression<Func<vwRequisitions, bool>> GetRequisitionsInstrumentToFilter(IEnumerable<string> instruments)
        {
            return _daoRequisition.GetRequisitionsInstrumentToFilter(instruments);
        }

        public Expression<Func<vwRequisitions, bool>> GetRequisitionsEmployeeToFilter(IEnumerable<int> ids)
        {
            return _daoRequisition.GetRequisitionsEmployeeToFilter(ids);
        }

        public Expression<Func<vwRequisitions, bool>> GetRequisitionsTestTypeToFilter(IEnumerable<TestType> testTypes)
        {
            return _daoRequisition.GetRequisitionsTestTypeToFilter(testTypes);
        }

        /// <summary>
        /// The public name differs from the DAO method it calls (GetRequisitionsCodeRangeToFilter);
        /// both bounds are passed through as given.
        /// </summary>
        public Expression<Func<vwRequisitions, bool>> GetRequisitionCodeRangeToFilter(string codeFrom, string CodeTo)
        {
            return _daoRequisition.GetRequisitionsCodeRangeToFilter(codeFrom, CodeTo);
        }

        public int InsertFromIxtevo(RequisitionIxtevoDTO requisition)
        {
            return _daoRequisition.InsertFromIxtevo(requisition);
        }

        /// <summary>
        /// Sets the medical notes of one requisition to the given string.
        /// </summary>
        public void SetRequisitionMedicalNotes(int requisitionId, string medicalNotes)
        {
            _daoRequisition.SetRequisitionMedicalNotes(requisitionId, medicalNotes);
        }
    }
}
