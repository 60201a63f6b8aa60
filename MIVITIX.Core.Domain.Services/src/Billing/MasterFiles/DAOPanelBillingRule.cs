/*
 * Reads, creates and updates panel billing rules, turning entities into DTOs on the way out and
 * copying DTO fields back into entities on the way in. Read methods take the base query of all or
 * active rules and pass it through one of two projection functions; the lighter one carries only
 * the id, name, panel name and active flag. Insert and update copy the scalar fields, then turn
 * the DTO's id lists for tests, bill types, payers, clients and patients into entities, using
 * repositories built on this DAO's own _context. Update first makes each link collection match the
 * DTO's ids and only then calls Update once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOPanelBillingRule : DAO<PanelBillingRule>, IDAOPanelBillingRule
    {
        public DAOPanelBillingRule(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Returns entities without projection, so callers get the navigation collections rather
        /// than a trimmed DTO.
        /// </summary>
        public IQueryable<PanelBillingRule> GetAllPanelBillingRuleEntities()
        {
            return GetAll();
        }
        /// <summary>
        /// The projection wraps the query itself, so the Select is composed into it; PanelId, the
        /// billing flags and the id lists keep the DTO's default values here.
        /// </summary>
        public IQueryable<PanelBillingRuleDTO> GetAllPanelBillingRules()
        {
            return Projection()(GetAll());
        }

        public IQueryable<PanelBillingRuleDTO> GetActivePanelBillingRules()
        {
            return Projection()(GetActives());
        }

        /// <summary>
        /// Uses the full projection, so each DTO also carries the flags, the comments and the id
        /// lists of every linked collection.
        /// </summary>
        public IQueryable<PanelBillingRuleDTO> GetActivePanelBillingRulesWithRelations()
        {
            return ProjectionWithRelations()(GetActives());
        }

        /// <summary>
        /// Builds the DTO through its entity constructor rather than through either query
        /// projection.
        /// </summary>
        public PanelBillingRuleDTO GetByIdPanelBillingRule(int id)
        {
            return new PanelBillingRuleDTO(GetById(id));
        }
        public string GetCommentsById(int id)
        {
            // If GetById finds no rule and returns null, reading Comments throws
            // NullReferenceException.
            return GetById(id).Comments;
        }

        public int InsertPanelBillingRule(PanelBillingRuleDTO p)
        {
            // Every lookup helper shares _context, so the linked records come from the same
            // context as the new rule.
            var daoBillType = new DAOBillType(_context);
            var daoPayer = new DAOPayer(_context);
            var clientRepo = _context.GetRepository<Data.Entities.OrderEntry.Clients.Client>();
            var patientRepo = _context.GetRepository<Data.Entities.OrderEntry.Patients.Patient>();
            var testRepo = _context.GetRepository<Data.Entities.OrderEntry.Tests.Test>();
            var entity = new PanelBillingRule()
            {
                Name = p.Name,
                BillToInsurance = p.BillToInsurance,
                BillToClient = p.BillToClient,
                BillToPatient = p.BillToPatient,
                AllBillTypes = p.AllBillTypes,
                AllPayers = p.AllPayers,
                AllClients = p.AllClients,
                AllPatients = p.AllPatients,
                AllTest = p.AllTest,
                EffectiveDate = p.EffectiveDate,
                Comments = p.Comments,
                Active = p.Active,
                PanelId = p.PanelId
            };

            // Each id is looked up one at a time. If any id list on the DTO is null, its foreach
            // throws NullReferenceException.
            foreach (var id in p.Tests)
            {
                entity.Test.Add(testRepo.GetById(id));
            }
            foreach (var id in p.BillTypes)
            {
                entity.BillTypes.Add(daoBillType.GetById(id));
            }
            foreach (var id in p.Payers)
            {
                entity.Payers.Add(daoPayer.GetById(id));
            }
            foreach (var id in p.Clients)
            {
                entity.Clients.Add(clientRepo.GetById(id));
            }
            foreach (var id in p.Patients)
            {
                entity.Patients.Add(patientRepo.GetById(id));
            }
            var result = Insert(entity);
            return result;
        }

        public PanelBillingRuleDTO UpdatePanelBillingRule(PanelBillingRuleDTO p)
        {
            var entity = GetById(p.Id);
            // A missing id is reported as ArgumentNullException named "panelBillingRule", not as a
            // not-found error.
            if (entity == null)
            {
                throw new ArgumentNullException("panelBillingRule");
            }
            entity.Name = p.Name;
            entity.BillToInsurance = p.BillToInsurance;
            entity.BillToClient = p.BillToClient;
            entity.BillToPatient = p.BillToPatient;
            entity.AllBillTypes = p.AllBillTypes;
            entity.AllPayers = p.AllPayers;
            entity.AllClients = p.AllClients;
            entity.AllPatients = p.AllPatients;
            entity.AllTest = p.AllTest;
            entity.EffectiveDate = p.EffectiveDate;
            entity.Comments = p.Comments;
            entity.Active = p.Active;
            entity.PanelId = p.PanelId;

            // All five link collections are changed before the single Update call, so Update sees
            // the scalar and link changes together.
            UpdateTest(entity, p);
            UpdateBillTypes(entity, p);
            UpdatePayers(entity, p);
            UpdateClients(entity, p);
            UpdatePatients(entity, p);

            Update(entity);

            return new PanelBillingRuleDTO(entity);
        }

        private void UpdateTest(PanelBillingRule entity, PanelBillingRuleDTO dto)
        {
            var testRepo = _context.GetRepository<Data.Entities.OrderEntry.Tests.Test>();

            // Collects the linked tests whose ids the DTO still lists; these are kept and every
            // other linked test is unlinked below.
            var testsToRemove = entity.Test.Where(x => dto.Tests.Contains(x.Id)).ToList();

            // The ToList snapshot is needed because removing from entity.Test while enumerating it
            // would throw InvalidOperationException. Example: linked {1,2,3}, DTO {2,4}: the kept
            // list is {2}, so 1 and 3 are removed here.
            foreach (var item in entity.Test.Except(testsToRemove).ToList())
            {
                entity.Test.Remove(item);
            }

            // Except yields distinct ids, so a duplicated DTO id is added once. In the example,
            // {2,4} minus kept {2} gives {4}, which is fetched and linked, leaving {2,4}.
            var testsToAdd = dto.Tests.Except(testsToRemove.Select(x => x.Id)).ToList();

            foreach (var item in testRepo.GetById(testsToAdd).ToList())
            {
                entity.Test.Add(item);
            }
        }

        private void UpdateBillTypes(PanelBillingRule entity, PanelBillingRuleDTO dto)
        {
            var daoBillType = new DAOBillType(_context);

            // Same keep, remove and add steps as UpdateTest, applied to bill types through
            // DAOBillType.
            var BillTypesToRemove = entity.BillTypes.Where(x => dto.BillTypes.Contains(x.Id)).ToList();

            foreach (var item in entity.BillTypes.Except(BillTypesToRemove).ToList())
            {
                entity.BillTypes.Remove(item);
            }

            var BillTypesToAdd = dto.BillTypes.Except(BillTypesToRemove.Select(x => x.Id)).ToList();

            foreach (var item in daoBillType.GetById(BillTypesToAdd).ToList())
            {
                entity.BillTypes.Add(item);
            }
        }

        private void UpdatePayers(PanelBillingRule entity, PanelBillingRuleDTO dto)
        {
            var daoPayer = new DAOPayer(_context);

            // Keeps the payers the DTO still lists, unlinks the rest, then fetches and links the
            // missing ids through DAOPayer.
            var payersToRemove = entity.Payers.Where(x => dto.Payers.Contains(x.Id)).ToList();

            foreach (var item in entity.Payers.Except(payersToRemove).ToList())
            {
                entity.Payers.Remove(item);
            }

            var payersToAdd = dto.Payers.Except(payersToRemove.Select(x => x.Id)).ToList();

            foreach (var item in daoPayer.GetById(payersToAdd).ToList())
            {
                entity.Payers.Add(item);
            }
        }
        private void UpdateClients(PanelBillingRule entity, PanelBillingRuleDTO dto)
        {
            var clientRepo = _context.GetRepository<Data.Entities.OrderEntry.Clients.Client>();

            // Same sync for clients, fetching missing ids through the client repository on
            // _context.
            var clientsToRemove = entity.Clients.Where(x => dto.Clients.Contains(x.Id)).ToList();

            foreach (var item in entity.Clients.Except(clientsToRemove).ToList())
            {
                entity.Clients.Remove(item);
            }

            var clientsToAdd = dto.Clients.Except(clientsToRemove.Select(x => x.Id)).ToList();

            foreach (var item in clientRepo.GetById(clientsToAdd).ToList())
            {
                entity.Clients.Add(item);
            }
        }
        private void UpdatePatients(PanelBillingRule entity, PanelBillingRuleDTO dto)
        {
            var patientRepo = _context.GetRepository<Data.Entities.OrderEntry.Patients.Patient>();

            // Same sync for patients; after this step the linked patient ids equal the distinct
            // ids in dto.Patients.
            var patientsToRemove = entity.Patients.Where(x => dto.Patients.Contains(x.Id)).ToList();

            foreach (var item in entity.Patients.Except(patientsToRemove).ToList())
            {
                entity.Patients.Remove(item);
            }

            var patientsToAdd = dto.Patients.Except(patientsToRemove.Select(x => x.Id)).ToList();

            foreach (var item in patientRepo.GetById(patientsToAdd).ToList())
            {
                entity.Patients.Add(item);
            }
        }

        /// <summary>
        /// Returned as a Func so that callers, including other classes since it is public static,
        /// can apply it to any rule query without running it first.
        /// </summary>
        public static Func<IQueryable<PanelBillingRule>, IQueryable<PanelBillingRuleDTO>> Projection()
        {
            return x => x.Select(l => new PanelBillingRuleDTO
            {
                Id = l.Id,
                Name = l.Name,
                PanelName = l.Panel.Name,
                Active = l.Active,
            });
        }

        private static Func<IQueryable<PanelBillingRule>, IQueryable<PanelBillingRuleDTO>> ProjectionWithRelations()
        {
            // The Select is applied to an IQueryable, so the navigation reads below, such as
            // Panel.Name and the id lists, stay part of the query.
            return x => x.Select(l => new PanelBillingRuleDTO
            {
                Id = l.Id,
                Name = l.Name,
                PanelName = l.Panel.Name,
                Active = l.Active,
                BillToInsurance = l.BillToInsurance,
                BillToClient = l.BillToClient,
                BillToPatient = l.BillToPatient,
                EffectiveDate = l.EffectiveDate,
                Comments = l.Comments,
                AllBillTypes = l.AllBillTypes,
                AllPayers = l.AllPayers,
                AllClients = l.AllClients,
                AllPatients = l.AllPatients,
                AllTest = l.AllTest,
                PanelId = l.PanelId != null ? l.PanelId.Value : 0,
                Tests = l.Test.Select(d => d.Id).ToList(),
                BillTypes = l.BillTypes.Select(d => d.Id).ToList(),
                Payers = l.Payers.Select(d => d.Id).ToList(),
                Clients = l.Clients.Select(d => d.Id).ToList(),
                Patients = l.Patients.Select(d => d.Id).ToList()
            });
        }

        public void UpdateComment(int id, string comment)
        {
            // Unlike UpdatePanelBillingRule there is no null check, so a missing id throws
            // NullReferenceException on the next line.
            var entity = GetById(id);
            entity.Comments = comment;
            Update(entity);
        }
    }
}
