/*
 * Manages billing price rules. Reads and writes go straight to the price-rule DAO,
 * CanInsertOrUpdate checks a candidate rule for overlaps against every active rule, and ApplyRules
 * picks the rule that prices a given order charge. CanInsertOrUpdate stores its findings in two
 * fields that the RulesConflict and RulesConflictDetails properties expose, so those properties
 * reflect only the latest check and read null before the first one. GetRelatedPayers expands an
 * all-payers rule into the payers of its bill types so both sides can be compared as id lists.
 * IsRuleApplicable holds the per-order matching used by ApplyRules.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Rules
{
    public class PriceRuleService : IPriceRuleService
    {
        /// <summary>
        /// Holds the rules found in conflict by the last CanInsertOrUpdate call, as a queryable
        /// over an in-memory list. It is replaced on every call.
        /// </summary>
        private IQueryable<BillingPriceRule> rulesConflict;
        /// <summary>
        /// Keyed by the id of a conflicting rule. The value is FROM_BOTH, TRUE or FALSE and tells
        /// how that rule overlaps the candidate. It is rebuilt at the start of every
        /// CanInsertOrUpdate call.
        /// </summary>
        private Dictionary<int, ComparisonResult> _rulesConflictDetails;

        private readonly IDAOPriceRule _daoPriceRule;
        /// <summary>
        /// Used only by GetRelatedPayers, to load bill types together with their payers.
        /// </summary>
        private readonly IDAOBillType _daoBillType;

        /// <summary>
        /// Both DAOs are built from the same connection string and configuration and live as long
        /// as this service.
        /// </summary>
        public PriceRuleService(string connectionString, SqlConfiguration configuration)
        {
            _daoPriceRule = new DAOPriceRule(connectionString, configuration);
            _daoBillType = new DAOBillType(connectionString, configuration);
        }

        public void Dispose()
        {
            _daoPriceRule?.Dispose();
        }

        public IQueryable<PriceRuleDTO> GetActives()
        {
            // Every read and write below delegates directly to the price-rule DAO and adds no
            // checks of its own.
            return _daoPriceRule.GetActivePriceRules();
        }

        /// <summary>
        /// Get all price rules, without relations
        /// </summary>
        public IQueryable<PriceRuleDTO> GetAll()
        {
            return _daoPriceRule.GetAllPriceRules();
        }

        public IQueryable<PriceRuleDTO> GetAllWithRelations()
        {
            return _daoPriceRule.GetAllPriceRuleWithRelation();
        }

        public IQueryable<PriceRuleDTO> GetActivesWithRelations()
        {
            return _daoPriceRule.GetActivePriceRuleWithRelation();
        }


        /// <summary>
        /// Get all price rules, including all the relations to entities
        /// </summary>
        public IQueryable<BillingPriceRule> GetAllEntities()
        {
            return _daoPriceRule.GetAllPriceRuleEntities();
        }

        /// <summary>
        /// Get a price rule, including all the relations to entities related
        /// </summary>
        public PriceRuleDTO GetById(int id)
        {
            return _daoPriceRule.GetByIdPriceRule(id);
        }

        public string GetCommentsById(int id)
        {
            return _daoPriceRule.GetCommentsById(id);
        }

        public IEnumerable<PriceRuleDTO> GetFilterData(PriceSearchFilterDTO filters)
        {
            return _daoPriceRule.GetFilterData(filters);
        }

        /// <summary>
        /// Insert and Update do not call CanInsertOrUpdate themselves.
        /// </summary>
        public int Insert(PriceRuleDTO p)
        {
            return _daoPriceRule.InsertPriceRule(p);
        }

        public PriceRuleDTO Update(PriceRuleDTO p)
        {
            return _daoPriceRule.UpdatePriceRule(p);
        }

        public void UpdateComment(int id, string comment)
        {
            _daoPriceRule.UpdateComment(id, comment);
        }

        /// <summary>
        /// Null until CanInsertOrUpdate has run; after that it holds the conflicts of the most
        /// recent call only.
        /// </summary>
        public IQueryable<BillingPriceRule> RulesConflict => rulesConflict;

        /// <summary>
        /// Filled alongside RulesConflict by CanInsertOrUpdate and keyed by rule id.
        /// </summary>
        public Dictionary<int, ComparisonResult> RulesConflictDetails => _rulesConflictDetails;

        /// <summary>
        /// Returns true when no active rule other than dto overlaps it. A rule overlaps when it
        /// shares a bill-to target, the same charge type and the charge ids dto sets, and bill
        /// types, payers, clients and patients that intersect, and when all the comparison results
        /// recorded for it agree. fromCopier changes only the bill-to test.
        /// </summary>
        public bool CanInsertOrUpdate(PriceRuleDTO dto, bool fromCopier = false)
        {

            var conflictList = new List<BillingPriceRule>();
            // Both collections are created fresh here, so results never carry over from an earlier
            // call.
            _rulesConflictDetails = new Dictionary<int, ComparisonResult>();

            // trae todas las reglas activas
            var rules = GetAllEntities().Where(t => t.Active == true);
            // GetAllEntities is filtered to active rules and enumerated here, so every active rule
            // is loaded with its relations and compared one at a time.
            foreach (var e in rules)
            {
                // Gets one ComparisonResult per dimension whose scope differs between the rules. A
                // dimension adds nothing when both rules are All or when its lists compare as
                // FROM_BOTH.
                List<ComparisonResult> resultsList;
                // si solamente es una regla a comparar, debe ser diferente a si misma
                if (e.Id != dto.Id)
                {
                    // Reached only for rules other than dto, so an update is never compared with
                    // the stored copy of the same rule.
                    resultsList = new List<ComparisonResult>();

                    // consulta si son las mismas relaciones y a que nivel vienen
                    #region Evalua InsuranceCarrier - Client - Patient

                    if ((!e.BillToInsurance && !dto.BillToInsurance) || (e.BillToInsurance != dto.BillToInsurance && !fromCopier) || ((e.BillToInsurance && !dto.BillToInsurance) && fromCopier))
                    {
                        // Outside copier mode, the nested checks reach the comparison only when
                        // some bill-to flag is set on both rules; otherwise the rule is skipped.
                        // In copier mode the flags are taken in the order insurance, client,
                        // patient, and the first flag set on dto decides: the rule is compared if
                        // it has that flag too and skipped if it does not. A dto with no flag set
                        // is never compared in either mode. Example: dto bills the client only and
                        // e bills insurance and client; both modes compare them.
                        if ((!e.BillToClient && !dto.BillToClient) || (e.BillToClient != dto.BillToClient && !fromCopier) || ((e.BillToClient && !dto.BillToClient) && fromCopier))
                        {
                            if ((!e.BillToPatient && !dto.BillToPatient) || (e.BillToPatient != dto.BillToPatient && !fromCopier) || ((e.BillToPatient && !dto.BillToPatient) && fromCopier))
                            {
                                continue;
                            }
                            else if ((!e.BillToPatient && dto.BillToPatient) && fromCopier)
                            {
                                // Copier mode only: dto bills the patient but e does not.
                                continue;
                            }
                        }
                        else if ((!e.BillToClient && dto.BillToClient) && fromCopier)
                        {
                            // Copier mode only: dto bills the client but e does not, so the
                            // patient flags are not looked at.
                            continue;
                        }
                    }
                    else if ((!e.BillToInsurance && dto.BillToInsurance) && fromCopier)
                    {
                        // Copier mode only: dto bills insurance but e does not, so the client and
                        // patient flags are not looked at.
                        continue;
                    }

                    #endregion Evalua InsuranceCarrier - Client - Patient

                    // si la regla a compara es diferente a la regla a insertar, pero tienen los mismos valores en Test, AdditionalFee, Procedure
                    if (e.Charge == dto.Charge)
                    {
                        // Rules with different charge types never conflict. This block is the only
                        // place where a conflict can be recorded.
                        ComparisonResult result;

                        // pueden tener los mismos valores en Test, AdditionalFee, Procedure, TravelFee, Organism, Susceptibility
                        #region Test - Procedure - AdditionalFee - TravelFee - Organism - Susceptibility

                        if(dto.TestId != null && e.TestId != dto.TestId)
                        {
                            // Each charge id filters only when dto sets it. A null id on dto lets
                            // e match whatever id it holds, while a set id must equal e's, and it
                            // fails when e's is null.
                            continue;
                        }

                        if (dto.AdditionalFeeId != null && (e.AdditionalFeeId != dto.AdditionalFeeId))
                        {
                            continue;
                        }

                        if (dto.ProcedureId != null && (e.ProcedureId != dto.ProcedureId))
                        {
                            continue;
                        }

                        if (dto.TravelFeeId != null && (e.TravelFeeId != dto.TravelFeeId))
                        {
                            continue;
                        }

                        if (dto.OrganismId != null && (e.OrganismId != dto.OrganismId))
                        {
                            continue;
                        }

                        if (dto.SensitivityId != null && (e.SensitivityId != dto.SensitivityId))
                        {
                            continue;
                        }

                        #endregion Test - Procedure - AdditionalFee - TravelFee - Organism - Susceptibility

                        // si no son ambos All
                        if (!e.AllBillTypes || !dto.AllBillTypes)
                        {
                            // si la regla a comparar es All y la que llega no
                            if (e.AllBillTypes && !dto.AllBillTypes)
                            {
                                // The All-versus-list cases skip CompareListItems, so they never
                                // end the comparison early, even when the listed ids are empty.
                                result = ComparisonResult.TRUE;
                                resultsList.Add(result);
                            }
                            // si la regla a comparar no es All y la que llega si lo es
                            else if (!e.AllBillTypes && dto.AllBillTypes)
                            {
                                result = ComparisonResult.FALSE;
                                resultsList.Add(result);
                            }
                            else
                            {
                                // When both rules list bill types, CompareListItems decides.
                                // NO_INTERSECTION means no bill type is shared and no conflict is
                                // possible. FROM_BOTH adds nothing, like two All rules. Any other
                                // result is kept for the final agreement check.
                                result = ListUtils.CompareListItems(e.BillTypes.Select(t => t.Id).ToList(), dto.BillTypes.ToList());
                                if (result == ComparisonResult.NO_INTERSECTION)
                                {
                                    continue;
                                }
                                if (result != ComparisonResult.FROM_BOTH)
                                {
                                    resultsList.Add(result);
                                }
                            }
                        }

                        #region Payer

                        // For each side, these flags choose between the payers derived from bill
                        // types and the rule's own payer list.
                        bool allPayerOfBillTypeE = false;
                        bool allPayerOfBillTypeDTO = false;

                        // se guarda de forma temporal los payers que se obtienen de un conjunto de billTypes, estos se compararan con los insurances.
                        var resultPayerE = new HashSet<int>();
                        var resultPayerDTO = new HashSet<int>();

                        // obtengo los payers que perteneces a los billTypes
                        if (e.AllPayers)
                        {
                            allPayerOfBillTypeE = true;
                            // creaccion de un DTO temporal, con los valores de la entidad que se esta cargando actualmente; para pasarlo como parametro al obtener los payers por billtypes.
                            PriceRuleDTO tmpDTOE = new PriceRuleDTO(e);
                            // A PriceRuleDTO is built from the entity so that GetRelatedPayers,
                            // which takes a DTO, can read e's bill types.
                            resultPayerE = GetRelatedPayers(tmpDTOE);
                        }
                            

                        if (dto.AllPayers)
                        {
                            allPayerOfBillTypeDTO = true;
                            resultPayerDTO = GetRelatedPayers(dto);
                        }

                        // Unlike the other dimensions, payers have no both-All shortcut and are
                        // always compared as id lists. Example: e has AllPayers and bill types
                        // whose payers are 3 and 5, and dto lists payer 5, so CompareListItems
                        // gets [3,5] and [5].
                        var elala = allPayerOfBillTypeE ? resultPayerE.ToList() : e.Payers.Select(p => p.Id).ToList();
                        result = ListUtils.CompareListItems(elala, allPayerOfBillTypeDTO ? resultPayerDTO.ToList() : dto.Payers.ToList());
                        if (result == ComparisonResult.NO_INTERSECTION)
                        {
                            // NO_INTERSECTION on payers ends the check for e with no conflict.
                            continue;
                        }

                        if (result != ComparisonResult.FROM_BOTH)
                        {
                            resultsList.Add(result);
                        }

                        #endregion Payer

                        #region Clientes

                        // Clients follow the bill-type pattern. Both All adds nothing, All against
                        // a list adds TRUE or FALSE, and two lists go through CompareListItems.
                        if (!e.AllClients || !dto.AllClients)
                        {
                            // si la regla a comparar es All y la que llega no
                            if (e.AllClients && !dto.AllClients)
                            {
                                result = ComparisonResult.TRUE;
                                resultsList.Add(result);
                            }
                            // si la regla a comparar no es All y la que llega si lo es
                            else if (!e.AllClients && dto.AllClients)
                            {
                                result = ComparisonResult.FALSE;
                                resultsList.Add(result);
                            }
                            else
                            {
                                result = ListUtils.CompareListItems(e.Clients.Select(t => t.Id).ToList(), dto.Clients.ToList());
                                if (result == ComparisonResult.NO_INTERSECTION)
                                {
                                    continue;
                                }
                                if (result != ComparisonResult.FROM_BOTH)
                                {
                                    resultsList.Add(result);
                                }
                            }
                        }

                        #endregion Client

                        #region Patient

                        // Patients repeat the client pattern. This is the last dimension, and
                        // NO_INTERSECTION here still clears e.
                        if (!e.AllPatients || !dto.AllPatients)
                        {
                            // si la regla a comparar es All y la que llega no
                            if (e.AllPatients && !dto.AllPatients)
                            {
                                result = ComparisonResult.TRUE;
                                resultsList.Add(result);
                            }
                            // si la regla a comparar no es All y la que llega si lo es
                            else if (!e.AllPatients && dto.AllPatients)
                            {
                                result = ComparisonResult.FALSE;
                                resultsList.Add(result);
                            }
                            else
                            {
                                result = ListUtils.CompareListItems(e.Patients.Select(t => t.Id).ToList(), dto.Patients.ToList());
                                if (result == ComparisonResult.NO_INTERSECTION)
                                {
                                    continue;
                                }
                                if (result != ComparisonResult.FROM_BOTH)
                                {
                                    resultsList.Add(result);
                                }
                            }
                        }

                        #endregion Patient

                        // Para completar las validación de las relaciones.

                        if (resultsList.Count == 0)
                        {
                            // No dimension recorded a result, because each was All on both sides
                            // or compared as FROM_BOTH. e is therefore a conflict, with detail
                            // FROM_BOTH.
                            conflictList.Add(e);
                            _rulesConflictDetails.Add(e.Id, ComparisonResult.FROM_BOTH);
                        }
                        else
                        {
                            // All recorded results must be equal for a conflict. Example: bill
                            // types give TRUE (e All, dto lists) and clients give FALSE (e lists,
                            // dto All); the values differ, so e is not a conflict. TRUE on both
                            // would make it one.
                            if (!resultsList.Any(o => o != resultsList[0]))
                            {
                                conflictList.Add(e);
                                // Only TRUE and FALSE get a detail entry. If every result shares
                                // some other value, e stays in conflictList with no entry in
                                // _rulesConflictDetails.
                                if (resultsList[0] == ComparisonResult.TRUE)
                                {
                                    _rulesConflictDetails.Add(e.Id, ComparisonResult.TRUE);
                                }
                                else if (resultsList[0] == ComparisonResult.FALSE)
                                {
                                    _rulesConflictDetails.Add(e.Id, ComparisonResult.FALSE);
                                }
                            }
                        }
                    }
                }
            }

            // AsQueryable wraps the in-memory list, so enumerating RulesConflict does not query
            // the database.
            rulesConflict = conflictList.AsQueryable();
            return conflictList.Count == 0;
        }

        /// <summary>
        /// Metodo para obtener las aseguradoras relacionadas a los BillTypes que posee la regla
        /// </summary>
        private HashSet<int> GetRelatedPayers(PriceRuleDTO dto)
        {
            // Collects the distinct payer ids of every bill type that the DAO returns for dto's
            // bill type ids. It returns an empty set when the DAO returns no bill types.
            var relatedPayers = new HashSet<int>();

            // obtengo lod tipo de facturacion.
            var billTypes = _daoBillType.GetBillTypesMultiplePayers(new HashSet<int>(dto.BillTypes));

            foreach (var billType in billTypes)
            {
                foreach (var payer in billType.Payers)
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
        /// Loads every active rule with its relations into memory and returns the most recently
        /// modified one that IsRuleApplicable accepts, or null when none applies. Ties on
        /// LastModifiedDate keep the DAO's order, because OrderByDescending is stable.
        /// </summary>
        public PriceRuleDTO ApplyRules(OrderBillingRuleDTO order, ChargeDTO charge)
        {
            // We will go from the most specific to the least specific rule.
            return (GetActivesWithRelations()).ToList().OrderByDescending(x => x.LastModifiedDate)
                .FirstOrDefault(x => IsRuleApplicable(x, order, charge));
        }

        /// <summary>
        /// Every test is combined with AND, so any single failing check rejects the rule. Charge
        /// types with no case in the switch are matched only by the charge-type comparison.
        /// </summary>
        public bool IsRuleApplicable(PriceRuleDTO ruleDto, OrderBillingRuleDTO order, ChargeDTO charge)
        {
            // EffectiveDate is compared with today's UTC date at midnight. A rule dated today at
            // 00:00 applies; one dated today at 10:00 does not apply until the next day.
            bool result = !ruleDto.EffectiveDate.HasValue || ruleDto.EffectiveDate.Value <= DateTime.UtcNow.Date;
            result = result && ruleDto.Charge == charge.Type;
            switch (ruleDto.Charge)
            {
                case BillingCharge.Test:
                    // The pattern also requires the charge object to be the subclass that matches
                    // its Type. A rule with no id set never matches.
                    result = result && charge is TestChargeDTO test && ruleDto.TestId.HasValue && ruleDto.TestId.Value == test.TestId;
                    break;

                case BillingCharge.AdditionalFee:
                    result = result && charge is AdditionalFeeChargeDTO additionalFee && ruleDto.AdditionalFeeId.HasValue && ruleDto.AdditionalFeeId.Value == additionalFee.AdditionalFeeId;
                    break;

                case BillingCharge.Procedure:
                    result = result && charge is ProcedureChargeDTO procedure && ruleDto.ProcedureId.HasValue && ruleDto.ProcedureId.Value == procedure.ProcedureId;
                    break;

                case BillingCharge.TravelFee:
                    result = result && charge is TravelFeeChargeDTO travelFee && ruleDto.TravelFeeId.HasValue && ruleDto.TravelFeeId.Value == travelFee.TravelFeeId;
                    break;

                case BillingCharge.Organism:
                    result = result && charge is OrganismChargeDTO organism && ruleDto.OrganismId.HasValue && ruleDto.OrganismId.Value == organism.OrganismId;
                    break;

                case BillingCharge.Sensitivity:
                    result = result && charge is SensitivityChargeDTO sensitivity && ruleDto.SensitivityId.HasValue && ruleDto.SensitivityId.Value == sensitivity.SensitivityId;
                    break;
            }

            // The order's single bill-to target must be one that the rule bills.
            result = result && ((order.BillTo == BillingType.InsuranceCarrier && ruleDto.BillToInsurance) || (order.BillTo == BillingType.Client && ruleDto.BillToClient) || (order.BillTo == BillingType.Patient && ruleDto.BillToPatient));
            // Bill types and payers are enforced only for rules that bill insurance. Example: the
            // order has BillTo Client, the rule has BillToClient set and BillToInsurance not set,
            // its Clients contain the order's client, and AllPatients is set. Bill type and payer
            // ids are then ignored, and the rule applies if the date and charge checks passed.
            result = result && (!ruleDto.BillToInsurance || ruleDto.AllBillTypes || ruleDto.BillTypes.Contains(order.BillTypeId));
            // Clients and patients are always checked, whatever the bill-to target.
            result = result && (ruleDto.AllClients || ruleDto.Clients.Contains(order.ClientId));
            result = result && (!ruleDto.BillToInsurance || ruleDto.AllPayers || ruleDto.Payers.Contains(order.PayerId));
            result = result && (ruleDto.AllPatients || ruleDto.Patients.Contains(order.PatientId));

            return result;
        }
    }
}
