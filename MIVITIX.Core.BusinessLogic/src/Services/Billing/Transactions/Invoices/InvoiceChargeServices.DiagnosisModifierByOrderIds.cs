/*
 * Builds insurance-charge DTOs for a set of order ids. Charges are loaded batch by batch and
 * left-joined to the diagnosis and modifier rows that share the charge's Id, then flattened into
 * one projected row each. The diagnosis, modifier and ordering-physician ids those rows reference
 * are gathered into sets, and each set is loaded with one query. Every projected row is then
 * mapped to a ChargeInsuranceDTO by looking up those in-memory lists. All repository access goes
 * through the shared _context.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Returns one DTO per row produced by the joins below. An empty orderIds gives an empty
        /// list.
        /// </summary>
        private IList<ChargeInsuranceDTO> GetDiagnosisModifierCharges(IEnumerable<int> orderIds)
        {
            // These sources are joined to charges on Id, so a diagnosis or modifier row is matched
            // to the charge whose Id equals its own.
            var diagnosisCharges = _context.GetRepository<ChargeInsuranceDiagnosis>().GetAll(noTracking: false);
            var modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>().GetAll(noTracking: false);

            // Order ids are split with Split(1000), and each batch is queried and materialized
            // with ToList before the results are concatenated. Each GroupJoin followed by
            // SelectMany over DefaultIfEmpty is a left outer join. A charge with no diagnosis or
            // modifier row is still returned, with v or y null, which is why the projection guards
            // every slot with a null check.
            var queryResults = orderIds.Split(1000).SelectMany(batchIds =>
            _context.GetRepository<Core.Domain.Data.Entities.Billing.Charges.Charge>()
            .GetAll(false).Where(t => batchIds.Contains(t.OrderId))
            .GroupJoin(diagnosisCharges, c => c.Id, d => d.Id, (c, d) => new { c, d })
            .SelectMany(t => t.d.DefaultIfEmpty(), (u, v) => new { u.c, v })
            .GroupJoin(modifiersCharges, w => w.c.Id, m => m.Id, (w, m) => new { w.c, w.v, m })
            .SelectMany(t => t.m.DefaultIfEmpty(), (x, y) => new
            {
                x.c.Id,
                PriceRuleId = (int?)x.c.PriceRule.Id,
                CptCodeId = (int?)x.c.CptCode.Id,
                PermittedDiagnosisRuleId = x.v == null ? null : x.v.PermittedDiagnosisRuleId,
                PermittedDiagnosis1Id = x.v == null ? null : x.v.PermittedDiagnosis1Id,
                PermittedDiagnosis2Id = x.v == null ? null : x.v.PermittedDiagnosis2Id,
                PermittedDiagnosis3Id = x.v == null ? null : x.v.PermittedDiagnosis3Id,
                PermittedDiagnosis4Id = x.v == null ? null : x.v.PermittedDiagnosis4Id,
                Modifier1Id = y == null ? null : y.Modifier1Id,
                Modifier2Id = y == null ? null : y.Modifier2Id,
                Modifier3Id = y == null ? null : y.Modifier3Id,
                Modifier4Id = y == null ? null : y.Modifier4Id,
                CptCode = x.c.CptCode.Code,
                x.c.POS,
                x.c.TOS,
                x.c.ChargeName,
                x.c.OrderId,
                x.c.Price,
                x.c.Units,
                x.c.Status,
                x.c.OrderingPhysicianId
            }).ToList()).ToList();

            // Ids from all four diagnosis slots go into one HashSet so each diagnosis is fetched
            // once. For example, slot 1 holding 5 and 7 and slot 2 holding 5 yields {5, 7}.
            var diagnosisIdList = new List<int>();
            diagnosisIdList.AddRange(queryResults.Where(t => t.PermittedDiagnosis1Id.HasValue).Select(t => t.PermittedDiagnosis1Id.Value).ToList());
            diagnosisIdList.AddRange(queryResults.Where(t => t.PermittedDiagnosis2Id.HasValue).Select(t => t.PermittedDiagnosis2Id.Value).ToList());
            diagnosisIdList.AddRange(queryResults.Where(t => t.PermittedDiagnosis3Id.HasValue).Select(t => t.PermittedDiagnosis3Id.Value).ToList());
            diagnosisIdList.AddRange(queryResults.Where(t => t.PermittedDiagnosis4Id.HasValue).Select(t => t.PermittedDiagnosis4Id.Value).ToList());
            var diagnosisIds = new HashSet<int>(diagnosisIdList);

            // Modifier ids from the four slots are collected and de-duplicated the same way.
            var modifierIdList = new List<int>();
            modifierIdList.AddRange(queryResults.Where(t => t.Modifier1Id.HasValue).Select(t => t.Modifier1Id.Value).ToList());
            modifierIdList.AddRange(queryResults.Where(t => t.Modifier2Id.HasValue).Select(t => t.Modifier2Id.Value).ToList());
            modifierIdList.AddRange(queryResults.Where(t => t.Modifier3Id.HasValue).Select(t => t.Modifier3Id.Value).ToList());
            modifierIdList.AddRange(queryResults.Where(t => t.Modifier4Id.HasValue).Select(t => t.Modifier4Id.Value).ToList());
            var modifierIds = new HashSet<int>(modifierIdList);

            // Only charges that have an ordering physician contribute an id here.
            var physicianIdList = new List<int>();
            physicianIdList.AddRange(queryResults.Where(t => t.OrderingPhysicianId.HasValue).Select(t => t.OrderingPhysicianId.Value).ToList());
            var physicianIds = new HashSet<int>(physicianIdList);

            // There is one lookup query per kind, filtered by Contains over the id set. Each
            // result holds only the fields the DTOs need.
            var diagnoses = _context.GetRepository<Core.Domain.Data.Entities.Billing.Diagnosis.BillingDiagnosis>().GetAll(noTracking: false)
                             .Where(t => diagnosisIds.Contains(t.Id))
                             .Select(t => new DiagnosisInsuranceDTO { Id = t.Id, Code = t.Code, Name = t.Name }).ToList();
            var modifiers = _context.GetRepository<Core.Domain.Data.Entities.Billing.BillingModifier>().GetAll(noTracking: false)
                            .Where(t => modifierIds.Contains(t.Id))
                            .Select(t => new ModifierInsuranceDTO { Id = t.Id, Code = t.Code, Name = t.Name }).ToList();
            // Name is built as "Last, First" when LastName is non-empty. Otherwise it is an empty
            // string, even if FirstName is set.
            var physicians = _context.GetRepository<Core.Domain.Data.Entities.OrderEntry.Physician>().GetAll(noTracking: false)
                              .Where(t => physicianIds.Contains(t.Id))
                              .Select(t => new OrderingPhysicianDTO
                              {
                                  Id = t.Id,
                                  Name = !String.IsNullOrEmpty(t.LastName) ? t.LastName + ", " + t.FirstName : String.Empty
                              }).ToList();
            // The lookups below use Single, which throws InvalidOperationException if a referenced
            // id is absent from the loaded list or matches more than one entry.
            List<ChargeInsuranceDTO> insuranceCharges = new List<ChargeInsuranceDTO>();
            foreach (var item in queryResults)
            {
                // A missing physician or diagnosis becomes an empty DTO, whereas a missing
                // modifier stays null. Code that reads these fields must handle both forms.
                // ChargeName fills both Charge and Description.
                ChargeInsuranceDTO chargeInsurance = new ChargeInsuranceDTO
                {
                    OrderingPhysician = item.OrderingPhysicianId != null ? new OrderingPhysicianDTO(physicians.Single(t => t.Id == item.OrderingPhysicianId)) : new OrderingPhysicianDTO(),
                    Modifier1 = item.Modifier1Id != null ? modifiers.Single(m => m.Id == item.Modifier1Id) : null,
                    Modifier2 = item.Modifier2Id != null ? modifiers.Single(m => m.Id == item.Modifier2Id) : null,
                    Modifier3 = item.Modifier3Id != null ? modifiers.Single(m => m.Id == item.Modifier3Id) : null,
                    Modifier4 = item.Modifier4Id != null ? modifiers.Single(m => m.Id == item.Modifier4Id) : null,


                    Diagnosis1 = item.PermittedDiagnosis1Id != null ? diagnoses.Single(m => m.Id == item.PermittedDiagnosis1Id) : new DiagnosisInsuranceDTO(),
                    Diagnosis2 = item.PermittedDiagnosis2Id != null ? diagnoses.Single(m => m.Id == item.PermittedDiagnosis2Id) : new DiagnosisInsuranceDTO(),
                    Diagnosis3 = item.PermittedDiagnosis3Id != null ? diagnoses.Single(m => m.Id == item.PermittedDiagnosis3Id) : new DiagnosisInsuranceDTO(),
                    Diagnosis4 = item.PermittedDiagnosis4Id != null ? diagnoses.Single(m => m.Id == item.PermittedDiagnosis4Id) : new DiagnosisInsuranceDTO(),
                    PermittedDXRuleId = item.PermittedDiagnosisRuleId,
                    OrderId = item.OrderId,
                    Id = item.Id,
                    CptCodeId = item.CptCodeId,
                    CptCode = item.CptCode,
                    Pos = item.POS,
                    Tos = item.TOS,
                    Price = item.Price,
                    NumberOfUnits = item.Units,
                    ChargeStatus = item.Status,
                    Charge = item.ChargeName,
                    Description = item.ChargeName,
                    PriceRuleId = item.PriceRuleId
                };
                insuranceCharges.Add(chargeInsurance);
            }
            // Rows keep the order of the batched query results, batch by batch.
            return insuranceCharges;
        }
    }
}
