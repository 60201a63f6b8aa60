/*
 * Manages permitted diagnosis rules. Most methods pass reads and writes straight to a permitted
 * diagnosis data access object, and the service itself adds conflict detection and rule matching.
 * GetInsertUpdateConflicts compares a candidate rule, dimension by dimension, with each stored
 * active rule that has the same CPT code and gender. It returns the stored rules that duplicate
 * the candidate, contain it or are contained by it, and leaves the direction for each in
 * RulesConflictDetails, which is null until that call has run. ApplyRules loads the active rules
 * once into a cache ordered by last modification and returns the first one IsRuleApplicable
 * accepts for an order and charge. A second data access object supplies bill type payers for the
 * conflict check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Diagnosis;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;


namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    /// <summary>
    /// Permitted Diagnosis Service
    /// </summary>
    public class PermittedDiagnosisService : IPermittedDiagnosisService
    {
        /// <summary>
        /// Every read and write of rules in this class goes through this object, and Dispose
        /// releases it.
        /// </summary>
        private readonly IDAOPermittedDiagnosis _daoPermittedDiagnosis;
        /// <summary>
        /// Used only in the conflict check, to find the payers of a rule's bill types when that
        /// rule covers all payers.
        /// </summary>
        private readonly IDAOBillType _daoBillType;

        /// <summary>
        /// Conflicts
        /// </summary>
        private Dictionary<int, ComparisonResult> _rulesConflictDetails;

        /// <summary>
        /// Cached active rules, ordered by last modification date.
        /// </summary>
        private List<PermittedDiagnosisDTO> _diagnosisRules;

        /// <summary>
        /// Conflicts Details
        /// </summary>
        public Dictionary<int, ComparisonResult> RulesConflictDetails => _rulesConflictDetails;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="configuration"></param>
        public PermittedDiagnosisService(string connectionString, SqlConfiguration configuration)
        {
            // Both data access objects are built from the same connection string and configuration
            // and are owned by this service instance.
            _daoPermittedDiagnosis = new DAOPermittedDiagnosis(connectionString, configuration);
            _daoBillType = new DAOBillType(connectionString, configuration);

            // Starts empty so that the first ApplyRules call loads the active rules.
            _diagnosisRules = new List<PermittedDiagnosisDTO>();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            _daoPermittedDiagnosis?.Dispose();
        }

        /// <summary>
        /// Gets all Actives
        /// </summary>
        public IQueryable<PermittedDiagnosisDTO> GetActives()
        {
            return _daoPermittedDiagnosis.GetActivePermittedDiagnosis();
        }

        /// <summary>
        /// Gets all Actives with relations
        /// </summary>
        public IQueryable<PermittedDiagnosisDTO> GetActivesWithRelations()
        {
            // ApplyRules uses this variant because matching reads each rule's BillTypes, Payers
            // and Clients lists.
            return _daoPermittedDiagnosis.GetActivePermittedDiagnosisWithRelations();
        }

        /// <summary>
        /// Gets All the Permitted Diagnosis
        /// </summary>
        /// <returns></returns>
        public IQueryable<PermittedDiagnosisDTO> GetAll()
        {
            return _daoPermittedDiagnosis.GetAllPermittedDiagnosis();
        }

        /// <summary>
        /// Gets all with relations
        /// </summary>
        public IQueryable<PermittedDiagnosisDTO> GetAllWithRelations()
        {
            return _daoPermittedDiagnosis.GetAllPermittedDiagnosisWithRelations();
        }

        /// <summary>
        /// Gets All the Permitted Diagnosis Entities
        /// </summary>
        /// <returns></returns>
        public IQueryable<Domain.Data.Entities.Billing.Diagnosis.BillingPermittedDiagnosis> GetAllEntities()
        {
            return _daoPermittedDiagnosis.GetAllPermittedDiagnosisEntities();
        }

        /// <summary>
        /// Returns the PermittedDiagnosisDTO with specified Id
        /// <param name="id">The Permitted Diagnosis Id</param>
        /// </summary>
        public PermittedDiagnosisDTO GetById(int id)
        {
            return _daoPermittedDiagnosis.GetByIdPermittedDiagnosis(id);
        }

        /// <summary>
        /// Returns the Comments of the specified Permitted Diagnosis Id
        /// <param name="id">The Permitted Diagnosis Id</param>
        /// </summary>
        public string GetCommentsById(int id)
        {
            return _daoPermittedDiagnosis.GetCommentsById(id);
        }

        /// <summary>
        /// Inserts a permitted diagnosis 
        /// </summary>
        /// <param name="permittedDiagnosisProjection"></param>
        public int Insert(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            return _daoPermittedDiagnosis.InsertPermittedDiagnosis(permittedDiagnosisProjection);
        }

        /// <summary>
        /// Update a PermittedDiagnosisDTO
        /// </summary>
        /// <param name="permittedDiagnosisProjection"></param>
        public PermittedDiagnosisDTO Update(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            // Inserts and updates do not touch the ApplyRules cache, so an instance that has
            // already loaded rules keeps matching against its earlier copy.
            return _daoPermittedDiagnosis.UpdatePermittedDiagnosis(permittedDiagnosisProjection);
        }

        /// <summary>
        /// Update a PermittedDiagnosisDTO and relations
        /// </summary>
        /// <param name="permittedDiagnosisProjection"></param>
        public PermittedDiagnosisDTO UpdatePermittedDiagnosisAndRelations(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            return _daoPermittedDiagnosis.UpdatePermittedDiagnosisAndRelations(permittedDiagnosisProjection);
        }

        /// <summary>
        /// Update a PermittedDiagnosisDTO comments
        /// </summary>
        /// <param name="permittedDiagnosisProjection"></param>
        public void UpdatePermittedDiagnosisComments(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            _daoPermittedDiagnosis.UpdatePermittedDiagnosisComments(permittedDiagnosisProjection);
        }

        /// <summary>
        /// Update a PermittedDiagnosisDTO diagnosis
        /// </summary>
        /// <param name="permittedDiagnosisProjection"></param>
        public void UpdatePermittedDiagnosisDiagnosis(PermittedDiagnosisDTO permittedDiagnosisProjection)
        {
            _daoPermittedDiagnosis.UpdatePermittedDiagnosisDiagnosis(permittedDiagnosisProjection);
        }


        /// <summary>
        /// Get insert or update conflicted  Rule
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public IEnumerable<PermittedDiagnosisDTO> GetInsertUpdateConflicts(PermittedDiagnosisDTO dto)
        {
            // Conflicting stored rules are collected in the order the data access layer lists
            // them.
            var conflicts = new List<PermittedDiagnosisDTO>();
            // The details map is replaced on every call, so it holds only the latest check; its
            // keys are the Ids of the conflicting stored rules.
            _rulesConflictDetails = new Dictionary<int, ComparisonResult>();
            // The candidate is compared only with active rules, loaded together with their bill
            // type, payer and client lists.
            var rules = _daoPermittedDiagnosis.GetActivePermittedDiagnosisWithRelations().ToList();
            foreach (PermittedDiagnosisDTO rule in rules)
            {
                List<ComparisonResult> resultsList;
                ComparisonResult result;

                // Skipping the candidate's own Id stops an update from conflicting with the stored
                // copy of the same rule; a candidate whose Id matches no stored rule is compared
                // with all of them.
                if (rule.Id == dto.Id)
                {
                    continue;
                }

                // CptCodeId comparison
                // Gender comparison
                if (rule.CptCodeId == dto.CptCodeId && rule.Gender == dto.Gender)
                {
                    // Only rules with the same CPT code and an exactly equal Gender value are
                    // compared further. Each entry added below records how the stored rule (first)
                    // compares with the candidate (second) on one dimension, and equal dimensions
                    // add nothing.
                    resultsList = new List<ComparisonResult>();

                    // BillTypes Comparison
                    if (!(rule.AllBillTypes && dto.AllBillTypes))
                    {
                        // If both sides cover all bill types, this dimension is equal. A side that
                        // covers all counts as broader: stored all against a candidate list gives
                        // FirstBiggerThanSecond, and the reverse gives FirstSmallerThanSecond.
                        if (rule.AllBillTypes && (!dto.AllBillTypes))
                        {
                            result = ComparisonResult.FirstBiggerThanSecond;
                            resultsList.Add(result);
                        }
                        else if ((!rule.AllBillTypes) && dto.AllBillTypes)
                        {
                            result = ComparisonResult.FirstSmallerThanSecond;
                            resultsList.Add(result);
                        }
                        else
                        {
                            // Both sides list specific bill types. An Error result moves on to the
                            // next stored rule, so that rule is never reported.
                            result = ListUtils.CompareListItems(rule.BillTypes.ToList(), dto.BillTypes.ToList());
                            if (result == ComparisonResult.Error)
                            {
                                continue;
                            }
                            if (result != ComparisonResult.SameItems)
                            {
                                resultsList.Add(result);
                            }
                        }
                    }


                    // Payers Comparison
                    bool rulePayersListBasedOnBillType = false;
                    // Payers work differently from the other dimensions. A side that covers all
                    // payers is not simply broader; it is expanded into the payers of its bill
                    // types and compared as a list. For example, stored all payers over bill types
                    // whose payers are {3, 5}, against a candidate listing {3, 5}, gives
                    // SameItems.
                    bool itemPayersListBasedOnBillType = false;
                    var ruleRelatedPayers = new HashSet<int>();
                    var itemRelatedPayers = new HashSet<int>();

                    if (rule.AllPayers)
                    {
                        rulePayersListBasedOnBillType = true;
                        ruleRelatedPayers = GetRelatedPayers(rule);
                    }

                    if (dto.AllPayers)
                    {
                        itemPayersListBasedOnBillType = true;
                        itemRelatedPayers = GetRelatedPayers(dto);
                    }

                    // In the mixed case, the side that covers all payers uses its expanded set and
                    // the other side uses its own Payers list.
                    result = ListUtils.CompareListItems(rulePayersListBasedOnBillType ? ruleRelatedPayers.ToList() : rule.Payers.ToList(), itemPayersListBasedOnBillType ? itemRelatedPayers.ToList() : dto.Payers.ToList());
                    if (result == ComparisonResult.Error)
                    {
                        continue;
                    }
                    if (result != ComparisonResult.SameItems)
                    {
                        resultsList.Add(result);
                    }


                    // Clients Comparison
                    if (!(rule.AllClients && dto.AllClients))
                    {
                        // Clients follow the same broader or narrower rule as bill types.
                        if (rule.AllClients && (!dto.AllClients))
                        {
                            result = ComparisonResult.FirstBiggerThanSecond;
                            resultsList.Add(result);
                        }
                        else if ((!rule.AllClients) && dto.AllClients)
                        {
                            result = ComparisonResult.FirstSmallerThanSecond;
                            resultsList.Add(result);
                        }
                        else
                        {
                            result = ListUtils.CompareListItems(rule.Clients.ToList(), dto.Clients.ToList());
                            if (result == ComparisonResult.Error)
                            {
                                continue;
                            }
                            if (result != ComparisonResult.SameItems)
                            {
                                resultsList.Add(result);
                            }
                        }
                    }


                    // Age range Comparison
                    bool ruleRangeFindsNullValues = false;
                    // A side has no age limit only when all six components are literally 0. With
                    // lifted equality a null component fails the test, so nulls fall through to
                    // the range comparison, where they count as 0.
                    bool itemRangeFindsNullValues = false;

                    if (rule.InitYear == rule.InitMonth
                        && rule.InitMonth == rule.InitDay
                        && rule.InitDay == 0
                        && rule.FinalYear == rule.FinalMonth
                        && rule.FinalMonth == rule.FinalDay
                        && rule.FinalDay == 0)
                    {
                        ruleRangeFindsNullValues = true;
                    }

                    if (dto.InitYear == dto.InitMonth
                        && dto.InitMonth == dto.InitDay
                        && dto.InitDay == 0
                        && dto.FinalYear == dto.FinalMonth
                        && dto.FinalMonth == dto.FinalDay
                        && dto.FinalDay == 0)
                    {
                        itemRangeFindsNullValues = true;
                    }

                    // A side with no age limit is broader than a limited one, in the same way as
                    // covering all bill types.
                    if (!(ruleRangeFindsNullValues && itemRangeFindsNullValues))
                    {
                        if (ruleRangeFindsNullValues && (!itemRangeFindsNullValues))
                        {
                            result = ComparisonResult.FirstBiggerThanSecond;
                            resultsList.Add(result);
                        }
                        else if ((!ruleRangeFindsNullValues) && itemRangeFindsNullValues)
                        {
                            result = ComparisonResult.FirstSmallerThanSecond;
                            resultsList.Add(result);
                        }
                        else
                        {
                            // Create ranges
                            AgeRangeUtils.Range ruleRange = new AgeRangeUtils.Range();
                            // Each bound is turned into a single number by
                            // AgeRangeUtils.CalculateUnits so the two ranges can be compared. An
                            // Error result again skips this stored rule.
                            ruleRange.Start = AgeRangeUtils.CalculateUnits(rule.InitYear ?? 0, rule.InitMonth ?? 0, rule.InitDay ?? 0);
                            ruleRange.End = AgeRangeUtils.CalculateUnits(rule.FinalYear ?? 0, rule.FinalMonth ?? 0, rule.FinalDay ?? 0);

                            AgeRangeUtils.Range itemRange = new AgeRangeUtils.Range();
                            itemRange.Start = AgeRangeUtils.CalculateUnits(dto.InitYear ?? 0, dto.InitMonth ?? 0, dto.InitDay ?? 0);
                            itemRange.End = AgeRangeUtils.CalculateUnits(dto.FinalYear ?? 0, dto.FinalMonth ?? 0, dto.FinalDay ?? 0);

                            // Compare ranges
                            result = AgeRangeUtils.CompareAgeRanges(ruleRange, itemRange);
                            if (result == ComparisonResult.Error)
                            {
                                continue;
                            }
                            if (result != ComparisonResult.SameItems)
                            {
                                resultsList.Add(result);
                            }
                        }
                    }

                    // no differences found
                    if (resultsList.Count == 0)
                    {
                        // Every dimension is equal, so the stored rule duplicates the candidate.
                        conflicts.Add(rule);
                        _rulesConflictDetails.Add(rule.Id, ComparisonResult.SameItems); // conflicts due to same CptCodeId, Gender, BillTypes, Payers, Clients and Range
                    }
                    else if (!resultsList.Any(o => o != resultsList[0]))
                    {
                        // All differing dimensions point the same way, so one rule wholly contains
                        // the other. For example, [FirstBiggerThanSecond] alone (the stored rule
                        // covers all clients and the candidate lists some) is a conflict.
                        // [FirstBiggerThanSecond, FirstSmallerThanSecond] means each rule is
                        // broader somewhere, and it is not reported.
                        conflicts.Add(rule);

                        // FirstBiggerThanSecond means the stored rule is the broader one, and
                        // FirstSmallerThanSecond means the candidate is.
                        if (resultsList[0] == ComparisonResult.FirstBiggerThanSecond)
                        {
                            _rulesConflictDetails.Add(rule.Id, ComparisonResult.FirstBiggerThanSecond);
                        }
                        else if (resultsList[0] == ComparisonResult.FirstSmallerThanSecond)
                        {
                            _rulesConflictDetails.Add(rule.Id, ComparisonResult.FirstSmallerThanSecond);
                        }
                    }
                }
            }


            // An empty result means no stored rule duplicates the candidate or nests with it.
            return conflicts;
        }


        /// <summary>
        /// Gets related payers based on bill types
        /// </summary>
        /// <param name="item">permitted diagnosis rule</param>
        /// <returns>Hash with Payers</returns>
        private HashSet<int> GetRelatedPayers(PermittedDiagnosisDTO item)
        {
            var relatedPayers = new HashSet<int>();
            // All bill types of the rule are looked up in one call, and the payer Ids of each are
            // merged into one set, so a payer shared by several bill types appears once.
            var billType = _daoBillType.GetBillTypesMultiplePayers(new HashSet<int>(item.BillTypes));
            foreach (var bill in billType)
            {
                foreach (var payer in bill.Payers)
                {
                    if (!relatedPayers.Contains(payer.Id))
                    {
                        relatedPayers.Add(payer.Id);
                    }
                }
            }

            return relatedPayers;
        }


        /// <summary>
        /// Apply rules from the rules list.
        /// </summary>
        /// <param name="order">The order payload</param>
        /// <param name="charge">The charge payload</param>
        /// <returns>First applicable permitted diagnosis rule</returns>
        public PermittedDiagnosisDTO ApplyRules(OrderBillingRuleDTO order, ChargeDTO charge)
        {
            // The cache is filled on first use and then kept for the life of the instance. If
            // there are no active rules it stays empty, so every call queries again.
            if (_diagnosisRules == null || !_diagnosisRules.Any())
            {
                // The newest modification comes first, so when several rules apply, the most
                // recently modified one wins.
                _diagnosisRules = GetActivesWithRelations().ToList().OrderByDescending(x => x.LastModifiedDate).ToList();
            }

            // Gives null when no cached rule applies.
            var rule = _diagnosisRules.FirstOrDefault(x => IsRuleApplicable(x, order, charge));
            return rule;
        }

        /// <summary>
        /// Apply a rule to a charge
        /// </summary>
        /// <param name="rule">The permitted diagnosis rule</param>
        /// <param name="order">The order</param>
        /// <param name="charge">The charge</param>
        /// <returns></returns>
        public bool IsRuleApplicable(PermittedDiagnosisDTO rule, OrderBillingRuleDTO order, ChargeDTO charge)
        {

            if (rule == null)
            {
                return false;
            }

            // Check if the rule is applicable
            var applies = (rule.CptCodeId == charge.CptCodeId) &&
                           rule.Gender.HasFlag(string.IsNullOrEmpty(order.Gender) ? Gender.Unknown : order.Gender.StringToValue<Gender>());

            // Check Age Range if it exists. If the range is 0 - 0, then it means that there is no range
            int finalYear = rule.FinalYear ?? 0;
            int finalMonth = rule.FinalMonth ?? 0;
            int finalDay = rule.FinalDay ?? 0;

            int initYear = rule.InitYear ?? 0;
            int initMonth = rule.InitMonth ?? 0;
            int initDay = rule.InitDay ?? 0;

            // Both bounds are compared as offsets from DateTime.MinValue, and the age check runs
            // only when the upper bound is strictly later. A 0-0 range, or one whose upper bound
            // is not above its lower bound, sets no age limit.
            var comparison = DateTime.Compare(DateTime.MinValue.AddYears(finalYear).AddMonths(finalMonth).AddDays(finalDay), DateTime.MinValue.AddYears(initYear).AddMonths(initMonth).AddDays(initDay));
            if (applies && comparison > 0)
            {
                // Without a birth date the age limit is skipped, and the rule can still apply.
                if (order.BirthDate != null)
                {
                    // Get the start and end dates based on the birth date
                    DateTime startDate = ((DateTime)order.BirthDate).Date.AddYears(initYear).AddMonths(initMonth).AddDays(initDay);
                    // The years, months and days of each limit are added to the birth date, and
                    // the patient's current age must fall between the two limits.
                    DateTime endDate = ((DateTime)order.BirthDate).Date.AddYears(finalYear).AddMonths(finalMonth).AddDays(finalDay);
                    // Both limits are inclusive and checked against today's date, so the same
                    // order can give a different result on another day. For example, limits of 6
                    // months and 2 years accept a patient from the day they turn 6 months old
                    // through the day they turn exactly 2.
                    applies = DateTime.Today >= startDate && DateTime.Today <= endDate;
                }
            }

            // Check if the rule applies to the bill type
            applies = applies && (rule.AllBillTypes || rule.BillTypes.Contains(order.BillTypeId));

            // Check if the rule applies to the client
            applies = applies && (rule.AllClients || rule.Clients.Contains(order.ClientId));

            // Check if the rule applies to the payer
            applies = applies && (rule.AllPayers || rule.Payers.Contains(order.PayerId));

            // Bill type, client and payer each pass when the rule covers all or lists the order's
            // Id. Unlike the conflict check, covering all payers here is not narrowed by bill
            // type, and once applies is false the later lookups are not evaluated.
            return applies;
        }

        /// <summary>
        /// Gets the Diagnosis list related to a specific Permitted Diagnosis Rule
        /// <param name="permittedDiagnosisRuleId">The Permitted Diagnosis Id</param>
        ///</summary>
        public IEnumerable<DiagnosisDTO> GetDiagnosisByPermittedDiagnosisId(int permittedDiagnosisRuleId)
        {
            // The service adds no filtering of its own and returns what the data access layer
            // gives for the rule Id.
            return _daoPermittedDiagnosis.GetDiagnosisByPermittedDiagnosisId(permittedDiagnosisRuleId);
        }
    }
}
