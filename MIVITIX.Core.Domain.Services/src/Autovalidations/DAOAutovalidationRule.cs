/*
 * Reads and edits autovalidation rules through the DAO base. Projection turns a rule query into
 * DTOs that carry only the ids of the linked tests, clients, patients and physicians, and the two
 * Get methods feed it a base query. Update copies the editable fields onto the stored rule and
 * then hands each id list to its own Update method. Each of those four methods reloads the rule by
 * id, works out which ids to add and which to drop, applies them to the collection, and commits
 * before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    public class DAOAutovalidationRule : DAO<AutovalidationRule>, IDAOAutovalidationRule
    {

        public DAOAutovalidationRule(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOAutovalidationRule(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// Takes and returns IQueryable, so the mapping is composed into the caller's query and
        /// nothing runs until the result is enumerated; the entity's Action lands in
        /// AutovalidationAction and each linked collection is reduced to a list of ids.
        /// </summary>
        public static IQueryable<AutovalidationRuleDTO> Projection(IQueryable<AutovalidationRule> query)
        {
            return query.Select(x => new AutovalidationRuleDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                Type = x.Type,
                ResultType = x.ResultType,
                AutovalidationAction = x.Action,
                Comments = x.Comments,
                Tests = x.Tests.Select(t => t.Id).ToList(),
                Clients = x.Clients.Select(t => t.Id).ToList(),
                Patients = x.Patients.Select(t => t.Id).ToList(),
                Physicians = x.Physicians.Select(t => t.Id).ToList(),
                Active = x.Active
            });
        }

        public IQueryable<AutovalidationRuleDTO> GetAllAutovalidationRules()
        {
            // GetAll is called with false here, while the active list below uses GetActives; both
            // go through the same Projection.
            return Projection(GetAll(false));
        }

        public IQueryable<AutovalidationRuleDTO> GetActiveAutovalidationRules()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Comments is written here and Projection fills it, so a DTO built from Projection
        /// keeps the stored comments unless the caller changes them.
        /// </summary>
        public void Update(AutovalidationRuleDTO dto)
        {
            // Code, Type and Active are not copied from the DTO and stay as stored; only the
            // fields assigned here and the four id lists are taken over.
            AutovalidationRule entity = GetById(dto.Id);
            entity.Name = dto.Name;
            entity.ResultType = dto.ResultType;
            entity.Action = dto.AutovalidationAction;
            entity.Comments = dto.Comments;
            // No Commit runs in this method itself; the four calls below each commit separately,
            // in the order tests, clients, patients, physicians.
            UpdateTests(dto.Id, dto.Tests);
            UpdateClients(dto.Id, dto.Clients);
            UpdatePatients(dto.Id, dto.Patients);
            UpdatePhysicians(dto.Id, dto.Physicians);
        }

        public void UpdateTests(int id, IEnumerable<int> testIds)
        {
            // ToList throws on a null list, and materializing it once lets both Except calls below
            // read the same ids.
            List<int> selectedIds = testIds.ToList();
            AutovalidationRule entity = GetById(id);
            List<int> entityIds = entity.Tests.Select(x => x.Id).ToList();
            // Except works as a set difference. With stored tests {1,2,3} and selected {2,3,4},
            // updateIds is {4} and deleteIds is {1}, so ids on both sides stay untouched and a
            // repeated selected id is added once.
            List<int> updateIds = selectedIds.Except(entityIds).ToList();
            List<int> deleteIds = entityIds.Except(selectedIds).ToList();
            // Only tests the repository returns are added, so an id with no matching Test adds
            // nothing.
            foreach (Test test in _context.GetRepository<Test>().GetById(updateIds, false, 1000))
            {
                entity.Tests.Add(test);
            }
            foreach (int itemId in deleteIds)
            {
                // Every id in deleteIds was read from this same collection, so the lookup finds
                // the item to remove.
                Test item = entity.Tests.Single(x => x.Id == itemId);
                entity.Tests.Remove(item);
            }
            _context.Update(entity);
            _context.Commit(true);
        }

        /// <summary>
        /// Same add-and-remove diff as UpdateTests, applied to the rule's Clients.
        /// </summary>
        public void UpdateClients(int id, IEnumerable<int> clientIds)
        {
            List<int> selectedIds = clientIds.ToList();
            AutovalidationRule entity = GetById(id);
            List<int> entityIds = entity.Clients.Select(x => x.Id).ToList();
            List<int> updateIds = selectedIds.Except(entityIds).ToList();
            List<int> deleteIds = entityIds.Except(selectedIds).ToList();
            foreach (Client client in _context.GetRepository<Client>().GetById(updateIds, false, 1000))
            {
                entity.Clients.Add(client);
            }
            foreach (int itemId in deleteIds)
            {
                Client item = entity.Clients.Single(x => x.Id == itemId);
                entity.Clients.Remove(item);
            }
            _context.Update(entity);
            _context.Commit(true);
        }

        /// <summary>
        /// Same diff, applied to Patients.
        /// </summary>
        public void UpdatePatients(int id, IEnumerable<int> patientIds)
        {
            List<int> selectedIds = patientIds.ToList();
            AutovalidationRule entity = GetById(id);
            List<int> entityIds = entity.Patients.Select(x => x.Id).ToList();
            List<int> updateIds = selectedIds.Except(entityIds).ToList();
            List<int> deleteIds = entityIds.Except(selectedIds).ToList();
            foreach (Patient patient in _context.GetRepository<Patient>().GetById(updateIds, false, 1000))
            {
                entity.Patients.Add(patient);
            }
            foreach (int itemId in deleteIds)
            {
                Patient item = entity.Patients.Single(x => x.Id == itemId);
                entity.Patients.Remove(item);
            }
            _context.Update(entity);
            _context.Commit(true);
        }

        /// <summary>
        /// Same diff, applied to Physicians; like the others, it commits on its own.
        /// </summary>
        public void UpdatePhysicians(int id, IEnumerable<int> physicianIds)
        {
            List<int> selectedIds = physicianIds.ToList();
            AutovalidationRule entity = GetById(id);
            List<int> entityIds = entity.Physicians.Select(x => x.Id).ToList();
            List<int> updateIds = selectedIds.Except(entityIds).ToList();
            List<int> deleteIds = entityIds.Except(selectedIds).ToList();
            foreach (Physician physician in _context.GetRepository<Physician>().GetById(updateIds, false, 1000))
            {
                entity.Physicians.Add(physician);
            }
            foreach (int itemId in deleteIds)
            {
                Physician item = entity.Physicians.Single(x => x.Id == itemId);
                entity.Physicians.Remove(item);
            }
            _context.Update(entity);
            _context.Commit(true);
        }
    }
}
