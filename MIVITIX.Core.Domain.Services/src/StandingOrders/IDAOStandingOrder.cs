/*
 * Declares standing order data access on top of IDAO<StandingOrder>. Reads return a single DTO by
 * id, lists, or composable IQueryable sequences. Most writes are batch methods that apply one
 * value to every id passed, and single-id Update methods exist for cases, documents and additional
 * copies. Patient information can be rewritten either for explicit ids or for a
 * starDate-to-endDate window, and both overloads return an int.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.StandingOrders
{
    public interface IDAOStandingOrder : IDAO<StandingOrder>
    {
        StandingOrderDTO GetStandingOrderById(int id);
        IEnumerable<StandingOrderDTO> GetStandingOrderById(IEnumerable<int> ids);
        IQueryable<StandingOrder> GetAllStandingOrderEntities();
        IQueryable<StandingOrderDTO> GetAllStandingOrders();
        IQueryable<StandingOrderHistoryDTO> GetStandingOrderHistoryByPatient(int Id);
        IEnumerable<StandingOrderAdditionalCopyDTO> GetAdditionalCopies(int id);
        int UpdatePatientInformation(PatientDTO patientDto, IEnumerable<int> standingOrderIds);
        int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate);
        /// <summary>
        /// Picker results are IList rather than IQueryable, so further LINQ calls on them run in
        /// memory instead of joining the query.
        /// </summary>
        IList<StandingOrderPickerDTO> GetPickerByIds(IEnumerable<int> ids);
        IList<StandingOrderPickerDTO> GetPickerByCaseId(int caseId);
        IEnumerable<StandingOrderDTO> GetByPatient(int patientId);
        PatientOrderRequisitionDTO GetPatientInfo(int standingOrderId);
        void AddStandingOrders(IEnumerable<StandingOrderDTO> standingOrders);
        void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds);
        void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
        void AddAdditionalCopies(IEnumerable<int> ids, IEnumerable<StandingOrderAdditionalCopyDTO> additionalCopies);
        void UpdatePool(IEnumerable<int> ids, bool pool);
        void UpdateStatus(IEnumerable<int> ids, StandingOrderStatus status);
        /// <summary>
        /// Unlike the other batch updates, this one requires a List&lt;int&gt;, so a lazy sequence
        /// must be turned into a list before the call.
        /// </summary>
        void UpdateNotification(List<int> ids, bool notification);
        void UpdateCases(int id, List<int> caseIds);
        void UpdateDocuments(int id, List<int> documentIds);
        void UpdateAdditionalCopies(int id, IEnumerable<StandingOrderAdditionalCopyDTO> additionalCopies);
        void UpdatePhysician(IEnumerable<int> ids, int physicianId);
        /// <summary>
        /// Comments travel inside full StandingOrderDTO objects, so each standing order can carry
        /// its own values. UpdateRequisitionComments, by contrast, gives one string to all ids.
        /// </summary>
        void UpdateComments(IEnumerable<StandingOrderDTO> standingOrders);
        void UpdateRequisitionComments(IEnumerable<int> ids, string requisitionComments);
        void UpdateInternalComments(IEnumerable<int> ids, IEnumerable<StandingOrderInternalCommentDTO> internalComments);
     
    }
}
