/*
 * Stores reflex rules and evaluates them against order results, creating new order-test rows when
 * a rule matches. Add and Edit validate each ReflexRuleDTO, then copy it onto a ReflexRule entity
 * through UpdateFromReflexRuleDTO, which also syncs related collections by id. Changes are only
 * staged until Commit. ApplyReflexiveRules loads or receives OrderReflexRuleDTO projections and
 * picks the results that have not yet spawned reflexes. GetMatchReflexiveRules and the static
 * Match family decide which rules fire, and ApplyReflexiveRule builds M2MOrderTest rows that
 * respect each chain's Cascade and EndAfter settings before they are bulk inserted. A single
 * EfUnitOfWork, created in the constructor, serves every query, staged change and commit until
 * Dispose releases it.
 */
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.ReflexRules
{
    /// <summary>
    /// Instance members go through the shared unit of work. The matching members are static and
    /// work only on the projected DTOs handed to them, which lets HasMismatchRules reuse them on
    /// already loaded orders.
    /// </summary>
    public class ReflexRuleService : IBasicOperationService<ReflexRuleDTO>, IReflexRuleServices
    {
        /// <summary>
        /// Created once from the connection string and shared by every repository lookup, staged
        /// change, commit and bulk insert in this class.
        /// </summary>
        private readonly EfUnitOfWork _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflexRuleService"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="configuration">The configuration.</param>
        public ReflexRuleService(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #region public

        /// <summary>
        /// Adds the specified entity.
        /// </summary>
        /// <param name="instance">The entity.</param>
        /// <returns></returns>
        public bool Add(ReflexRuleDTO instance)
        {
            // A DTO that fails validation, such as one clashing with the unique Code constraint
            // set up in Validate, returns false before anything is staged.
            if (!Validate(instance, out var messages, out var duplicateExpression))
            {
                return false;
            }

            // A new entity starts with empty collections, so every sync in UpdateFromReflexRuleDTO
            // adds all the ids the DTO lists. Insert only stages it; Commit writes it and returns
            // the outcome.
            var entity = new ReflexRule();
            UpdateFromReflexRuleDTO(instance, ref entity);
            _context.Insert(entity);
            return _context.Commit();
        }

        /// <summary>
        /// Edits the specified entity.
        /// </summary>
        /// <param name="instance">The entity.</param>
        /// <returns></returns>
        public bool Edit(ReflexRuleDTO instance)
        {
            if (!Validate(instance, out var messages, out var duplicateExpression))
            {
                return false;
            }

            // The loaded entity is changed in place and no separate update call is made; Commit
            // saves whatever UpdateFromReflexRuleDTO changed on it.
            var entity = _context.GetRepository<ReflexRule>().GetById(instance.Id);
            UpdateFromReflexRuleDTO(instance, ref entity);
            return _context.Commit();
        }

        /// <summary>
        /// Edits the specified entity.
        /// </summary>
        /// <param name="instance">The entity.</param>
        /// <returns></returns>
        public bool Edit(IEnumerable<ReflexRuleDTO> instance)
        {
            // Invalid DTOs are dropped rather than failing the batch, and the call returns false
            // only when none remain. Example: of three DTOs, one reusing an existing Code leaves
            // two to update.
            var validDtosForUpdate = instance.Where(c => Validate(c, out _, out var _)).ToList();
            if (!validDtosForUpdate.Any())
            {
                return false;
            }

            var toUpdateIds = validDtosForUpdate.Select(c => c.Id).ToList();
            // Ids are split into groups, each group is loaded with one GetById call, and the
            // results are flattened into a single list.
            var entities = toUpdateIds.Split().SelectMany(chunkIds => _context.GetRepository<ReflexRule>().GetById(chunkIds)).ToList();
            foreach (var entity in entities)
            {
                // Copied to a local because a foreach iteration variable cannot be passed by ref.
                var reflexRule = entity;
                // Each loaded entity is paired back to its DTO by Id, and an entity without a DTO
                // is left unchanged.
                var dto = validDtosForUpdate.SingleOrDefault(c => c.Id == reflexRule.Id);
                if (dto != null)
                {
                    UpdateFromReflexRuleDTO(dto, ref reflexRule);
                }
            }

            // One commit covers every entity changed in the batch.
            return _context.Commit();
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns></returns>
        public IQueryable<ReflexRuleDTO> GetAll()
        {
            // ProjectTo adds the mapping to the query itself, so ReflexRuleDTO fields are selected
            // by the query rather than mapped from loaded entities.
            return _context.GetRepository<ReflexRule>().GetAll(true).ProjectTo<ReflexRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Validates the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="messages">The messages.</param>
        /// <param name="duplicateExpression"></param>
        /// <returns></returns>
        public bool Validate(ReflexRuleDTO entity, out List<string> messages, out Expression<Func<ReflexRuleDTO, bool>> duplicateExpression)
        {
            // A fresh validator is built on each call, with Code as the only unique constraint,
            // and checked against the stored reflex rules. Its messages and duplicate expression
            // are passed straight back out.
            var validator = new Validator<ReflexRuleDTO>();
            validator.AddUniqueConstraint(x => x.Code);

            return validator.Validate(_context.GetRepository<ReflexRule>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// Validates the property.
        /// </summary>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="fieldSelector">The field selector.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="messages">The messages.</param>
        /// <param name="duplicateExpression"></param>
        /// <returns></returns>
        public bool Validate<TProperty>(Expression<Func<ReflexRuleDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ReflexRuleDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;
            return true;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Gets the orders that have reflex tests whose rules no longer match
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns>
        /// The ids of the orders with mismatched reflex rules.
        /// </returns>
        public IEnumerable<int> HasMismatchRules(IEnumerable<int> orderIds)
        {
            // Orders are loaded in id groups and projected. ToList brings them into memory before
            // the static HasMismatchRules overload, chosen through the method group, runs on each
            // one. Only the ids of orders reported as mismatched are returned.
            return orderIds.Split().SelectMany(chunk => this._context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetById(chunk).ProjectTo<OrderReflexRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList().Where(HasMismatchRules).Select(x => x.Id);
        }

        /// <summary>
        /// Apply all reflexive rules of the order
        /// </summary>
        /// <param name="order">The order.</param>
        public void ApplyReflexiveRules(OrderReflexRuleDTO order)
        {
            // A null order is ignored and nothing is inserted.
            if (order == null)
            {
                return;
            }

            // Candidates are non-cancelled results that no other result names as its
            // ReflexParentId, so a result that has already spawned reflex tests is not evaluated
            // again. Example: if result 10 has a child with ReflexParentId 10, result 10 is
            // skipped while the child is still checked.
            var rules = order.Results.Where(x => !x.Cancelled)
                .Where(
                    r => order.Results.All(m => m.ReflexParentId != r.Id))
                .SelectMany(r => GetMatchReflexiveRules(order, r)).ToList();

            // ToList runs generation once, and the bulk insert is skipped when no new order tests
            // come out.
            var result = ApplyReflexiveRule(order, rules).ToList();
            if (result.Any())
            {
                _context.BulkInsertMultiple(result);                
            }
        }

        /// <summary>
        /// Apply all reflexive rules of the orders
        /// </summary>
        /// <param name="orders">The orders.</param>
        public void ApplyReflexiveRules(IEnumerable<OrderReflexRuleDTO> orders)
        {
            // Rows from every order are gathered so that a single bulk insert covers the whole
            // batch.
            var testsReflexes = new List<M2MOrderTest>();
            foreach (var order in orders)
            {
                if (order == null)
                {
                    return;
                }

                // The same candidate selection as the single-order overload: live results that
                // have not yet produced reflex children.
                var rules = order.Results.Where(x => !x.Cancelled)
                    .Where(
                        r => order.Results.All(m => m.ReflexParentId != r.Id))
                    .SelectMany(r => GetMatchReflexiveRules(order, r)).ToList();

                // Orders whose results match no rule add nothing to the batch.
                if (rules.Any())
                {
                    testsReflexes.AddRange(ApplyReflexiveRule(order, rules));
                }
            }

            if (testsReflexes.Any())
            {
                _context.BulkInsertMultiple(testsReflexes);
            }
        }

        /// <summary>
        /// Applies the reflexive rules.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        public void ApplyReflexiveRules(List<int> orderIds)
        {
            // Orders are loaded in id groups, projected and materialised, then handed to the batch
            // overload so that all their new rows share one insert.
            var orders = orderIds.Split().SelectMany(chunk => this._context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetById(chunk).ProjectTo<OrderReflexRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();
            ApplyReflexiveRules(orders);
        }

        /// <summary>
        /// Gets the reflex rule configuration test.
        /// </summary>
        /// <param name="reflexRuleId">The reflex rule identifier.</param>
        /// <returns></returns>
        public ReflexRuleConfigTestDTO GetReflexRuleConfigTest(int reflexRuleId)
        {
            // Single requires exactly one rule with this id, so an unknown id throws instead of
            // returning null.
            return _context.GetRepository<ReflexRule>().GetAll(false)
                .Where(t => t.Id == reflexRuleId)
                .ProjectTo<ReflexRuleConfigTestDTO>(DataAccessMapper.Instance.ConfigurationProvider).Single();
        }

        /// <summary>
        /// Check if the order has reflex tests whose rules no longer match
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns>
        /// true if a reflex test of the order no longer matches its rule; otherwise, false.
        /// </returns>
        public static bool HasMismatchRules(OrderReflexRuleDTO order)
        {
            // A null order counts as having no mismatch.
            if (order == null)
            {
                return false;
            }

            // All rules carried by any result of the order are gathered once, so a reflex test's
            // owner rule can be found by id whichever result it is attached to.
            var orderReflexRules = order.Results.SelectMany(x => x.ReflexRules).ToList();

            // Only non-cancelled results created by a reflex, with an owner rule and at Level 0,
            // are checked; panel children at Level 1 are skipped. For each one, the owner rule is
            // run through Match again against the parent result, and a failed match reports the
            // order.
            return order.Results.Any(r =>
            {
                if (!r.Cancelled)
                {
                    if (r.ReflexParentId != null)
                    {
                        if (r.ReflexRuleOwnerId != null &&
                            r.Level == 0)
                        {
                            // Example: a GreaterThan 5 rule created a test from a parent result of
                            // 7; if that parent is later corrected to 3, Match fails here and the
                            // order is reported.
                            return !Match(orderReflexRules.SingleOrDefault(x => x.Id == r.ReflexRuleOwnerId), order,
                                order.Results.SingleOrDefault(x => x.Id == r.ReflexParentId));
                        }
                    }
                }

                return false;
            });
        }
        #endregion

        #region private
        /// <summary>
        /// Syncs the entity's alpha matches to the DTO's id list. Entries whose id is still listed
        /// are kept, the rest are removed, and missing ids are loaded and added. Example: stored
        /// ids {1, 2, 3} and DTO ids {2, 3, 4} remove 1 and then load and add 4.
        /// </summary>
        private void UpdateAlphaMatches(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            if (entity.AlphaMatches == null)
            {
                entity.AlphaMatches = new List<ClinicalRangeAlpha>();
            }

            var current = entity.AlphaMatches.Where(x => dto.AlphaMatches.Contains(x.Id)).ToList();
            // ToList snapshots the items to remove, because removing from a collection while
            // enumerating it directly would throw.
            foreach (var alpha in entity.AlphaMatches.Except(current).ToList())
            {
                entity.AlphaMatches.Remove(alpha);
            }

            // Except yields distinct ids, so an id repeated in the DTO is loaded and added only
            // once.
            var alphasToInsert = dto.AlphaMatches.Except(current.Select(x => x.Id)).ToList();

            // Missing ids are looked up in groups, one GetById call per group.
            var lstById = alphasToInsert.Split().SelectMany(chunkIds => _context.GetRepository<ClinicalRangeAlpha>().GetById(chunkIds));
            foreach (var entityToInsert in lstById)
            {
                entity.AlphaMatches.Add(entityToInsert);
            }

            return;
        }

        /// <summary>
        /// The same keep, remove and add sync, applied to the microbiology alpha matches used by
        /// InternalCodeMicrobiology rules.
        /// </summary>
        private void UpdateAlphaMicroMatches(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            if (entity.MicrobiologyAlphaMatches == null)
            {
                entity.MicrobiologyAlphaMatches = new List<ClinicalRangeAlphaMicro>();
            }

            var current = entity.MicrobiologyAlphaMatches.Where(x => dto.MicrobiologyAlphaMatches.Contains(x.Id)).ToList();
            foreach (var alpha in entity.MicrobiologyAlphaMatches.Except(current).ToList())
            {
                entity.MicrobiologyAlphaMatches.Remove(alpha);
            }

            var alphasToInsert = dto.MicrobiologyAlphaMatches.Except(current.Select(x => x.Id)).ToList();
            var lstById = alphasToInsert.Split().SelectMany(chunkIds => _context.GetRepository<ClinicalRangeAlphaMicro>().GetById(chunkIds));
            foreach (var entityToInsert in lstById)
            {
                entity.MicrobiologyAlphaMatches.Add(entityToInsert);
            }

            return;
        }

        /// <summary>
        /// The same sync for the clients a rule is limited to; Match treats an empty client list as
        /// applying to every client.
        /// </summary>
        private void UpdateClients(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            if (entity.Clients == null)
            {
                entity.Clients = new List<Client>();
            }

            var current = entity.Clients.Where(x => dto.Clients.Contains(x.Id)).ToList();
            foreach (var client in entity.Clients.Except(current).ToList())
            {
                entity.Clients.Remove(client);
            }

            // ADD:
            var clientsToInsert = dto.Clients.Except(current.Select(x => x.Id)).ToList();

            var lstById = clientsToInsert.Split().SelectMany(chunkIds => _context.GetRepository<Client>().GetById(chunkIds));
            foreach (var entityToInsert in lstById)
            {
                entity.Clients.Add(entityToInsert);
            }
            return;
        }

        /// <summary>
        /// Scalar fields are copied first, then medications, clients and tests are synced for every
        /// rule type. Only the match collection used by dto.Type is synced after that. Collections
        /// that belong to other types are not touched, so changing Type leaves them as they were.
        /// </summary>
        private void UpdateFromReflexRuleDTO(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            entity.Active = dto.Active;
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.Type = dto.Type;
            entity.Cascade = dto.Cascade;
            entity.EndAfter = dto.EndAfter;
            entity.MatchValue = dto.MatchValue;
            entity.Flag = dto.Flag;
            entity.TestId = dto.TestId;

            this.UpdateMedications(dto, ref entity);
            this.UpdateClients(dto, ref entity);
            this.UpdateTests(dto, ref entity);

            switch (dto.Type)
            {
                case ReflexRuleType.InternalCodeAlphaBetical:
                    this.UpdateAlphaMatches(dto, ref entity);
                    break;
                case ReflexRuleType.InternalCodeMicrobiology:
                    this.UpdateAlphaMicroMatches(dto, ref entity);
                    break;
                case ReflexRuleType.AlphaResultToxicology:
                    // For toxicology rules, the ResultType of the stored Test decides what is
                    // synced: alphabetical tests sync alpha matches and specific cut-off tests
                    // sync toxicology ranges. Any other result type syncs neither.
                    var resultType = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>().GetAll(true).Where(x => x.Id == dto.TestId).Select(x => x.ResultType).FirstOrDefault();
                    switch (resultType)
                    {
                        case ResultType.AlphaBetical:
                            this.UpdateAlphaMatches(dto, ref entity);
                            break;
                        case ResultType.SpecificCutOff:
                            this.UpdateToxicologyMatches(dto, ref entity);
                            break;
                    }
                    break;
                case ReflexRuleType.EqualResult:
                case ReflexRuleType.LessThanResult:
                case ReflexRuleType.LessThanOrEqualResult:
                case ReflexRuleType.GreatThanOrEqualResult:
                case ReflexRuleType.GreatThanResult:
                    // Numeric comparison rules keep their condition in MatchValue and Flag.
                    UpdateNumericResults(dto, ref entity);
                    break;
                case ReflexRuleType.MicrobialResult:
                    UpdateMicroMatches(dto, ref entity);
                    break;
                // InternalCodeComparable rules have no match collection of their own.
                case ReflexRuleType.InternalCodeComparable:
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// The same sync for the medications a rule requires; Match fires such a rule only when the
        /// order shares at least one of them.
        /// </summary>
        private void UpdateMedications(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            if (entity.Medications == null)
            {
                entity.Medications = new List<MIVITIX.Core.Domain.Data.Entities.Common.Medications.Medication>();
            }

            var current = entity.Medications.Where(x => dto.Medications.Contains(x.Id)).ToList();
            foreach (var medication in entity.Medications.Except(current).ToList())
            {
                entity.Medications.Remove(medication);
            }

            var mediactionsToInsert = dto.Medications.Except(current.Select(x => x.Id)).ToList();
            var lstById = mediactionsToInsert.Split().SelectMany(chunkIds => _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Common.Medications.Medication>().GetById(chunkIds));
            foreach (var entityToInsert in lstById)
            {
                entity.Medications.Add(entityToInsert);
            }
            return;
        }

        /// <summary>
        /// Microbiology matches are keyed by OrganismId rather than by entity id. Organisms dropped
        /// from the DTO are deleted through the repository, kept ones take the DTO's culture
        /// quantity, and new organisms are inserted as active matches linked to this rule.
        /// </summary>
        private void UpdateMicroMatches(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            var kpRepo = _context.GetRepository<ReflexMicrobiologyMatch>();
            if (entity.MicrobiologyMatches == null)
            {
                entity.MicrobiologyMatches = new List<ReflexMicrobiologyMatch>();
            }

            var dtoOrganismIds = dto.MicrobiologyMatches.Select(x => x.OrganismId)
                .ToList();
            var current = entity.MicrobiologyMatches
                .Where(m => dtoOrganismIds.Contains(m.OrganismId))
                .ToList();

            foreach (var kpEntity in entity.MicrobiologyMatches
                         .Except(current)
                         .ToList())
            {
                // Deleted through the repository rather than only removed from the collection, so
                // the match rows themselves go away instead of being unlinked.
                kpRepo.Delete(kpEntity);
            }

            // for each one that already exists:
            foreach (var kpEntity in current)
            {
                // If the DTO lists an organism more than once, the first entry's culture quantity
                // is used.
                var kpDTO = dto.MicrobiologyMatches.FirstOrDefault(x => x.OrganismId == kpEntity.OrganismId);

                if (kpDTO != null)
                {
                    kpEntity.CultureQuantityId = kpDTO.CultureQuantityId;
                }
            }

            var currentOrganismIds = current.Select(x => x.OrganismId).ToList();
            // Except yields distinct ids, so a repeated organism is inserted once. Example: DTO
            // organisms {5, 7} and stored {5, 9} delete 9, update 5 and insert 7.
            var entriesToInsert = dtoOrganismIds.Except(currentOrganismIds).ToList();

            foreach (var entryId in entriesToInsert)
            {
                var organismDTO = dto.MicrobiologyMatches.FirstOrDefault(x => x.OrganismId == entryId);

                if (organismDTO != null)
                {
                    // Rule points at the entity object itself, so a match created for a rule that
                    // is not saved yet is still linked to it without needing its Id.
                    var kpEntity = new ReflexMicrobiologyMatch
                    {
                        Active = true,
                        CultureQuantityId = organismDTO.CultureQuantityId,
                        OrganismId = entryId,
                        Rule = entity,
                    };

                    if (organismDTO.CultureQuantityId > 0)
                    {
                        kpEntity.CultureQuantityId = organismDTO.CultureQuantityId;
                    }

                    kpRepo.Insert(kpEntity);
                }
            }

            return;
        }

        /// <summary>
        /// MatchValue and Flag are the whole configuration of a numeric comparison rule.
        /// </summary>
        private void UpdateNumericResults(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            entity.MatchValue = dto.MatchValue;
            entity.Flag = dto.Flag;

            return;
        }

        /// <summary>
        /// The same sync for the tests a rule orders when it fires; ApplyReflexiveRule turns each
        /// of these ids into a new order-test row.
        /// </summary>
        private void UpdateTests(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            if (entity.Tests == null)
            {
                entity.Tests = new List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>();
            }

            var current = entity.Tests.Where(x => dto.Tests.Contains(x.Id)).ToList();
            foreach (var test in entity.Tests.Except(current).ToList())
            {
                entity.Tests.Remove(test);
            }

            var testsToInsert = dto.Tests.Except(current.Select(x => x.Id)).ToList();

            var lstById = testsToInsert.Split().SelectMany(chunkIds => _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>().GetById(chunkIds));
            foreach (var entityToInsert in lstById)
            {
                entity.Tests.Add(entityToInsert);
            }

            return;
        }

        /// <summary>
        /// The same sync for the toxicology specific cut-off ranges used by toxicology rules whose
        /// test has a SpecificCutOff result type.
        /// </summary>
        private void UpdateToxicologyMatches(ReflexRuleDTO dto, ref ReflexRule entity)
        {
            if (entity.ToxicologyClinicalRanges == null)
            {
                entity.ToxicologyClinicalRanges = new List<ClinicalRangeSpecificCut>();
            }

            var current = entity.ToxicologyClinicalRanges.Where(x => dto.ToxicologyClinicalRanges.Contains(x.Id)).ToList();
            foreach (var range in entity.ToxicologyClinicalRanges.Except(current).ToList())
            {
                entity.ToxicologyClinicalRanges.Remove(range);
            }

            var rangesToInsert = dto.ToxicologyClinicalRanges.Except(current.Select(x => x.Id)).ToList();
            var lstById = rangesToInsert.Split().SelectMany(chunkIds => _context.GetRepository<ClinicalRangeSpecificCut>().GetById(chunkIds));
            foreach (var entityToInsert in lstById)
            {
                entity.ToxicologyClinicalRanges.Add(entityToInsert);
            }
            return;
        }


        /// <summary>
        /// all the reflexes that match
        /// </summary>
        /// <param name="order"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static IEnumerable<ReflexRuleMatchDTO> GetMatchReflexiveRules(OrderReflexRuleDTO order, ResultReflexRuleDTO result)
        {
            // A missing result, or one with TestId 0, yields no rules.
            if (result == null)
            {
                yield break;
            }

            if (result.TestId == 0)
            {
                yield break;
            }

            // Only active rules whose Match succeeds are kept. As an iterator, nothing runs until
            // the caller enumerates it, which both callers do with ToList.
            var matchRules = result.ReflexRules.Where(rule =>
                 rule.Active && Match(rule, order, result));

            foreach (var rule in matchRules)
            {
                yield return rule;
            }
        }

        /// <summary>
        /// Builds the order-test rows for the matched rules without saving them; callers insert the
        /// returned list.
        /// </summary>
        private IEnumerable<M2MOrderTest> ApplyReflexiveRule(OrderReflexRuleDTO order, IEnumerable<ReflexRuleMatchDTO> rules)
        {
            // Rows collected across all rule groups; they are also checked further down, so a test
            // ordered by two groups is added only once.
            var result = new List<M2MOrderTest>();

            // do not apply the same rules twice for the same test
            foreach (var group in rules.GroupBy(x => x.TestId))
            {
                // only accept the latest one
                var rule = group.OrderByDescending(x => x).ThenByDescending(x => x.CreatedDate).FirstOrDefault();

                if (rule == null)
                {
                    continue;
                }

                // get the result that will determine that this rule applies:
                var referResult = order.Results.Where(x => !x.Cancelled).FirstOrDefault(t =>
                     t.TestId == rule.TestId);

                // The first non-cancelled result of the triggering test becomes the parent.
                // Without one there is nothing to hang the reflex on, so the rule is skipped.
                if (referResult == null)
                {
                    continue;
                }

                // this will have two situation
                // 1. this order is levels away from other ones, in this case we need to check if they need more reflexive test
                // 2. this test trigger itself
                var baseReflexRule = GetBaseReflexRule(order, referResult.Id);
                // A base rule is found only when the parent was itself made by a reflex; an
                // original result has none and always proceeds. The first rule in the chain
                // governs it: with Cascade off no further level is added, and EndAfter caps the
                // depth. Example: EndAfter 2 with a parent at depth 2 stops here, while a parent
                // at depth 1 yields tests at depth 2.
                if (baseReflexRule != null)
                {
                    //this test has stop when some rules has EndAfter level
                    if (!baseReflexRule.Cascade)
                    {
                        continue;
                    }

                    if (baseReflexRule.EndAfter != null && baseReflexRule.EndAfter > 0 &&
                        referResult.ReflexDepth >= baseReflexRule.EndAfter)
                    {
                        continue;
                    }
                }

                // Panel relations for all of the rule's tests are loaded once per rule, through a
                // TestTestService that shares this unit of work.
                var panels = new TestTestService(_context).GetPanels(rule.Tests).ToList();
                foreach (var testId in rule.Tests)
                {
                    // if test has been performed, ignore it
                    if (order.Results.Any(t => t.TestId == testId) || result.Any(x => x.TestId == testId))
                    {
                        continue;
                    }

                    // A test that is the owner in a panel row is added at Level 0 with no
                    // ParentTestId. Every new row copies the order's first physician, or null when
                    // the order has none.
                    if (panels.Any(t => t.OwnerId == testId))
                    {
                        result.Add(new M2MOrderTest
                        {
                            OrderId = order.Id,
                            Level = 0,
                            ReflexOwnerId = rule.Id,
                            ReflexParentId = referResult.Id,
                            ReflexDepth = (referResult.ReflexDepth ?? 0) + 1,
                            TestId = testId,
                            PhysicianId = order.Physicians.Any() ? order.Physicians.First() : null
                        });
                    }
                    else
                    {
                        // Otherwise, a panel row naming the test as a child makes it Level 1 under
                        // that panel's owner; with no such row it is a standalone Level 0 test.
                        // Depth is the parent's depth plus one, so a parent without a depth gives
                        // 1.
                        var parentTest = panels.FirstOrDefault(t => t.ChildId == testId);
                        result.Add(new M2MOrderTest
                        {
                            OrderId = order.Id,
                            Level = parentTest == null ? 0 : 1,
                            ReflexOwnerId = rule.Id,
                            ReflexParentId = referResult.Id,
                            ReflexDepth = (referResult.ReflexDepth ?? 0) + 1,
                            TestId = testId,
                            ParentTestId = parentTest?.OwnerId,
                            PhysicianId = order.Physicians.Any() ? order.Physicians.First() : null
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Walks from the given result up its ReflexParentId chain while each step has both an
        /// owner rule and a parent, remembering the last owner seen, which is the rule that began
        /// the chain. Example: C made from B by rule R2, and B made from A by rule R1, returns R1.
        /// An original result returns null.
        /// </summary>
        private static ReflexRuleMatchDTO GetBaseReflexRule(OrderReflexRuleDTO order, int orderTestId)
        {
            var testCursor = order.Results.Where(x => !x.Cancelled).FirstOrDefault(m => m.Id == orderTestId);
            if (testCursor == null)
            {
                return null;
            }
            int? reflexCursor = null;
            // Parent lookups include cancelled results, unlike the starting lookup, which accepts
            // only live ones.
            while (testCursor.ReflexRuleOwnerId != null & testCursor.ReflexParentId != null)
            {
                reflexCursor = testCursor.ReflexRuleOwnerId.Value;
                testCursor = order.Results.FirstOrDefault(m => m.Id == testCursor.ReflexParentId);
                if (testCursor == null)
                {
                    break;
                }
            }

            // The rule is looked up among the rules carried on the order's results, so a null
            // cursor or a rule not attached to any result gives null.
            var result = order.Results.SelectMany(x => x.ReflexRules)
                .SingleOrDefault(x => x.Id == reflexCursor);
            return result;
        }

        /// <summary>
        /// Check if test is a reflex test
        /// </summary>
        /// <param name="rule">The reflex rule.</param>
        /// <param name="order">The order.</param>
        /// <param name="result"></param>
        /// <returns>
        ///   <c>true</c> if [match] [the specified reflex]; otherwise, <c>false</c>.
        /// </returns>
        private static bool Match(ReflexRuleMatchDTO rule, OrderReflexRuleDTO order, ResultReflexRuleDTO result)
        {
            // Quick checks come first: no result, a result with neither text nor a microbiology
            // final result, or no order never matches.
            if (result == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(result.Result) && result.MicrobiologyFinalResult == null)
            {
                return false;
            }

            if (order == null)
            {
                return false;
            }

            // A rule with medications fires only if the order lists at least one of them; an empty
            // list sets no medication condition.
            if (rule.Medications.Any() && !rule.Medications.Any(m => order.Medications.Any(i => m == i)))
            {
                return false;
            }

            // Likewise, a non-empty client list must contain the order's ClientId.
            if (rule.Clients.Any() && rule.Clients.All(c => c != order.ClientId))
            {
                return false;
            }

            // The test type picks the matcher, and unlisted types never match.
            switch (result.Type)
            {
                case TestType.Normal:
                case TestType.NormalAndRatio:
                    return MatchForNormalAndRatio(rule, result);
                case TestType.Microbiology:
                    return MatchForMicrobiology(rule, result);
                case TestType.QuantitativeToxicology:
                case TestType.QualitativeToxicology:
                    return MatchToxicology(rule, result);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Numeric-style result types go to the comparison matcher and alphabetical results to the
        /// alpha matcher; any other result type never matches.
        /// </summary>
        private static bool MatchForNormalAndRatio(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            switch (result.ResultType)
            {
                case ResultType.Value:
                case ResultType.CollectionContainer:
                case ResultType.FormattedValue:
                case ResultType.Percentage:
                case ResultType.ValueAndCounter:
                case ResultType.Calculated:
                case ResultType.SpecificCutOff:
                    return MatchForComparable(rule, result);
                case ResultType.AlphaBetical:
                    return MatchAlpha(rule, result);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Micro1 results are matched by organism and culture quantity, and Micro2 results by alpha
        /// code.
        /// </summary>
        private static bool MatchForMicrobiology(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            switch (result.ResultType)
            {
                case ResultType.Micro1:
                    return MatchForNormalMicrobiology(rule, result);
                case ResultType.Micro2:
                    return MatchForAlphaMicrobiology(rule, result);
                default:
                    return false;
            }
        }

        private static bool MatchToxicology(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            // Only AlphaResultToxicology rules can match toxicology results, whatever their result
            // type.
            if (rule.Type != ReflexRuleType.AlphaResultToxicology)
            {
                return false;
            }

            switch (result.ResultType)
            {
                case ResultType.SpecificCutOff:
                    return MatchToxicologySpecificCutOff(rule, result);
                case ResultType.AlphaBetical:
                    return MatchAlpha(rule, result);
            }
            return false;
        }

        private static bool MatchToxicologySpecificCutOff(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            if (result.ResultType != ResultType.SpecificCutOff)
            {
                return false;
            }

            var valid = true;

            // With ranges configured, the result needs an EnteredDate and its SpecialResult must
            // equal the string form of an active range's Result. With no ranges, any value passes
            // this step.
            if (rule.ToxicologyClinicalRanges.Any())
            {
                valid = rule.ToxicologyClinicalRanges.Any(
                    a => a.Active && result.EnteredDate.HasValue && result.SpecialResult == a.Result.ValueToString());
            }

            if (valid)
            {
                // A Flag defined in SpecificCutOffFlag must also equal the result's flag, ignoring
                // case. A Flag outside that enum is ignored.
                if (rule.Flag.HasValue)
                {
                    if (Enum.IsDefined(typeof(SpecificCutOffFlag), rule.Flag.Value))
                    {
                        valid = !string.IsNullOrEmpty(result.Flag) && string.Compare(result.Flag, ((SpecificCutOffFlag)rule.Flag.Value).ValueToString(), StringComparison.InvariantCultureIgnoreCase) == 0;
                    }
                }
            }

            return valid;
        }

        private static bool MatchForComparable(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            if (result.ResultType != ResultType.SpecificCutOff && rule.Type == ReflexRuleType.InternalCodeComparable)
            {
                //critical and abnormal
                // was settled by product owners that for this kind of rule it will fire for abnormals and criticals
                return !string.IsNullOrEmpty(result.Flag) && (result.Flag == ResultFlagNumeric.Critical.ValueToString() || result.Flag == ResultFlagNumeric.Abnormal.ValueToString());
            }

            // From here on, the rule must be a type accepted by IsNumeric and have a MatchValue,
            // and the result text must parse as a double; failing any of these gives false.
            if (!rule.Type.IsNumeric())
            {
                return false;
            }

            if (!rule.MatchValue.HasValue)
            {
                return false;
            }

            // double.TryParse here follows the current culture's number format, and non-numeric
            // text such as a word result does not match.
            if (!double.TryParse(result.Result, out var resultValue))
            {
                return false;
            }

            var valid = true;

            // Determinate if the engine must apply the reflex or not.
            switch (rule.Type)
            {
                case ReflexRuleType.LessThanResult:
                    valid = resultValue < rule.MatchValue.Value;
                    break;
                case ReflexRuleType.LessThanOrEqualResult:
                    valid = resultValue <= rule.MatchValue.Value;
                    break;
                case ReflexRuleType.EqualResult:
                    // A difference below double.Epsilon means an exact match in practice: 5
                    // against 5 matches, while 5.0001 against 5 does not.
                    valid = Math.Abs(resultValue - rule.MatchValue.Value) < double.Epsilon;
                    break;
                case ReflexRuleType.GreatThanOrEqualResult:
                    valid = resultValue >= rule.MatchValue.Value;
                    break;
                case ReflexRuleType.GreatThanResult:
                    valid = resultValue > rule.MatchValue.Value;
                    break;
            }

            // A passed comparison is then narrowed by a set Flag. On cut-off results, a value
            // defined in SpecificCutOffFlag is used; otherwise a value defined in
            // ResultFlagNumeric is used. A Flag defined in neither leaves the match as it is.
            // Example: LessThan 10 with result 8 still fails if the rule's flag is set and the
            // result carries a different flag or none.
            if (valid)
            {
                if (rule.Flag.HasValue)
                {
                    string cutOffFlag = string.Empty;
                    if (result.ResultType == ResultType.SpecificCutOff && Enum.IsDefined(typeof(SpecificCutOffFlag), rule.Flag.Value))
                    {
                        cutOffFlag = ((SpecificCutOffFlag)rule.Flag.Value).ValueToString();
                    }
                    else
                    {
                        if (Enum.IsDefined(typeof(ResultFlagNumeric), rule.Flag.Value))
                        {
                            cutOffFlag = ((ResultFlagNumeric)rule.Flag.Value).ValueToString();
                        }
                    }

                    if (!string.IsNullOrEmpty(cutOffFlag))
                    {
                        valid = !string.IsNullOrEmpty(result.Flag) && string.Compare(result.Flag,
                                    cutOffFlag,
                                    StringComparison.InvariantCultureIgnoreCase) == 0;
                    }
                }
            }

            return valid;
        }

        private static bool MatchAlpha(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            // InternalCodeComparable rules ignore alpha codes and fire only on the Abnormal alpha
            // flag.
            if (rule.Type == ReflexRuleType.InternalCodeComparable)
            {
                return !string.IsNullOrEmpty(result.Flag) && result.Flag == ResultFlagAlpha.Abnormal.ValueToString();
            }

            var valid = true;

            // With alpha matches configured, AlphaResultCode must parse as an int equal to a
            // match's Id, and the EnteredDate must be on or after that match's EffectiveDate.
            // Example: code 12 entered after match 12 took effect matches; entered before that
            // date, it does not.
            if (rule.AlphaMatches.Any())
            {
                valid = int.TryParse(result.AlphaResultCode, out var alphaCodeId) && rule.AlphaMatches.Any(a => result.EnteredDate.HasValue && result.EnteredDate.Value >= a.EffectiveDate && a.Id == alphaCodeId);
            }

            if (valid)
            {
                // A Flag defined in ResultFlagAlpha must also equal the result's flag, ignoring
                // case.
                if (rule.Flag.HasValue)
                {
                    if (Enum.IsDefined(typeof(ResultFlagAlpha), rule.Flag.Value))
                    {
                        valid = !string.IsNullOrEmpty(result.Flag) && string.Compare(result.Flag, ((ResultFlagAlpha)rule.Flag.Value).ValueToString(), StringComparison.InvariantCultureIgnoreCase) == 0;
                    }
                }
            }

            return valid;
        }

        private static bool MatchForNormalMicrobiology(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            // Requires a MicrobialResult rule and at least one organism in the final result.
            if (rule.Type != ReflexRuleType.MicrobialResult || result.MicrobiologyFinalResult?.Organisms == null || !result.MicrobiologyFinalResult.Organisms.Any())
            {
                return false;
            }

            // Matches when any reported organism equals a rule match's organism and the match
            // either sets no culture quantity or has the same one. Example: a rule for organism 5
            // with no quantity matches organism 5 at any quantity.
            return result.MicrobiologyFinalResult.Organisms
                .Any(o => rule.MicrobiologyMatches.Any(m => m.OrganismId == o.OrganismId && (!m.CultureQuantityId.HasValue || m.CultureQuantityId.Value == o.CultureQuantityId)));
        }

        private static bool MatchForAlphaMicrobiology(ReflexRuleMatchDTO rule, ResultReflexRuleDTO result)
        {
            // Only InternalCodeMicrobiology rules can match Micro2 results.
            if (rule.Type != ReflexRuleType.InternalCodeMicrobiology)
            {
                return false;
            }
            if (rule.Type == ReflexRuleType.InternalCodeComparable)
            {
                return !string.IsNullOrEmpty(result.Flag) && result.Flag == ResultFlagAlpha.Abnormal.ValueToString();
            }

            var valid = true;

            // The same alpha-code and effective-date test as MatchAlpha, run against the rule's
            // microbiology alpha matches.
            if (rule.MicrobiologyAlphaMatches.Any())
            {
                valid = int.TryParse(result.AlphaResultCode, out var alphaCodeId) && rule.MicrobiologyAlphaMatches.Any(a => result.EnteredDate.HasValue && result.EnteredDate.Value >= a.EffectiveDate && a.Id == alphaCodeId);
            }

            if (valid)
            {
                // As in MatchAlpha, a Flag defined in ResultFlagAlpha must equal the result's
                // flag, ignoring case.
                if (rule.Flag.HasValue)
                {
                    if (Enum.IsDefined(typeof(ResultFlagAlpha), rule.Flag.Value))
                    {
                        valid = !string.IsNullOrEmpty(result.Flag) && string.Compare(result.Flag, ((ResultFlagAlpha)rule.Flag.Value).ValueToString(), StringComparison.InvariantCultureIgnoreCase) == 0;
                    }
                }
            }

            return valid;
        }
        #endregion
    }
}
