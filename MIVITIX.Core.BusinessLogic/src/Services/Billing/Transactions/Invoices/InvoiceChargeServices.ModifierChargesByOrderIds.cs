/*
 * Builds charge DTOs for a set of orders, with each charge's up-to-four modifiers resolved to code
 * and name. Charges are first read from the repository per group of order ids. The modifier ids
 * they reference are then loaded in a single query. Each charge is mapped with those preloaded
 * modifiers, and a flag can switch pricing to the patient's share with one unit.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Security;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;


namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Retrieves the list of modifier charges.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <param name="IsOnlyForPatientResponsability">Is only for patient responsability</param>
        private IList<ChargeClientPatientDTO> GetModifierCharges(IEnumerable<int> orderIds, Boolean IsOnlyForPatientResponsability=false)
        {
            // Gets the charge repository (each charge reaches its modifiers through
            // ModifierForInsuranceCharge); filtering happens per batch below.
            var modifiersCharges = _context.GetRepository<Charge>().GetAll(false);
            // Each group that Split(1000) yields from orderIds becomes its own query, matched
            // through t.Contains(x.OrderId). The projection keeps only the columns the DTO needs,
            // plus the four modifier ids. For a CPT code X with name Y, ChargeName becomes "X
            // (Y)". ToList runs every group's query before the modifiers are looked up.
            var modifierCharges = orderIds.Split(1000).SelectMany(t =>
                modifiersCharges.Where(x => t.Contains(x.OrderId))
                    .Select(x => new
                    {
                        x.Id,
                        CptCodeId = (int?)x.CptCode.Id,
                        CptCode = x.CptCode.Code,
                        Pos = x.POS,
                        x.Units,
                        x.Status,
                        ChargeName = x.CptCode.Code + " (" + x.CptCode.Name + ")",
                        x.Deductible,
                        x.CoIns,
                        x.CoPay,
                        x.PatientResponsabilityAmount,
                        x.Price,
                        x.BillMode,
                        PriceRuleId = (int?)x.PriceRule.Id,
                        x.OrderId,
                        x.ModifierForInsuranceCharge.Modifier1Id,
                        x.ModifierForInsuranceCharge.Modifier2Id,
                        x.ModifierForInsuranceCharge.Modifier3Id,
                        x.ModifierForInsuranceCharge.Modifier4Id,
                    })).ToList();

            // Gathers the non-null ids from all four modifier slots into one distinct set. For
            // example, one charge with modifiers 5 and 7 and another with 7 give {5, 7}, so each
            // modifier is fetched once. No matching charges give an empty set, and the lookup
            // below then comes back empty.
            var modifierIds = new HashSet<int>(
                modifierCharges.Where(t => t.Modifier1Id.HasValue).Select(t => t.Modifier1Id.Value).ToList()
                .Concat(modifierCharges.Where(t => t.Modifier2Id.HasValue).Select(t => t.Modifier2Id.Value).ToList())
                .Concat(modifierCharges.Where(t => t.Modifier3Id.HasValue).Select(t => t.Modifier3Id.Value).ToList())
                .Concat(modifierCharges.Where(t => t.Modifier4Id.HasValue).Select(t => t.Modifier4Id.Value).ToList())
                .ToList()
                );

            // Preload the referenced modifiers for the lookups below
            var modifierLookup = _context.GetRepository<BillingModifier>()
                .GetAll(false)
                .Where(t => modifierIds.Contains(t.Id))
                .Select(t => new ItemDTO
                {
                    Id = t.Id,
                    Code = t.Code,
                    Name = t.Name
                })
                .ToList();

            // Holds one DTO per projected charge, in the order the groups returned them.
            var result = new List<ChargeClientPatientDTO>();

            // Each modifier slot is resolved with Single against the in-memory list, which scans
            // it linearly. Single throws when an id has no matching BillingModifier row.
            foreach (var item in modifierCharges)
            {
                // With IsOnlyForPatientResponsability set, NumberOfUnits is forced to 1 and Price
                // becomes the patient's total rather than the charge price. For example,
                // Deductible 20, CoPay 10, CoIns 5 and PatientResponsabilityAmount 0 give a Price
                // of 35. Charge and Description both carry the same ChargeName.
                result.Add(new ChargeClientPatientDTO
                {
                    Modifier1 = item.Modifier1Id.HasValue
                        ? modifierLookup.Single(t => t.Id == item.Modifier1Id)
                        : null,
                    Modifier2 = item.Modifier2Id.HasValue
                        ? modifierLookup.Single(t => t.Id == item.Modifier2Id)
                        : null,
                    Modifier3 = item.Modifier3Id.HasValue
                        ? modifierLookup.Single(t => t.Id == item.Modifier3Id)
                        : null,
                    Modifier4 = item.Modifier4Id.HasValue
                        ? modifierLookup.Single(t => t.Id == item.Modifier4Id)
                        : null,
                    OrderId = item.OrderId,
                    Id = item.Id,
                    CptCodeId = item.CptCodeId,
                    CptCode = item.CptCode,
                    Pos = item.Pos.ToString(),
                    NumberOfUnits = IsOnlyForPatientResponsability?1:item.Units,
                    ChargeStatus = item.Status,
                    Charge = item.ChargeName,
                    Description = item.ChargeName,
                    Deductible = item.Deductible,
                    CoIns = item.CoIns,
                    CoPay = item.CoPay,
                    PatientResponsabilityAmount = item.PatientResponsabilityAmount,
                    Price = IsOnlyForPatientResponsability? item.Deductible + item.CoPay + item.CoIns + item.PatientResponsabilityAmount:item.Price,
                    BillMode = item.BillMode,
                    PriceRuleId = item.PriceRuleId
                });
            }

            // The result is empty when no charge matches the given order ids.
            return result;
        }
    }
}
