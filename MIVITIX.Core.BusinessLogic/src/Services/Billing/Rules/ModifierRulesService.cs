/*
 * Decides which billing modifier rule applies to a charge, and checks whether a new or edited rule
 * would clash with existing ones. Reads and writes of rules go straight to the modifier-rule
 * data-access object. The other data-access objects supply bill types, prior charges, orders and
 * an order's fees, organisms, sensitivities and procedures to the matching logic. ApplyRules loads
 * the active rules once into a per-instance cache, ordered newest-modified first, and returns the
 * first one that IsRuleApplicable accepts; that method builds on IsRuleApplicableOverCharge, which
 * matches a single charge and order. CanInsertOrUpdate compares a candidate rule against each rule
 * returned by GetRulesToCompare, dimension by dimension, and reports the clashing entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Orders;
using MIVITIX.Core.Domain.Services.Organisms;
using MIVITIX.Core.Domain.Services.Procedures;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules;

/// <summary>
/// Holds its data-access objects and the rule cache for its whole lifetime, so one instance keeps
/// serving the same cached rules across ApplyRules calls.
/// </summary>
public class ModifierRulesService : IModifierRuleService
{
    private readonly IDAOModifierRule _daoModifierRule;
    private readonly IDAOBillType _daoBillType;
    private readonly IDAOCharge _daoCharge;
    private readonly IDAOAditionalFee _daoAdditionalFeeOrder;
    private readonly IDAOTravelFee _daoTravelFeeOrder;
    private readonly IDAOBillingOrder _daoBillingOrder;
    private IDAOOrganism _daoOrganism;
    private readonly IDAOSensitivity _daoSensitivity;
    private readonly IDAOProcedure _daoProcedure;

    /// <summary>
    /// Cache of active rules with relations, filled by ApplyRules on first use and sorted by
    /// LastModifiedDate, newest first. It is refilled only while it is null or empty, so rules
    /// changed after the first load are not seen by this instance.
    /// </summary>
    private List<ModifierRuleDTO> _modifierRules;

    /// <summary>
    /// Creates each data-access object from the same connection string. The procedure and organism
    /// ones get a trimmed copy of the configuration; the rest receive the given configuration
    /// object itself.
    /// </summary>
    public ModifierRulesService(string connectionString, SqlConfiguration configuration)
    {
        _daoModifierRule = new DAOModifierRule(connectionString, configuration);
        _daoBillType = new DAOBillType(connectionString, configuration);
        _daoCharge = new DAOCharge(connectionString, configuration);
        _daoAdditionalFeeOrder = new DAOAditionalFee(connectionString, configuration);
        _daoTravelFeeOrder = new DAOTravelFee(connectionString, configuration);
        _daoSensitivity = new DAOSensitivity(connectionString, configuration);

        // Copies only AutoDetectChangesEnabled, EnableProxy and LazyLoadingEnabled into a new
        // configuration; any other setting keeps the new object's default, and a null
        // configuration stays null.
        SqlConfiguration procedureConfiguration = configuration == null ? null : new SqlConfiguration
        {
            AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
            EnableProxy = configuration.EnableProxy,
            LazyLoadingEnabled = configuration.LazyLoadingEnabled
        };
        _daoProcedure = new DAOProcedure(connectionString, procedureConfiguration);
        _daoOrganism = new DAOOrganism(connectionString, procedureConfiguration);
        _daoBillingOrder = new DAOBillingOrder(connectionString, configuration);
        // Starts empty so the first ApplyRules call loads the rules from the database.
        _modifierRules = [];
    }

    public void Dispose()
    {
        _daoModifierRule?.Dispose();
    }

    public IQueryable<ModifierRuleDTO> GetActives()
    {
        return _daoModifierRule.GetActiveModifierRules();
    }

    /// <summary>
    /// Active rules with their related lists loaded; ApplyRules caches this query's result, and the
    /// matching code reads its bill types, payers, clients, patients and combine lists.
    /// </summary>
    public IQueryable<ModifierRuleDTO> GetActivesWithRelations()
    {
        return _daoModifierRule.GetActiveModifierRulesWithRelations();
    }

    public IQueryable<ModifierRuleDTO> GetAll()
    {
        return _daoModifierRule.GetAllModifierRules();
    }

    /// <summary>
    /// Returns entities rather than DTOs; CanInsertOrUpdate filters this query by id to hand back
    /// the clashing rules.
    /// </summary>
    public IQueryable<BillingModifierRule> GetAllEntities()
    {
        return _daoModifierRule.GetAllModifierRulesEntities();
    }

    public ModifierRuleDTO GetById(int id)
    {
        return _daoModifierRule.GetByIdModifierRule(id);
    }

    public int Insert(ModifierRuleDTO p)
    {
        return _daoModifierRule.InsertModifierRule(p);
    }

    public ModifierRuleDTO Update(ModifierRuleDTO p)
    {
        return _daoModifierRule.UpdateModifierRule(p);
    }

    public void UpdateModifierRuleRelations(ModifierRuleDTO param)
    {
        _daoModifierRule.UpdateModifierRuleRelations(param);
    }

    /// <summary>
    /// Returns true as the first item when the candidate clashes with no stored rule, and the
    /// entities of the clashing rules as the second. A stored rule clashes when it has the same
    /// charge kind, does not target a different item, gets no NoResultedConflict from any dimension
    /// comparison, and all its recorded Win or Loss outcomes point the same way.
    /// </summary>
    public Tuple<bool, List<BillingModifierRule>> CanInsertOrUpdate(ModifierRuleDTO dto)
    {
        // Stored rules found to clash with the candidate; reduced to ids at the end.
        List<ModifierRuleDTO> rulesConflictResult = [];
        // Ids of every bill type, with no filter on Active or MultiplePayer; used as the bill-type
        // set when a rule covers all bill types.
        List<int> allBillTypesIds = _daoBillType.GetAll().Select(bt => bt.Id).ToList();

        // this returns all the billType that allow multiple payers
        List<BillTypeDTO> billTypesMultiples = _daoBillType.GetAll()
            .Where(bt => bt.Active && bt.MultiplePayer)
            .Select(bt => new BillTypeDTO { Id = bt.Id, Payers = bt.Payers.Select(p => p.Id) }).ToList();

        // Each stored rule is compared with the candidate independently; one that passes all
        // checks is added to rulesConflictResult.
        List<ModifierRuleDTO> modifierRules = _daoModifierRule.GetRulesToCompare().ToList();
        foreach (ModifierRuleDTO item in modifierRules)
        {
            // Skips the stored copy of the rule being edited, so an update is not compared with
            // its own stored version.
            if (item.Id != dto.Id)
            {
                // Collects the Win and Loss outcomes for this stored rule; Draw results and
                // both-sides-all cases add nothing.
                List<ComparisonResult> resultsList = new();
                // The ?? chain stops at the first id pair where both rules have a value: equal ids
                // go on, different ids skip this rule. Pairs with a missing side yield null and
                // pass to the next pair; if every pair does, the chain ends in true. Example:
                // TestId 5 and 5 gives true; TestId 5 and 7 gives false and no clash; TestId 5 and
                // null moves on to AdditionalFeeId.
                if (item.Charge == dto.Charge && (CompareIds(item.TestId, dto.TestId)
                                                  ?? CompareIds(item.AdditionalFeeId, dto.AdditionalFeeId)
                                                  ?? CompareIds(item.TravelFeeId, dto.TravelFeeId)
                                                  ?? CompareIds(item.ProcedureId, dto.ProcedureId)
                                                  ?? CompareIds(item.OrganismId, dto.OrganismId)
                                                  ?? CompareIds(item.SensitivityId, dto.SensitivityId)
                                                  ?? CompareIds(item.BillingRuleId, dto.BillingRuleId)
                                                  ?? true))
                {
                    // AllBillTypes
                    if (item.AllBillTypes && dto.AllBillTypes)
                    {
                        // do nothing    
                    }
                    else
                    {
                        // When only the stored rule covers all bill types it is recorded as Win,
                        // and when only the candidate does it is recorded as Loss.
                        if (item.AllBillTypes && dto.AllBillTypes == false)
                        {
                            // doto.BillTypes is substring of item.BillTypes
                            // GANAR
                            resultsList.Add(ComparisonResult.Win);
                        }
                        else
                        {
                            if (item.AllBillTypes == false && dto.AllBillTypes)
                            {
                                // item.BillTypes is substring of doto.BillTypes
                                // PIERDE
                                resultsList.Add(ComparisonResult.Loss);
                            }
                            else
                            {
                                // Both rules list specific bill types, so the lists themselves
                                // decide.
                                ComparisonResult comparisonBillTypes = ListUtils.CompareListItems(item.BillTypes.ToList(), dto.BillTypes.ToList());
                                // NoResultedConflict ends the comparison for this stored rule,
                                // which is then not treated as a clash; payers, clients and
                                // patients use the same continue.
                                if (comparisonBillTypes == ComparisonResult.NoResultedConflict)
                                {
                                    continue;
                                }

                                // Draw adds nothing, so it neither forms nor breaks agreement
                                // among the outcomes.
                                if (comparisonBillTypes != ComparisonResult.Draw)
                                {
                                    // WIN O LOSS
                                    resultsList.Add(comparisonBillTypes);
                                }
                            }
                        }
                    }

                    // Se obtienen las lista de payers del rule entrante, en caso de que tenga selecionado todos los payers , se obtendra la lista de todos los payers.
                    bool isAllPayerItem = false;
                    bool isAllPayerDto = false;
                    // Payer sets used in place of the rules' own payer lists when AllPayers is
                    // set: payerssIds for the stored rule and payerssIds2 for the candidate.
                    List<int> payerssIds = new();
                    List<int> payerssIds2 = new();

                    // Si el item tiene seleccionado todos los payers , se saca la unión de todos los payers de los bill types, siempre y cuando este seleccionado !AllBillTypes                    
                    if (item.AllPayers)
                    {
                        isAllPayerItem = true;
                        if (item.AllBillTypes == false)
                        {
                            // Union of the payers of the active multiple-payer bill types that the
                            // stored rule lists; Distinct drops payers shared by several bill
                            // types. Bill types without MultiplePayer contribute no payers here.
                            payerssIds = billTypesMultiples.Where(bti => item.BillTypes.Contains(bti.Id)).SelectMany(bti => bti.Payers ).Distinct().ToList();
                        }
                        else
                        {
                            // Both lists come from _daoBillType.GetAll(), so this filter keeps
                            // every active multiple-payer bill type, and the set becomes all of
                            // their payers.
                            payerssIds = billTypesMultiples.Where(bti => allBillTypesIds.Contains(bti.Id)).SelectMany(bti => bti.Payers).Distinct().ToList();
                        }
                    }
                    
                    // Si el Dto tiene seleccionado todos los payers , se saca la unión de todos los payers de los bill types, siempre y cuando este seleccionado !AllBillTypes
                    if (dto.AllPayers)
                    {
                        isAllPayerDto = true;
                        if (dto.AllBillTypes == false)
                        {
                            // Same expansion for the candidate rule, taken from its own bill
                            // types.
                            payerssIds2 = billTypesMultiples.Where(bti => dto.BillTypes.Contains(bti.Id)).SelectMany(bti => bti.Payers).Distinct().ToList();
                        }
                        else
                        {
                            payerssIds2 = billTypesMultiples.Where(bti => allBillTypesIds.Contains(bti.Id)).SelectMany(bti => bti.Payers).Distinct().ToList();
                        }
                    }

                    // AllPayers
                    ComparisonResult comparisonPayers = ListUtils.CompareListItems(isAllPayerItem ? payerssIds : item.Payers.ToList(), isAllPayerDto ? payerssIds2 : dto.Payers.ToList());
                    // Unlike bill types, clients and patients, payers have no Win or Loss shortcut
                    // for the all case: the two lists, expanded where needed, are always compared
                    // through ListUtils.CompareListItems.
                    if (comparisonPayers == ComparisonResult.NoResultedConflict)
                    {
                        continue;
                    }

                    if (comparisonPayers != ComparisonResult.Draw)
                    {
                        // WIN O LOSS
                        resultsList.Add(comparisonPayers);
                    }

                    // AllClients
                    if (item.AllClients && dto.AllClients)
                    {
                        // do nothing
                    }
                    else
                    {
                        // Clients follow the bill-type pattern: all against specific is recorded
                        // as Win or Loss, and two specific lists are compared.
                        if (item.AllClients && dto.AllClients == false)
                        {
                            // doto.Clients is substring of item.Clients
                            // GANAR
                            resultsList.Add(ComparisonResult.Win);
                        }
                        else
                        {
                            if (item.AllClients == false && dto.AllClients)
                            {
                                // item.Clients is substring of doto.Clients
                                // PIERDE
                                resultsList.Add(ComparisonResult.Loss);
                            }
                            else
                            {
                                ComparisonResult comparisonClients = ListUtils.CompareListItems(item.Clients.ToList(), dto.Clients.ToList());
                                if (comparisonClients == ComparisonResult.NoResultedConflict)
                                {
                                    continue;
                                }

                                if (comparisonClients != ComparisonResult.Draw)
                                {
                                    // WIN O LOSS
                                    resultsList.Add(comparisonClients);
                                }
                            }
                        }
                    }

                    // AllPatients
                    if (item.AllPatients && dto.AllPatients)
                    {
                        // do nothing
                    }
                    else
                    {
                        // Patients follow the same pattern as bill types and clients.
                        if (item.AllPatients && dto.AllPatients == false)
                        {
                            // doto.Patients is substring of item.Patients
                            // GANAR
                            resultsList.Add(ComparisonResult.Win);
                        }
                        else
                        {
                            if (item.AllPatients == false && dto.AllPatients)
                            {
                                // item.Patients is substring of doto.Patients
                                // PIERDE
                                resultsList.Add(ComparisonResult.Loss);
                            }
                            else
                            {
                                ComparisonResult comparisonPatients = ListUtils.CompareListItems(item.Patients.ToList(), dto.Patients.ToList());
                                if (comparisonPatients == ComparisonResult.NoResultedConflict)
                                {
                                    continue;
                                }

                                if (comparisonPatients != ComparisonResult.Draw)
                                {
                                    // WIN O LOSS
                                    resultsList.Add(comparisonPatients);
                                }
                            }
                        }
                    }

                    // Modifiers and then each combine list are compared in a nested chain. A
                    // NoResultedConflict at any level stops the chain, so the stored rule is not
                    // added; any other result records Win or Loss and goes one level deeper.
                    ComparisonResult comparisonModifiers = ListUtils.CompareListItems(item.Modifiers.ToList(), dto.Modifiers.ToList());
                    if (comparisonModifiers != ComparisonResult.NoResultedConflict)
                    {
                        if (comparisonModifiers != ComparisonResult.Draw)
                        {
                            resultsList.Add(comparisonModifiers);
                        }

                        ComparisonResult comparisonCombineTest = ListUtils.CompareListItems(item.CombineTests.ToList(), dto.CombineTests.ToList());
                        if (comparisonCombineTest != ComparisonResult.NoResultedConflict)
                        {
                            if (comparisonCombineTest != ComparisonResult.Draw)
                            {
                                resultsList.Add(comparisonCombineTest);
                            }

                            ComparisonResult comparisonCombineAdditionalFees = ListUtils.CompareListItems(item.CombineAdditionalFees.ToList(), dto.CombineAdditionalFees.ToList());
                            if (comparisonCombineAdditionalFees != ComparisonResult.NoResultedConflict)
                            {
                                if (comparisonCombineAdditionalFees != ComparisonResult.Draw)
                                {
                                    resultsList.Add(comparisonCombineAdditionalFees);
                                }

                                ComparisonResult comparisonCombineTravelFees = ListUtils.CompareListItems(item.CombineTravelFees.ToList(), dto.CombineTravelFees.ToList());
                                if (comparisonCombineTravelFees != ComparisonResult.NoResultedConflict)
                                {
                                    if (comparisonCombineTravelFees != ComparisonResult.Draw)
                                    {
                                        resultsList.Add(comparisonCombineTravelFees);
                                    }

                                    ComparisonResult comparisonCombineProcedures = ListUtils.CompareListItems(item.CombineProcedures.ToList(), dto.CombineProcedures.ToList());
                                    if (comparisonCombineProcedures != ComparisonResult.NoResultedConflict)
                                    {
                                        if (comparisonCombineProcedures != ComparisonResult.Draw)
                                        {
                                            resultsList.Add(comparisonCombineProcedures);
                                        }

                                        ComparisonResult comparisonCombineOrganisms = ListUtils.CompareListItems(item.CombineOrganisms.ToList(), dto.CombineOrganisms.ToList());
                                        if (comparisonCombineOrganisms != ComparisonResult.NoResultedConflict)
                                        {
                                            if (comparisonCombineOrganisms != ComparisonResult.Draw)
                                            {
                                                resultsList.Add(comparisonCombineOrganisms);
                                            }

                                            ComparisonResult comparisonCombineSensitivities = ListUtils.CompareListItems(item.CombineSensitivities.ToList(), dto.CombineSensitivities.ToList());
                                            if (comparisonCombineSensitivities != ComparisonResult.NoResultedConflict)
                                            {
                                                if (comparisonCombineSensitivities != ComparisonResult.Draw)
                                                {
                                                    resultsList.Add(comparisonCombineSensitivities);
                                                }
                                            
                                                // Reaching this point means no dimension ruled the
                                                // pair out. With no Win or Loss recorded, every
                                                // dimension was a Draw or both sides covered
                                                // everything, so the rules clash.
                                                if (resultsList.Count == 0)
                                                {
                                                    rulesConflictResult.Add(item);
                                                } 
                                                else
                                                {
                                                    // Otherwise a clash needs all recorded outcomes to
                                                    // agree. Example: bill types Win and clients Win
                                                    // gives [Win, Win] and a clash; bill types Win and
                                                    // patients Loss gives [Win, Loss] and no clash.
                                                    if (!resultsList.Any(o => o != resultsList[0])) // Si todos los resultados son iguales.
                                                    {
                                                        rulesConflictResult.Add(item);
                                                    }
                                                }
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Clashing rules are returned as entities, loaded again through GetAllEntities by id.
        List<int> rulesConflictIds = rulesConflictResult.Select(x => x.Id).ToList();
        List<BillingModifierRule> idsRules = GetAllEntities().Where(x => rulesConflictIds.Contains(x.Id)).ToList();
        // Item1 is true only when no clash was found, and in that case Item2 is empty.
        return Tuple.Create(!rulesConflictResult.Any(), idsRules);
    }

    /// <summary>
    /// Returns null when either id is missing, so the ?? chain in CanInsertOrUpdate moves on to the
    /// next pair; otherwise returns whether both ids are equal.
    /// </summary>
    private static bool? CompareIds(int? first, int? second)
    {
        if (!first.HasValue || !second.HasValue)
        {
            return null;
        }

        return first.Value == second.Value;
    }

    /// <summary>
    /// Projects the query to ModifierRuleDTO through AutoMapper with the shared DataAccessMapper
    /// configuration; FirstOrDefault yields null when no rule has that id.
    /// </summary>
    public ModifierRuleDTO GetModifierRuleDtoById(int id)
    {
        return _daoModifierRule.GetAll().Where(x => x.Id == id).ProjectTo<ModifierRuleDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();
    }

    /// <summary>
    /// Returns the first cached rule that IsRuleApplicable accepts, or null. Because the cache is
    /// ordered by LastModifiedDate descending, the most recently modified applicable rule wins when
    /// several match.
    /// </summary>
    public ModifierRuleDTO ApplyRules(OrderBillingRuleDTO order, ChargeDTO charge)
    {
        // An empty cache is reloaded on every call, so with no active rules each call queries the
        // database again.
        if (_modifierRules == null || !_modifierRules.Any())
        {
            // The first ToList runs the query, so the sort by LastModifiedDate happens in memory.
            _modifierRules = GetActivesWithRelations().ToList().OrderByDescending(x => x.LastModifiedDate).ToList();
        }
        return _modifierRules.FirstOrDefault(x => IsRuleApplicable(x, order, charge));
    }

    /// <summary>
    /// First matches the rule against the given charge and order. For a rule that matches and has a
    /// non-zero AmountDays, it also walks the charges from the start of its day window, loads each
    /// one's order, and returns true at the first charge the rule also matches.
    /// </summary>
    public bool IsRuleApplicable(ModifierRuleDTO rule, OrderBillingRuleDTO order, ChargeDTO charge)
    {
        bool resultApplicableOverCharge = IsRuleApplicableOverCharge(rule, order, charge);

        // Example: AmountDays 3 gives a start of today minus 2 days, so the window covers three
        // calendar days including today; AmountDays 1 starts today. The date comes from the local
        // DateTime.Today.
        if (resultApplicableOverCharge && rule.AmountDays != 0)
        {
            // The start date is rule.AmountDays - 1 days before today, but not earlier than the rule's effective date.
            DateTime startDate = DateTime.Today - TimeSpan.FromDays(rule.AmountDays - 1);
            // With no effective date, the comparison with a null value is false, so startDate is
            // kept and Value is not read.
            startDate = startDate < rule.EffectiveDate ? rule.EffectiveDate.Value : startDate;
            // Fetches the charges from startDate on, passing null as the range's second argument.
            IEnumerable<ChargeDTO> charges = _daoCharge.GetAllChargesInDateRange(startDate, null);

            foreach (ChargeDTO orderCharge in charges)
            {
                // Each charge's order is loaded separately, one query per charge, because
                // IsRuleApplicableOverCharge needs the order's bill-to, bill type, client, payer,
                // patient and tests.
                OrderBillingRuleDTO orderBilling = _daoBillingOrder.GetOrderBillingRuleDtoById(orderCharge.OrderId);
                if (IsRuleApplicableOverCharge(rule, orderBilling, orderCharge))
                {
                    return true;
                }
            }
        }

        // Reached when the charge check failed, when AmountDays is zero, or when no charge in the
        // window matched; the result is the check on the given charge.
        return resultApplicableOverCharge;
    }

    /// <summary>
    /// Matches one rule against one charge and its order. The rule must be in force and target the
    /// same charge kind and item. It must accept the order's bill-to, bill type, client, payer and
    /// patient, and when it lists combine items, it must share at least one id with the order in
    /// some combine list.
    /// </summary>
    public bool IsRuleApplicableOverCharge(ModifierRuleDTO rule, OrderBillingRuleDTO order, ChargeDTO charge)
    {
        if (rule == null)
        {
            return false;
        }

        // A rule with no effective date is in force at once; otherwise its effective date must be
        // on or before the current UTC date.
        bool result = !rule.EffectiveDate.HasValue || (rule.EffectiveDate.Value <= DateTime.UtcNow.Date);
        // The rule's charge kind must equal the charge's Type before the item id is checked.
        result = result && rule.Charge == charge.Type;

        // Each case checks that the charge has the matching runtime type and carries the same item
        // id as the rule; a rule whose id for that kind is missing never matches.
        switch (rule.Charge)
        {
            case var value when value == BillingCharge.Test:
                {
                    result = result && charge is TestChargeDTO testCharge && rule.TestId.HasValue && rule.TestId.Value == testCharge.TestId;
                }

                break;

            case var value when value == BillingCharge.AdditionalFee:
                {
                    result = result && charge is AdditionalFeeChargeDTO additionalFeeCharge && rule.AdditionalFeeId.HasValue && rule.AdditionalFeeId.Value == additionalFeeCharge.AdditionalFeeId;
                }

                break;
            case var value when value == BillingCharge.Procedure:
                {
                    result = result && charge is ProcedureChargeDTO procedureCharge && rule.ProcedureId.HasValue && rule.ProcedureId.Value == procedureCharge.ProcedureId;
                }

                break;

            case var value when value == BillingCharge.TravelFee:
                {
                    result = result && charge is TravelFeeChargeDTO travelFeeCharge && rule.TravelFeeId.HasValue && rule.TravelFeeId.Value == travelFeeCharge.TravelFeeId;
                }

                break;

            case var value when value == BillingCharge.Organism:
                {
                    result = result && charge is OrganismChargeDTO organismCharge && rule.OrganismId.HasValue && rule.OrganismId.Value == organismCharge.OrganismId;
                }

                break;

            case var value when value == BillingCharge.Sensitivity:
                {
                    result = result && charge is SensitivityChargeDTO sensibilityCharge && rule.SensitivityId.HasValue && rule.SensitivityId.Value == sensibilityCharge.SensitivityId;
                }

                break;

            case var value when value == BillingCharge.BillingRule:
                {
                    result = result && charge is BillingRuleChargeDTO billingRuleCharge && rule.BillingRuleId.HasValue && rule.BillingRuleId.Value == billingRuleCharge.BillingRuleId;
                }

                break;

            // Any other charge kind makes the rule inapplicable and skips the order checks below.
            default:
                return false;
        }

        // The order's BillTo must be insurance, client or patient, with the matching flag set on
        // the rule; any other BillTo value fails.
        result = result && ((order.BillTo == BillingType.Insurance && rule.BillToInsurance) || (order.BillTo == BillingType.Client && rule.BillToClient) || (order.BillTo == BillingType.Patient && rule.BillToPatient));
        // Bill types, and payers two lines below, restrict only rules that bill to insurance; for
        // a rule with BillToInsurance false, both lines pass.
        result = result && (rule.BillToInsurance == false || rule.AllBillTypes || rule.BillTypes.Contains(order.BillTypeId));
        // Clients restrict every rule, whatever it bills to, unless AllClients is set; patients
        // are handled the same way below.
        result = result && (rule.AllClients || rule.Clients.Contains(order.ClientId));
        result = result && (rule.BillToInsurance == false || rule.AllPayers || rule.Payers.Contains(order.PayerId));
        result = result && (rule.AllPatients || rule.Patients.Contains(order.PatientId));

        //Combine tests
        if (result && rule.CombineTests.Any())
        {
            // One shared id in any non-empty combine list is enough for the rule to apply, and the
            // lists are tried in turn. Example: CombineTests {10, 11} and order tests {11, 20}
            // share 11, so the rule applies without the other lists being checked.
            if (order.Tests.Select(x => x.Id).ToList().Intersect(rule.CombineTests).Any())
            {
                return true;
            }
        }

        //Combine additional fees
        if (result && rule.CombineAdditionalFees.Any())
        {
            // This list and the ones after it are read from the database by order id, and only
            // when the basic checks passed and the rule lists such items.
            if (_daoAdditionalFeeOrder.GetByOrderId(order.Id).Select(x => x.Id).ToList().Intersect(rule.CombineAdditionalFees).Any())
            {
                return true;
            }
        }

        //Combine travel fees
        if (result && rule.CombineTravelFees.Any())
        {
            if (_daoTravelFeeOrder.GetByOrderId(order.Id).Select(x => x.Id).ToList().Intersect(rule.CombineTravelFees).Any())
            {
                return true;
            }
        }

        //Combine organisms
        if (result && rule.CombineOrganisms.Any())
        {
            if (_daoOrganism.GetOrganismsByOrderId(order.Id).Select(x => x.Id).ToList().Intersect(rule.CombineOrganisms).Any())
            {
                return true;
            }
        }

        //Combine sensitivities
        if (result && rule.CombineSensitivities.Any())
        {
            if (_daoSensitivity.GetSensitivityByOrderId(order.Id).Select(x => x.Id).ToList().Intersect(rule.CombineSensitivities).Any())
            {
                return true;
            }
        }

        //Combine procedures
        if (result && rule.CombineProcedures.Any())
        {
            // Procedures come last here, after sensitivities, unlike the comparison order in
            // CanInsertOrUpdate; since any one match is enough, the order only affects which
            // queries run.
            if (_daoProcedure.GetProcedureByOrderId(order.Id).Select(x => x.Id).ToList().Intersect(rule.CombineProcedures).Any())
            {
                return true;
            }
        }

        // This is reached when the basic checks failed, or when no non-empty combine list shared
        // an id with the order; the rule then applies only when it lists no combination.
        return result && !rule.CombineTests.Any() && !rule.CombineAdditionalFees.Any() && !rule.CombineTravelFees.Any()
            && !rule.CombineOrganisms.Any() && !rule.CombineSensitivities.Any() && !rule.CombineProcedures.Any();
    }
}
