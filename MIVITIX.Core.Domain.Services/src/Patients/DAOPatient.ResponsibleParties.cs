/*
 * Reads and synchronizes the attorneys and contacts linked to a patient as responsible parties.
 * The read side projects each attorney link of the patients returned by GetActives into a
 * ResponsiblePartyDTO, taking Id from AttorneyId and Active from the link row. The update side
 * loads one patient's stored links of one type, compares them with the DTOs of that type, deletes
 * links no longer listed, inserts new ones, copies Order onto kept ones, and then commits
 * everything in one BulkCommit call.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Patients
{
    public partial class DAOPatient : DAO<Patient>, IDAOPatient
    {

        #region ResponsibleParty

        public IQueryable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(int patientId)
        {
            // The query is returned without running, so callers can filter or page it further
            // before it reaches the database.
            var query = GetActives().Where(x => x.Id == patientId).SelectMany(x => x.Attorney)
               .Select(ct => new ResponsiblePartyDTO
               {
                   Id = ct.AttorneyId,
                   Active = ct.Active,
                   FirstName = ct.Attorney.FirstName,
                   LastName = ct.Attorney.LastName,
                   Order = ct.Order,
                   Phone = ct.Attorney.Phone,
                   Type = ResponsiblePartyType.Attorney
               });
            return query;
        }

        public IEnumerable<ResponsiblePartyDTO> GetPatientResponsiblePartiesAttorneys(IEnumerable<int> patientIds)
        {
            // Each id chunk becomes its own query, with Contains turned into an IN list.
            // SelectMany is deferred, so the queries run only when the result is enumerated, and
            // run again on each new enumeration.
            return patientIds.Split(1000).SelectMany(chunk => GetActives().Where(x => chunk.Contains(x.Id)).SelectMany(x => x.Attorney)
               .Select(ct => new ResponsiblePartyDTO
               {
                   Id = ct.AttorneyId,
                   Active = ct.Active,
                   FirstName = ct.Attorney.FirstName,
                   LastName = ct.Attorney.LastName,
                   Order = ct.Order,
                   Phone = ct.Attorney.Phone,
                   Type = ResponsiblePartyType.Attorney
               }));
        }

        public void UpdateResponsiblePartiesContacts(int patientId, List<ResponsiblePartyDTO> responsiblePartyDtoList)
        {
            // ToList loads the link entities into memory so that the deletes and Order edits below
            // act on these loaded objects.
            var contacts = _context.GetRepository<ResponsiblePartyContacts>().GetActives().Where(x => x.PatientId == patientId).ToList();
            var setContactIds = responsiblePartyDtoList.Where(x => x.Type == ResponsiblePartyType.Contact).Select(x => x.Id).ToList();
            var contactsKeptItems = contacts.Where(x => setContactIds.Contains(x.ContactId)).ToList();
            var contactsKeptItemsContactIds = contactsKeptItems.Select(x => x.ContactId).ToList();
            var contactsRemovedItems = contacts.Except(contactsKeptItems).ToList();
            // Except returns distinct values, so for stored ids {1,2} and listed ids {2,3}, link 1
            // is deleted, 3 is inserted and 2 is kept.
            var toInsertIds = setContactIds.Except(contactsKeptItemsContactIds).ToList();
            foreach (var item in contactsRemovedItems)
            {
                _context.Delete(item);
            }
            // The DTO list, not toInsertIds, drives this loop, so each new link takes its Order
            // and Active from the matching DTO.
            foreach (var item in responsiblePartyDtoList.Where(x => x.Type == ResponsiblePartyType.Contact && toInsertIds.Contains(x.Id)))
            {
                var newInsurance = new ResponsiblePartyContacts()
                {
                    ContactId = item.Id,
                    PatientId = patientId,
                    Order = item.Order,
                    Active = item.Active
                };
                _context.Insert(newInsurance);
            }
            // Only Order is copied onto kept links. Their Active flag stays as it was stored.
            foreach (var keptItem in contactsKeptItems)
            {
                var activeSet = responsiblePartyDtoList.FirstOrDefault(x => x.Type == ResponsiblePartyType.Contact && x.Id == keptItem.ContactId);
                if (activeSet != null) keptItem.Order = activeSet.Order;
            }
            // Deletes, inserts and reorders are all sent in this single commit, so no changes are
            // saved before this point.
            _context.BulkCommit(true);
        }

        public void UpdateResponsiblePartiesAttorneys(int patientId, List<ResponsiblePartyDTO> responsiblePartyDtoList)
        {
            // This follows the same diff as the contact update, applied to attorney links keyed by
            // AttorneyId. Contact DTOs in the list are ignored.
            var attorneys = _context.GetRepository<ResponsiblePartyAttorney>().GetActives().Where(x => x.PatientId == patientId).ToList();
            var setAttorneyIds = responsiblePartyDtoList.Where(x => x.Type == ResponsiblePartyType.Attorney).Select(x => x.Id).ToList();
            var attorneysKeptItems = attorneys.Where(x => setAttorneyIds.Contains(x.AttorneyId)).ToList();
            var attorneysKeptItemsAttorneyIds = attorneysKeptItems.Select(x => x.AttorneyId).ToList();
            var attorneysRemovedItems = attorneys.Except(attorneysKeptItems).ToList();
            var toInsertIds = setAttorneyIds.Except(attorneysKeptItemsAttorneyIds).ToList();
            foreach (var item in attorneysRemovedItems)
            {
                _context.Delete(item);
            }
            foreach (var item in responsiblePartyDtoList.Where(x => x.Type == ResponsiblePartyType.Attorney && toInsertIds.Contains(x.Id)))
            {
                var newInsurance = new ResponsiblePartyAttorney()
                {
                    AttorneyId = item.Id,
                    PatientId = patientId,
                    Order = item.Order,
                    Active = item.Active
                };
                _context.Insert(newInsurance);
            }
            foreach (var keptItem in attorneysKeptItems)
            {
                var activeSet = responsiblePartyDtoList.FirstOrDefault(x => x.Type == ResponsiblePartyType.Attorney && x.Id == keptItem.AttorneyId);
                if (activeSet != null) keptItem.Order = activeSet.Order;
            }
            // The single commit saves this patient's attorney deletes, inserts and Order changes
            // together.
            _context.BulkCommit(true);
        }

        #endregion
    }
}
