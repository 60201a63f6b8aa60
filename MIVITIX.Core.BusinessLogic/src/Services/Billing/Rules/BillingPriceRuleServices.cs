/*
 * Manages billing price rules: it creates, edits and lists rules, and finds existing active rules
 * that conflict with a proposed one. Each save first copies the DTO's scalar fields onto the
 * entity and commits. It then updates the rule's bill types, payers, clients and patients by
 * diffing id lists, committing once per relation. It then updates the rule's CPT code rows, diffed
 * by CptCodeId. All reads and writes go through one unit of work that the instance owns and
 * releases in Dispose.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;
using Z.EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class BillingPriceRuleServices : IBillingPriceRuleServices
    {
        /// <summary>
        /// Unit of work shared by every method; each commit flushes whatever changes are pending in
        /// it at that moment.
        /// </summary>
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own EfUnitOfWork from the connection string, so each instance holds a
        /// separate context that the caller must dispose.
        /// </summary>
        public BillingPriceRuleServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        #region Commands

        /// <summary>
        /// Returns false without writing anything when validation fails; on success it sets
        /// instance.Id to the new rule's key and returns true.
        /// </summary>
        public bool Add(BillingPriceRuleDTO instance)
        {
            if (!Validate(instance, out var priceRulesValidationResults, out var duplicateExpression))
            {
                return false;
            }

            var priceRule = new Domain.Data.Entities.Billing.Rules.BillingPriceRule();
            UpdateFromPriceRule(instance, ref priceRule);

            // The first commit must happen before the CPT codes are saved, because the join rows
            // need the database-generated priceRule.Id.
            _context.Insert(priceRule);
            _context.Commit(checkConcurrency: true);
            // Each relation update below runs its own bulk commit, so a failure partway through
            // leaves the rule and the earlier relations already saved.
            this.UpdateCptCodes(priceRule.Id, instance.CptCodes);
            UpdateBillTypes(priceRule, instance.BillTypes);
            UpdatePayers(priceRule, instance.Payers);
            UpdateClients(priceRule, instance.Clients);
            UpdatePatients(priceRule, instance.Patients);
            instance.Id = priceRule.Id;
            return true;
        }

        /// <summary>
        /// GetById is assumed to return a tracked entity, since only Commit is called and no update
        /// is issued.
        /// </summary>
        public bool Edit(BillingPriceRuleDTO instance)
        {
            if (!Validate(instance, out var priceRulesValidationResults, out var duplicateExpression))
            {
                return false;
            }

            var priceRule = _context.GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>().GetById(instance.Id);
            // Must run before UpdateFromPriceRule, which overwrites entity.Price with the DTO's
            // price and would hide a price change.
            var withBilligChange = HasBillingChange(instance, priceRule);
            UpdateFromPriceRule(instance, ref priceRule);

            _context.Commit(checkConcurrency: true);
            UpdateBillTypes(priceRule, instance.BillTypes);
            UpdatePayers(priceRule, instance.Payers);
            UpdateClients(priceRule, instance.Clients);
            UpdatePatients(priceRule, instance.Patients);

            // CPT code rows are rewritten only when the price or the CPT code set differs, so an
            // unchanged rule skips that work.
            if (!withBilligChange)
            {
                return true;
            }

            this.UpdateCptCodes(instance.Id, instance.CptCodes);

            return true;
        }

        /// <summary>
        /// Invalid DTOs are dropped without notice; the result is false only when none pass
        /// validation, and true even if some were dropped.
        /// </summary>
        public bool Edit(IEnumerable<BillingPriceRuleDTO> instances)
        {
            var priceRuleDtos = instances.Where(x => this.Validate(x, out _, out _)).ToList();

            if (!priceRuleDtos.Any())
            {
                return false;
            }

            var ids = priceRuleDtos.Select(x => x.Id).ToList();
            // Loads the rules for the valid ids, so ids with no stored rule are simply never
            // visited by the loop.
            var priceRules = this._context.GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>().GetById(ids).ToList();

            foreach (var priceRule in priceRules)
            {
                // Copied to a local because a foreach iteration variable is read-only and cannot
                // be passed by ref to UpdateFromPriceRule.
                var price = priceRule;
                // SingleOrDefault throws if two DTOs in the batch share the same Id.
                var dto = priceRuleDtos.SingleOrDefault(x => x.Id == price.Id);

                if (dto == null)
                {
                    continue;
                }

                var withBilligChange = HasBillingChange(dto, price);
                UpdateFromPriceRule(dto, ref price);

                // Commits per rule, so rules processed before a failure stay saved.
                this._context.Commit(checkConcurrency: true);
                this.UpdateBillTypes(price, dto.BillTypes);
                this.UpdatePayers(price, dto.Payers);
                this.UpdateClients(price, dto.Clients);
                this.UpdatePatients(price, dto.Patients);

                if (withBilligChange)
                {
                    this.UpdateCptCodes(dto.Id, dto.CptCodes);
                }
            }

            return true;
        }

        /// <summary>
        /// Detects a billing change by comparing the price and the CPT code set. The set comparison
        /// relies on the DTO type's own equality. Example: the stored rule has codes A and B and
        /// the DTO has A and C; the counts match at 2, but only A intersects, giving 1, which is
        /// not 2, so the result is true.
        /// </summary>
        private static bool HasBillingChange(BillingPriceRuleDTO instance, Domain.Data.Entities.Billing.Rules.BillingPriceRule entity)
        {
            // Maps the stored join rows to DTOs so both sides of the comparison use the same type
            // and equality.
            var oldCptCodesDtos = DataAccessMapper.Instance.Mapper.Map<IEnumerable<M2MBillingPriceRuleCptCode>, IEnumerable<M2MBillingCptCodePriceRuleDTO>>(entity.CptCodes).ToList();

            return instance.Price != entity.Price
               || instance.CptCodes.Count() != oldCptCodesDtos.Count
               || instance.CptCodes.Intersect(oldCptCodesDtos).Count() != instance.CptCodes.Count();
        }

        /// <summary>
        /// Synchronises the rule's CPT code rows with the given list, keyed by CptCodeId: stored
        /// codes that are not listed are deleted, listed codes that are not stored are inserted,
        /// and codes in both get their Quantity, Price, POS and TOS overwritten. Every change is
        /// flushed by one bulk commit at the end.
        /// </summary>
        private void UpdateCptCodes(int priceRuleId, IEnumerable<M2MBillingCptCodePriceRuleDTO> cptCodes)
        {
            var oldCptCodes = _context.GetRepository<M2MBillingPriceRuleCptCode>().GetAll(false).Where(x => x.BillingPriceRuleId == priceRuleId).ToList();
            var cptCodeIds = oldCptCodes.Select( x => x.CptCodeId).ToList();
            var newCptCodes = cptCodes.ToList();

            // Example: stored ids {1, 2} and new ids {2, 3} give 3 to add, 2 to update and 1 to
            // delete.
            var codesToAdd = newCptCodes.Where( x => !cptCodeIds.Contains(x.CptCodeId)).ToList();
            var codesToUpdate = newCptCodes.Where( x => cptCodeIds.Contains(x.CptCodeId)).ToList();

            foreach (var cptCodeId in cptCodeIds.Except(newCptCodes.Select(x => x.CptCodeId)).ToList())
            {
                var old = oldCptCodes.SingleOrDefault(x => x.CptCodeId == cptCodeId);

                if (old != null)
                {
                    _context.Delete(old);
                }
            }

            foreach (var m2MBillingCptCodePriceRuleDto in codesToAdd)
            {
                var m2MBillingPriceRuleCptCode = new M2MBillingPriceRuleCptCode
                    {
                        BillingPriceRuleId = priceRuleId,
                        CptCodeId = m2MBillingCptCodePriceRuleDto.CptCodeId,
                        Quantity = m2MBillingCptCodePriceRuleDto.Quantity,
                        Price = m2MBillingCptCodePriceRuleDto.Price,
                        POS = m2MBillingCptCodePriceRuleDto.POS,
                        TOS = m2MBillingCptCodePriceRuleDto.TOS,
                        Active = m2MBillingCptCodePriceRuleDto.Active
                    };

                _context.Insert(m2MBillingPriceRuleCptCode);
            }

            // Active is copied only onto newly inserted rows; existing rows keep their stored
            // Active value.
            foreach (var m2MBillingCptCodePriceRuleDto in codesToUpdate)
            {
                var old = oldCptCodes.SingleOrDefault(x => x.CptCodeId == m2MBillingCptCodePriceRuleDto.CptCodeId);

                if (old != null)
                {
                    old.Quantity = m2MBillingCptCodePriceRuleDto.Quantity;
                    old.Price = m2MBillingCptCodePriceRuleDto.Price;
                    old.POS = m2MBillingCptCodePriceRuleDto.POS;
                    old.TOS = m2MBillingCptCodePriceRuleDto.TOS;
                }
            }

            _context.BulkCommit(checkConcurrency: true);
        }

        #endregion

        /// <summary>
        /// Returns a deferred query projected to DTOs, so it only runs against the database while
        /// this instance's context is still alive.
        /// </summary>
        public IQueryable<BillingPriceRuleDTO> GetAll()
        {
            return this._context
              .GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>()
              .GetAll()
              .ProjectTo<BillingPriceRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Delegates to the generic Validator, which checks the DTO against the price rule
        /// repository and returns the messages and the duplicate predicate.
        /// </summary>
        public bool Validate(
		  BillingPriceRuleDTO entity,
		  out List<string> messages,
		  out Expression<Func<BillingPriceRuleDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<BillingPriceRuleDTO>();

            return validator.Validate(this._context.GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>(), entity, out messages, out duplicateExpression);
        }

        /// <summary>
        /// Field-level validation accepts every value: no messages, and a duplicate predicate that
        /// matches nothing.
        /// </summary>
        public bool Validate<TProperty>(
            Expression<Func<BillingPriceRuleDTO, TProperty>> fieldSelector,
            TProperty propertyValue,
            out List<string> messages,
            out Expression<Func<BillingPriceRuleDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }

        /// <summary>
        /// Returns two id lists of other active rules that overlap the given DTO. The first, called
        /// repeated, holds rules that overlap but differ in at least one compared aspect. The
        /// second, called forbidden, holds rules that match on every compared aspect. Each
        /// candidate lands in exactly one of the two lists.
        /// </summary>
        public (IList<int>, IList<int>) GetConflictedPriceRules(BillingPriceRuleDTO priceRuleDTO)
        {
            // Database filter: same charge kind and active; the switch then narrows it to the same
            // charged item.
            var predicate = ((Expression<Func<Domain.Data.Entities.Billing.Rules.BillingPriceRule, bool>>)(t => (int)t.Charge == (int)priceRuleDTO.Charge && t.Active));

            // Charge kinds not listed here are matched by charge kind alone.
            switch (priceRuleDTO.Charge)
            {
                case BillingCharge.Test:
                    predicate = predicate.And(t => t.TestId == priceRuleDTO.TestId);
                    break;
                case BillingCharge.AdditionalFee:
                    predicate = predicate.And(t => t.AdditionalFeeId == priceRuleDTO.AdditionalFeeId);
                    break;
                case BillingCharge.Organism:
                    predicate = predicate.And(t => t.OrganismId == priceRuleDTO.OrganismId);
                    break;
                case BillingCharge.Procedure:
                    predicate = predicate.And(t => t.ProcedureId == priceRuleDTO.ProcedureId);
                    break;
                case BillingCharge.TravelFee:
                    predicate = predicate.And(t => t.TravelFeeId == priceRuleDTO.TravelFeeId);
                    break;
                case BillingCharge.Sensitivity:
                    predicate = predicate.And(t => t.SensitivityId == priceRuleDTO.SensitivityId);
                    break;
            }

            // Keeps rules that agree on at least one bill-to flag; agreeing that both are false
            // also counts.
            predicate = predicate.And(
              t => t.BillToInsurance == priceRuleDTO.BillToInsurance
                || t.BillToClient == priceRuleDTO.BillToClient
                || t.BillToPatient == priceRuleDTO.BillToPatient);

            var cptCodeIds = priceRuleDTO.CptCodes.Select(t => t.CptCodeId).ToList();

            // Keeps only candidates that share at least one CPT code id with the DTO.
            predicate = predicate.And(t => t.CptCodes.Any(x => cptCodeIds.Contains(x.CptCodeId)));

            var list = this._context
                            .GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>().GetAll()
                            .Where(predicate)
                            .ProjectTo<BillingPriceRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();

            var repeated = new List<int>();
            var forbidden = new List<int>();

            foreach (var priceRule in list)
            {
                // Skips the rule being edited so it is not reported as conflicting with itself.
                if (priceRule.Id == priceRuleDTO.Id)
                {
                    continue;
                }

                // The first result is Same only when all three bill-to flags match exactly.
                var results = new List<ComparisonResult>
                              {
                                  (priceRule.BillToInsurance == priceRuleDTO.BillToInsurance &&
                                  priceRule.BillToClient == priceRuleDTO.BillToClient &&
                                  priceRule.BillToPatient == priceRuleDTO.BillToPatient) ?
                                      ComparisonResult.Same : ComparisonResult.Diferent
                              };

                // CPT codes count as Same when the counts match and each candidate code equals the
                // DTO code with the same CptCodeId; a code with no counterpart compares against
                // null and fails.
                if (!(priceRule.CptCodes.Count() == priceRuleDTO.CptCodes.Count()
                      && priceRule.CptCodes.Select(t => t.Equals(priceRuleDTO.CptCodes.SingleOrDefault(x => x.CptCodeId == t.CptCodeId))).All(t => t)))
                {
                    results.Add(ComparisonResult.Diferent);
                }
                else
                {
                    results.Add(ComparisonResult.Same);
                }

                // Bill types and payers matter only when both rules bill insurance. An "All" flag
                // on either side is Same only if both are All; otherwise the explicit lists are
                // compared.
                if (priceRule.BillToInsurance
                    && priceRuleDTO.BillToInsurance)
                {
                    if (priceRule.AllBillTypes || priceRuleDTO.AllBillTypes)
                    {
                        results.Add((priceRule.AllBillTypes && priceRuleDTO.AllBillTypes) ?
                                        ComparisonResult.Same : ComparisonResult.Diferent);
                    }
                    else
                    {
                        results.Add(ListUtils.CompareListItems(priceRule.BillTypes.ToList(), priceRuleDTO.BillTypes.ToList()));
                    }

                    if (priceRule.AllPayers || priceRuleDTO.AllPayers)
                    {
                        results.Add((priceRule.AllPayers && priceRuleDTO.AllPayers) ?
                                        ComparisonResult.Same : ComparisonResult.Diferent);
                    }
                    else
                    {
                        results.Add(ListUtils.CompareListItems(priceRule.Payers.ToList(), priceRuleDTO.Payers.ToList()));
                    }
                }

                // Clients and patients are compared when the rules share any billing target.
                // Example: both bill only the client with identical CPT codes, but the candidate
                // has AllClients and the DTO does not; that yields Diferent, so the candidate goes
                // to repeated.
                if (priceRule.BillToInsurance
                    && priceRuleDTO.BillToInsurance
                    || priceRule.BillToClient
                     && priceRuleDTO.BillToClient
                    || priceRule.BillToPatient
                     && priceRuleDTO.BillToPatient)
                {
                    if (priceRule.AllClients || priceRuleDTO.AllClients)
                    {
                        results.Add((priceRule.AllClients && priceRuleDTO.AllClients) ?
                                        ComparisonResult.Same : ComparisonResult.Diferent);
                    }
                    else
                    {
                        results.Add(ListUtils.CompareListItems(priceRule.Clients.ToList(), priceRuleDTO.Clients.ToList()));
                    }

                    if (priceRule.AllPatients || priceRuleDTO.AllPatients)
                    {
                        results.Add((priceRule.AllPatients && priceRuleDTO.AllPatients) ?
                                        ComparisonResult.Same : ComparisonResult.Diferent);
                    }
                    else
                    {
                        results.Add(ListUtils.CompareListItems(priceRule.Patients.ToList(), priceRuleDTO.Patients.ToList()));
                    }
                }

                // These two checks are complementary, so a candidate cannot be in both lists.
                if (results.Any(t => t != ComparisonResult.Same))
                {
                    repeated.Add(priceRule.Id);
                }

                if (results.All(t => t == ComparisonResult.Same))
                {
                    forbidden.Add(priceRule.Id);
                }
            }

            return (repeated, forbidden);
        }

        /// <summary>
        /// Finds rules for the test that use any of the given CPT codes. Inactive rules are not
        /// excluded. ToList runs the query immediately.
        /// </summary>
        public IEnumerable<int> GetPriceRuleIdsByTest(int testId, IEnumerable<int> cptCodes)
        {
            return this._context
                .GetRepository<Domain.Data.Entities.Billing.Rules.BillingPriceRule>()
                .GetAll()
                .Where(t => t.TestId == testId
                    && t.CptCodes.Any(x => cptCodes.Contains(x.CptCodeId)))
                .Select(t => t.Id)
                .ToList();
        }

        /// <summary>
        /// Releases the unit of work; after this the queries from GetAll can no longer run.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Makes the rule's bill types match the given ids. The id list is enumerated before the
        /// null check, so a null billTypes argument fails even when priceRule is null.
        /// </summary>
        private void UpdateBillTypes(BillingPriceRule priceRule, IEnumerable<int> billTypes)
        {
            var billTypeIds = billTypes.ToList();

            if (priceRule == null)
            {
                return;
            }

            // A null collection is treated as empty, so every requested id is added.
            var oldIds = priceRule.BillTypes?.Select(x => x.Id).ToList() ?? new List<int>();

            var idsToAdd = billTypeIds.Except(oldIds).ToList();
            var idsToRemove = oldIds.Except(billTypeIds).ToList();

            if (priceRule.BillTypes == null)
            {
                priceRule.BillTypes = new List<BillingBillType>();
            }

            foreach (var id in idsToRemove)
            {
                var old = priceRule.BillTypes.SingleOrDefault(x => x.Id == id);

                if (old != null)
                {
                    priceRule.BillTypes.Remove(old);
                }
            }

            // Missing entities are loaded by id: the ids go to Split(1000), each group is passed
            // to GetById with chunkSize 1000, and the results are attached to the rule.
            foreach (var billType in idsToAdd.Split(1000).SelectMany(chunkIds => this._context.GetRepository<BillingBillType>().GetById(chunkIds, chunkSize: 1000)))
            {
                priceRule.BillTypes.Add(billType);
            }

            // Flushes the relation changes together with anything else pending in the shared
            // context.
            _context.BulkCommit(checkConcurrency: true);
        }

        /// <summary>
        /// Same diff-by-id procedure as UpdateBillTypes, applied to the rule's payers.
        /// </summary>
        private void UpdatePayers(BillingPriceRule priceRule, IEnumerable<int> payers)
        {
            var payerIds = payers.ToList();

            if (priceRule == null)
            {
                return;
            }

            var oldIds = priceRule.Payers?.Select(x => x.Id).ToList() ?? new List<int>();

            var idsToAdd = payerIds.Except(oldIds).ToList();
            var idsToRemove = oldIds.Except(payerIds).ToList();

            if (priceRule.Payers == null)
            {
                priceRule.Payers = new List<BillingPayer>();
            }

            foreach (var id in idsToRemove)
            {
                var old = priceRule.Payers.SingleOrDefault(x => x.Id == id);

                if (old != null)
                {
                    priceRule.Payers.Remove(old);
                }
            }

            foreach (var payer in idsToAdd.Split(1000).SelectMany(chunkIds => this._context.GetRepository<BillingPayer>().GetById(chunkIds, chunkSize: 1000)))
            {
                priceRule.Payers.Add(payer);
            }

            _context.BulkCommit(checkConcurrency: true);
        }

        /// <summary>
        /// Same diff-by-id procedure as UpdateBillTypes, applied to the rule's clients.
        /// </summary>
        private void UpdateClients(BillingPriceRule priceRule, IEnumerable<int> clients)
        {
            var clientIds = clients.ToList();

            if (priceRule == null)
            {
                return;
            }

            var oldIds = priceRule.Clients?.Select(x => x.Id).ToList() ?? new List<int>();

            var idsToAdd = clientIds.Except(oldIds).ToList();
            var idsToRemove = oldIds.Except(clientIds).ToList();

            if (priceRule.Clients == null)
            {
                priceRule.Clients = new List<Client>();
            }

            foreach (var id in idsToRemove)
            {
                var old = priceRule.Clients.SingleOrDefault(x => x.Id == id);

                if (old != null)
                {
                    priceRule.Clients.Remove(old);
                }
            }

            foreach (var client in idsToAdd.Split(1000).SelectMany(chunkIds => this._context.GetRepository<Client>().GetById(chunkIds, chunkSize: 1000)))
            {
                priceRule.Clients.Add(client);
            }

            _context.BulkCommit(checkConcurrency: true);
        }

        /// <summary>
        /// Same diff-by-id procedure as UpdateBillTypes, applied to the rule's patients.
        /// </summary>
        private void UpdatePatients(BillingPriceRule priceRule, IEnumerable<int> patients)
        {
            var patientIds = patients.ToList();

            if (priceRule == null)
            {
                return;
            }

            var oldIds = priceRule.Patients?.Select(x => x.Id).ToList() ?? new List<int>();

            var idsToAdd = patientIds.Except(oldIds).ToList();
            var idsToRemove = oldIds.Except(patientIds).ToList();

            if (priceRule.Patients == null)
            {
                priceRule.Patients = new List<Patient>();
            }

            foreach (var id in idsToRemove)
            {
                var old = priceRule.Patients.SingleOrDefault(x => x.Id == id);

                if (old != null)
                {
                    priceRule.Patients.Remove(old);
                }
            }

            foreach (var patient in idsToAdd.Split(1000).SelectMany(chunkIds => this._context.GetRepository<Patient>().GetById(chunkIds, chunkSize: 1000)))
            {
                priceRule.Patients.Add(patient);
            }

            _context.BulkCommit(checkConcurrency: true);
        }

        /// <summary>
        /// Copies only the scalar fields. Id, CPT codes and the relation collections are left
        /// untouched; the Update methods maintain those separately.
        /// </summary>
        private void UpdateFromPriceRule(BillingPriceRuleDTO dto, ref BillingPriceRule entity)
        {
            entity.Active = dto.Active;
            entity.Name = dto.Name;
            entity.BillToInsurance = dto.BillToInsurance;
            entity.BillToClient = dto.BillToClient;
            entity.BillToPatient = dto.BillToPatient;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.Charge = dto.Charge;
            entity.AllBillTypes = dto.AllBillTypes;
            entity.AllPayers = dto.AllPayers;
            entity.AllClients = dto.AllClients;
            entity.AllPatients = dto.AllPatients;
            entity.Comments = dto.Comments;
            entity.TestId = dto.TestId;
            entity.AdditionalFeeId = dto.AdditionalFeeId;
            entity.ProcedureId = dto.ProcedureId;
            entity.TravelFeeId = dto.TravelFeeId;
            entity.OrganismId = dto.OrganismId;
            entity.SensitivityId = dto.SensitivityId;
            entity.Price = dto.Price;
        }
    }
}
