/*
 * Keeps a patient's case links in sync and turns Patient queries into picker, status,
 * standing-order, requisition and responsible-party DTOs. Some projections use AutoMapper
 * ProjectTo with the shared DataAccessMapper configuration, and others are hand-written Select
 * expressions. Both kinds compose onto IQueryable, so the shaping happens inside the database
 * query. The public getters apply GetAll or GetActives filters first and then pass the result
 * through one of these projections. UpdateCases loads the patient, compares its linked cases with
 * the requested ids, applies the changes and commits them through _context.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Projections;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Patients
{
    public partial class DAOPatient : DAO<Patient>, IDAOPatient
    {
        public void UpdateCases(int id, IEnumerable<int> caseIds)
        {
            // The ids are materialized once, so the source is enumerated a single time and the
            // Contains checks below work against an in-memory list.
            var casesList = caseIds.ToList();
            var patient = GetById(id);
            // Requested cases whose Id is already linked to the patient are dropped, so only new
            // links get added. For example, if the patient has cases 1 and 2 and caseIds is 2 and
            // 3, then case 3 is added and case 1 is removed.
            var casesToAdd = _context.GetRepository<Data.Entities.Common.Cases.Case>().GetById(casesList, true, 1000).ToList()
                .Where(x => !patient.Cases.Select(y => y.Id).Contains(x.Id)).ToList();
            var casesToRemove = patient.Cases.Where(x => !casesList.Contains(x.Id)).ToList();

            foreach (var caseToAdd in casesToAdd)
            {
                patient.Cases.Add(caseToAdd);
            }

            foreach (var caseToRemove in casesToRemove)
            {
                patient.Cases.Remove(caseToRemove);
            }

            // The changes are made to the tracked Cases collection, and BulkCommit then persists
            // them. Nothing is saved before that call.
            _context.Update(patient);
            _context.BulkCommit(true);
        }

        public IQueryable<PatientPickerDTO> GetPickerByIds(IEnumerable<int> ids)
        {
            // The ids collection is captured in the expression, so Contains becomes part of the
            // query filter rather than being evaluated in memory.
            return ProjectionPicker().Invoke(GetAll(true).Where(x => ids.Contains(x.Id)));
        }

        public IQueryable<PatientPickerDTO> GetPickerByCaseId(int caseId)
        {
            // The query starts from the Case and reaches its patients through the navigation
            // property. An unknown caseId produces an empty result.
            return ProjectionPicker().Invoke(_context.GetRepository<Data.Entities.Common.Cases.Case>().GetAll(false).Where(x => x.Id == caseId).SelectMany(x => x.Patients));
        }

        /// <summary>
        /// Runs the Patient to PatientDTO map of the projections assembly inside the query.
        /// </summary>
        public static Func<IQueryable<Patient>, IQueryable<PatientDTO>> Projection()
        {
            return (query) => query.ProjectTo<PatientDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public static Func<IQueryable<Patient>, IQueryable<PatientDTO>> ProjectionAll()
        {
            // This is the same as Projection, with the same PatientDTO map.
            return Projection();
        }

        public static Func<IQueryable<Patient>, IQueryable<PatientOrderRequisitionDTO>> ProjectionPatientOrderRequisitionDTO()
        {
            return (query) => query.ProjectTo<PatientOrderRequisitionDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public static Func<IQueryable<Patient>, IQueryable<PatientPickerDTO>> ProjectionPicker()
        {
            // Only the listed columns are selected, so the rest of the patient row is not loaded
            // for picker lists.
            return (query) =>
            query.Select(x => new PatientPickerDTO()
            {
                Id = x.Id,
                Code = x.Code,
                PatientFirstName = x.FirstName,
                PatientLastName = x.LastName,
                PatientDob = x.BirthDate,
                Blocked = x.Blocked,
                Active = x.Active,
            });
        }


        private IQueryable<PatientStatusDTO> ProjectionPatientStatus(IQueryable<Patient> query)
        {
            return query.Select(x => new PatientStatusDTO()
            {
                Id = x.Id,
                Code = x.Code,
                FirstName = x.FirstName,
                LastName = x.LastName,
                BirthDate = x.BirthDate,
                Blocked = x.Blocked,
                Active = x.Active,
            });
        }

        private IQueryable<StandingOrderPatientDTO> ProjectionStandingOrder(IQueryable<Patient> query)
        {
            return query.Select(x => new StandingOrderPatientDTO()
            {
                Id = x.Id,
                CivilStatus = x.CivilStatus,
                Gender = x.Gender,
                LastName = x.LastName,
                FirstName = x.FirstName,
                MiddleName = x.MiddleName,
                Address = x.Address,
                ZipCodeId = x.ZipCodeId,
                ZipCodeExtra = x.ZipCodeExtra,
                CityId = x.CityId,
                StateId = x.StateId,
                CountryId = x.CountryId,
                ClientId = x.ClientId,
                PrimaryPhysicianId = x.PrimaryPhysicianId,
                Bed = x.Bed,
                RoomId = x.RoomId,
                UnitId = x.UnitId,
            });
        }

        public StandingOrderPatientDTO GetStandingOrderPatientById(int patientId)
        {
            // This returns null when no patient has the given id.
            return ProjectionStandingOrder(GetAll(true).Where(x => x.Id == patientId)).FirstOrDefault();
        }

        public IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(int patientId)
        {
            // Only active patients are included. Type is always ResponsibleParty here, while the
            // batch overload below casts each contact's stored Type.
            return GetActives().Where(x => x.Id == patientId)
                .SelectMany((q) => q.Contacts)
                .Select(ct => new ResponsiblePartyDTO()
                {
                    Id = ct.ContactId,
                    Active = ct.Active,
                    FirstName = ct.Contact.FirstName,
                    LastName = ct.Contact.LastName,
                    Order = ct.Order,
                    Phone = ct.Contact.Phone,
                    Type = MIVITIX.Core.Shared.Enums.ResponsiblePartyType.ResponsibleParty,
                });
        }

        public IEnumerable<ResponsiblePartyDTO> GetPatientResponsiblePartiesContact(IEnumerable<int> patientIds)
        {
            // The ids are split into chunks of 1000 and each chunk is queried separately. The
            // results are concatenated lazily, so each enumeration of the returned sequence runs
            // the queries again.
            return patientIds
                .Split(1000)
                .SelectMany(chunk => GetActives().Where(x => chunk.Contains(x.Id))
                .SelectMany((q) => q.Contacts)
                .Select(ct => new ResponsiblePartyDTO()
                {
                    Id = ct.ContactId,
                    Active = ct.Active,
                    FirstName = ct.Contact.FirstName,
                    LastName = ct.Contact.LastName,
                    Order = ct.Order,
                    Phone = ct.Contact.Phone,
                    Type = (MIVITIX.Core.Shared.Enums.ResponsiblePartyType)ct.Type,
                }));
        }
    }
}
