/*
 * Declares patient operations on top of the shared IService contract for PatientDTO. Lookups go by
 * id, by order, or by name plus an optional birthdate, and an age is computed from a PatientDTO.
 * Writes cover comments, documents, medications, blocking, responsible parties and addresses. The
 * address members work on patients or on orders, either copying the client's address, taking
 * explicit address parts, or going through async Task methods that validate or recalculate an
 * address.
 */
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using System.Threading.Tasks;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Patient
{
    public interface IPatientService : IService<PatientDTO>
    {
        PatientDTO GetById(int id);

        /// <summary>
        /// Birthdate is nullable, so a match can be requested on names alone; the same holds for
        /// GetPatientBy below.
        /// </summary>
        PatientStatusDTO GetPatientStatusBy(string lastName, string firstName, DateTime? birthdate);

        PatientDTO GetPatientBy(string lastName, string firstName, DateTime? birthdate);
        PatientDTO GetPatientByOrder(int orderId);
        AgeDTO GetPatientAge(PatientDTO patient);

        /// <summary>
        /// Returns the patient's MRI value for one client as a string, so one patient can have a
        /// different value per client.
        /// </summary>
        string GetMRIByClient(int id, int clientId);

        IQueryable<Domain.Data.Entities.OrderEntry.Patients.Patient> GetAllEntities();

        int Insert(PatientDTO t);
        PatientDTO Update(PatientDTO t);

        bool UpdateFromIxtevo(PatientDTO patient);

        void AddInternalComment(IList<int> Patientids, string comments, int? userId, LocationType location);

        void UpdateMedications(int Id, IEnumerable<int> idsDiagnosis);

        bool IsBlocked(int patientId);

        bool IsClientActiveByPatient(int patientId);

        bool IsClientBlockedByPatient(int patientId);
        void UpdateComments(PatientDTO patient);
        /// <summary>
        /// Returns a nullable int rather than a bool, so callers must test for null instead of true
        /// or false.
        /// </summary>
        int? HasPatientSocialSecurityNumber(string snn);
        void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
        void UpdateDocuments(int id, IEnumerable<int> documentIds);
        void BlockPatients(IEnumerable<int> patientIds, PatientInternalCommentDTO internalComment);

        void UpdatePatientAddressSameAsClientByClientId(int clientId);

        /// <summary>
        /// Returns a Task, so callers must await it before relying on the updated addresses, as
        /// with RecalculatePatientAddress and CheckZipCodesAndValidateAddress below.
        /// </summary>
        Task UpdatePatientAddressByApi(IEnumerable<int> patientIds);
        Task RecalculatePatientAddress(Domain.Data.Entities.OrderEntry.Patients.Patient patient, string address, string city, string state, string zip4, string zip5);
        void UpdateByApi(int[] orderids);
        void UpdateOrderApi(int orderId);
        Task<bool> CheckZipCodesAndValidateAddress(Order order, string address, string city, string state, string zip4, string zip5);
        void UpdateOrderAddress(Order order, string address, string zipcode, string zipcodeeextra);
        /// <summary>
        /// Options is a plain int here, so its allowed values are set by the implementation alone.
        /// </summary>
        void UpdateOrderPatientAddressSameAsClient(int[] orderids, int options);
        /// <summary>
        /// Only the address and the zip code id are required; the extra zip part and the city,
        /// state and country ids default to null.
        /// </summary>
        void UpdateMultipleOrderAddress(int[] orderids, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null);
        void AddInternalComment(string text, IList<int> patientIds, LocationType origin, int? currentUserId);
        /// <summary>
        /// Same shape as UpdateMultipleOrderAddress but for patients, with an int result and a
        /// fillAddressClient switch that defaults to false.
        /// </summary>
        int UpdateMultiplePatientAddress(int[] patientIds, string address, int zipCodeId, string zipCodeExtra = null, int? pcityId = null, int? pstateId = null, int? pcountryId = null, bool fillAddressClient = false);
        void UpdatePatientAddressSameAsClient(int[] orderIds);

        /// <summary>
        /// Picker queries are returned as IQueryable so a picker can page or filter them before
        /// they run.
        /// </summary>
        IQueryable<PatientPickerDTO> GetPickerByIds(IEnumerable<int> ids);

        IQueryable<PatientPickerDTO> GetPickerByCaseId(int caseId);

        StandingOrderPatientDTO GetStandingOrderPatientById(int patientId);
        /// <summary>
        /// Responsible parties come in three groups, contacts, attorneys and the combined list,
        /// each with its own Update… method below that takes a full DTO list for one patient.
        /// </summary>
        IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(int patientId);
        IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(int patientId);
        List<ResponsiblePartyDTO> GetPatientResponsibleParties(int patientId);
        void UpdateResponsiblePartiesContacts(int patientId, List<ResponsiblePartyDTO> dtoList);
        void UpdateResponsiblePartiesAttorneys(int patientId, List<ResponsiblePartyDTO> dtoList);
        void UpdateResponsibleParties(int patientId, List<ResponsiblePartyDTO> dtoList);
    }
}
