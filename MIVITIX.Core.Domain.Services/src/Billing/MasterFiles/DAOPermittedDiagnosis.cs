/*
 * Reads and writes permitted-diagnosis rules (BillingPermittedDiagnosis) and their links to bill
 * types, payers, clients and ordered diagnosis rows, on top of the generic DAO base. Read methods
 * return deferred queries by passing the base class's GetAll or GetActives through a projection
 * that turns each rule into a PermittedDiagnosisDTO carrying related ids. Insert builds a new
 * entity from a DTO, resolving each related id through DAOBillType, DAOPayer or the Client
 * repository, all created from this DAO's _context. Updates load the entity by id, copy the scalar
 * fields, reconcile the bill type, payer and client sets in memory, then call Update. Diagnosis
 * link rows are diffed separately and written with bulk delete, insert and update calls on the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOPermittedDiagnosis : DAO<BillingPermittedDiagnosis>, IDAOPermittedDiagnosis
    {
        /// <summary>
        /// Methods below build helper DAOs and repositories from _context, so everything they load
        /// belongs to the same unit of work as this DAO.
        /// </summary>
        public DAOPermittedDiagnosis(EfUnitOfWork context)
            : base(context)
        {
        }

        public DAOPermittedDiagnosis(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Returns a function rather than a result, so callers can apply it to any IQueryable of
        /// rules. Because the lambda goes to IQueryable.Select it is an expression, which the query
        /// provider translates, including the CptCode name and the related id lists.
        /// </summary>
        public static Func<IQueryable<BillingPermittedDiagnosis>, IQueryable<PermittedDiagnosisDTO>> Projection()
        {
            // Each diagnosis row takes BillingPermittedDiagnosisId from the parent rule's Id
            // rather than from the row, and the rows are built into a list as part of the
            // projection.
            return l => l.Select(x => new PermittedDiagnosisDTO
                {
                    Id = x.Id,
                    Name = x.Name,
                    Active = x.Active,
                    InitYear = x.InitYear,
                    InitMonth = x.InitMonth,
                    InitDay = x.InitDay,
                    FinalYear = x.FinalYear,
                    FinalMonth = x.FinalMonth,
                    FinalDay = x.FinalDay,
                    Comments = x.Comments,
                    CptCodeId = x.CptCodeId,
                    CptCodeName = x.CptCode.Name,
                    Gender = x.Gender,
                    AllBillTypes = x.AllBillTypes,
                    AllClients = x.AllClients,
                    AllPayers = x.AllPayers,
                    BillTypes = x.BillTypes.Select(b => b.Id),
                    Clients = x.Clients.Select(b => b.Id),
                    Payers = x.Payers.Select(b => b.Id),
                    Diagnosis = x.Diagnosis.Select(d => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
                    {
                        Id = d.Id,
                        BillingDiagnosisId = d.BillingDiagnosisId,
                        BillingPermittedDiagnosisId = x.Id,
                        Position = d.Position
                    }).ToList(),
                LastModifiedDate = x.LastModifiedDate
            });
        }

        /// <summary>
        /// Maps the same fields, with the same nested diagnosis rows, as Projection; the two
        /// WithRelations read methods use this one.
        /// </summary>
        public static Func<IQueryable<BillingPermittedDiagnosis>, IQueryable<PermittedDiagnosisDTO>> EnrichedProjection()
        {
            return t => t.Select(l => new PermittedDiagnosisDTO
            {
                Id = l.Id,
                Name = l.Name,
                Active = l.Active,
                InitYear = l.InitYear,
                InitMonth = l.InitMonth,
                InitDay = l.InitDay,
                FinalYear = l.FinalYear,
                FinalMonth = l.FinalMonth,
                FinalDay = l.FinalDay,
                Comments = l.Comments,
                CptCodeId = l.CptCodeId,
                CptCodeName = l.CptCode.Name,
                Gender = l.Gender,
                AllBillTypes = l.AllBillTypes,
                AllClients = l.AllClients,
                AllPayers = l.AllPayers,
                BillTypes = l.BillTypes.Select(x => x.Id),
                Clients = l.Clients.Select(x => x.Id),
                Payers = l.Payers.Select(x => x.Id),
                Diagnosis = l.Diagnosis.Select(d => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
                {
                    Id = d.Id,
                    BillingDiagnosisId = d.BillingDiagnosisId,
                    BillingPermittedDiagnosisId = l.Id,
                    Position = d.Position
                }).ToList(),
                LastModifiedDate = l.LastModifiedDate                
            });
        }

        public IQueryable<PermittedDiagnosisDTO> GetActivePermittedDiagnosis()
        {
            // Nothing runs here; the query executes when the caller enumerates it, so any filter
            // or paging the caller adds becomes part of the same query.
            return Projection()(GetActives());
        }

        public IQueryable<PermittedDiagnosisDTO> GetActivePermittedDiagnosisWithRelations()
        {
            // Same source query as GetActivePermittedDiagnosis, only passed through
            // EnrichedProjection.
            return EnrichedProjection()(GetActives());
        }

        public IQueryable<PermittedDiagnosisDTO> GetAllPermittedDiagnosis()
        {
            // Unlike the two methods above, starts from GetAll instead of GetActives.
            return Projection()(GetAll());
        }

        public IQueryable<PermittedDiagnosisDTO> GetAllPermittedDiagnosisWithRelations()
        {
            return EnrichedProjection()(GetAll());
        }

        public IQueryable<BillingPermittedDiagnosis> GetAllPermittedDiagnosisEntities()
        {
            // Hands back entities, not DTOs, so callers get the rule objects with their navigation
            // properties instead of the projected shape.
            return GetAll();
        }

        public PermittedDiagnosisDTO GetByIdPermittedDiagnosis(int id)
        {
            // GetById runs at once; what happens for an unknown id depends on the
            // PermittedDiagnosisDTO constructor receiving null.
            return new PermittedDiagnosisDTO(GetById(id));
        }

        public string GetCommentsById(int id)
        {
            // If GetById returns null for an unknown id, reading Comments throws
            // NullReferenceException.
            return GetById(id).Comments;
        }

        public int InsertPermittedDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            new DAODiagnosis(_context);
            // Created from the same _context so the bill types and payers they load can be
            // attached to the new rule within one unit of work.
            DAOBillType daoBillType = new DAOBillType(_context);
            DAOPayer daoPayer = new DAOPayer(_context);

            var repoClients = _context.GetRepository<Client>();
            // Only scalar fields are copied; Id and LastModifiedDate are not set from the DTO.
            var newPermittedDiagnosisDTO = new BillingPermittedDiagnosis()
            {
                InitYear = permittedDiagnosisProjection.InitYear,
                InitMonth = permittedDiagnosisProjection.InitMonth,
                InitDay = permittedDiagnosisProjection.InitDay,
                FinalYear = permittedDiagnosisProjection.FinalYear,
                FinalMonth = permittedDiagnosisProjection.FinalMonth,
                FinalDay = permittedDiagnosisProjection.FinalDay,
                Active = permittedDiagnosisProjection.Active,
                Name = permittedDiagnosisProjection.Name,
                Gender = permittedDiagnosisProjection.Gender,
                Comments = permittedDiagnosisProjection.Comments,
                AllBillTypes = permittedDiagnosisProjection.AllBillTypes,
                AllPayers = permittedDiagnosisProjection.AllPayers,
                AllClients = permittedDiagnosisProjection.AllClients,
                CptCodeId = permittedDiagnosisProjection.CptCodeId
            };
            // A null collection on the DTO is skipped, leaving the entity's default. Link rows
            // reference the new rule through the navigation property because its Id is not known
            // before insert.
            if (permittedDiagnosisProjection.Diagnosis != null) {
                var rows = new List<M2MBillingPermittedDiagnosisBillingDiagnosis>();
                foreach (var row in permittedDiagnosisProjection.Diagnosis)
                {
                    rows.Add(new M2MBillingPermittedDiagnosisBillingDiagnosis
                    {
                        BillingDiagnosisId = row.BillingDiagnosisId,
                        BillingPermittedDiagnosis = newPermittedDiagnosisDTO,
                        Position = row.Position
                    });
                }
                newPermittedDiagnosisDTO.Diagnosis = rows;
            }
            if (permittedDiagnosisProjection.BillTypes != null)
            {
                var billTypes = new List<BillingBillType>();
                // One GetById call per id; a repeated id loads and adds the same bill type again.
                foreach (var billType in permittedDiagnosisProjection.BillTypes)
                {
                    billTypes.Add(daoBillType.GetById(billType));
                }
                newPermittedDiagnosisDTO.BillTypes = billTypes;
            }
            if (permittedDiagnosisProjection.Payers != null)
            {
                var payers = new List<BillingPayer>();
                foreach (var payer in permittedDiagnosisProjection.Payers)
                {
                    // Same pattern as bill types, one lookup per payer id.
                    payers.Add(daoPayer.GetById(payer));
                }
                newPermittedDiagnosisDTO.Payers = payers;
            }
            if(permittedDiagnosisProjection.Clients != null)
            {
                var clients = new List<Client>();
                foreach (var client in permittedDiagnosisProjection.Clients)
                {
                    // Clients come from the generic repository instead of a dedicated DAO, again
                    // one lookup per id.
                    clients.Add(repoClients.GetById(client));
                }
                newPermittedDiagnosisDTO.Clients = clients;
            }            
            Insert(newPermittedDiagnosisDTO);
            // Returns whatever Id the entity holds once Insert has finished.
            return newPermittedDiagnosisDTO.Id;
        }

        public PermittedDiagnosisDTO UpdatePermittedDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            var entityToUpdate = GetById(permittedDiagnosisProjection.Id);
            // A missing rule is reported as ArgumentNullException with parameter name entity, not
            // as a not-found error.
            if (entityToUpdate == null) throw new ArgumentNullException("entity");
            // Reassigns the same Id the entity was loaded by.
            entityToUpdate.Id = permittedDiagnosisProjection.Id;
            entityToUpdate.InitYear = permittedDiagnosisProjection.InitYear;
            entityToUpdate.InitMonth = permittedDiagnosisProjection.InitMonth;
            entityToUpdate.InitDay = permittedDiagnosisProjection.InitDay;
            entityToUpdate.FinalYear = permittedDiagnosisProjection.FinalYear;
            entityToUpdate.FinalMonth = permittedDiagnosisProjection.FinalMonth;
            entityToUpdate.FinalDay = permittedDiagnosisProjection.FinalDay;
            entityToUpdate.Active = permittedDiagnosisProjection.Active;
            entityToUpdate.Name = permittedDiagnosisProjection.Name;
            entityToUpdate.Gender = permittedDiagnosisProjection.Gender;
            entityToUpdate.Comments = permittedDiagnosisProjection.Comments;
            entityToUpdate.CptCodeId = permittedDiagnosisProjection.CptCodeId;
            entityToUpdate.AllBillTypes = permittedDiagnosisProjection.AllBillTypes;
            entityToUpdate.AllPayers = permittedDiagnosisProjection.AllPayers;
            entityToUpdate.AllClients = permittedDiagnosisProjection.AllClients;
            // These three change the entity's collections in memory, so they must run before
            // Update for the membership changes to go with it. Diagnosis rows are left as they
            // are.
            UpdateBillTypes(entityToUpdate, permittedDiagnosisProjection);
            UpdatePayers(entityToUpdate, permittedDiagnosisProjection);
            UpdateClients(entityToUpdate, permittedDiagnosisProjection);
            Update(entityToUpdate);
            // Built from the in-memory entity, so it reflects what was just set, not a fresh read.
            return new PermittedDiagnosisDTO(entityToUpdate);
        }

        public PermittedDiagnosisDTO UpdatePermittedDiagnosisAndRelations(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            // Starts the same way as UpdatePermittedDiagnosis; only the diagnosis step and the
            // return value differ.
            var entityToUpdate = GetById(permittedDiagnosisProjection.Id);
            if (entityToUpdate == null) throw new ArgumentNullException("entity");
            entityToUpdate.Id = permittedDiagnosisProjection.Id;
            entityToUpdate.InitYear = permittedDiagnosisProjection.InitYear;
            entityToUpdate.InitMonth = permittedDiagnosisProjection.InitMonth;
            entityToUpdate.InitDay = permittedDiagnosisProjection.InitDay;
            entityToUpdate.FinalYear = permittedDiagnosisProjection.FinalYear;
            entityToUpdate.FinalMonth = permittedDiagnosisProjection.FinalMonth;
            entityToUpdate.FinalDay = permittedDiagnosisProjection.FinalDay;
            entityToUpdate.Active = permittedDiagnosisProjection.Active;
            entityToUpdate.Name = permittedDiagnosisProjection.Name;
            entityToUpdate.Gender = permittedDiagnosisProjection.Gender;
            entityToUpdate.Comments = permittedDiagnosisProjection.Comments;
            entityToUpdate.CptCodeId = permittedDiagnosisProjection.CptCodeId;
            entityToUpdate.AllBillTypes = permittedDiagnosisProjection.AllBillTypes;
            entityToUpdate.AllPayers = permittedDiagnosisProjection.AllPayers;
            entityToUpdate.AllClients = permittedDiagnosisProjection.AllClients;
            UpdateBillTypes(entityToUpdate, permittedDiagnosisProjection);
            UpdatePayers(entityToUpdate, permittedDiagnosisProjection);
            UpdateClients(entityToUpdate, permittedDiagnosisProjection);
            Update(entityToUpdate);
            // Runs after Update so the bulk diagnosis changes come after the scalar fields and the
            // bill type, payer and client sets are saved. It works on the entity's Diagnosis
            // collection as loaded, and the returned DTO is read back from the database afterwards.
            UpdateDiagnosis(entityToUpdate, permittedDiagnosisProjection);
            // Single throws if the rule no longer matches exactly one row.
            return Projection()(GetAll()).Single(x => x.Id == entityToUpdate.Id);
        }

        public void UpdatePermittedDiagnosisComments(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            // No null check here, so an unknown id throws NullReferenceException on the next line.
            // Only Comments is copied; every other field keeps its stored value.
            var entity = GetById(permittedDiagnosisProjection.Id);
            entity.Comments = permittedDiagnosisProjection.Comments;
            Update(entity);
        }

        public void UpdatePermittedDiagnosisDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            // Touches only the diagnosis rows and never calls Update; the bulk calls inside
            // UpdateDiagnosis do the writing.
            var entity = GetById(permittedDiagnosisProjection.Id);
            if (entity == null) throw new ArgumentNullException("entity");
            UpdateDiagnosis(entity, permittedDiagnosisProjection);
        }

        /// <summary>
        /// Diffs the stored diagnosis links against the DTO's list by BillingDiagnosisId: missing
        /// ids are deleted, new ids inserted and shared ids get their Position refreshed. The
        /// loaded entity.Diagnosis collection is not changed by the delete or insert.
        /// </summary>
        private void UpdateDiagnosis(BillingPermittedDiagnosis entity, PermittedDiagnosisDTO permittedDiagnosisDto)
        {
            // Example: stored ids [3, 5, 7] and incoming [5, 7, 9] give toInsert [9], toDelete [3]
            // and toUpdate [5, 7]. Except and Intersect work as sets, so duplicates drop out of
            // these lists.
            var currentElements = entity.Diagnosis.Select(x => x.BillingDiagnosisId).ToList();
            // A null Diagnosis list on the DTO makes Select throw ArgumentNullException; an empty
            // list deletes every stored link.
            var incomesElements = permittedDiagnosisDto.Diagnosis.Select(x => x.BillingDiagnosisId).ToList();
            var toInsert = incomesElements.Except(currentElements).ToList();
            var toDelete = currentElements.Except(incomesElements).ToList();
            var toUpdate = currentElements.Intersect(incomesElements).ToList();
            if (toDelete.Any())
            {
                // Lazy filter over the loaded links, evaluated when the bulk delete enumerates it.
                var elementsToRemove = entity.Diagnosis.Where(t => toDelete.Contains(t.BillingDiagnosisId));
                _context.BulkDeleteMultiple(elementsToRemove);
            }

            if (toInsert.Any())
            {
                // Position is looked up with Single, so an incoming list that repeats a
                // BillingDiagnosisId throws InvalidOperationException here.
                var query = toInsert.Select(t => new M2MBillingPermittedDiagnosisBillingDiagnosis
                {
                    BillingDiagnosisId = t,                    
                    BillingPermittedDiagnosisId = entity.Id,
                    Position = permittedDiagnosisDto.Diagnosis.Single(x => x.BillingDiagnosisId == t).Position
                });
                _context.BulkInsertMultiple(query);
            }
            // Nothing to reposition when no ids are shared, so the bulk update is skipped.
            if (!toUpdate.Any()) return;
            var updateDiagnosis = entity.Diagnosis.Where(t => toUpdate.Contains(t.BillingDiagnosisId)).ToList();
            foreach (var diagnosis in updateDiagnosis)
            {
                // Same Single lookup as for inserts, with the same rule against repeated ids.
                var position = permittedDiagnosisDto.Diagnosis.Single(x => x.BillingDiagnosisId == diagnosis.BillingDiagnosisId).Position;
                diagnosis.Position = position;
            }
            // Every shared row is sent, even where its Position did not change.
            _context.BulkUpdate(updateDiagnosis);
        }

        /// <summary>
        /// Reconciles entity.BillTypes with the DTO's id list in memory; nothing is saved until the
        /// caller's Update. A null BillTypes list throws instead of clearing the set, unlike
        /// Insert, which skips nulls.
        /// </summary>
        private void UpdateBillTypes(BillingPermittedDiagnosis entity, PermittedDiagnosisDTO
                                                                         permittedDiagnosisProjection)
        {
            DAOBillType daoBillType = new DAOBillType(_context);
            // Bill types already linked and still wanted are kept as they are.
            var currentElements = entity.BillTypes.Where(x => permittedDiagnosisProjection.BillTypes.Contains(x.Id)).ToList();
                // ToList takes a snapshot so items can be removed from the collection being
                // scanned.
                foreach (var billType in entity.BillTypes.Except(currentElements).ToList())
                {
                    entity.BillTypes.Remove(billType);
                }
            // Example: linked {1, 2, 4} and incoming [2, 4, 6] keep 2 and 4, remove 1 and load
            // only 6. Except also drops repeated incoming ids.
            var toInsert = permittedDiagnosisProjection.BillTypes.Except(currentElements.Select(x => x.Id)).ToList();
            // Loads all new bill types through one GetById call taking the id list, not one call
            // per id.
            var queryToInsert = daoBillType.GetById(toInsert);
            foreach (var billType in queryToInsert.ToList())
            {
                entity.BillTypes.Add(billType);
            }
        }

        /// <summary>
        /// Same keep, remove and add steps as UpdateBillTypes, applied to payers.
        /// </summary>
        private void UpdatePayers(BillingPermittedDiagnosis entity, PermittedDiagnosisDTO
                                                                 permittedDiagnosisProjection)
        {
            DAOPayer daoPayer = new DAOPayer(_context);
            var currentElements = entity.Payers.Where(x => permittedDiagnosisProjection.Payers.Contains(x.Id)).ToList();
            foreach (var payer in entity.Payers.Except(currentElements).ToList())
            {
                entity.Payers.Remove(payer);
            }
            var toInsert = permittedDiagnosisProjection.Payers.Except(currentElements.Select(x => x.Id)).ToList();
            var queryToInsert = daoPayer.GetById(toInsert);
            foreach (var payer in queryToInsert.ToList())
            {
                entity.Payers.Add(payer);
            }
        }

        /// <summary>
        /// Same steps again for clients, loaded in one call through the Client repository instead
        /// of a DAO.
        /// </summary>
        private void UpdateClients(BillingPermittedDiagnosis entity, PermittedDiagnosisDTO
                                                                 permittedDiagnosisProjection)
        {
            var repoClients = _context.GetRepository<Client>();
            var currentElements = entity.Clients.Where(x => permittedDiagnosisProjection.Clients.Contains(x.Id)).ToList();
            foreach (var client in entity.Clients.Except(currentElements).ToList())
            {
                entity.Clients.Remove(client);
            }
            var toInsert = permittedDiagnosisProjection.Clients.Except(currentElements.Select(x => x.Id)).ToList();
            var queryToInsert = repoClients.GetById(toInsert);
            foreach (var client in queryToInsert.ToList())
            {
                entity.Clients.Add(client);
            }
        }

        public IEnumerable<DiagnosisDTO> GetDiagnosisByPermittedDiagnosisId(int permittedDiagnosisRuleId)
        {
            // SingleOrDefault yields null when no rule has this id and throws if more than one
            // does.
            var singleOrDefault =
                GetAll(true)
                    .SingleOrDefault(x => x.Id == permittedDiagnosisRuleId);
            // An unknown rule gives null rather than an empty sequence. The mapping is deferred
            // and runs over the loaded entity's diagnosis links when the caller enumerates the
            // result.
            return singleOrDefault == null ? null : singleOrDefault.Diagnosis.Select(x => x.BillingDiagnosis).Select(x => new DiagnosisDTO
                                                                  {
                                                                      Id = x.Id,
                                                                      Code = x.Code,
                                                                      Name = x.Name,
                                                                      Patients =
                                                                          x.Patients.Select(p => p.Id),
                                                                      Active = x.Active
                                                                  });
        }
    }
}
