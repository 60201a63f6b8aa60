using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Patients
{
    /// <summary>
    /// IDAOPatient interface expose methods to manage Patient entries
    /// </summary>
    public interface IDAOPatient : IDAO<Patient>
    {
        #region IQueryables

        /// <summary>
        /// Return all the Patient entity list
        /// </summary>
        /// <returns>All the Patient Entity List</returns>
        IQueryable<Patient> GetAllPatientEntities();

        /// <summary>
        /// Return all the patient dto list
        /// </summary>
        /// <returns>All the Patient DTO List</returns>
        IQueryable<PatientDTO> GetAllPatient();

        /// <summary>
        /// Return all the active patient dto list
        /// </summary>
        /// <returns>All the Patient DTO List</returns>
        IQueryable<PatientDTO> GetActivePatient();

        /// <summary>
        /// Return a specific PatientDTO
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A specific PatientDTO</returns>
        PatientDTO GetByIdPatient(int id);

        /// <summary>
        /// Gets the mri by client identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>The MRI of the patient</returns>
        string GetMRIByClient(int id, int clientId);

        /// <summary>
        /// Inserts a new PatientDTO.
        /// </summary>
        /// <param name="p">A Patient DTO.</param>
        /// <returns>The new identifier</returns>
        int InsertPatient(PatientDTO p);

        /// <summary>
        ///  Takes a DTO parameter to update the values that its modified.
        /// </summary>
        /// <param name="p">Contains the values that will be updates</param>
        PatientDTO UpdatePatient(PatientDTO p);

        /// <summary>
        /// Updates the patient from ixtevo.
        /// </summary>
        /// <param name="patient">The Patient.</param>
        bool UpdatePatientFromIxtevo(PatientDTO patient);

        /// <summary>
        /// Updates the patient comments.
        /// </summary>
        /// <param name="p">The Patient comments.</param>
        void UpdatePatientComments(PatientDTO p);

        /// <summary>
        /// Updates the medications by patient identifier.
        /// </summary>
        /// <param name="id">The patient identifier.</param>
        /// <param name="idsMedication">The ids medication.</param>
        void UpdateMedicationsById(int id, IEnumerable<int> idsMedication);

        /// <summary>
        /// Adds the internal comment.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="patientIds">The patient ids.</param>
        /// <param name="origin">The origin.</param>
        /// <param name="currentUserId">The current user identifier.</param>
        void AddInternalComment(string text, IList<int> patientIds, LocationType origin, int? currentUserId); 

        /// <summary>
        /// Checks if a patient has a SSN (Social security number)
        /// </summary>
        /// <param name="snn">Social security number of the patient</param>
        /// <returns></returns>
        int? HasPatientSocialSecurityNumber(string snn);

        /// <summary>
        /// Saves the changes.
        /// </summary>
        /// <param name="Patientid">The patient identifier.</param>
        /// <param name="comments">The comments.</param>
        /// <param name="userId">the user</param>
        void SavePatientInternalComments(int Patientid, string comments, int? userId);

        /// <summary>
        /// Return all the actives patientOrderRequisitionActives DTO
        /// </summary>
        /// <returns>The patientOrder</returns>
        IQueryable<PatientOrderRequisitionDTO> GetActivePatientOrderRequisitionDTO();

        /// <summary>
        /// Return all the patientOrderRequisition DTO
        /// </summary>
        /// <returns>The patientOrder</returns>
        IQueryable<PatientOrderRequisitionDTO> GetAllPatientOrderRequisitionDTO();

        /// <summary>
        /// Gets the wizard by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        PatientOrderRequisitionDTO GetByIdPatientOrderRequisitionDTO(int id);

        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        PatientOrderRequisitionDTO GetValidConditionsByPatientOrderRequisitionDTOId(int id);


        /// <summary>
        /// Determines whether [is blocked] [the specified patient identifier].]
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        bool IsBlocked(int patientId);

        /// <summary>
        /// Determines whether [is client active] [the specified patient identifier].]
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        bool IsClientActiveByPatient(int patientId);

        /// <summary>
        /// Determines whether the client is blocked for the specified patient identifier.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        bool IsClientBlockedByPatient(int patientId);

        /// <summary>
        /// Gets the patient by order.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        PatientDTO GetPatientByOrder(int orderId);

        /// <summary>
        /// Saves the direct changes to database.
        /// </summary>
        void SaveChanges();
        #endregion IQueryables

        /// <summary>
        /// Applies the client address to the patients of the given orders. How each option value is
        /// handled is decided by the implementation.
        /// </summary>
        void UpdateOrderPatientAddressSameAsClient(int[] orderids, int options);
        /// <summary>
        /// Copies the client address to the patient of each given order.
        /// </summary>
        void UpdatePatientAddressSameAsClientByOrder(int[] orderIds);
        /// <summary>
        /// Writes one address to all the given orders. Leaving the optional city, state, country or
        /// zip extra as null passes no value for those fields.
        /// </summary>
        void UpdateMultipleOrderAddress(int[] orderids, string address, int zipCodeId, string zipCodeExtra = null, int? cityId = null, int? stateId = null, int? countryId = null);
        /// <summary>
        /// Copies the client address to the patients linked to the given order ids. Note the
        /// parameter holds order ids, not patient ids.
        /// </summary>
        void UpdatePatientAddressSameAsClient(int[] orderIds);
        /// <summary>
        /// Writes one address to all the given patients and returns an int count. When
        /// fillAddressClient is true, the client address is also filled in.
        /// </summary>
        int UpdateMultiplePatientAddress(int[] patientIds, string address, int zipCodeId, string zipCodeExtra = null, int? pcityId = null, int? pstateId = null, int? pcountryId = null, bool fillAddressClient = false);

        /// <summary>
        /// Update the patient, adding as blocked
        /// </summary>
        /// <param name="patientIds"></param>
        void BlockPatient(IEnumerable<int> patientIds);

        /// <summary>
        /// Update the patient, adding as blocked
        /// </summary>
        /// <param name="patientIds"></param>
        void BlockPatient(IEnumerable<int> patientIds, string comment, int? userId, DateTime date);


        /// <summary>
        /// Adds the internal comment.
        /// </summary>
        /// <param name="patientIds">The patient ids.</param>
        /// <param name="internalComment">The internal comment.</param>
        void AddInternalComment(IEnumerable<int> patientIds, PatientInternalCommentDTO internalComment);

        /// <summary>
        /// Adds the documents.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="documentIds">The document ids.</param>
        void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);

        /// <summary>
        /// Updates the documents.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="documentIds">The document ids.</param>
        void UpdateDocuments(int id, IEnumerable<int> documentIds);

        /// <summary>
        /// Adds the cases.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="caseIds">The case ids.</param>
        void AddCases(IEnumerable<int> ids, IEnumerable<int> caseIds);

        /// <summary>
        /// Updates the cases.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="caseIds">The case ids.</param>
        void UpdateCases(int id, IEnumerable<int> caseIds);

        #region picker

        /// <summary>
        /// Gets the by patient picker.
        /// </summary>
        /// <param name="ids">The patient ids.</param>
        /// <returns></returns>
        IQueryable<PatientPickerDTO> GetPickerByIds(IEnumerable<int> ids);

        /// <summary>
        /// Gets the by patient.
        /// </summary>
        /// <param name="caseId">The case identifier.</param>
        /// <returns></returns>
        IQueryable<PatientPickerDTO> GetPickerByCaseId(int caseId);

        #endregion

        #region standing order

        /// <summary>
        /// Gets the standing order patient by id.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        StandingOrderPatientDTO GetStandingOrderPatientById(int patientId);

        /// <summary>
        /// Looks up a patient's status by name and optional birth date. With a null birthdate only
        /// the names are matched.
        /// </summary>
        PatientStatusDTO GetPatientStatusBy(string lastName, string firstName, DateTime? birthdate);
        /// <summary>
        /// Finds a patient by name and optional birth date. When several patients match, which one
        /// is returned depends on the implementation.
        /// </summary>
        PatientDTO GetPatientBy(string lastName, string firstName, DateTime? birthdate);

        /// <summary>
        /// Updates the patient address same as client.
        /// </summary>
        void UpdatePatientAddressSameAsClientByClientId(int clientId);

        #endregion standing order
        #region alert
        /// <summary>
        /// Returns the payer alert texts for the patient's payers, one string per alert.
        /// </summary>
        List<string> GetPayerAlertsByPatient(int patientId);
        #endregion
        #region Respsonsible Party


        /// <summary>
        /// Gets the contacts by patient.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(int patientId);

        /// <summary>
        /// Gets the attorneys by patient.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <returns></returns>
        IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(int patientId);

        /// <summary>
        /// Gets the contacts by patient.
        /// </summary>
        /// <param name="patientIds">The patient identifiers.</param>
        /// <returns></returns>
        IEnumerable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(IEnumerable<int> patientIds);

        /// <summary>
        /// Gets the attorneys by patient.
        /// </summary>
        /// <param name="patientIds">The patient identifiers.</param>
        /// <returns></returns>
        IEnumerable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(IEnumerable<int> patientIds);


        /// <summary>
        /// Saves the patient responsible party contacts.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <param name="responsiblePartyDtoList">The patient responsible parties.</param>
        void UpdateResponsiblePartiesContacts(int patientId, List<ResponsiblePartyDTO> responsiblePartyDtoList);

        /// <summary>
        /// Saves the patient responsible party attorneys.
        /// </summary>
        /// <param name="patientId">The patient identifier.</param>
        /// <param name="responsiblePartyDtoList">The patient responsible parties.</param>
        void UpdateResponsiblePartiesAttorneys(int patientId, List<ResponsiblePartyDTO> responsiblePartyDtoList);

        #endregion
    }
}
