/*
 * Declares standing-order reads and bulk changes on top of IService<StandingOrderDTO>, including
 * recurrence scheduling and pending-requisition lookups. ProjectionSearch returns a function that
 * turns a StandingOrder entity query into DTOs, so it can be applied to GetAllEntities after
 * filtering. The pool, schedule, cancel and rerun members take a ChangesMonitor.ActionLogMetadata,
 * reached through the alias on this line; the other members take none.
 */
using ChangesMonitor = MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IStandingOrderService : IService<StandingOrderDTO>, IDisposable
    {
        Func<IQueryable<StandingOrder>, IQueryable<StandingOrderDTO>> ProjectionSearch();

        StandingOrderDTO GetById(int id);

        IEnumerable<StandingOrderDTO> GetById(IEnumerable<int> ids);

        IQueryable<StandingOrder> GetAllEntities();

        /// <summary>
        /// This overload narrows the lookup to one standing order and one test, while the next
        /// spans many standing orders; both return a List&lt;int&gt;.
        /// </summary>
        List<int> GetPendingRequisitions(int standingOrderId, int testId);

        List<int> GetPendingRequisitions(IEnumerable<int> standingOrderIds);

        IEnumerable<StandingOrderDTO> GetByPatient(int patientId);

        PatientOrderRequisitionDTO GetPatientInfo(int standingOrderId);

        IEnumerable<StandingOrderAdditionalCopyDTO> GetAdditionalCopies(int id);

        IList<StandingOrderPickerDTO> GetPickerByIds(IEnumerable<int> ids);

        IList<StandingOrderPickerDTO> GetPickerByCaseId(int caseId);

        void AddStandingOrder(int patientId, int testId);

        void AddMultipleStandingOrder(int patientId, IEnumerable<int> testIds);

        void AddCases(List<int> ids, List<int> caseIds);

        /// <summary>
        /// The document methods take StandingOrderDTO objects, while the case methods take standing
        /// order ids.
        /// </summary>
        void AddDocuments(List<StandingOrderDTO> standingOrders, List<int> documentIds);

        void AddAdditionalCopies(IEnumerable<int> ids, List<StandingOrderAdditionalCopyDTO> additionalCopies);

        /// <summary>
        /// The three UpdatePatientInformation overloads take either a full PatientDTO with a date
        /// window, a patient id alone, or a patient id limited to the given standing orders; each
        /// returns an int.
        /// </summary>
        int UpdatePatientInformation(PatientDTO patientDto, DateTime starDate, DateTime endDate);

        int UpdatePatientInformation(int patientId);

        int UpdatePatientInformation(int patientId, IEnumerable<int> standingOrderIds);

        void UpdatePool(IEnumerable<int> ids, bool pool, ChangesMonitor.ActionLogMetadata actionLogMetadata);

        void UpdateNotification(List<int> ids, bool notification);

        void UpdateStatus(IEnumerable<int> ids, StandingOrderStatus status);

        void UpdateCases(int id, List<int> caseIds);

        void UpdateDocuments(StandingOrderDTO standingOrder, List<int> documentIds);

        void UpdateAdditionalCopies(int id, List<StandingOrderAdditionalCopyDTO> additionalCopies);

        void UpdatePhysician(IEnumerable<int> ids, int physicianId);

        /// <summary>
        /// notifyBeforeTime is nullable but has no default, so a caller must pass null explicitly
        /// to leave it out; UpdateMultipleSchedule applies one RecurrenceValues to a whole list of
        /// standing orders.
        /// </summary>
        void UpdateSchedule(StandingOrderDTO standingOrder, RecurrenceValues recurrenceValues, int? notifyBeforeTime, ChangesMonitor.ActionLogMetadata actionLogMetadata);

        void UpdateMultipleSchedule(List<StandingOrderDTO> standingOrders, RecurrenceValues recurrenceValues, int? notifyBeforeTime, ChangesMonitor.ActionLogMetadata actionLogMetadata);

        void UpdateComments(IEnumerable<StandingOrderDTO> standingOrders);

        void UpdateRequisitionComments(IEnumerable<int> ids, string requisitionComments);

        void UpdateInternalComments(IEnumerable<int> ids, IEnumerable<StandingOrderInternalCommentDTO> internalComments);

        void Cancel(IEnumerable<int> selectedIds, ChangesMonitor.ActionLogMetadata actionLogMetadata);

        void ReRunStandingOrder(int id, ChangesMonitor.ActionLogMetadata actionLogMetadata);

        /// <summary>
        /// Takes the same ids-plus-copies shape as AddAdditionalCopies.
        /// </summary>
        void UpdateAdditionalCopiesForFutureRequisition(IEnumerable<int> ids, List<StandingOrderAdditionalCopyDTO> additionalCopies);

        void UpdateBillingTypeForFutureRequisitions(IEnumerable<StandingOrderDTO> standingOrders);
    }
}
