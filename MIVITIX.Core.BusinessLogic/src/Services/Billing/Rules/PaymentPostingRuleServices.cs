/*
 * Stores payment posting rules and applies them to insurance payments. Add and the single-item
 * Edit validate a DTO, copy its scalar fields onto the rule entity and commit. They then reconcile
 * each linked collection (bill types, payers, adjustment, remark and group codes) by diffing ids,
 * removing the ones no longer wanted, attaching fetched new ones and committing again.
 * ApplyPostingRules loads active rules whose effective date has passed and compiles them into
 * hash-set based CompiledPostingRule objects. It matches each payment's pooled charge codes
 * against those rules and links the matched rules' cases to the payment. All work goes through the
 * one unit of work built in the constructor and released in Dispose.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Utils.Validations;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class PaymentPostingRuleServices : IBasicOperationService<PaymentPostingRuleDTO>
    {
        /// <summary>
        /// The single unit of work shared by every method here. ApplyPostingRules also hands it to
        /// CaseServices, so case updates run on the same context as the rule reads.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PaymentPostingRuleServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Returns false when validation fails; the validator's messages are discarded, so callers
        /// wanting the reasons must call Validate themselves.
        /// </summary>
        public bool Add(PaymentPostingRuleDTO instance)
        {
            if (!Validate(instance, out _, out _))
            {
                return false;
            }

            var entity = new BillingPaymentPostingRule();

            UpdateFromPaymentPostingRule(instance, ref entity);

            // The rule row is inserted and committed before any collection is linked. Each Update*
            // helper below then commits on its own.
            _context.Insert(entity);
            _context.Commit();

            // Each helper diffs against the entity's current links; for a new entity that means
            // every requested id is added. BillTypes and Payers must not be null here, because
            // those helpers call ToList on them directly. The three code lists are treated as
            // empty when null.
            UpdateBillTypes(entity, instance.BillTypes);
            UpdatePayers(entity, instance.Payers);
            UpdateAdjustmentCodes(entity, instance.AdjustmentCodes);
            UpdateRemarkCodes(entity, instance.RemarkCodes);
            UpdateGroupCodes(entity, instance.AdjustmentGroupCodes);

            // Copies the entity id back onto the caller's DTO after the insert has been committed.
            instance.Id = entity.Id;

            return true;
        }

        public bool Edit(PaymentPostingRuleDTO instance)
        {
            if (!Validate(instance, out _, out _))
            {
                return false;
            }

            var entity = _context.GetRepository<BillingPaymentPostingRule>().GetById(instance.Id);

            // Only the scalar fields are overwritten here. Collection links are reconciled
            // separately after the commit, so a request that drops an id removes that link.
            UpdateFromPaymentPostingRule(instance, ref entity);

            _context.Commit();

            UpdateBillTypes(entity, instance.BillTypes);
            UpdatePayers(entity, instance.Payers);
            UpdateAdjustmentCodes(entity, instance.AdjustmentCodes);
            UpdateRemarkCodes(entity, instance.RemarkCodes);
            UpdateGroupCodes(entity, instance.AdjustmentGroupCodes);

            return true;
        }

        /// <summary>
        /// Batch edit. Invalid DTOs are silently skipped, and false is returned only when none pass
        /// validation. Only scalar fields are updated; linked collections stay as they are.
        /// </summary>
        public bool Edit(IEnumerable<PaymentPostingRuleDTO> instances)
        {
            var dtos = instances.Where(x => Validate(x, out _, out _)).ToList();

            if (!dtos.Any())
            {
                return false;
            }

            var ids = dtos.Select(x => x.Id).ToList();
            // Loads all target rules in one call, passing a chunk size of 1000 for the id list.
            var entities = _context.GetRepository<BillingPaymentPostingRule>().GetById(ids, chunkSize: 1000).ToList();

            foreach (var item in entities)
            {
                var rule = item;
                // SingleOrDefault throws if two valid DTOs carry the same Id. Entities with no
                // matching DTO are left untouched.
                var dto = dtos.SingleOrDefault(x => x.Id == rule.Id);

                if (dto != null)
                {
                    UpdateFromPaymentPostingRule(dto, ref rule);
                }
            }

            // One bulk commit covers every rule changed in the loop.
            _context.BulkCommit();

            return true;
        }

        /// <summary>
        /// Returns a deferred query. ProjectTo maps entities to DTOs inside the query instead of
        /// after materialisation, so callers can keep filtering it.
        /// </summary>
        public IQueryable<PaymentPostingRuleDTO> GetAll()
        {
            return _context.GetRepository<BillingPaymentPostingRule>().GetAll(true)
                .ProjectTo<PaymentPostingRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Delegates to the generic Validator, using the rule repository so it can build the
        /// duplicate-check expression returned through the out parameter.
        /// </summary>
        public bool Validate(PaymentPostingRuleDTO entity, out List<string> messages, out Expression<Func<PaymentPostingRuleDTO, bool>> duplicateExpression)
        {
            var validator = new Validator<PaymentPostingRuleDTO>();

            return validator.Validate<BillingPaymentPostingRule>(_context.GetRepository<BillingPaymentPostingRule>(), entity, out messages, out duplicateExpression);
        }

        public bool Validate<TProperty>(Expression<Func<PaymentPostingRuleDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PaymentPostingRuleDTO, bool>> duplicateExpression)
        {
            messages = new List<string>();
            duplicateExpression = x => false;

            return true;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Copies only scalar settings. Id and all linked collections are left to the caller and
        /// the Update* helpers.
        /// </summary>
        private void UpdateFromPaymentPostingRule(PaymentPostingRuleDTO dto, ref BillingPaymentPostingRule entity)
        {
            entity.Active = dto.Active;
            entity.Name = dto.Name;
            entity.AllBillTypes = dto.AllBillTypes;
            entity.AllPayers = dto.AllPayers;
            entity.EffectiveDate = dto.EffectiveDate;
            entity.ActionAddToCase = dto.ActionAddToCase;
            entity.ActionNotifyAssignedTo = dto.ActionNotifyAssignedTo;
            entity.Comments = dto.Comments;
            entity.ActionTransactionOnHold = dto.ActionTransactionOnHold;
        }

        /// <summary>
        /// Makes rule.BillTypes equal the requested id set. Example: current links {1,2,3},
        /// requested {2,3,4}; then 4 is added and 1 removed, while 2 and 3 stay untouched. The same
        /// diff pattern repeats in every Update* helper below.
        /// </summary>
        private void UpdateBillTypes(BillingPaymentPostingRule rule, IEnumerable<int> billTypes)
        {
            var billTypesList = billTypes.ToList();

            // A null rule is a no-op, but the id list has already been materialised above, so a
            // null billTypes still throws first.
            if (rule == null)
            {
                return;
            }

            var ruleList = rule.BillTypes?.Select(x => x.Id).ToList() ?? new List<int>();

            // Except returns distinct values, so duplicate requested ids such as {4,4} add the
            // bill type only once.
            var validBillTypes = billTypesList.Except(ruleList).ToList();

            var invalidBillTypes = ruleList.Except(billTypesList).ToList();

            // The null collection is replaced only after the diff, which already treated null as
            // empty through the null-conditional above.
            if (rule.BillTypes == null)
            {
                rule.BillTypes = new List<BillingBillType>();
            }

            foreach (var id in invalidBillTypes)
            {
                var invalidBillType = rule.BillTypes.SingleOrDefault(x => x.Id == id);

                if (invalidBillType != null)
                {
                    rule.BillTypes.Remove(invalidBillType);
                }
            }

            // The new ids are split with a size of 1000 and each chunk is fetched from the bill
            // type repository. Only entities the repository returns are attached.
            foreach (var billType in validBillTypes.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingBillType>().GetById(chunkIds, chunkSize: 1000)))
            {
                rule.BillTypes.Add(billType);
            }

            // Persists this collection's changes on its own, separately from the other
            // collections.
            _context.BulkCommit();
        }

        /// <summary>
        /// Same diff as UpdateBillTypes, applied to payers. A null payers argument throws in ToList
        /// before the rule null check.
        /// </summary>
        private void UpdatePayers(BillingPaymentPostingRule rule, IEnumerable<int> payers)
        {
            var payersList = payers.ToList();

            if (rule == null)
            {
                return;
            }

            var ruleList = rule.Payers?.Select(x => x.Id).ToList() ?? new List<int>();

            var validPayers = payersList.Except(ruleList).ToList();

            var invalidPayers = ruleList.Except(payersList).ToList();

            if (rule.Payers == null)
            {
                rule.Payers = new List<BillingPayer>();
            }

            foreach (var id in invalidPayers)
            {
                var invalidPayer = rule.Payers.SingleOrDefault(x => x.Id == id);

                if (invalidPayer != null)
                {
                    rule.Payers.Remove(invalidPayer);
                }
            }

            foreach (var payer in validPayers.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingPayer>().GetById(chunkIds, chunkSize: 1000)))
            {
                rule.Payers.Add(payer);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Same diff applied to cases. It is reached only through the public UpdateCases overload,
        /// which loads the rule with its Cases included.
        /// </summary>
        private void UpdateCases(BillingPaymentPostingRule rule, IEnumerable<int> cases)
        {
            var casesList = cases.ToList();

            if (rule == null)
            {
                return;
            }

            var ruleList = rule.Cases?.Select(x => x.Id).ToList() ?? new List<int>();

            var validCases = casesList.Except(ruleList).ToList();

            var invalidCases = ruleList.Except(casesList).ToList();

            if (rule.Cases == null)
            {
                rule.Cases = new List<Domain.Data.Entities.Common.Cases.Case>();
            }

            foreach (var id in invalidCases)
            {
                var invalidCase = rule.Cases.SingleOrDefault(x => x.Id == id);

                if (invalidCase != null)
                {
                    rule.Cases.Remove(invalidCase);
                }
            }

            foreach (var caseItem in validCases.Split(1000).SelectMany(chunkIds => _context.GetRepository<Domain.Data.Entities.Common.Cases.Case>().GetById(chunkIds, chunkSize: 1000)))
            {
                rule.Cases.Add(caseItem);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Same diff applied to adjustment codes. A null input list counts as empty, so all
        /// existing adjustment code links are removed.
        /// </summary>
        private void UpdateAdjustmentCodes(BillingPaymentPostingRule rule, IEnumerable<int> adjustmentCodes)
        {
            var adjustmentCodesList = adjustmentCodes?.ToList() ?? new List<int>();

            if (rule == null)
            {
                return;
            }

            var ruleList = rule.AdjustmentCodes?.Select(x => x.Id).ToList() ?? new List<int>();

            var validAdjustmentCodes = adjustmentCodesList.Except(ruleList).ToList();

            var invalidAdjustmentCodes = ruleList.Except(adjustmentCodesList).ToList();

            if (rule.AdjustmentCodes == null)
            {
                rule.AdjustmentCodes = new List<BillingAdjusmentCode>();
            }

            foreach (var id in invalidAdjustmentCodes)
            {
                var invalidAdjustmentCode = rule.AdjustmentCodes.SingleOrDefault(x => x.Id == id);

                if (invalidAdjustmentCode != null)
                {
                    rule.AdjustmentCodes.Remove(invalidAdjustmentCode);
                }
            }

            foreach (var adjustmentCode in validAdjustmentCodes.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingAdjusmentCode>().GetById(chunkIds, chunkSize: 1000)))
            {
                rule.AdjustmentCodes.Add(adjustmentCode);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Same diff applied to remark codes. A null input is treated as empty and clears every
        /// remark code link.
        /// </summary>
        private void UpdateRemarkCodes(BillingPaymentPostingRule rule, IEnumerable<int> remarkCodes)
        {
            var remarkCodesList = remarkCodes?.ToList() ?? new List<int>();

            if (rule == null)
            {
                return;
            }

            var ruleList = rule.RemarkCodes?.Select(x => x.Id).ToList() ?? new List<int>();

            var validRemarkCodes = remarkCodesList.Except(ruleList).ToList();

            var invalidRemarkCodes = ruleList.Except(remarkCodesList).ToList();

            if (rule.RemarkCodes == null)
            {
                rule.RemarkCodes = new List<BillingRemarkCode>();
            }

            foreach (var id in invalidRemarkCodes)
            {
                var invalidRemarkCode = rule.RemarkCodes.SingleOrDefault(x => x.Id == id);

                if (invalidRemarkCode != null)
                {
                    rule.RemarkCodes.Remove(invalidRemarkCode);
                }
            }

            foreach (var remarkCode in validRemarkCodes.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingRemarkCode>().GetById(chunkIds, chunkSize: 1000)))
            {
                rule.RemarkCodes.Add(remarkCode);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Same diff applied to adjustment group codes. A null input is treated as empty and clears
        /// every group code link.
        /// </summary>
        private void UpdateGroupCodes(BillingPaymentPostingRule rule, IEnumerable<int> groupCodes)
        {
            var groupCodesList = groupCodes?.ToList() ?? new List<int>();

            if (rule == null)
            {
                return;
            }

            var ruleList = rule.GroupCodes?.Select(x => x.Id).ToList() ?? new List<int>();

            var validGroupCodes = groupCodesList.Except(ruleList).ToList();

            var invalidGroupCodes = ruleList.Except(groupCodesList).ToList();

            if (rule.GroupCodes == null)
            {
                rule.GroupCodes = new List<BillingAdjustmentGroupCode>();
            }

            foreach (var id in invalidGroupCodes)
            {
                var invalidGroupCode = rule.GroupCodes.SingleOrDefault(x => x.Id == id);

                if (invalidGroupCode != null)
                {
                    rule.GroupCodes.Remove(invalidGroupCode);
                }
            }

            foreach (var groupCode in validGroupCodes.Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingAdjustmentGroupCode>().GetById(chunkIds, chunkSize: 1000)))
            {
                rule.GroupCodes.Add(groupCode);
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Returns an empty list when the rule does not exist or has no cases. The query runs in
        /// the database and only ids are returned.
        /// </summary>
        public IList<int> GetCaseIds(int id)
        {
            return _context.GetRepository<BillingPaymentPostingRule>().GetAll(false)
                   .Where(r => r.Id == id)
                   .SelectMany(r => r.Cases)
                   .Select(c => c.Id)
                   .ToList();
        }

        public void UpdateCases(int id, IList<int> casesIds)
        {
            // Include loads the current cases so the diff can see them. Single throws when no rule
            // has this id.
            var rule = _context.GetRepository<BillingPaymentPostingRule>().GetAll(false).Include(t => t.Cases).Single(t => t.Id == id);
            UpdateCases(rule, casesIds);
        }

        /// <summary>
        /// Count is evaluated in the database and gives 0 for an unknown rule id.
        /// </summary>
        public int GetCaseCount(int id)
        {
            return _context.GetRepository<BillingPaymentPostingRule>().GetAll(false)
                   .Where(r => r.Id == id)
                   .SelectMany(r => r.Cases)
                   .Count();
        }

        /// <summary>
        /// Transforms raw database rule entities into compiled in-memory DTOs
        /// with pre-computed HashSets for O(1) matching.
        /// </summary>
        public List<CompiledPostingRule> CompileRules(IEnumerable<BillingPaymentPostingRule> rules)
        {
            // Inactive rules are filtered out again here, but the effective date is not checked.
            // Code sets are case-insensitive and skip blank codes, so rule code "co" matches
            // payment code "CO". Rule codes are not trimmed, while MatchPayments trims payment
            // codes.
            return rules
                .Where(r => r.Active)
                .Select(r => new CompiledPostingRule
                {
                    RuleId = r.Id,
                    Name = r.Name,
                    Active = r.Active,
                    EffectiveDate = r.EffectiveDate,
                    AllBillTypes = r.AllBillTypes,
                    BillTypeIds = r.BillTypes?.Select(x => x.Id).ToHashSet() ?? new HashSet<int>(),
                    AllPayers = r.AllPayers,
                    PayerIds = r.Payers?.Select(x => x.Id).ToHashSet() ?? new HashSet<int>(),
                    AdjustmentCodes = (r.AdjustmentCodes ?? Enumerable.Empty<BillingAdjusmentCode>())
                        .Select(x => x.Code)
                        .Where(c => !string.IsNullOrWhiteSpace(c))
                        .ToHashSet(StringComparer.OrdinalIgnoreCase),
                    RemarkCodes = (r.RemarkCodes ?? Enumerable.Empty<BillingRemarkCode>())
                        .Select(x => x.Code)
                        .Where(c => !string.IsNullOrWhiteSpace(c))
                        .ToHashSet(StringComparer.OrdinalIgnoreCase),
                    GroupCodes = (r.GroupCodes ?? Enumerable.Empty<BillingAdjustmentGroupCode>())
                        .Select(x => x.Code)
                        .Where(c => !string.IsNullOrWhiteSpace(c))
                        .ToHashSet(StringComparer.OrdinalIgnoreCase),
                    ActionTransactionOnHold = r.ActionTransactionOnHold,
                    ActionAddToCase = r.ActionAddToCase,
                    ActionNotifyAssignedTo = r.ActionNotifyAssignedTo,
                    CaseIds = r.Cases?.Select(c => c.Id).ToList() ?? new List<int>()
                })
                .ToList();
        }

        /// <summary>
        /// Evaluates a single compiled rule against a single payment.
        /// AllPayers or AllBillTypes means no filter on that dimension.
        /// The rule must have at least one adjustment, remark or group code, and every code
        /// collection configured on the rule must be matched by the payment's codes.
        /// When ActionTransactionOnHold is true, a single matching code is sufficient for each
        /// configured collection. When false, ALL rule codes of each collection must be present in the payment.
        /// </summary>
        private bool MatchesRule(
            Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO payment,
            CompiledPostingRule rule,
            HashSet<string> paymentAdjCodes,
            HashSet<string> paymentRemarkCodes,
            HashSet<string> paymentGroupCodes)
        {
            // --- Filter dimensions ---
            if (!rule.AllBillTypes && !rule.BillTypeIds.Contains(payment.BillTypeId))
            {
                // A rule limited to certain bill types rejects any payment whose BillTypeId is not
                // in its set.
                return false;
            }

            if (!rule.AllPayers)
            {
                // A payment without a payer can match only rules with AllPayers set.
                if (!payment.PayerId.HasValue)
                {
                    return false;
                }

                if (!rule.PayerIds.Contains(payment.PayerId.Value))
                {
                    return false;
                }
            }

            // At least one code collection must be configured on the rule.
            if (rule.AdjustmentCodes.Count == 0 && rule.RemarkCodes.Count == 0 && rule.GroupCodes.Count == 0)
            {
                // A rule with no codes at all never matches, even when its bill type and payer
                // filters pass.
                return false;
            }

            bool adjMatch;
            bool remarkMatch;
            bool groupMatch;

            if (rule.ActionTransactionOnHold)
            {
                // OR logic: a single matching code per collection is enough.
                adjMatch = rule.AdjustmentCodes.Count == 0 || rule.AdjustmentCodes.Any(c => paymentAdjCodes.Contains(c));
                remarkMatch = rule.RemarkCodes.Count == 0 || rule.RemarkCodes.Any(c => paymentRemarkCodes.Contains(c));
                groupMatch = rule.GroupCodes.Count == 0 || rule.GroupCodes.Any(c => paymentGroupCodes.Contains(c));
            }
            else
            {
                // AND logic: every code in the rule must be present in the payment.
                adjMatch = rule.AdjustmentCodes.Count == 0 || rule.AdjustmentCodes.IsSubsetOf(paymentAdjCodes);
                remarkMatch = rule.RemarkCodes.Count == 0 || rule.RemarkCodes.IsSubsetOf(paymentRemarkCodes);
                groupMatch = rule.GroupCodes.Count == 0 || rule.GroupCodes.IsSubsetOf(paymentGroupCodes);
            }

            // All three collection checks must pass, so a rule with both adjustment and remark
            // codes needs both satisfied.
            return adjMatch && remarkMatch && groupMatch;
        }

        /// <summary>
        /// Executes a rules matching algorithm against a set of payments.
        /// The distinct codes of all charges of each payment are collected,
        /// and the payment is evaluated against every rule.
        /// </summary>
        private List<PaymentRuleMatch> MatchPayments(
            IEnumerable<Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> payments,
            List<CompiledPostingRule> rules)
        {
            // Payments with no matching rule are left out of the result entirely.
            var result = new List<PaymentRuleMatch>();

            foreach (var payment in payments)
            {
                // Collect all distinct codes across all charges.
                var adjCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var remarkCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var groupCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                // Codes are pooled across every charge. A rule needing codes A and B therefore
                // matches when A and B appear on different charges of the same payment.
                foreach (var charge in payment.Charges ?? Enumerable.Empty<Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO>())
                {
                    if (charge.AdjustmentCodesList != null)
                    {
                        foreach (var c in charge.AdjustmentCodesList)
                        {
                            if (!string.IsNullOrWhiteSpace(c))
                            {
                                // Trimmed before insertion, so " A " and "a" collapse into one
                                // entry in these case-insensitive sets.
                                adjCodes.Add(c.Trim());
                            }
                        }
                    }

                    if (charge.RemarkCodesList != null)
                    {
                        foreach (var r in charge.RemarkCodesList)
                        {
                            if (!string.IsNullOrWhiteSpace(r))
                            {
                                remarkCodes.Add(r.Trim());
                            }
                        }
                    }

                    if (charge.GroupCodeList != null)
                    {
                        foreach (var g in charge.GroupCodeList)
                        {
                            if (!string.IsNullOrWhiteSpace(g))
                            {
                                groupCodes.Add(g.Trim());
                            }
                        }
                    }
                }

                // Skip payments with no codes at all — nothing can match.
                if (!adjCodes.Any() && !remarkCodes.Any() && !groupCodes.Any())
                {
                    // A payment without codes would fail every rule anyway, because MatchesRule
                    // rejects rules with no codes. Skipping it saves the rule loop.
                    continue;
                }

                var matchedRules = new List<CompiledPostingRule>();

                foreach (var rule in rules)
                {
                    if (MatchesRule(payment, rule, adjCodes, remarkCodes, groupCodes))
                    {
                        matchedRules.Add(rule);
                    }
                }

                if (matchedRules.Any())
                {
                    // Case ids from all matched rules are merged without duplicates.
                    // TransactionOnHold is true if any matched rule has that action set.
                    result.Add(new PaymentRuleMatch
                    {
                        Payment = payment,
                        RuleIds = matchedRules.Select(r => r.RuleId).Distinct().ToList(),
                        CaseIds = matchedRules.SelectMany(r => r.CaseIds).Distinct().ToList(),
                        TransactionOnHold = matchedRules.Any(r => r.ActionTransactionOnHold)
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Core algorithm: evaluates a list of payments against all active, effective-date-valid rules.
        /// Returns a PaymentRuleMatch for every payment that matches at least one rule.
        /// </summary>
        private List<PaymentRuleMatch> GetApplyPostingRules(IEnumerable<Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> payments)
        {
            // The date comes from the server, with the time dropped, so a rule becomes effective
            // from the start of its EffectiveDate day regardless of the caller's clock.
            var currentDate = _context.GetServerTime().Date;

            var dbRules = _context
                .GetRepository<BillingPaymentPostingRule>()
                .GetAll(true)
                .Include(t => t.Cases)
                .Where(r => r.Active && r.EffectiveDate <= currentDate)
                .ToList();

            // The rules are compiled once per call and reused for every payment in the batch.
            var compiledRules = CompileRules(dbRules);

            return MatchPayments(payments, compiledRules);
        }

        /// <summary>
        /// Applies matching rules to payments
        /// </summary>
        /// <param name="payments">Recoupment transactions or any other transactions to be evaluated for rules</param>
        /// <returns>Transactions collection with it respective related cases</returns>
        public List<PaymentRuleMatch> ApplyPostingRules(IEnumerable<Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> payments)
        {
            // Matching does no writes. Only the case linking below changes data.
            var matches = GetApplyPostingRules(payments);

            // Shares this service's unit of work, so case updates go through the same context.
            var caseService = new CaseServices(_context);

            foreach (var match in matches)
            {
                // Matches without cases are still returned but trigger no case update.
                if (match.CaseIds.Any())
                    caseService.UpdateTransactionCases(match.Payment.Id, match.CaseIds, true);
            }

            // Returns every match, including those whose rules carry no cases.
            return matches;
        }

        public void UpdateComment(int id, string comments)
        {
            // Expects an existing rule id. Only Comments changes before the commit.
            var rule = _context.GetRepository<BillingPaymentPostingRule>().GetById(id);

            rule.Comments = comments;

            _context.Commit();
        }
    }
}
