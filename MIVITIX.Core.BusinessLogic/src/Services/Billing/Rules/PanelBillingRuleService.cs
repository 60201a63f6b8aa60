/*
 * Decides whether a panel billing rule can be saved without overlapping another active rule, and
 * applies active rules to an order's pending tests. The create, read and update calls pass
 * straight through to the rule DAO. CanInsertOrUpdate loads the active rule entities and compares
 * each one with the candidate, one dimension at a time, through ListUtils.CompareListItems. It
 * keeps the overlapping rules in a field that RulesConflict exposes afterwards. ApplyRules runs
 * IsRuleApplicable over the active rules, and that method both tests a rule and rewrites the
 * order's test statuses, so each match changes what the next rule sees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class PanelBillingRuleService: IPanelBillingRuleService
    {
        /// <summary>
        /// Holds the conflicts found by the last CanInsertOrUpdate call; it is null until that
        /// method has run and is replaced on every call, so callers sharing one instance share this
        /// result.
        /// </summary>
        private IQueryable<PanelBillingRule> rulesConflict;
        
        private readonly IDAOPanelBillingRule _daoPanelBillingRule;
        private readonly IDAOBillType _daoBillType;

        /// <summary>
        /// Each instance opens its own rule and bill type DAOs on the given connection; the bill
        /// type DAO is used only to expand rules that cover all payers.
        /// </summary>
        public PanelBillingRuleService(string connectionString, SqlConfiguration configuration)
        {
            _daoPanelBillingRule = new DAOPanelBillingRule(connectionString, configuration);
            _daoBillType = new DAOBillType(connectionString, configuration);
        }

        public void Dispose()
        {
            _daoPanelBillingRule?.Dispose();
        }

        /// <summary>
        /// Returns entities rather than DTOs because CanInsertOrUpdate reads their BillTypes,
        /// Payers, Clients, Patients and Test collections as Id lists.
        /// </summary>
        public IQueryable<PanelBillingRule> GetAllEntities()
        {
            return _daoPanelBillingRule.GetAllPanelBillingRuleEntities();
        }

        public IQueryable<PanelBillingRuleDTO> GetAll()
        {
            return _daoPanelBillingRule.GetAllPanelBillingRules();
        }

        public IQueryable<PanelBillingRuleDTO> GetActives()
        {
            return _daoPanelBillingRule.GetActivePanelBillingRules();
        }

        public IQueryable<PanelBillingRuleDTO> GetActivesWithRelations()
        {
            return _daoPanelBillingRule.GetActivePanelBillingRulesWithRelations();
        }

        public PanelBillingRuleDTO GetById(int id)
        {
            return _daoPanelBillingRule.GetByIdPanelBillingRule(id);
        }

        public string GetCommentsById(int id)
        {
            return _daoPanelBillingRule.GetCommentsById(id);
        }

        public int Insert(PanelBillingRuleDTO p)
        {
            return _daoPanelBillingRule.InsertPanelBillingRule(p);
        }

        public PanelBillingRuleDTO Update(PanelBillingRuleDTO p)
        {
            return _daoPanelBillingRule.UpdatePanelBillingRule(p);
        }

        public void UpdateComment(int id, string comment)
        {
            _daoPanelBillingRule.UpdateComment(id, comment);
        }
        
        /// <summary>
        /// Meaningful only after CanInsertOrUpdate; it wraps an in-memory list, so reading it does
        /// not query the database.
        /// </summary>
        public IQueryable<PanelBillingRule> RulesConflict
        {
            get { return rulesConflict; }
        }
        
        /// <summary>
        /// Returns true when no other active rule overlaps the candidate. A stored rule is compared
        /// only if it has the same PanelId and at least one of BillToInsurance, BillToClient or
        /// BillToPatient holds the same value in both rules. Bill types, payers, clients, patients
        /// and tests are then checked in that order. A NoConflict result on any list ends the check
        /// for that rule, OrderedAreEqual adds nothing, and any other result is recorded.
        /// </summary>
        public bool CanInsertOrUpdate(PanelBillingRuleDTO dto)
        {
            var conflictRules = new List<PanelBillingRule>();

            foreach (var panelBillingRule in GetAllEntities().Where(t => t.Active))
            {
                // Skips the candidate's own stored row, so an update is never compared with its
                // previous version.
                if (panelBillingRule.Id != dto.Id)
                {
                    var resultsList = new List<ComparisonResult>();

                    if (panelBillingRule.PanelId == dto.PanelId &&
                        (panelBillingRule.BillToInsurance == dto.BillToInsurance ||
                         panelBillingRule.BillToClient == dto.BillToClient ||
                         panelBillingRule.BillToPatient == dto.BillToPatient))
                    {
                        // When only one side covers all bill types, a fixed direction is recorded
                        // without comparing lists. When both cover all, nothing is added. When
                        // neither does, the Id lists are compared.
                        if (panelBillingRule.AllBillTypes && !dto.AllBillTypes)
                        {
                            var check = ComparisonResult.BetaIsBigger;
                            resultsList.Add(check);
                        }
                        else if (!panelBillingRule.AllBillTypes && dto.AllBillTypes)
                        {
                            var check = ComparisonResult.AlfaIsBigger;
                            resultsList.Add(check);
                        }
                        else if (!(panelBillingRule.AllBillTypes && dto.AllBillTypes))
                        {
                            var check = ListUtils.CompareListItems(
                                panelBillingRule.BillTypes.Select(t => t.Id).ToList(),
                                dto.BillTypes.ToList());
                            // Disjoint bill type lists mean the two rules can never match the same
                            // order, so the stored rule is dropped from further checks.
                            if (check == ComparisonResult.NoConflict)
                            {
                                continue;
                            }

                            if (check != ComparisonResult.OrderedAreEqual)
                            {
                                resultsList.Add(check);
                            }
                        }

                        var checkPayers = false;
                        var checkPayersDto = false;
                        var payersFromRule = new HashSet<int>();
                        var payersFromDto = new HashSet<int>();

                        // A rule that covers all payers is expanded to the payers reachable
                        // through its bill types, so payers are always compared as lists, unlike
                        // the other dimensions.
                        if (panelBillingRule.AllPayers)
                        {
                            checkPayers = true;
                            payersFromRule = GetRelatedPayers(new PanelBillingRuleDTO(panelBillingRule));
                        }

                        if (dto.AllPayers)
                        {
                            checkPayersDto = true;
                            payersFromDto = GetRelatedPayers(dto);
                        }

                        var checkPanels = ListUtils.CompareListItems(
                            checkPayers
                                ? payersFromRule.ToList()
                                : panelBillingRule.Payers.Select(p => p.Id).ToList(),
                            checkPayersDto ? payersFromDto.ToList() : dto.Payers.ToList());
                        if (checkPanels == ComparisonResult.NoConflict)
                        {
                            continue;
                        }

                        if (checkPanels != ComparisonResult.OrderedAreEqual)
                        {
                            resultsList.Add(checkPanels);
                        }

                        if (panelBillingRule.AllClients && !dto.AllClients)
                        {
                            var check = ComparisonResult.BetaIsBigger;
                            resultsList.Add(check);
                        }
                        else if (!panelBillingRule.AllClients && dto.AllClients)
                        {
                            var check = ComparisonResult.AlfaIsBigger;
                            resultsList.Add(check);
                        }
                        else if (!(panelBillingRule.AllClients && dto.AllClients))
                        {
                            var check = ListUtils.CompareListItems(
                                panelBillingRule.Clients.Select(t => t.Id).ToList(),
                                dto.Clients.ToList());
                            if (check == ComparisonResult.NoConflict)
                            {
                                continue;
                            }

                            if (check != ComparisonResult.OrderedAreEqual)
                            {
                                resultsList.Add(check);
                            }
                        }

                        if (panelBillingRule.AllPatients && !dto.AllPatients)
                        {
                            var check = ComparisonResult.BetaIsBigger;
                            resultsList.Add(check);
                        }
                        else if (!panelBillingRule.AllPatients && dto.AllPatients)
                        {
                            var check = ComparisonResult.AlfaIsBigger;
                            resultsList.Add(check);
                        }
                        else if (!(panelBillingRule.AllPatients && dto.AllPatients))
                        {
                            var check = ListUtils.CompareListItems(
                                panelBillingRule.Patients.Select(t => t.Id).ToList(),
                                dto.Patients.ToList());
                            if (check == ComparisonResult.NoConflict)
                            {
                                continue;
                            }

                            if (check != ComparisonResult.OrderedAreEqual)
                            {
                                resultsList.Add(check);
                            }
                        }

                        {
                            // Tests have no all-tests shortcut here; the stored Test ids are
                            // always compared with the candidate's Tests list.
                            var test = ListUtils.CompareListItems(panelBillingRule.Test.Select(t => t.Id).ToList(),
                                dto.Tests.ToList());
                            if (test == ComparisonResult.NoConflict)
                            {
                                continue;
                            }

                            if (test != ComparisonResult.OrderedAreEqual)
                            {
                                resultsList.Add(test);
                            }

                            // The stored rule conflicts when every dimension is equal or when all
                            // recorded results are the same value. For example, [AlfaIsBigger,
                            // AlfaIsBigger] conflicts, while [AlfaIsBigger, BetaIsBigger] does
                            // not, because the recorded results disagree.
                            if (resultsList.Count == 0)
                            {
                                conflictRules.Add(panelBillingRule);
                            }
                            else if (!resultsList.Any(o => o != resultsList[0]))
                            {
                                conflictRules.Add(panelBillingRule);
                            }
                        }
                    }
                }
            }

            // Stored before returning, so RulesConflict reflects this call even when it is empty.
            rulesConflict = conflictRules.AsQueryable();
            return conflictRules.Count == 0;
        }

        /// <summary>
        /// Collects the payer ids attached to the bill types the DTO lists; the set keeps a payer
        /// shared by several bill types only once.
        /// </summary>
        private HashSet<int> GetRelatedPayers(PanelBillingRuleDTO dto)
        {
            var hashSet = new HashSet<int>();
            var billTypes = _daoBillType.GetBillTypesMultiplePayers(new HashSet<int>(dto.BillTypes));
            foreach (var billingBillType in billTypes)
            {
                foreach (var payer in billingBillType.Payers)
                {
                    if (!hashSet.Contains(payer.Id))
                    {
                        hashSet.Add(payer.Id);
                    }
                }
            }

            return hashSet;
        }

        /// <summary>
        /// Loads the active rules into memory, then filters lazily. IsRuleApplicable changes the
        /// order only when the result is enumerated, and enumerating it again re-runs the checks
        /// against the already changed order. A match moves its panel to NoBill, so a later rule
        /// for the same panel no longer finds it pending; the first matching rule per panel wins.
        /// </summary>
        public IEnumerable<PanelBillingRuleDTO> ApplyRules(OrderBillingRuleDTO orderBillingRule)
        {
            return GetActivesWithRelations().ToList().Where(x => IsRuleApplicable(x, orderBillingRule));
        }

        /// <summary>
        /// Checks the rule against the order and, on a match, marks the order's tests in place.
        /// </summary>
        public bool IsRuleApplicable(PanelBillingRuleDTO ruleDto, OrderBillingRuleDTO order)
        {
            var rule = ruleDto;

            if (rule == null)
            {
                return false;
            }

            // Only tests still Pending count, so tests already set by another rule are ignored.
            var tests = order.Tests.Where(x => x.BillStatus == ChargeBillStatus.Pending)
                .Select(x => x.Id).ToArray();
            var isRuleApplicable = true;
            // A rule with no EffectiveDate always passes; otherwise it starts on that UTC day, so
            // a rule dated today passes and one dated tomorrow fails.
            isRuleApplicable = isRuleApplicable &&
                               (!rule.EffectiveDate.HasValue || rule.EffectiveDate.Value <= DateTime.UtcNow.Date);

            // The rule's panel must itself be one of the order's pending tests.
            isRuleApplicable = isRuleApplicable && (tests.Contains(rule.PanelId));
            isRuleApplicable = isRuleApplicable &&
                               ((order.BillTo == BillingType.Insurance && rule.BillToInsurance) ||
                                (order.BillTo == BillingType.Client && rule.BillToClient) ||
                                (order.BillTo == BillingType.Patient && rule.BillToPatient));
            // Bill type and payer limits apply only to rules with BillToInsurance set; other rules
            // skip both checks whatever the order's BillTo is.
            isRuleApplicable = isRuleApplicable &&
                               (!rule.BillToInsurance || rule.AllBillTypes || rule.BillTypes.Contains(order.BillTypeId));
            isRuleApplicable = isRuleApplicable &&
                               (rule.AllClients || rule.Clients.Contains(order.ClientId));
            isRuleApplicable = isRuleApplicable &&
                               (!rule.BillToInsurance || (rule.AllPayers || rule.Payers.Contains(order.PayerId)));
            isRuleApplicable = isRuleApplicable &&
                               (rule.AllPatients || rule.Patients.Contains(order.PatientId));
            if (isRuleApplicable)
            {
                // Example: for pending tests 10, 11 and 12, a rule with PanelId 10 and Tests [11]
                // gives 11 BillingByRule and leaves 12 Pending; the next step then sets 10 to
                // NoBill.
                foreach (var test in order.Tests.Where(x => x.BillStatus == ChargeBillStatus.Pending))
                {
                    test.BillStatus = rule.AllTest || rule.Tests.Contains(test.Id)
                        ? ChargeBillStatus.BillingByRule
                        : test.BillStatus;
                }

                // Runs after the loop so the panel ends up NoBill even when AllTest marked it
                // BillingByRule; Single throws if the order holds no test, or more than one test,
                // with the panel's Id.
                order.Tests
                    .Single(x => x.Id == rule.PanelId).BillStatus = ChargeBillStatus.NoBill;
            }

            return isRuleApplicable;
        }
    }
}
