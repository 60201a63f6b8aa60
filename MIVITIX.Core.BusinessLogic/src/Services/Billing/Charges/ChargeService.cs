/*
 * Builds, merges, stores and re-issues billing charges for lab orders. CreateCharges builds a
 * fresh list from the order: billing rules, top-level tests, organism, procedure and sensitivity
 * charges for AST tests, additional and travel fees. It then merges that list with stored charges,
 * and stored charges that are no longer pending, or are private or self-pay, win over the
 * recomputed ones. Insurance orders get permitted-diagnosis and modifier codes on their pending
 * charges. Other methods mark charges exported, cancel and copy charges for rebilling or patient
 * responsibility, and pass recalculation markers to the charge DAO. The seven charge subtypes are
 * told apart by runtime type checks throughout.
 */
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using HL7ExportType = MIVITIX.Core.Shared.Enums.HL7ExportType;
using HL7BillingTestExportMode = MIVITIX.Core.Shared.Enums.HL7BillingTestExportMode;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules.BillingRules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Charges
{
    /// <summary>
    /// Each instance builds its own DAOs and helper services from the connection string and
    /// configuration it is given, so nothing is shared with other instances; Dispose releases the
    /// charge DAO.
    /// </summary>
    public class ChargeService : IChargeService
    {
        /// <summary>
        /// Kept so that rule and payment services can be created for a single call and disposed
        /// straight after (see ApplyBillingRule, ApplyPanelBillingRule and
        /// GetImportedPatientResponsabilityInfo).
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Charge DAO; most reads and writes here go through it, including inserts, deletes, status
        /// updates and recalculation markers.
        /// </summary>
        private readonly IDAOCharge _dao;
        private readonly IDAOOrder _daoOrder;
        /// <summary>
        /// Rule and master-record services. The modifier and permitted-diagnosis services choose
        /// insurance codes for each charge, and the lookup services supply the names returned by
        /// GetDescription.
        /// </summary>
        private readonly ModifierRulesService _modifierRulesService;
        private readonly PermittedDiagnosisService _permittedDiagnosisService;
        private readonly DiagnosisService _diagnosisService;
        private readonly TestService _testService;
        private readonly BillingRuleService _billingRuleService;
        private readonly AditionalFeeService _additionalFeeService;
        private readonly TravelFeeService _travelFeeService;
        private readonly OrganismService _organismService;
        private readonly ProcedureService _procedureService;
        private readonly SensitivityService _sensitivityService;
        
        /// <summary>
        /// One charge builder per charge kind. CreateCurrentCharges asks each one for its charges,
        /// and MarkAsExportedFromBillableItems uses them to read the stored charges of that kind
        /// for an order.
        /// </summary>
        private readonly TestChargeService _testChargeService;
        private readonly BillingRuleChargeService _billingRuleChargeService;
        private readonly OrganismChargeService _organismChargeService;
        private readonly ProcedureChargeService _procedureChargeService;
        private readonly SensitivityChargeService _sensitivityChargeService;
        private readonly AdditionalFeeChargeService _additionalFeeChargeService;
        private readonly TravelFeeChargeService _travelFeeChargeService;
        public ChargeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _dao = new DAOCharge(connectionString, configuration);
            _modifierRulesService = new ModifierRulesService(connectionString, configuration);
            _permittedDiagnosisService = new PermittedDiagnosisService(connectionString, configuration);
            _diagnosisService = new DiagnosisService(connectionString, configuration);
            _billingRuleService = new BillingRuleService(connectionString, configuration);
            _additionalFeeService = new AditionalFeeService(connectionString, configuration);
            _travelFeeService = new TravelFeeService(connectionString, configuration);
            _sensitivityService = new SensitivityService(connectionString, configuration);
            // The order DAO and the test, organism and procedure services get a new
            // SqlConfiguration that carries only these three copied settings, or null when no
            // configuration was passed; every other service gets the configuration as given.
            var configurationServices = configuration is null ? null : new SqlConfiguration
            {
                AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled,
                EnableProxy = configuration.EnableProxy,
                LazyLoadingEnabled = configuration.LazyLoadingEnabled
            };            
            _daoOrder = new DAOOrder(connectionString, configurationServices);
            _testService = new TestService(connectionString, configurationServices);

            _organismService = new OrganismService(connectionString, configurationServices);
            _procedureService = new ProcedureService(connectionString, configurationServices);
            _testChargeService = new TestChargeService(connectionString, configuration);
            _billingRuleChargeService = new BillingRuleChargeService(connectionString, configuration);
            _organismChargeService = new OrganismChargeService(connectionString, configuration);
            _procedureChargeService = new ProcedureChargeService(connectionString, configuration);
            _sensitivityChargeService = new SensitivityChargeService(connectionString, configuration);
            _additionalFeeChargeService = new AdditionalFeeChargeService(connectionString, configuration);
            _travelFeeChargeService = new TravelFeeChargeService(connectionString, configuration);
        }

        /// <summary>
        /// Returns the DAO query without running it, so callers can add filters before it executes.
        /// </summary>
        public IQueryable<ChargeDTO> GetAll()
        {
            return _dao.GetAllCharges();
        }

        public IQueryable<ChargeDTO> GetActives()
        {
            return _dao.GetActiveCharges();
        }

        /// <summary>
        /// Plain DAO reads; CreateCharges uses this one to load an order's stored charges for
        /// merging.
        /// </summary>
        public IEnumerable<ChargeDTO> GetChargesByOrderId(int orderId)
        {
            return _dao.GetChargesByOrderId(orderId);
        }

        public IEnumerable<ChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            return _dao.GetChargesByOrderIds(orderIds);
        }

        public IEnumerable<ChargeOrderDTO> GetChargeOrderByOrderId(int orderId)
        {
            return _dao.GetChargeOrderByOrderId(orderId);
        }

        /// <summary>
        /// Checks the runtime subtype in this order and maps it to BillingCharge; a null charge or
        /// any subtype not listed falls through to BillingCharge.Test.
        /// </summary>
        public BillingCharge GetType(ChargeDTO charge)
        {
            if (charge is BillingRuleChargeDTO) return BillingCharge.BillingRule;
            if (charge is TestChargeDTO) return BillingCharge.Test;
            if (charge is AdditionalFeeChargeDTO) return BillingCharge.AdditionalFee;
            if (charge is ProcedureChargeDTO) return BillingCharge.Procedure;
            if (charge is TravelFeeChargeDTO) return BillingCharge.TravelFee;
            if (charge is OrganismChargeDTO) return BillingCharge.Organism;
            if (charge is SensitivityChargeDTO) return BillingCharge.Sensitivity;
            return BillingCharge.Test;
        }

        /// <summary>
        /// Loads the referenced master record through its service and returns its Name, or
        /// ShortName for organisms, so each call costs one lookup. A null charge or an unlisted
        /// subtype gives an empty string.
        /// </summary>
        public string GetDescription(ChargeDTO charge)
        {
            var chargeRule = charge as BillingRuleChargeDTO;
            if (chargeRule != null) return _billingRuleService.GetById(chargeRule.BillingRuleId).Name;
            var chargeTest = charge as TestChargeDTO;
            if (chargeTest != null) return _testService.GetById(chargeTest.TestId).Name;
            var chargeAdditionalFee = charge as AdditionalFeeChargeDTO;
            if (chargeAdditionalFee != null) return _additionalFeeService.GetById(chargeAdditionalFee.AdditionalFeeId).Name;
            var chargeProcedure = charge as ProcedureChargeDTO;
            if (chargeProcedure != null) return _procedureService.GetById(chargeProcedure.ProcedureId).Name;
            var chargeTravelFee = charge as TravelFeeChargeDTO;
            if (chargeTravelFee != null) return _travelFeeService.GetById(chargeTravelFee.TravelFeeId).Name;
            var chargeOrganism = charge as OrganismChargeDTO;
            if (chargeOrganism != null) return _organismService.GetById(chargeOrganism.OrganismId).ShortName;
            var chargeSensitivity = charge as SensitivityChargeDTO;
            if (chargeSensitivity != null) return _sensitivityService.GetById(chargeSensitivity.SensitivityId).Name;
            return string.Empty;
        }

        /// <summary>
        /// Create charges for an order
        /// </summary>
        public IEnumerable<ChargeDTO> CreateCharges(OrderBillingRuleDTO order)
        {
            // An order with Id 0 has no stored charges to merge with, so only fresh charges are
            // built; any other order loads its stored charges first and merges them in.
            if (order.Id == 0) return CreateCurrentCharges(order);
            return CreateOrUpdateCharges(order, GetChargesByOrderId(order.Id).ToList());
        }

        public IEnumerable<ChargeDTO> CreateOrUpdateCharges(OrderBillingRuleDTO order, IEnumerable<ChargeDTO> previousChargeInfo)
        {
            // Canceled stored charges are dropped before merging, so a fresh charge that matches
            // only a canceled one stays new with no stored Id. The returned list is currentCharges
            // after UpdateChargeInfo may have swapped some of its entries.
            var currentCharges = CreateCurrentCharges(order).ToList();
            var oldCharges = previousChargeInfo.Where(x => x.Status != BillingChargeStatus.Canceled).ToList();
            if (oldCharges.Any()) UpdateChargeInfo(order, currentCharges, oldCharges);
            return currentCharges;
        }

        private IEnumerable<ChargeDTO> CreateCurrentCharges(OrderBillingRuleDTO order)
        {
            var resultCharges = new List<ChargeDTO>();
            // Billing and panel rules run only while the order's billing system status is Open.
            // Only ApplyBillingRule adds charges; the panel step's result is not kept. Both run
            // before the test filter below, which reads BillStatus on order.Tests, so any
            // BillStatus they set is seen there.
            if (order.BillingSystemStatus == BillingSystemStatus.Open)
            {
                resultCharges.AddRange(ApplyBillingRule(order).ToList());
                //Panel billing rules
                ApplyPanelBillingRule(order);
            }

            // Only tests marked RecallCharge, or top-level (Level 0) tests that no rule has marked
            // (None or Pending), go to the test charge service.
            var filteredTests = order.Tests.Where(x => x.BillStatus == ChargeBillStatus.RecallCharge || (x.Level == 0 && (x.BillStatus == ChargeBillStatus.None || x.BillStatus == ChargeBillStatus.Pending))).ToList();
            

            // The test charge builder gets the whole order but only the Ids of the filtered tests.
            IEnumerable<ChargeDTO> testCharges = _testChargeService.GetCharges(order, filteredTests.Select(x => x.Id).ToList());
            resultCharges.AddRange(testCharges);
            // Organism, procedure and sensitivity charges are built only for an order with a
            // nonzero Id, and only from filtered tests whose type is AST, so a new order gets none
            // of them.
            if (order.Id != 0)
            {

                var testOrganismsAstFilter = filteredTests.Where(x => x.TestType == TestType.AST).ToList();
                var organismCharges = _organismChargeService.GetCharges(order, testOrganismsAstFilter);
                resultCharges.AddRange(organismCharges);
                var procedureCharges = _procedureChargeService.GetCharges(order, testOrganismsAstFilter);
                resultCharges.AddRange(procedureCharges);
                var sensitivityCharge = _sensitivityChargeService.GetCharges(order, testOrganismsAstFilter);
                resultCharges.AddRange(sensitivityCharge);
            }
            // Fee charges come from the order's own fee lists and do not depend on the test
            // filter.
            resultCharges.AddRange(_additionalFeeChargeService.GetCharges(order, order.AdditionalFees));
            resultCharges.AddRange(_travelFeeChargeService.GetCharges(order, order.TravelFees));
            // Runs after every kind has been collected, so billing-rule and fee charges also get
            // diagnosis and modifier codes when pending.
            ApplyDiagnosisModifierRules(order, resultCharges);
            // Bill mode is overwritten on every charge from the order's BillTo. For example, an
            // Insurance order gives None, because only Patient and Client have a matching mode.
            resultCharges.ForEach(t=>t.BillMode = GetChargeBillModeByOrderBillTo(order.BillTo));
            return resultCharges;
        }

        /// <summary>
        /// Any BillTo other than Patient or Client, such as Insurance, yields None.
        /// </summary>
        private BillingChargeBillMode GetChargeBillModeByOrderBillTo(BillingType billto)
        {
            switch (billto)
            {
                case BillingType.Patient: 
                    return BillingChargeBillMode.Patient;
                case BillingType.Client:
                    return BillingChargeBillMode.Client;
            }
            return BillingChargeBillMode.None;
        }

        /// <summary>
        /// Acts only for Insurance orders and only on charges whose status is PendingCalculable;
        /// other charges keep whatever diagnosis and modifier data they already carry.
        /// </summary>
        public void ApplyDiagnosisModifierRules(OrderBillingRuleDTO order, List<ChargeDTO> resultCharges)
        {
            if (order.BillTo != BillingType.Insurance) return;
            var calculableCharges = resultCharges.Where(x => x.Status == BillingChargeStatus.PendingCalculable).ToList();
            ApplyDiagnosisRule(order, calculableCharges);
            ApplyModifierRule(order, calculableCharges);
        }

        /// <summary>
        /// Single-charge form that takes an explicit diagnosis list instead of order.Diagnosis. It
        /// also does nothing unless the order is billed to Insurance, but unlike the list form it
        /// does not check the charge's status.
        /// </summary>
        public void ApplyDiagnosisAndModifierRules(OrderBillingRuleDTO order, ChargeDTO charge, List<DiagnosisDTO> diagnosis)
        {
            if (order.BillTo != BillingType.Insurance) return;
            ApplyDiagnosisRule(order, charge, diagnosis);
            ApplyModifierRule(order, charge);
        }

        public void UpdateChargeInfo(OrderBillingRuleDTO order, List<ChargeDTO> chargeDtos, List<ChargeDTO> savedCharges)
        {
            foreach (var savedCharge in savedCharges)
            {
                // Matching uses ChargeDTO.Equals and takes the first fresh charge equal to the
                // stored one; a stored charge with no match is ignored.
                var currentChargeInfo = chargeDtos.FirstOrDefault(x => x.Equals(savedCharge));
                if (currentChargeInfo is null) continue;

                // A stored charge that is no longer PendingCalculable, or whose bill mode is
                // Private or SelfPay, is kept exactly as stored: it replaces the fresh match and
                // so moves to the end of chargeDtos. For example, a stored Exported test charge
                // survives recalculation with its old price and codes.
                if (savedCharge.Status != BillingChargeStatus.PendingCalculable ||
                    savedCharge.BillMode == BillingChargeBillMode.Private ||
                    savedCharge.BillMode == BillingChargeBillMode.SelfPay)
                {
                    chargeDtos.Remove(currentChargeInfo);
                    chargeDtos.Add(savedCharge);
                    continue;
                }

                // Otherwise the recomputed charge keeps its new values and takes the stored Id,
                // which ties it to the existing row.
                currentChargeInfo.Id = savedCharge.Id;
            }
        }

        private IEnumerable<ChargeDTO> ApplyBillingRule(OrderBillingRuleDTO order)
        {
            // This BillingRuleChargeService is separate from the field, is created for this call
            // only, and is disposed when the method returns. When ApplyRules finds no rules, an
            // empty sequence is returned without asking for charges.
            using var serviceChange = new BillingRuleChargeService(_connectionString, _configuration);
            var rules = _billingRuleService.ApplyRules(order).ToList();
            if (rules.Any()) return serviceChange.GetCharges(order, rules);
            return Enumerable.Empty<ChargeDTO>();
        }

        private bool ApplyPanelBillingRule(OrderBillingRuleDTO order)
        {            
            using var serviceChange = new PanelBillingRuleService(_connectionString, _configuration);
            // ToList forces the rule sequence to run before the service is disposed; the rules it
            // returns are not kept.
            serviceChange.ApplyRules(order).ToList();            
            
            return true;
        }

        public void InsertCharges(List<ChargeDTO> charges)
        {
            // Pending and waived rows are deleted once per distinct order before the insert, so
            // saving a recomputed list replaces those rows instead of adding new ones beside them.
            // For example, charges for orders 5, 5 and 7 run the deletes once for 5 and once for
            // 7.
            foreach (var orderId in charges.Select(x => x.OrderId).Distinct())
            {
                _dao.DeletePendingChargesByOrder(orderId);
                _dao.DeleteWaivedChargesByOrder(orderId);
            }

            // Only PendingCalculable and Waived entries are inserted. Stored entries with other
            // statuses, such as Exported charges kept by UpdateChargeInfo, are not written again.
            // An empty input deletes nothing and passes an empty list to the DAO.
            var currentCurrencies = charges.Where(x => x.Status == BillingChargeStatus.PendingCalculable || x.Status == BillingChargeStatus.Waived).ToList();
            _dao.InsertCharges(currentCurrencies);
        }

        public void UpdateModifiers(IEnumerable<ChargeDTO> charges)
        {
            _dao.UpdateModifiers(charges);
        }

        public void UpdatePermittedDiagnosis(IEnumerable<ChargeDTO> charges)
        {
            _dao.UpdatePermittedDiagnosis(charges);
        }

        public void ApplyDiagnosisRule(OrderBillingRuleDTO order, IEnumerable<ChargeDTO> charges)
        {
            foreach (var charge in charges)
            {
                // Each charge is checked against the order's own diagnosis list and changed in
                // place.
                ApplyDiagnosisRule(order, charge, order.Diagnosis);
            }
        }

        public void ApplyDiagnosisRule(OrderBillingRuleDTO order, ChargeDTO charge, List<DiagnosisDTO> diagnosis)
        {
            var diagnosisIds = diagnosis.Select(x => x.Id).ToList();

            // When no rule applies, any diagnosis data already on the charge is cleared.
            var rule = _permittedDiagnosisService.ApplyRules(order, charge);
            if (rule != null)
            {
                // Keeps the rule's diagnosis entries whose BillingDiagnosisId is among the order's
                // diagnosis ids, in the rule's order, and fills up to four slots. Example: the
                // rule lists 10, 20 and 30 and the order has 20, 30 and 40, so the slots become
                // 20, 30, null, null; a fifth match would be dropped. A rule with no matches still
                // records its Id, with all four slots null.
                var diagnosisBillingCodes = rule.Diagnosis.Where(x => diagnosisIds.Contains(x.BillingDiagnosisId)).ToList();
                charge.DiagnosisForInsuranceCharge = new ChargeInsuranceDiagnosisDTO
                {
                    PermittedDiagnosisRuleId = rule.Id,
                    PermittedDiagnosis1Id = diagnosisBillingCodes.Count <= 0 ? null : diagnosisBillingCodes.ElementAt(0).BillingDiagnosisId,
                    PermittedDiagnosis2Id = diagnosisBillingCodes.Count <= 1 ? null : diagnosisBillingCodes.ElementAt(1).BillingDiagnosisId,
                    PermittedDiagnosis3Id = diagnosisBillingCodes.Count <= 2 ? null : diagnosisBillingCodes.ElementAt(2).BillingDiagnosisId,
                    PermittedDiagnosis4Id = diagnosisBillingCodes.Count <= 3 ? null : diagnosisBillingCodes.ElementAt(3).BillingDiagnosisId
                };
            }
            else charge.DiagnosisForInsuranceCharge = null;
        }

        public void ApplyModifierRule(OrderBillingRuleDTO order, List<ChargeDTO> charges)
        {
            // Charges are updated in place through the single-charge method below.
            foreach (var charge in charges)
            {
                ApplyModifierRule(order, charge);
            }
        }

        private void ApplyModifierRule(OrderBillingRuleDTO order, ChargeDTO charge)
        {
            // The first four modifiers of the chosen rule fill the four slots in order and any
            // further ones are dropped; no rule clears the charge's modifiers. Example: modifiers
            // 7 and 9 give 7, 9, null, null.
            var rule = _modifierRulesService.ApplyRules(order, charge);
            if (rule != null)
            {
                charge.ModifierForInsuranceCharge = new ChargeInsuranceModifierDTO
                {
                    Modifier1Id = rule.Modifiers.Count() <= 0 ? null : rule.Modifiers.ElementAt(0),
                    Modifier2Id = rule.Modifiers.Count() <= 1 ? null : rule.Modifiers.ElementAt(1),
                    Modifier3Id = rule.Modifiers.Count() <= 2 ? null : rule.Modifiers.ElementAt(2),
                    Modifier4Id = rule.Modifiers.Count() <= 3 ? null : rule.Modifiers.ElementAt(3)
                };
            }
            else charge.ModifierForInsuranceCharge = null;
        }

        /// <summary>
        /// Bulk status changes keyed by order id are left to the DAO; this class adds no checks
        /// around them.
        /// </summary>
        public void WaiveOrderCharges(IEnumerable<int> orderIds)
        {
            _dao.WaiveOrderCharges(orderIds);
        }

        public void RestoreWaivedOrderCharges(IEnumerable<int> orderIds)
        {
            _dao.RestoreWaivedOrderCharges(orderIds);
        }
        

        /// <summary>
        /// Changes the caller's list. Each item gets Status Exported and, where a stored match is
        /// found, that match's Id. Entries are then appended for the other stored, non-waived rows
        /// with the same key. Finally every entry whose Id is above zero is sent in one DAO status
        /// update.
        /// </summary>
        public void MarkAsExportedFromBillableItems(List<ChargeDTO> charges)
        {
            var chargesToMarkAsExported = new List<ChargeDTO>();
            // Items whose Type is Sensitivity are skipped, so they are neither marked nor looked
            // up here.
            foreach (var charge in charges.Where(x => x.Type != BillingCharge.Sensitivity))
            {
                charge.Status = BillingChargeStatus.Exported;
                // Each case reads the order's stored charges of the same kind and matches on that
                // kind's key, such as the fee id or the test and organism pair. First throws
                // InvalidOperationException when nothing matches; only the test case tolerates a
                // missing match.
                switch (charge)
                {
                    case AdditionalFeeChargeDTO _:
                        var additionalFees = _additionalFeeChargeService.GetChargesByOrderId(charge.OrderId).ToArray();
                        var additionalFee = additionalFees.First(x => ((AdditionalFeeChargeDTO)charge).AdditionalFeeId == x.AdditionalFeeId);
                        charge.Id = additionalFee.Id;
                        // Other stored rows with the same key that are not Waived are added as
                        // bare DTOs carrying only order, key and Id, so they are marked Exported
                        // too. Example: an item for fee 3 with stored rows 101, 102 and a waived
                        // 103 for fee 3 takes Id 101, 102 is appended, and 103 is left alone.
                        chargesToMarkAsExported.AddRange(additionalFees
                            .Where(x => x.Id != additionalFee.Id && x.Status != BillingChargeStatus.Waived && ((AdditionalFeeChargeDTO)charge).AdditionalFeeId == x.AdditionalFeeId)
                            .Select(t=> new AdditionalFeeChargeDTO()
                            {
                                OrderId = t.OrderId,
                                AdditionalFeeId = t.AdditionalFeeId,
                                Id = t.Id
                            }));
                        break;
                    case OrganismChargeDTO _:
                        var organisms = _organismChargeService.GetChargesByOrderId(charge.OrderId).ToArray();
                        var organism = organisms.First(x => ((OrganismChargeDTO)charge).TestId == x.TestId && ((OrganismChargeDTO)charge).OrganismId == x.OrganismId);
                        charge.Id = organism.Id;
                        chargesToMarkAsExported.AddRange(organisms
                            .Where(x => x.Id != organism.Id && x.Status != BillingChargeStatus.Waived && ((OrganismChargeDTO)charge).TestId == x.TestId && ((OrganismChargeDTO)charge).OrganismId == x.OrganismId)
                            .Select(t => new OrganismChargeDTO()
                            {
                                OrderId = t.OrderId,
                                TestId = t.TestId,
                                OrganismId = t.OrganismId,
                                Id = t.Id
                            }));
                        break;
                    case ProcedureChargeDTO _:
                        var procedures = _procedureChargeService.GetChargesByOrderId(charge.OrderId).ToArray();
                        var procedure = procedures.First(x => ((ProcedureChargeDTO)charge).TestId == x.TestId && ((ProcedureChargeDTO)charge).ProcedureId == x.ProcedureId);
                        charge.Id = procedure.Id;
                        chargesToMarkAsExported.AddRange(procedures
                            .Where(x => x.Id != procedure.Id && x.Status != BillingChargeStatus.Waived && ((ProcedureChargeDTO)charge).TestId == x.TestId && ((ProcedureChargeDTO)charge).ProcedureId == x.ProcedureId)
                            .Select(t => new ProcedureChargeDTO()
                            {
                                OrderId = t.OrderId,
                                TestId = t.TestId,
                                ProcedureId = t.ProcedureId,
                                Id = t.Id
                            }));
                        break;
                    case SensitivityChargeDTO _:
                        var sensitivities = _sensitivityChargeService.GetChargesByOrderId(charge.OrderId).ToArray();
                        var sensitivity = sensitivities.First(x => ((SensitivityChargeDTO)charge).TestId == x.TestId && ((SensitivityChargeDTO)charge).SensitivityId == x.SensitivityId);
                        charge.Id = ((SensitivityChargeDTO)charge).Id;
                        chargesToMarkAsExported.AddRange(sensitivities
                            .Where(x => x.Id != sensitivity.Id && x.Status != BillingChargeStatus.Waived && ((SensitivityChargeDTO)charge).TestId == x.TestId && ((SensitivityChargeDTO)charge).SensitivityId == x.SensitivityId)
                            .Select(t => new SensitivityChargeDTO()
                            {
                                OrderId = t.OrderId,
                                TestId = t.TestId,
                                SensitivityId = t.SensitivityId,
                                Id = t.Id
                            }));
                        break;
                    case TestChargeDTO _:
                        var tests = _testChargeService.GetChargesByOrderId(charge.OrderId).ToArray();
                        // With no stored match, continue moves on to the next item. This item
                        // stays Exported in memory with its original Id, so it is written only if
                        // that Id is already above zero.
                        var test = tests.FirstOrDefault(x => ((TestChargeDTO)charge).TestId == x.TestId);
                        if (test is null) continue;
                        charge.Id = test.Id;
                        chargesToMarkAsExported.AddRange(tests.Where(x => x.Id != test.Id && x.Status != BillingChargeStatus.Waived && ((TestChargeDTO)charge).TestId == x.TestId)
                            .Select(t => new TestChargeDTO()
                            {
                                OrderId = t.OrderId,
                                TestId = t.TestId,
                                Id = t.Id
                            }));
                        break;
                    case TravelFeeChargeDTO _:
                        var travelFees = _travelFeeChargeService.GetChargesByOrderId(charge.OrderId).ToArray();
                        var travelFee = travelFees.First(x => ((TravelFeeChargeDTO)charge).TravelFeeId == x.TravelFeeId);
                        charge.Id = travelFee.Id;
                        chargesToMarkAsExported.AddRange(travelFees
                            .Where(x => x.Id != travelFee.Id && x.Status != BillingChargeStatus.Waived && ((TravelFeeChargeDTO)charge).TravelFeeId == x.TravelFeeId)
                            .Select(t => new TravelFeeChargeDTO()
                            {
                                OrderId = t.OrderId,                                
                                Id = t.Id,
                                TravelFeeId = t.TravelFeeId
                            }));
                        break;
                    case BillingRuleChargeDTO _:
                        // Billing-rule charges are read by filtering GetAll on the order id,
                        // rather than through a per-order read.
                        var billingRules = _billingRuleChargeService.GetAll().Where(t => t.OrderId == charge.OrderId).ToArray();
                        var billingRule = billingRules.First(x => ((BillingRuleChargeDTO)charge).BillingRuleId == x.BillingRuleId);
                        charge.Id = billingRule.Id;

                        chargesToMarkAsExported.AddRange(billingRules
                            .Where(x => x.Id != billingRule.Id && x.Status != BillingChargeStatus.Waived && ((BillingRuleChargeDTO)charge).BillingRuleId == x.BillingRuleId)
                            .Select(t => new BillingRuleChargeDTO()
                            {
                                OrderId = t.OrderId,
                                Id = t.Id,
                                BillingRuleId = t.BillingRuleId
                            }));
                        break;
                }
            }

            // Appended entries are marked Exported as well and then added to the caller's list,
            // which grows by that many entries.
            chargesToMarkAsExported.ForEach(x=> { x.Status = BillingChargeStatus.Exported; });
            charges.AddRange(chargesToMarkAsExported);
            // Entries with an Id of 0 or below, such as unmatched test items that never received a
            // stored Id, are left out of the update.
            var chargesToUpdateStatus = charges.Where(t => t.Id > 0).ToArray();
            _dao.UpdateStatus(chargesToUpdateStatus);
        }

        public void CancelExportedCharges(List<int> orderIds)
        {
            _dao.CancelExportedCharges(orderIds);
        }

        public void Dispose()
        {
            // Releases the charge DAO created in the constructor.
            _dao.Dispose();
        }

        /// <summary>
        /// Sets one status on all the given charge ids in a single DAO call; Rebill and
        /// RebillImportedPatientResponsibility use the same call to cancel charges.
        /// </summary>
        public void UpdateStatus(IEnumerable<int> ids, BillingChargeStatus status)
        {
            _dao.UpdateStatus(ids, status);
        }

        public void UpdateOrderingPhysician(IEnumerable<int> chargeIds, int physicianId)
        {
            _dao.UpdateOrderingPhysician(chargeIds, physicianId);
        }

        private bool IsBillingAvailable()
        {
          
            return true;
        }
        /// <summary>
        /// Each MarkOrderRecalculateBy method passes a single master-record id to the matching DAO
        /// call, and only when IsBillingAvailable returns true; the DAO decides which orders are
        /// marked.
        /// </summary>
        public void MarkOrderRecalculateByCptCode(int cptCodeId)
        {
            if(IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByCptCode(cptCodeId);
            }
        }
        public void MarkOrderRecalculateByPriceRule( int priceRuleId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByPriceRule(priceRuleId);
            }
        }
        public void MarkOrderRecalculateByModifierRule(int modifierRuleId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByModifierRule(modifierRuleId);
            }
        }
        public void MarkOrderRecalculateByPermittedDiagnosisRule(int permittedDiagnosisRuleId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByPermittedDiagnosisRule(permittedDiagnosisRuleId);
            }
        }
        public void MarkOrderRecalculateByPanelBillingRule(int panelBillingRuleId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByPanelBillingRule(panelBillingRuleId);
            }
        }
        public void MarkOrderRecalculateByBillingRule(int billingRuleId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByBillingRule(billingRuleId);
            }
        }
        public void MarkOrderRecalculateByTest(int testId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByTest(testId);
            }
        }
        public void MarkOrderRecalculateByProcedure(int procedureId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByProcedure(procedureId);
            }
        }
        public void MarkOrderRecalculateByOrganism(int organismId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByOrganism(organismId);
            }
        }
        public void MarkOrderRecalculateBySensitivity(int sensitivityId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateBySensitivity(sensitivityId);
            }
        }
        public void MarkOrderRecalculateByAntibioticGroup(int antibioticGroupId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByAntibioticGroup(antibioticGroupId);
            }
        }
        public void MarkOrderRecalculateByAdditionalFee(int additionalFeeId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByAdditionalFee(additionalFeeId);
            }
        }
        public void MarkOrderRecalculateByTravelFee(int travelFeeId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByTravelFee(travelFeeId);
            }
        }
        public void MarkOrderRecalculateByPatient(int patientId)
        {
            if (IsBillingAvailable())
            {
                _dao.MarkOrderRecalculateByPatient(patientId);
            }
        }
        /// <summary>
        /// Cancels the given charges, then reads them back and inserts a fresh PendingCalculable
        /// copy of each. The subtype key fields are copied here and the shared fields by
        /// AddCommonChargeProperties. The copies get no Id, so the insert adds new rows and the
        /// canceled originals remain.
        /// </summary>
        public void Rebill(IEnumerable<int> chargeIds)
        {
            var filteredChargeds = chargeIds.ToList();
            // The cancel is written before the read, so the rows returned by GetChargeById, now
            // canceled, serve as the source for the copies.
            _dao.UpdateStatus(filteredChargeds, BillingChargeStatus.Canceled);
            List<ChargeDTO> chargeEntities = _dao.GetChargeById(filteredChargeds).ToList();
            var chargeDtos = new List<ChargeDTO>();
            foreach (var chargeInfo in chargeEntities)
            {
                ChargeDTO newCharge;
                // Only the subtype's key ids are copied in the switch; a subtype not listed throws
                // ArgumentOutOfRangeException.
                switch (chargeInfo)
                {
                    case TestChargeDTO _:
                        newCharge = new TestChargeDTO
                        {
                            TestId = ((TestChargeDTO)chargeInfo).TestId
                        };
                        break;
                    case AdditionalFeeChargeDTO _:
                        newCharge = new AdditionalFeeChargeDTO
                        {
                            AdditionalFeeId = ((AdditionalFeeChargeDTO)chargeInfo).AdditionalFeeId
                        };
                        break;
                    case ProcedureChargeDTO _:
                        newCharge = new ProcedureChargeDTO
                        {
                            TestId = ((ProcedureChargeDTO)chargeInfo).TestId,
                            ProcedureId = ((ProcedureChargeDTO)chargeInfo).ProcedureId
                        };
                        break;
                    case TravelFeeChargeDTO _:
                        newCharge = new TravelFeeChargeDTO
                        {
                            TravelFeeId = ((TravelFeeChargeDTO)chargeInfo).TravelFeeId
                        };
                        break;
                    case OrganismChargeDTO _:
                        newCharge = new OrganismChargeDTO
                        {
                            TestId = ((OrganismChargeDTO)chargeInfo).TestId,
                            OrganismId = ((OrganismChargeDTO)chargeInfo).OrganismId
                        };
                        break;
                    case SensitivityChargeDTO _:
                        newCharge = new SensitivityChargeDTO
                        {
                            TestId = ((SensitivityChargeDTO)chargeInfo).TestId,
                            OrganismId = ((SensitivityChargeDTO)chargeInfo).OrganismId,
                            SensitivityId = ((SensitivityChargeDTO)chargeInfo).SensitivityId
                        };
                        break;
                    case BillingRuleChargeDTO _:
                        newCharge = new BillingRuleChargeDTO
                        {
                            BillingRuleId = ((BillingRuleChargeDTO)chargeInfo).BillingRuleId
                        };
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                AddCommonChargeProperties(newCharge, chargeInfo);
                chargeDtos.Add(newCharge);
            }

            _dao.InsertCharges(chargeDtos);
        }

        /// <summary>
        /// For each stored charge named in the input, adds a SelfPay child charge linked by
        /// ParentChargeId. The child carries the deductible, coinsurance, copay and other
        /// patient-responsibility amounts from the input. The parent charges are not changed, and
        /// input ids with no stored charge produce nothing.
        /// </summary>
        public void CreateChargesPatientResponsibility(IEnumerable<PaymentInsuranceChargesDTO> patientRespChargesDTO)
        {
            var idsCharge = patientRespChargesDTO.Select(t=> t.Id).ToList();
            List<ChargeDTO> chargeEntities = _dao.GetChargeById(idsCharge).ToList();

            var chargeDtos = new List<ChargeDTO>();
            foreach (var chargeInfo in chargeEntities)
            {
                //Take values of charge id for patient responsability charge
                var patientRespOfCharge = patientRespChargesDTO.SingleOrDefault(t => t.Id == chargeInfo.Id);
                // Stored charges without an input entry are skipped. SingleOrDefault throws if the
                // input holds two entries with the same Id.
                if (patientRespOfCharge is null)
                {
                    continue;
                }

                //Create patient responsability charge
                ChargeDTO newCharge;
                switch (chargeInfo)
                {
                    case TestChargeDTO _:
                        newCharge = new TestChargeDTO
                        {
                            TestId = ((TestChargeDTO)chargeInfo).TestId
                        };
                        break;
                    case AdditionalFeeChargeDTO _:
                        newCharge = new AdditionalFeeChargeDTO
                        {
                            AdditionalFeeId = ((AdditionalFeeChargeDTO)chargeInfo).AdditionalFeeId
                        };
                        break;
                    case ProcedureChargeDTO _:
                        newCharge = new ProcedureChargeDTO
                        {
                            TestId = ((ProcedureChargeDTO)chargeInfo).TestId,
                            ProcedureId = ((ProcedureChargeDTO)chargeInfo).ProcedureId
                        };
                        break;
                    case TravelFeeChargeDTO _:
                        newCharge = new TravelFeeChargeDTO
                        {
                            TravelFeeId = ((TravelFeeChargeDTO)chargeInfo).TravelFeeId
                        };
                        break;
                    case OrganismChargeDTO _:
                        newCharge = new OrganismChargeDTO
                        {
                            TestId = ((OrganismChargeDTO)chargeInfo).TestId,
                            OrganismId = ((OrganismChargeDTO)chargeInfo).OrganismId
                        };
                        break;
                    case SensitivityChargeDTO _:
                        newCharge = new SensitivityChargeDTO
                        {
                            TestId = ((SensitivityChargeDTO)chargeInfo).TestId,
                            OrganismId = ((SensitivityChargeDTO)chargeInfo).OrganismId,
                            SensitivityId = ((SensitivityChargeDTO)chargeInfo).SensitivityId
                        };
                        break;
                    case BillingRuleChargeDTO _:
                        newCharge = new BillingRuleChargeDTO
                        {
                            BillingRuleId = ((BillingRuleChargeDTO)chargeInfo).BillingRuleId
                        };
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                
                newCharge.ParentChargeId = chargeInfo.Id;
                // Null amounts become 0. PatientResponsabilityAmount is filled from the input's
                // OtherPatientResponsabilityAmount.
                newCharge.Deductible = patientRespOfCharge?.Deductible ?? 0;
                newCharge.CoIns = patientRespOfCharge?.CoIns ?? 0;
                newCharge.CoPay = patientRespOfCharge?.CoPay ?? 0;
                newCharge.PatientResponsabilityAmount = patientRespOfCharge?.OtherPatientResponsabilityAmount ?? 0;
                newCharge.BillMode = BillingChargeBillMode.SelfPay;
                newCharge.Units = 1;
                // Called after the amounts. It sets Status to PendingCalculable and copies the
                // order, providers, CPT code, price, units, comments and insurance codes from the
                // parent charge.
                AddCommonChargeProperties(newCharge, chargeInfo);
                chargeDtos.Add(newCharge);
            }

            _dao.InsertCharges(chargeDtos);
        }

        public void RebillImportedPatientResponsibility(IEnumerable<int> chargeIds)
        {
            //Mark original patient responsability charges as Canceled
            var listOfChargeIds = chargeIds.ToList();
            // The given ids are canceled first. Ids with no imported patient-responsibility info
            // stay canceled and get no replacement.
            _dao.UpdateStatus(listOfChargeIds, BillingChargeStatus.Canceled);

            //Create new patient responsability charges from canceled ones
            List<ChargeDTO> chargeEntities = _dao.GetChargeById(listOfChargeIds).ToList();
            // Amounts come from the imported records that PaymentInsuranceService returns for the
            // same ids.
            var patientRespChargesDTO = GetImportedPatientResponsabilityInfo(listOfChargeIds);
            
            var chargeDtos = new List<ChargeDTO>();
            foreach (var chargeInfo in chargeEntities)
            {
                //Take values of charge id for patient responsability charge
                var patientRespOfCharge = patientRespChargesDTO.SingleOrDefault(t => t.Id == chargeInfo.Id);
                if(patientRespOfCharge is null)
                {
                    continue;
                }
                    
                //Create patient responsability charge
                ChargeDTO newCharge;
                switch (chargeInfo)
                {
                    case TestChargeDTO _:
                        newCharge = new TestChargeDTO
                        {
                            TestId = ((TestChargeDTO)chargeInfo).TestId
                        };
                        break;
                    case AdditionalFeeChargeDTO _:
                        newCharge = new AdditionalFeeChargeDTO
                        {
                            AdditionalFeeId = ((AdditionalFeeChargeDTO)chargeInfo).AdditionalFeeId
                        };
                        break;
                    case ProcedureChargeDTO _:
                        newCharge = new ProcedureChargeDTO
                        {
                            TestId = ((ProcedureChargeDTO)chargeInfo).TestId,
                            ProcedureId = ((ProcedureChargeDTO)chargeInfo).ProcedureId
                        };
                        break;
                    case TravelFeeChargeDTO _:
                        newCharge = new TravelFeeChargeDTO
                        {
                            TravelFeeId = ((TravelFeeChargeDTO)chargeInfo).TravelFeeId
                        };
                        break;
                    case OrganismChargeDTO _:
                        newCharge = new OrganismChargeDTO
                        {
                            TestId = ((OrganismChargeDTO)chargeInfo).TestId,
                            OrganismId = ((OrganismChargeDTO)chargeInfo).OrganismId
                        };
                        break;
                    case SensitivityChargeDTO _:
                        newCharge = new SensitivityChargeDTO
                        {
                            TestId = ((SensitivityChargeDTO)chargeInfo).TestId,
                            OrganismId = ((SensitivityChargeDTO)chargeInfo).OrganismId,
                            SensitivityId = ((SensitivityChargeDTO)chargeInfo).SensitivityId
                        };
                        break;
                    case BillingRuleChargeDTO _:
                        newCharge = new BillingRuleChargeDTO
                        {
                            BillingRuleId = ((BillingRuleChargeDTO)chargeInfo).BillingRuleId
                        };
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                newCharge.ParentChargeId = chargeInfo.Id;
                newCharge.Deductible = patientRespOfCharge?.Deductible ?? 0;
                newCharge.CoIns = patientRespOfCharge?.CoIns ?? 0;
                newCharge.CoPay = patientRespOfCharge?.CoPay ?? 0;
                // Here PatientResponsabilityAmount comes from the imported info's field of the
                // same name, whereas CreateChargesPatientResponsibility uses
                // OtherPatientResponsabilityAmount.
                newCharge.PatientResponsabilityAmount = patientRespOfCharge?.PatientResponsabilityAmount ?? 0;
                newCharge.BillMode = BillingChargeBillMode.SelfPay;
                newCharge.Units = 1;
                AddCommonChargeProperties(newCharge, chargeInfo);
                chargeDtos.Add(newCharge);
            }

            _dao.InsertCharges(chargeDtos);
        }

        private IEnumerable<ChargePatientResponsabilityDTO> GetPatientResponsabilityInfo(IEnumerable<int> chargeIds)
        {
            using var serviceChange = new PaymentInsuranceService(_connectionString, _configuration);
            return serviceChange.GetChargeInfoPatientResponsability(chargeIds);
        }

        private IEnumerable<ChargePatientResponsabilityDTO> GetImportedPatientResponsabilityInfo(IEnumerable<int> chargeIds)
        {
            // Opens a PaymentInsuranceService for this call only and disposes it when the method
            // ends.
            using var serviceChange = new PaymentInsuranceService(_connectionString, _configuration);
            return serviceChange.GetImportedChargeInfoPatientResponsability(chargeIds);
        }

        /// <summary>
        /// Copies the shared fields from a source charge onto a new one and resets the status to
        /// PendingCalculable. Id and ParentChargeId are not touched, so callers set them. Diagnosis
        /// and modifier data go into new DTOs, so the two charges do not share those objects.
        /// </summary>
        private static void AddCommonChargeProperties(ChargeDTO charge, ChargeDTO chargeInfo)
        {
            charge.OrderId = chargeInfo.OrderId;
            charge.OrderingPhysicianId = chargeInfo.OrderingPhysicianId;
            charge.RenderingProviderId = chargeInfo.RenderingProviderId;
            charge.Status = BillingChargeStatus.PendingCalculable;
            charge.CptCodeId = chargeInfo.CptCodeId;
            charge.Price = chargeInfo.Price;
            charge.Units = chargeInfo.Units;
            charge.InternalComments = chargeInfo.InternalComments;
            // Diagnosis data counts as empty when all four ids equal 0 and there is no rule id,
            // and empty data is not copied. Null slots do not equal 0, so data with null slots and
            // no rule id is still copied.
            var hasEmptyDiagnosis = chargeInfo.DiagnosisForInsuranceCharge != null && 
                chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id == 0 &&
                chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id == 0 &&
                chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id == 0 &&
                chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id == 0 &&
                chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId == null;

            if(chargeInfo.DiagnosisForInsuranceCharge != null && !hasEmptyDiagnosis)
            {
                charge.DiagnosisForInsuranceCharge = new ChargeInsuranceDiagnosisDTO()
                {
                    PermittedDiagnosisRuleId = chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId,
                    PermittedDiagnosis1Id = chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id,
                    PermittedDiagnosis2Id = chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id,
                    PermittedDiagnosis3Id = chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id,
                    PermittedDiagnosis4Id = chargeInfo.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id
                };
            }

            // Modifiers are copied whenever present, with no emptiness check.
            if (chargeInfo.ModifierForInsuranceCharge != null)
            {
                charge.ModifierForInsuranceCharge = new ChargeInsuranceModifierDTO()
                {
                    Modifier1Id = chargeInfo.ModifierForInsuranceCharge.Modifier1Id,
                    Modifier2Id = chargeInfo.ModifierForInsuranceCharge.Modifier2Id,
                    Modifier3Id = chargeInfo.ModifierForInsuranceCharge.Modifier3Id,
                    Modifier4Id = chargeInfo.ModifierForInsuranceCharge.Modifier4Id
                };
            }
        }

        #region SP - Step used on Billing

        /// <summary>
        /// Both SP methods pass the order ids to the same DAO call; this one first turns the
        /// sequence into a list.
        /// </summary>
        public void CreateChargeBySp(IEnumerable<int> orderIds)
        {
            _dao.CreateChargesBySp(orderIds.ToList());
        }

        public void CreateChargesBySp(List<int> orderIds)
        {
            _dao.CreateChargesBySp(orderIds);
        }

        /// <summary>
        /// Returns the DAO's rejection-report charge query for the given orders, HL7 export type
        /// and test export mode without changing it.
        /// </summary>
        public IEnumerable<ChargeDTO> GetChargesToExportDft(IEnumerable<int> orderIdsParam, HL7ExportType exportMode, HL7BillingTestExportMode billingExportMode)
        {
            return _dao.GetChargesToDftRejectionReport(orderIdsParam, exportMode, billingExportMode);
        }

        #endregion
    }
}
