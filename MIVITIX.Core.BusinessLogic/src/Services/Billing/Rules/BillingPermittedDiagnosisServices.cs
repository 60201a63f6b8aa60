/*
 * Manages permitted-diagnosis billing rules through one unit of work. Add and both Edit overloads
 * validate each DTO, copy its scalar fields onto the entity and commit. They then sync the bill
 * type, payer and client collections by set difference, and each sync ends in its own bulk commit.
 * Only Add also syncs the diagnosis join rows, which needs the id read after the first commit. The
 * read methods query the same context, and GetConflictedPermittedDiagnosis sorts other active
 * rules that share a diagnosis with a DTO into duplicate and overlapping ids.
 */
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class BillingPermittedDiagnosisServices : IBillingPermittedDiagnosisServices
    {
        #region Constructor

        /// <summary>
        /// Every read and write in this class goes through this one unit of work, built from the
        /// connection string; Dispose releases it.
        /// </summary>
        private readonly IUnitOfWork _context;

        public BillingPermittedDiagnosisServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        #endregion

        #region CRUD Public methods
        /// <summary>
        /// Returns false without saving when validation fails; on success the new key is written
        /// back to instance.Id.
        /// </summary>
        public bool Add(BillingPermittedDiagnosisDTO instance)
        {
            if (!Validate(instance, out var messages, out _))
            {
                return false;
            }

            var entity = new BillingPermittedDiagnosis();
            UpdateFromPermittedDiagnosis(instance, ref entity);

            // Insert and Commit come first because UpdatePermittedDxByDiagnosis keys the join rows
            // by entity.Id, which is read after this commit.
            _context.Insert(entity);
            _context.Commit();

            UpdatePermittedDxByDiagnosis(entity.Id, instance.Diagnosis);

            // Each of these three calls ends with its own BulkCommit, so they are saved one after
            // another rather than as a single step.
            UpdateBillTypes(entity, instance.BillTypes);
            UpdatePayers(entity, instance.Payers);
            UpdateClients(entity, instance.Clients);

            instance.Id = entity.Id;

            return true;
        }

        /// <summary>
        /// Loads the stored rule by instance.Id and overwrites its scalar fields; only bill types,
        /// payers and clients are synced here, not the diagnosis links.
        /// </summary>
        public bool Edit(BillingPermittedDiagnosisDTO instance)
        {
            if (!Validate(instance, out var messages, out _))
            {
                return false;
            }

            var entity = _context.GetRepository<BillingPermittedDiagnosis>().GetById(instance.Id);
            UpdateFromPermittedDiagnosis(instance, ref entity);

            _context.Commit();

            UpdateBillTypes(entity, instance.BillTypes);
            UpdatePayers(entity, instance.Payers);
            UpdateClients(entity, instance.Clients);

            return true;
        }

        /// <summary>
        /// Instances that fail Validate are dropped without notice, and the result is true once at
        /// least one passes; ids with no stored row are ignored because the loop walks the stored
        /// rows.
        /// </summary>
        public bool Edit(IEnumerable<BillingPermittedDiagnosisDTO> instances)
        {
            var validatedInstances = instances.Where(x => Validate(x, out var messages, out _)).ToList();
            if (!validatedInstances.Any())
            {
                return false;
            }

            var ids = validatedInstances.Select(x => x.Id).ToList();

            var existing = _context.GetRepository<BillingPermittedDiagnosis>().GetById(ids, false, 1000).ToList();

            foreach (var existingDx in existing)
            {
                // A foreach iteration variable cannot be passed by ref, so the row is copied to a
                // local for UpdateFromPermittedDiagnosis.
                var permittedDx = existingDx;
                // SingleOrDefault throws if two valid instances carry the same Id.
                var instance = validatedInstances.SingleOrDefault(x => x.Id == permittedDx.Id);

                if (instance != null)
                {
                    UpdateFromPermittedDiagnosis(instance, ref permittedDx);

                    // Commits per rule, so rules handled earlier stay saved if a later one fails.
                    _context.Commit();

                    UpdateBillTypes(existingDx, instance.BillTypes);
                    UpdatePayers(existingDx, instance.Payers);
                    UpdateClients(existingDx, instance.Clients);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a query projected to DTOs through the shared mapper configuration; callers can
        /// add filters before it executes.
        /// </summary>
        public IQueryable<BillingPermittedDiagnosisDTO> GetAll()
        {
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(true).ProjectTo<BillingPermittedDiagnosisDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Runs the shared Validator against the BillingPermittedDiagnosis repository; the messages
        /// and the duplicate-check expression come back through the out parameters.
        /// </summary>
        public bool Validate(BillingPermittedDiagnosisDTO entity, out List<string> messages,
            out Expression<Func<BillingPermittedDiagnosisDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<BillingPermittedDiagnosisDTO>();
            return validator.Validate<BillingPermittedDiagnosis>(_context.GetRepository<BillingPermittedDiagnosis>(), entity, out messages,
                out duplicateExpression);
        }
        public bool Validate<TProperty>(Expression<Func<BillingPermittedDiagnosisDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages,
            out Expression<Func<BillingPermittedDiagnosisDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }
        #endregion

        /// <summary>
        /// Candidates are active rules with the same CPT code that share at least one diagnosis id
        /// with the DTO. Each is compared on gender, diagnosis set, bill types, payers and clients.
        /// </summary>
        public (IList<int> duplicatesIds, IList<int> overlappingIds) GetConflictedPermittedDiagnosis(
            BillingPermittedDiagnosisDTO permittedDxDto)
        {
            Expression<Func<BillingPermittedDiagnosis, bool>> filter = t => t.CptCodeId == permittedDxDto.CptCodeId && t.Active;

            // The diagnosis ids are split into chunks with Split(1000), each chunk runs its own
            // query, and the results are joined and materialized into matches.
            var matches = permittedDxDto.Diagnosis.Select(t => t.BillingDiagnosisId).ToList().Split(1000).SelectMany(chunkIds =>
                _context.GetRepository<BillingPermittedDiagnosis>().GetAll(true)
                    .Where(filter)
                    .Where(t => t.Diagnosis.Any(x => chunkIds.Contains(x.BillingDiagnosisId))).ProjectTo<BillingPermittedDiagnosisDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();

            var duplicatesIds = new List<int>();
            var overlappingIds = new List<int>();

            foreach (var dx in matches)
            {
                // Skips the stored row that has the DTO's own Id, so a rule being edited is not
                // reported against itself.
                if (dx.Id == permittedDxDto.Id)
                {
                    continue;
                }

                var genderCompareResult = new List<ComparisonResult>
                {
                    dx.Gender == permittedDxDto.Gender ? ComparisonResult.ItemsMatch : ComparisonResult.ItemsNotMatch
                };

                // gender1, billTypes, payers and clients are not copies: each refers to
                // genderCompareResult, so every Add below appends to that one list, which ends
                // with five results.
                var gender1 = genderCompareResult;

                // The diagnosis sets differ when the counts differ, or when a candidate entry is
                // not Equals to the DTO entry with the same BillingDiagnosisId (null when there is
                // none). For example, 2 entries against 3 gives ItemsNotMatch before any item is
                // checked.
                gender1.Add(!dx.Diagnosis.Count().Equals(permittedDxDto.Diagnosis.Count()) || !dx.Diagnosis
                    .Select(t => t.Equals(
                        permittedDxDto.Diagnosis.SingleOrDefault(x => x.BillingDiagnosisId == t.BillingDiagnosisId)))
                    .All(t => t)
                    ? ComparisonResult.ItemsNotMatch
                    : ComparisonResult.ItemsMatch);

                var billTypes = genderCompareResult;
                // When either side covers all bill types the lists are ignored and only both flags
                // set count as a match. For example, candidate AllBillTypes true and DTO false
                // with {1,2} gives ItemsNotMatch.
                if (dx.AllBillTypes || permittedDxDto.AllBillTypes)
                {
                    billTypes.Add(dx.AllBillTypes && permittedDxDto.AllBillTypes
                        ? ComparisonResult.ItemsMatch
                        : ComparisonResult.ItemsNotMatch);
                }
                else
                {
                    // Otherwise the two id lists are compared as sets by ListUtils, which can also
                    // return Error.
                    var billTypeDiffCount = ListUtils.CompareListItems(dx.BillTypes.ToList(),
                        permittedDxDto.BillTypes.ToList());
                    billTypes.Add(billTypeDiffCount);
                }

                var payers = genderCompareResult;
                // Payers follow the same rule as bill types: a flag on either side decides it,
                // otherwise the id sets are compared.
                if (dx.AllPayers || permittedDxDto.AllPayers)
                {
                    payers.Add(dx.AllPayers && permittedDxDto.AllPayers
                        ? ComparisonResult.ItemsMatch
                        : ComparisonResult.ItemsNotMatch);
                }
                else
                {
                    var payersDiffCount =
                        ListUtils.CompareListItems(dx.Payers.ToList(), permittedDxDto.Payers.ToList());
                    payers.Add(payersDiffCount);
                }

                var clients = genderCompareResult;
                // Clients are compared the same way as bill types and payers.
                if (dx.AllClients || permittedDxDto.AllClients)
                {
                    clients.Add(dx.AllClients && permittedDxDto.AllClients
                        ? ComparisonResult.ItemsMatch
                        : ComparisonResult.ItemsNotMatch);
                }
                else
                {
                    var clientDiffCount =
                        ListUtils.CompareListItems(dx.Clients.ToList(), permittedDxDto.Clients.ToList());
                    clients.Add(clientDiffCount);
                }

                // One non-match among the five results puts the candidate in duplicatesIds, and
                // overlappingIds needs all five to match, so each candidate lands in exactly one
                // list.
                if (genderCompareResult.Any(t => t != ComparisonResult.ItemsMatch))
                {
                    duplicatesIds.Add(dx.Id);
                }

                if (genderCompareResult.All(t => t == ComparisonResult.ItemsMatch))
                {
                    overlappingIds.Add(dx.Id);
                }
            }

            return (duplicatesIds, overlappingIds);
        }

        /// <summary>
        /// Returns the linked bill type ids; an id with no rule yields an empty list, and the payer
        /// and client methods below behave the same way.
        /// </summary>
        public IList<int> GetPermittedDxBillTypes(int permittedDxId)
        {
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(false).Where(t => t.Id == permittedDxId)
                .SelectMany(t => t.BillTypes).Select(t => t.Id).ToList();
        }

        public IList<int> GetPermittedDxPayers(int permittedDxId)
        {
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(false).Where(t => t.Id == permittedDxId)
                .SelectMany(t => t.Payers).Select(t => t.Id).ToList();
        }

        public IList<int> GetPermittedDxClients(int permittedDxId)
        {
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(false).Where(t => t.Id == permittedDxId)
                .SelectMany(t => t.Clients).Select(t => t.Id).ToList();
        }

        /// <summary>
        /// Counts the rule's linked diagnoses, giving 0 for an id with no rule.
        /// </summary>
        public int GetPermittedDxDiagnosisTotalAmount(int permittedDxId)
        {
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(false).Where(t => t.Id == permittedDxId)
                .SelectMany(t => t.Diagnosis).Count();
        }

        /// <summary>
        /// Returns null when no rule has this id.
        /// </summary>
        public string GetPermittedDxCommentsById(int permittedDxId)
        {
            return _context.GetRepository<BillingPermittedDiagnosis>().GetAll(false).Where(t => t.Id == permittedDxId)
                .Select(t => t.Comments).SingleOrDefault();
        }

        /// <summary>
        /// Reads the join table directly by rule id; no OrderBy sets the order of the returned ids.
        /// </summary>
        public IList<int> GetPermittedDxDiagnosis(int permittedDxId)
        {
            return _context.GetRepository<M2MBillingPermittedDiagnosisBillingDiagnosis>().GetAll(false)
                .Where(t => t.BillingPermittedDiagnosisId == permittedDxId)
                .Select(t => t.BillingDiagnosisId).ToList();
        }

        #region Helpers
        /// <summary>
        /// Releases the unit of work, after which the service's queries and commits cannot run.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Removes links that are missing from the target ids and loads and adds target ids not yet
        /// linked, then saves with BulkCommit. For example, linked {1,2,3} and target {2,3,4}
        /// removes 1 and adds 4. billTypes is enumerated before the entity check, so it must not be
        /// null; a null entity returns without committing.
        /// </summary>
        private void UpdateBillTypes(BillingPermittedDiagnosis entity, IEnumerable<int> billTypes)
        {
            var targetBillTypes = billTypes.ToList();

            if (entity == null)
            {
                return;
            }

            var existingBillTypes = entity.BillTypes?.Select(x => x.Id).ToList() ??
                                    new List<int>();

            var deletedIds = existingBillTypes.Except(targetBillTypes).ToList();
            var addedIds = targetBillTypes.Except(existingBillTypes).ToList();

            // Add / Remove relationships
            if (entity.BillTypes == null)
            {
                // A null collection counts as holding no ids and is replaced with an empty list so
                // the Remove and Add calls below can run.
                entity.BillTypes = new List<BillingBillType>();
            }

            foreach (var id in deletedIds)
            {
                var entry = entity.BillTypes.SingleOrDefault(x => x.Id == id);

                if (entry != null)
                {
                    entity.BillTypes.Remove(entry);
                }
            }

            // Except has already dropped duplicate ids, so each new id is loaded once, chunk by
            // chunk.
            foreach (var entry in addedIds.Split().SelectMany(chunkIds => _context.GetRepository<BillingBillType>().GetById(chunkIds, false)))
            {
                entity.BillTypes.Add(entry);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Syncs payers by the same add/remove steps as UpdateBillTypes and ends with its own
        /// BulkCommit.
        /// </summary>
        private void UpdatePayers(BillingPermittedDiagnosis entity, IEnumerable<int> payers)
        {
            var targetPayers = payers.ToList();

            if (entity == null)
            {
                return;
            }

            var existingPayers = entity.Payers?.Select(x => x.Id).ToList() ??
                                 new List<int>();

            var deletedIds = existingPayers.Except(targetPayers).ToList();
            var addedIds = targetPayers.Except(existingPayers).ToList();

            // Add / Remove relationships
            if (entity.Payers == null)
            {
                entity.Payers = new List<BillingPayer>();
            }

            foreach (var id in deletedIds)
            {
                var entry = entity.Payers.SingleOrDefault(x => x.Id == id);

                if (entry != null)
                {
                    entity.Payers.Remove(entry);
                }
            }

            foreach (var entry in addedIds.Split().SelectMany(chunkIds => _context.GetRepository<BillingPayer>().GetById(chunkIds, false)))
            {
                entity.Payers.Add(entry);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Syncs clients by the same add/remove steps as UpdateBillTypes and ends with its own
        /// BulkCommit.
        /// </summary>
        private void UpdateClients(BillingPermittedDiagnosis entity, IEnumerable<int> clients)
        {
            var targetClients = clients.ToList();

            if (entity == null)
            {
                return;
            }

            var existingClients = entity.Clients?.Select(x => x.Id).ToList() ??
                                  new List<int>();

            var deletedIds = existingClients.Except(targetClients).ToList();
            var addedIds = targetClients.Except(existingClients).ToList();

            // Add / Remove relationships

            if (entity.Clients == null)
            {
                entity.Clients = new List<Client>();
            }

            foreach (var id in deletedIds)
            {
                var entry = entity.Clients.SingleOrDefault(x => x.Id == id);

                if (entry != null)
                {
                    entity.Clients.Remove(entry);
                }
            }

            foreach (var entry in addedIds.Split().SelectMany(chunkIds =>  _context.GetRepository<Client>().GetById(chunkIds, false)))
            {
                entity.Clients.Add(entry);
            }

            _context.BulkCommit();
        }

        private void UpdateFromPermittedDiagnosis(BillingPermittedDiagnosisDTO dto,
            ref BillingPermittedDiagnosis entity)
        {
            // Copies only scalar fields; the collections are synced afterwards by the Update
            // helpers.
            entity.Active = dto.Active;
            entity.Name = dto.Name;
            entity.AllBillTypes = dto.AllBillTypes;
            entity.AllPayers = dto.AllPayers;
            entity.AllClients = dto.AllClients;
            entity.Comments = dto.Comments;
            entity.Gender = dto.Gender;
            entity.CptCodeId = dto.CptCodeId;

            // The init and final year, month and day fields are set to 0 on every add and edit,
            // whatever the DTO holds.
            entity.FinalYear = 0;
            entity.InitYear = 0;
            entity.InitMonth = 0;
            entity.FinalMonth = 0;
            entity.InitDay = 0;
            entity.FinalDay = 0;
        }

        #endregion

        /// <summary>
        /// Syncs join rows by BillingDiagnosisId. Rows missing from the input are bulk-deleted, new
        /// ids are bulk-inserted with their Position, and kept rows take the input's Position. For
        /// example, stored {10,11} and input {11,12} deletes 10, inserts 12 and updates 11. Single
        /// throws if the input lists a diagnosis id twice.
        /// </summary>
        public void UpdatePermittedDxByDiagnosis(int permittedDxId, IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> diagnoses)
        {
            var query = _context.GetRepository<M2MBillingPermittedDiagnosisBillingDiagnosis>().GetAll(false)
                .Where(x => x.BillingPermittedDiagnosisId == permittedDxId);
            var existingIds = query.Select(x => x.BillingDiagnosisId).ToList();

            var targetIds = diagnoses.Select(x => x.BillingDiagnosisId).ToList();

            var toInsert = targetIds.Except(existingIds).ToList();
            var toDelete = existingIds.Except(targetIds).ToList();
            var toUpdate = existingIds.Intersect(targetIds).ToList();

            if (toDelete.Any())
            {
                var remove = query.Where(t => toDelete.Contains(t.BillingDiagnosisId));
                _context.BulkDeleteMultiple(remove);
            }

            // Add
            if (toInsert.Any())
            {
                // This Select is lazy, so each Position is looked up while BulkInsertMultiple
                // enumerates it.
                var add = toInsert.Select(t =>
                {
                    var position = diagnoses.Single(x => x.BillingDiagnosisId == t).Position;
                    return new M2MBillingPermittedDiagnosisBillingDiagnosis
                    {
                        BillingDiagnosisId = t,
                        BillingPermittedDiagnosisId = permittedDxId,
                        Position = position
                    };
                });
                _context.BulkInsertMultiple(add);
            }

            // When no stored row is kept there is nothing to reposition, so BulkCommit is skipped;
            // the deletes and inserts above use their own bulk calls.
            if (!toUpdate.Any())
            {
                return;
            }
            // Update
            // We need this to attach it to the context (For commit).
            var updateQuery = query.Where(t => toUpdate.Contains(t.BillingDiagnosisId)).ToList();

            foreach (var diagnosis in updateQuery)
            {
                var newPosition = diagnoses.Single(x => x.BillingDiagnosisId == diagnosis.BillingDiagnosisId).Position;
                diagnosis.Position = newPosition;
            }

            _context.BulkCommit();
        }
    }
}
