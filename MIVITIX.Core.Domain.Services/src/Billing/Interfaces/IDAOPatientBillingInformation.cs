/*
 * Gives access to patient billing information through IDAO<PatientBillingInformation> and
 * IDisposable. Besides DTO queries, it exposes entity-level IQueryable results, including the
 * M2MOrderBillingInformation and M2MRequisitionBillingInformation link entities, so callers can
 * compose queries on them. Orders and requisitions each get an id-list read, a DTO read, entity
 * reads for one or many ids, and an Update that takes the full link list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOPatientBillingInformation : IDAO<PatientBillingInformation>, IDisposable
    {
        /// <summary>
        /// All four parameters are ints in the order currID, newValue, oldId, value, so swapped
        /// arguments still compile.
        /// </summary>
        void UpdatePositionPatientBillingInformation(int currID, int newValue, int oldId, int value);

        void UpdateStatusBillingInformation(int patientId);

        void ArrangePositionBillingInformation(int patientId);

        /// <summary>
        /// IsActive has no default, so each caller must pass it explicitly.
        /// </summary>
        int GetMaxBillingOrder(int patientId, bool IsActive);

        IQueryable<PatientBillingInformationDTO> GetActivesBillingInfo();

        IQueryable<PatientBillingInformationDTO> GetAllBillingInfo();

        IQueryable<PatientBillingInformation> GetAllEntities();

        IList<int> GetBillingInfoByOrder(int orderId);

        IList<M2MBillingInformationOrderDTO> GetBillingInfoByOrderDto(int orderId);

        /// <summary>
        /// A single int selects this overload, and any IEnumerable&lt;int&gt; selects the next one.
        /// </summary>
        IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(int orderId);

        IQueryable<M2MOrderBillingInformation> GetBillingInfoEntityByOrder(IEnumerable<int> orderIds);

        IQueryable<M2MRequisitionBillingInformation> GetBillingInfoEntityByRequisition(IEnumerable<int> requisitionIds);

        IList<int> GetBillingInfoByRequisition(int requisitionId);

        IList<M2MBillingInformationRequisitionDTO> GetBillingInfoByRequisitionDto(int requisitionId);

        IQueryable<M2MRequisitionBillingInformation> GetBillingInfoEntityByRequisition(int requisitionId);

        PatientBillingInformationLpDTO GetBillingInformationForIxtevoBy(int patientId, int payerId, int billTypeId);

        IQueryable<PatientBillingInformationDTO> GetAllBillingInfoByPatient(int PatientId);

        void UpdateOrder(int orderId, IList<M2MBillingInformationOrderDTO> m2m);

        void UpdateRequisition(int requisitionId, IList<M2MBillingInformationRequisitionDTO> m2m);

        void UpdateBillingInformationByPatientInfo(PatientBillingInformationDTO dto);

        /// <summary>
        /// Only patientIds, address and zipCodeId are required. zipCodeExtra, cityId, stateId and
        /// countryId default to null and may be omitted.
        /// </summary>
        void UpdateBillingInformationMultipleAddress(IEnumerable<int> patientIds, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null);

        void UpdateBillingInformationMultipleAddressSamePatient(IEnumerable<int> patientIds);

        /// <summary>
        /// UpdateFromIxtevo returns a bool and InsertFromIxtevo returns an int. Both take the
        /// PatientBillingInformationLpDTO type that GetBillingInformationForIxtevoBy returns.
        /// </summary>
        bool UpdateFromIxtevo(PatientBillingInformationLpDTO patient);

        int InsertFromIxtevo(PatientBillingInformationLpDTO patientBillingInformation);

        IEnumerable<PatientBillingInformationDTO> GetPatientBillingInformationDtoByPatients(IEnumerable<int> patientIds);
    }
}
