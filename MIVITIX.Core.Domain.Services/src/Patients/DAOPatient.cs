/*
 * Data access for patient records, converting between Patient entities and the PatientDTO family
 * over the shared unit of work `_context`. Read methods filter GetAll or GetActives queries, then
 * project them into DTOs or return the first match. Write methods copy DTO fields onto an entity
 * loaded by id, rebuild its child collections, and finish with Update. Per-client medical record
 * ids live in M2MPatientClients link rows: GetMRIByClient reads them and UpdateMRI creates or
 * changes them. Several helpers call Commit on the shared context themselves, so one UpdatePatient
 * call is not persisted in a single commit.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Services.Extensions;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Services.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Services.Patients
{
    /// <summary>
    /// Provides an abstraction of <see cref="Data.Entities.OrderEntry.Patients.Patient"/> entities.
    /// </summary>
    public partial class DAOPatient : DAO<Patient>, IDAOPatient
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DAOPatient"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DAOPatient(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAOPatient"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public DAOPatient(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        #endregion

        #region IDAOPatient implemetation

        /// <inheritdoc/>
        public IQueryable<PatientDTO> GetActivePatient()
        {
            // Applies the shared Projection to the GetActives query, so the result stays
            // composable and callers can filter or page it further before it runs.
            return Projection().Invoke(GetActives());
        }

        /// <inheritdoc/>
        public IQueryable<PatientDTO> GetAllPatient()
        {
            // Same projection as GetActivePatient, but over GetAll, so inactive patients are
            // included.
            return Projection().Invoke(GetAll());
        }

        /// <summary>
        /// Returns the raw entity query without projection, for callers that need navigation
        /// properties the DTOs do not carry.
        /// </summary>
        public IQueryable<Patient> GetAllPatientEntities()
        {
            return GetAll();
        }

        /// <inheritdoc/>
        public PatientStatusDTO GetPatientStatusBy(string lastName, string firstName, DateTime? birthdate)
        {
            // Matches on all three values exactly, including a null birthdate. FirstOrDefault
            // gives null when no patient matches and picks one arbitrary row when several do.
            return ProjectionPatientStatus(GetAll().Where(p =>
                    p.FirstName == firstName &&
                    p.LastName == lastName &&
                    p.BirthDate == birthdate)
                    ).FirstOrDefault();
        }

        /// <inheritdoc/>
        public PatientDTO GetPatientBy(string lastName, string firstName, DateTime? birthdate)
        {
            // Same exact three-field match as GetPatientStatusBy, but projected with ProjectionAll
            // into the full PatientDTO.
            return ProjectionAll().Invoke(GetAll().Where(p =>
                    p.FirstName == firstName &&
                    p.LastName == lastName &&
                    p.BirthDate == birthdate)
                    ).FirstOrDefault();
        }

        public PatientDTO GetByIdPatient(int id)
        {
            Patient entity = GetById(id);
            // An unknown id yields null rather than an exception.
            return entity is null ? null : new PatientDTO(entity);
        }

        public string GetMRIByClient(int id, int clientId)
        {
            var m2m = _context.GetRepository<M2MPatientClients>();
            // SingleOrDefault throws if more than one link row exists for the same patient and
            // client pair.
            var m2mEntity = m2m.GetAll(true).SingleOrDefault(x => x.PatientId == id && x.ClientId == clientId);

            // Yields an empty string both when the patient has no link to the client and when the
            // link has no record id.
            return m2mEntity?.MedicalRecordId ?? string.Empty;
        }

        /// <inheritdoc/>
        public int InsertPatient(PatientDTO p)
        {
            // A missing code is replaced with a generated 10-character one. This happens before
            // the client check, so the DTO's Code is overwritten even when nothing is inserted.
            if (string.IsNullOrEmpty(p.Code))
            {
                p.Code = Extensions.Random.GenerateCode<Patient>(this._context, 10);
            }

            if (p.ClientId == null)
            {
                // Without a client the patient is not inserted and 0 is returned, so callers must
                // treat 0 as "not created".
                return 0;
            }

            // New patients are always created with Active = true whatever the DTO says. The birth
            // date is cut to its date part, so 1980-05-03 14:30 is stored as 1980-05-03 00:00.
            var patient = new Patient
            {
                Code = p.Code,
                FirstName = p.FirstName,
                LastName = p.LastName,
                MiddleName = p.MiddleName,
                NickName = p.NickName,
                BirthDate = p.BirthDate?.Date,
                Gender = p.Gender,
                Race = p.Race,
                SSN = p.SSN,
                CivilStatus = p.CivilStatus,
                Phone = p.Phone,
                Mobile = p.Mobile,
                StateIdentification = p.StateIdentification,
                Fax = p.Fax,
                Email = p.Email,
                Bed = p.Bed,
                Address = p.Address,
                RequisitionsComment = p.RequisitionsComment,
                OrderEntryAlert = p.OrderEntryAlert,
                StatementsComment = p.StatementsComment,
                InvoicesComment = p.InvoicesComment,
                OtherComment = p.OtherComment,
                FillAddressClient = p.FillAddressClient,
                MedicalRecordId = p.MedicalRecordId,
                CountryId = p.CountryId,
                StateId = p.StateId,
                CityId = p.CityId,
                ZipCodeId = p.ZipCodeId,
                ZipCodeExtra = p.ZipCodeExtra,
                ClientId = p.ClientId.Value,
                RoomId = p.RoomId,
                PrimaryPhysicianId = p.PrimaryPhysicianId,
                CitizenOfId = p.CitizenOfId,
                LanguageId = p.LanguageId,
                Blocked = p.Blocked,
                Active = true,
                Ethnicity = p.Ethnicity
            };

            // Returns whatever Insert reports for the new row. No M2MPatientClients link is
            // written here, unlike UpdatePatient.
            return Insert(patient);
        }

        public void UpdatePatientComments(PatientDTO p)
        {
            // Only the five free-text comment fields and the internal comment list are replaced;
            // all other patient data is left as stored.
            var patient = GetById(p.Id);
            patient.RequisitionsComment = p.RequisitionsComment;
            patient.OrderEntryAlert = p.OrderEntryAlert;
            patient.StatementsComment = p.StatementsComment;
            patient.InvoicesComment = p.InvoicesComment;
            patient.OtherComment = p.OtherComment;
            UpdateInternalComment(patient, p);
            Update(patient);
        }

        /// <inheritdoc/>
        public PatientDTO UpdatePatient(PatientDTO p)
        {
            Patient patient = GetById(p.Id);
            if (patient is null)
            {
                // A missing patient surfaces as ArgumentNullException naming the loaded entity,
                // not the DTO.
                throw new ArgumentNullException(nameof(patient));
            }

            patient.Code = p.Code;
            patient.FirstName = p.FirstName;
            patient.LastName = p.LastName;
            patient.MiddleName = p.MiddleName;
            patient.NickName = p.NickName;
            patient.BirthDate = p.BirthDate?.Date;
            patient.Gender = p.Gender;
            patient.Race = p.Race;
            patient.SSN = p.SSN;
            patient.CivilStatus = p.CivilStatus;
            patient.Phone = p.Phone;
            patient.Mobile = p.Mobile;
            patient.Fax = p.Fax;
            patient.Email = p.Email;
            patient.Bed = p.Bed;
            patient.StateIdentification = p.StateIdentification;
            patient.Address = p.Address;
            patient.RequisitionsComment = p.RequisitionsComment;
            patient.OrderEntryAlert = p.OrderEntryAlert;
            patient.StatementsComment = p.StatementsComment;
            patient.InvoicesComment = p.InvoicesComment;
            patient.OtherComment = p.OtherComment;
            patient.FillAddressClient = p.FillAddressClient;
            patient.MedicalRecordId = p.MedicalRecordId;
            patient.CountryId = p.CountryId;
            patient.StateId = p.StateId;
            patient.CityId = p.CityId;
            patient.ZipCodeId = p.ZipCodeId;
            patient.ZipCodeExtra = p.ZipCodeExtra;
            // `.Value` throws InvalidOperationException when the DTO has no ClientId, so updates
            // require a client, as inserts do.
            patient.ClientId = p.ClientId.Value;
            patient.RoomId = p.RoomId;
            patient.PrimaryPhysicianId = p.PrimaryPhysicianId;
            patient.CitizenOfId = p.CitizenOfId;
            patient.LanguageId = p.LanguageId;
            patient.Blocked = p.Blocked;
            patient.Active = p.Active;
            patient.Ethnicity = p.Ethnicity;

            // Runs after ClientId is reassigned, so the record id is written to the link for the
            // new client. A link to a previous client is left untouched.
            UpdateMRI(patient.Id, patient.ClientId, patient.MedicalRecordId);
            // Both responsible-party helpers commit their deletions before Update is called below,
            // so those deletions persist even if the final Update fails.
            UpdateResponsiblePartyContacts(patient, p);
            UpdateResponsiblePartyAttorney(patient, p);
            UpdateInternalComment(patient, p);
            Update(patient);

            // The returned DTO is built from the entity after all changes, including rebuilt child
            // collections.
            return new PatientDTO(patient);
        }

        /// <summary>
        /// Updates only demographic, contact, address, record-id and physician fields. Client,
        /// code, flags, comments and child collections are kept as stored.
        /// </summary>
        public bool UpdatePatientFromIxtevo(PatientDTO dto)
        {
            Patient patient = GetById(dto.Id);
            if (patient is null)
            {
                throw new ArgumentNullException(nameof(patient));
            }

            patient.FirstName = dto.FirstName;
            patient.LastName = dto.LastName;
            patient.BirthDate = dto.BirthDate?.Date;
            patient.Gender = dto.Gender;
            patient.SSN = dto.SSN;
            patient.Phone = dto.Phone;
            patient.Email = dto.Email;
            patient.Bed = dto.Bed;
            patient.Address = dto.Address;
            patient.MedicalRecordId = dto.MedicalRecordId;
            patient.CountryId = dto.CountryId;
            patient.StateId = dto.StateId;
            patient.CityId = dto.CityId;
            patient.ZipCodeId = dto.ZipCodeId;
            patient.ZipCodeExtra = dto.ZipCodeExtra;
            patient.PrimaryPhysicianId = dto.PrimaryPhysicianId;

            // Uses the stored ClientId, because this path never changes the client.
            UpdateMRI(patient.Id, patient.ClientId, dto.MedicalRecordId);
            
            Update(patient);

            // Always returns true. A missing patient throws instead of returning false.
            return true;
        }

        /// <summary>
        /// Finds or creates the patient-client link row and sets its record id. It does not commit,
        /// so the change rides on the caller's later Update or Commit.
        /// </summary>
        private void UpdateMRI(int patientId, int clientId, string medicalRecordId)
        {
            var m2m = _context.GetRepository<M2MPatientClients>();
            var m2mEntity = m2m.GetAll().SingleOrDefault(x => x.PatientId == patientId && x.ClientId == clientId);
            if (m2mEntity == null) {
                m2mEntity = new M2MPatientClients
                {
                    PatientId = patientId,
                    ClientId = clientId
                };
            }

            m2mEntity.MedicalRecordId = medicalRecordId;

            // An Id of 0 marks a link created just above, which is inserted; a link loaded from
            // the repository is updated instead.
            if (m2mEntity.Id == 0)
            {
                this._context.Insert(m2mEntity);
            }
            else
            {
                this._context.Update(m2mEntity);
            }
        }

        private void UpdateResponsiblePartyContacts(Patient entity, PatientDTO dto)
        {
            // Copies the collection first so the loop does not enumerate it while the context
            // deletes its members.
            var deleteResponsiblePartyContacts = entity.Contacts.ToList();

            foreach(ResponsiblePartyContacts item in deleteResponsiblePartyContacts)
            {
                // Each contact is reloaded through its own repository by id before deletion rather
                // than deleting the navigation item directly.
                var itmodel = _context.GetRepository<ResponsiblePartyContacts>().GetById(item.Id);
                _context.Delete(itmodel);
            }
            // Commits the deletions before the DTO's contacts are attached, so rows that reuse a
            // deleted Id do not clash with the pending deletes.
            _context.Commit(true);

            foreach (MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ResponsiblePartyContactDTO item in dto.Contacts)
            {
                var itmodel = new ResponsiblePartyContacts();

                // The DTO's Id is copied as-is, so a contact keeps its earlier Id when the DTO
                // carries it back.
                itmodel.Id = item.Id;
                itmodel.ContactId = item.ContactId;
                itmodel.PatientId = item.PatientId;
                itmodel.Order = item.Order;
                itmodel.Active = item.Active;

                entity.Contacts.Add(itmodel);
            }


        }

        /// <summary>
        /// Mirrors UpdateResponsiblePartyContacts for attorneys: snapshot, delete each by id,
        /// commit, then attach the DTO's entries.
        /// </summary>
        private void UpdateResponsiblePartyAttorney(Patient entity, PatientDTO dto)
        {
            var deleteResponsiblePartyContacts = entity.Attorney.ToList();

            foreach (ResponsiblePartyAttorney item in deleteResponsiblePartyContacts)
            {
                var itmodel = _context.GetRepository<ResponsiblePartyAttorney>().GetById(item.Id);
                _context.Delete(itmodel);
            }
            _context.Commit(true);

            foreach (MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ResponsiblePartyAttorneyDTO item in dto.Attorney)
            {
                var itmodel = new ResponsiblePartyAttorney();

                itmodel.Id = item.Id;
                itmodel.AttorneyId = item.AttorneyId;
                itmodel.PatientId = item.PatientId;
                itmodel.Order = item.Order;
                itmodel.Active = item.Active;

                entity.Attorney.Add(itmodel);
            }
        }

        private void UpdateInternalComment(Patient entity, PatientDTO dto)
        {
            // Replaces the navigation collection with a fresh list built only from the DTO,
            // keeping each comment's Id. Comments missing from the DTO are simply not in the new
            // list.
            entity.InternalComments = new List<PatientInternalComment>();

            foreach (PatientInternalCommentDTO item in dto.InternalComments)
            {
                var itmodel = new PatientInternalComment();
                
                itmodel.Id = item.Id;
                itmodel.PatientId = item.PatientId;
                itmodel.Text = item.Text;
                itmodel.Date = item.Date;
                itmodel.EmployeeId = item.EmployeeId;
                itmodel.OtherUser = item.OtherUser;
                itmodel.Origin = item.Origin;
                itmodel.Active = item.Active;
                entity.InternalComments.Add(itmodel);
            }
        }

        public void SavePatientInternalComments(int Patientid, string comments, int? userId)
        {
            // The comment is registered with Insert before its fields are set and is written by
            // the Commit below. Its Origin is always LocationType.OE, whatever the caller.
            PatientInternalComment commentToAdd = _context.New<PatientInternalComment>();
            _context.Insert(commentToAdd);
            commentToAdd.PatientId = Patientid;
            commentToAdd.Text = comments;
            commentToAdd.Date = DateTime.Now;
            commentToAdd.Origin = LocationType.OE;
            commentToAdd.EmployeeId = userId;
            _context.Commit(true);

        }

        private void UpdateMedications(Patient entity, PatientDTO model)
        {
            var dao = new DAOMedication(_context);
            // Despite its name, this list holds the current medications whose ids are still in the
            // model. Those are kept and every other current medication is removed.
            var toBeRemoved = entity.Medications.Where(x => model.Medications.Contains(x.Id)).ToList();

            if (toBeRemoved != null)
            {
                foreach (Medication item in entity.Medications.Except(toBeRemoved).ToList())
                {
                    _ = entity.Medications.Remove(item);
                }
            }

            // Ids in the model that are not already attached are loaded through DAOMedication and
            // added. For current {1,2} and model {2,3}, 1 is removed, 2 kept and 3 added.
            var idsToAdd = model.Medications.Except(toBeRemoved.Select(x => x.Id)).ToList();

            foreach (Medication item in dao.GetById(idsToAdd).ToList())
            {
                entity.Medications.Add(item);
            }
        }

        public void UpdateMedicationsById(int id, IEnumerable<int> idsMedication)
        {
            Patient patient = this.GetById(id);

            var medications = this._context.GetRepository<Medication>();
            // Snapshot so removal does not modify the collection being enumerated.
            var localMedications = patient.Medications.ToList();                        
            var newMedications = medications.GetById(idsMedication);
            
            // Clears every current medication, then attaches those loaded for the given ids, so
            // the result is exactly the requested set and an empty id list leaves none.
            foreach (Medication item in localMedications)
            {
                patient.Medications.Remove(item);
            }

            foreach (Medication item in newMedications)
            {
                patient.Medications.Add(item);
            }

            this._context.Commit(true);

        }

        #endregion

        public void AddInternalComment(string text, IList<int> patientIds, LocationType origin, int? currentUserId)
        {
            // One active comment is created per patient id. DateTime.Now is read on each pass, so
            // timestamps may differ slightly between patients.
            foreach (var patientId in patientIds)
            {
                var internalComment = new PatientInternalComment
                {
                    Active = true,
                    PatientId = patientId,
                    Date = DateTime.Now,
                    Text = text,
                    Origin = origin,
                    EmployeeId = currentUserId
                };

                this._context.Insert(internalComment);
            }

            // A single BulkCommit persists all inserted comments together. An empty id list
            // inserts nothing but still commits.
            this._context.BulkCommit(true);
        }

        /// <summary>
        /// Public commit hook for callers that staged changes through this object's shared context.
        /// </summary>
        public void SaveChanges()
        {
            this._context.Commit(true);
        }

        public System.Nullable<int> HasPatientSocialSecurityNumber(string snn)
        {
            // Selecting the int Id makes FirstOrDefault return 0, never null, when no active
            // patient has that SSN. Callers must test for 0.
            return GetActives().Where(x => x.SSN.Equals(snn)).Select(x => x.Id).FirstOrDefault();
        }

        public IQueryable<PatientOrderRequisitionDTO> GetActivePatientOrderRequisitionDTO()
        {
            // Order-requisition projection over active patients only;
            // GetAllPatientOrderRequisitionDTO below covers every patient.
            return ProjectionPatientOrderRequisitionDTO().Invoke(GetActives());
        }

        public IQueryable<PatientOrderRequisitionDTO> GetAllPatientOrderRequisitionDTO()
        {
            return ProjectionPatientOrderRequisitionDTO().Invoke(GetAll());
        }

        public PatientOrderRequisitionDTO GetByIdPatientOrderRequisitionDTO(int id)
        {
            Patient entity = GetById(id);
            // Payer alerts are attached after the DTO is built, through a separate lookup by
            // patient id.
            return entity is null ? null : new PatientOrderRequisitionDTO(entity)
            {
                PayerAlerts = GetPayerAlertsByPatient(id)
            };
        }

        public PatientOrderRequisitionDTO GetValidConditionsByPatientOrderRequisitionDTOId(int id)
        {
            // Non-positive ids return null without a database lookup.
            if (id <= 0)
            {
                return null;
            }

            var entity = GetById(id);


            if (entity == null)
            {
                return null;
            }

            // Fills only the identity, name, birthdate and blocked or active flags for the patient
            // and its client, enough to check whether an order can be entered. Other DTO fields
            // keep their defaults.
            return new PatientOrderRequisitionDTO
            {
                Id = entity.Id,
                Blocked = entity.Blocked,
                ClientBlocked = entity.Client.Blocked,
                ClientActive = entity.Client.Active,


                BirthDate = entity.BirthDate,
                LastName = entity.LastName,
                FirstName = entity.FirstName,
                ClientName = entity.Client.Name


            };
        }

        public bool IsBlocked(int patientId)
        {
            // GetById is dereferenced directly, so an unknown id throws NullReferenceException.
            // The same holds for the two client checks below.
            Patient patient = GetById(patientId);
            return patient.Blocked;
        }

        public bool IsClientActiveByPatient(int patientId)
        {
            Patient patient = GetById(patientId);
            return patient.Client.Active;
        }

        public bool IsClientBlockedByPatient(int patientId)
        {
            Patient patient = GetById(patientId);
            return patient.Client.Blocked;
        }

        public PatientDTO GetPatientByOrder(int orderId)
        {
            IRepository<Order> repository = _context.GetRepository<Order>();
            Order entity = repository.GetById(orderId);
            // Wraps the order's patient in a one-item in-memory list so the shared Projection can
            // be reused. The projection then runs as LINQ to Objects rather than SQL.
            List<Patient> values = new List<Patient>() { entity.Patient };
            IQueryable<PatientDTO> nDTO = Projection().Invoke(values.AsQueryable());
            // Returns null only if the projection drops the item. An unknown order id throws on
            // `entity.Patient` first.
            return nDTO.FirstOrDefault();
        }
    }

}
