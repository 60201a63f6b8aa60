/*
 * Loads the insurance billing view of a set of charges: each charge's modifiers, permitted
 * diagnoses, diagnosis rule, ordering physician, CPT code, POS, TOS, price, units and status. The
 * charge ids are queried in batches. Each batch is left-joined to its diagnosis and modifier rows
 * and put back into the caller's id order. The diagnosis, modifier and physician ids those rows
 * reference are then collected into sets and resolved with one query per kind. The rows and
 * lookups are combined in memory into ChargeInsuranceDTO objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

using Z.EntityFramework.Extensions;
using LinqKit;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Projections.Billing.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Returns one DTO per charge row found, in the order the ids appear within each batch of
        /// chargeIds. An id with no Charge row is dropped without error, because the charge query
        /// is the outer side of both joins. Every referenced modifier, diagnosis and physician must
        /// be found by the lookup queries, or the Single calls in the loop below throw.
        /// </summary>
        public IList<ChargeInsuranceDTO> GetDiagnosisModifierByCharges(IEnumerable<int> chargeIds)
        {
            // These are not materialized here. They serve as the inner side of the two left joins
            // in each batch below.
            var diagnosisCharges = _context.GetRepository<ChargeInsuranceDiagnosis>().GetAll(false);
            var modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>().GetAll(false);

            // Each group of ids from Split(1000) runs its own query, which keeps the list tested
            // by pks.Contains bounded. Both joins match on the charge's own Id, so diagnosis and
            // modifier rows share the charge's key. DefaultIfEmpty turns them into left joins, so
            // a charge with neither still yields a row whose ids are null. Each batch is
            // materialized with ToList and then sorted in memory by the position of its Id in pks.
            // For example, with pks [7, 3, 9], charge 3 gets key 1 (one id before it) and sorts
            // between 7 and 9.
            var filterData = chargeIds
                                .Split(1000)
                                .SelectMany(pks => (from c in _context.GetRepository<Charge>().GetAll(false).Where(t => pks.Contains(t.Id))
                                                     join d in diagnosisCharges on c.Id equals d.Id into cd
                                                     from d in cd.DefaultIfEmpty()
                                                     join m in modifiersCharges on c.Id equals m.Id into cm
                                                     from m in cm.DefaultIfEmpty()
                                                     select new
                                                     {
                                                         // PriceRule and CptCode ids are cast to int? so that
                                                         // a charge without a price rule or CPT code projects
                                                         // null. The modifier and diagnosis columns likewise
                                                         // come back null when the left join found no row,
                                                         // which is why they are tested with HasValue below.
                                                         c.Id, PriceRuleId = (int?)c.PriceRule.Id, c.OrderId, c.OrderingPhysicianId,
                                                         m.Modifier1Id, m.Modifier2Id, m.Modifier3Id, m.Modifier4Id,
                                                         d.PermittedDiagnosis1Id, d.PermittedDiagnosis2Id, d.PermittedDiagnosis3Id, d.PermittedDiagnosis4Id,
                                                         d.PermittedDiagnosisRuleId, CptCodeId = (int?)c.CptCode.Id, CptCode = c.CptCode.Code,
                                                         c.ChargeName, c.POS, c.TOS, c.Price, c.Units, c.Status
                                                     }).ToList()
                                .OrderBy(pk => pks.TakeWhile(id => id != pk.Id).Count()) // back in the order of chargeIds
                                .Select(pk => new
                                {
                                    pk.Id,
                                    pk.PriceRuleId,
                                    pk.OrderId,

                                    OrderingPhysicianId = pk.OrderingPhysicianId,

                                    Modifier1Id = pk.Modifier1Id,
                                    Modifier2Id = pk.Modifier2Id,
                                    Modifier3Id = pk.Modifier3Id,
                                    Modifier4Id = pk.Modifier4Id,

                                    PermittedDiagnosis1Id = pk.PermittedDiagnosis1Id,
                                    PermittedDiagnosis2Id = pk.PermittedDiagnosis2Id,
                                    PermittedDiagnosis3Id = pk.PermittedDiagnosis3Id,
                                    PermittedDiagnosis4Id = pk.PermittedDiagnosis4Id,
                                    PermittedDiagnosisRuleId = pk.PermittedDiagnosisRuleId,

                                    CptCodeId = pk.CptCodeId,
                                    CptCode = pk.CptCode,
                                    ChargeName = pk.ChargeName,
                                    POS = pk.POS,
                                    TOS = pk.TOS,
                                    Price = pk.Price,
                                    Units = pk.Units,
                                    Status = pk.Status
                                }))
                                .ToList();

            // Every non-null id from the four diagnosis slots of every row is pooled here. The
            // HashSet then drops repeats, so a diagnosis used by many charges or in several slots
            // is fetched once.
            var diagnosisIds = new List<int>();
            diagnosisIds.AddRange(filterData.Where(t => t.PermittedDiagnosis1Id.HasValue).Select(t => t.PermittedDiagnosis1Id.Value));
            diagnosisIds.AddRange(filterData.Where(t => t.PermittedDiagnosis2Id.HasValue).Select(t => t.PermittedDiagnosis2Id.Value));
            diagnosisIds.AddRange(filterData.Where(t => t.PermittedDiagnosis3Id.HasValue).Select(t => t.PermittedDiagnosis3Id.Value));
            diagnosisIds.AddRange(filterData.Where(t => t.PermittedDiagnosis4Id.HasValue).Select(t => t.PermittedDiagnosis4Id.Value));
            var diagnosisIdFilter = new HashSet<int>(diagnosisIds);

            // The four modifier slots are pooled and deduplicated the same way as the diagnosis
            // slots.
            var modifierIds = new List<int>();
            modifierIds.AddRange(filterData.Where(t => t.Modifier1Id.HasValue).Select(t => t.Modifier1Id.Value));
            modifierIds.AddRange(filterData.Where(t => t.Modifier2Id.HasValue).Select(t => t.Modifier2Id.Value));
            modifierIds.AddRange(filterData.Where(t => t.Modifier3Id.HasValue).Select(t => t.Modifier3Id.Value));
            modifierIds.AddRange(filterData.Where(t => t.Modifier4Id.HasValue).Select(t => t.Modifier4Id.Value));
            var modifierIdFilter = new HashSet<int>(modifierIds);

            // Physician ids come from a single field but are deduplicated the same way, since many
            // charges can share one ordering physician.
            var physicianIds = new List<int>();
            physicianIds.AddRange(filterData.Where(t => t.OrderingPhysicianId.HasValue).Select(t => t.OrderingPhysicianId.Value));
            var physicianIdFilter = new HashSet<int>(physicianIds);

            // Find data
            var diagnosis = _context
                                .GetRepository<BillingDiagnosis>()
                                .GetAll(false)
                                .Where(t => diagnosisIdFilter.Contains(t.Id))
                                .Select(t => new DiagnosisInsuranceDTO
                                {
                                    Id = t.Id,
                                    Code = t.Code,
                                    Name = t.Name
                                })
                                .ToList();

            // Like the diagnosis query above, each lookup is a single query filtered by its id
            // set. This lets the per-charge assembly below work from in-memory lists instead of
            // querying once per charge.
            var modifiers = _context
                                .GetRepository<BillingModifier>()
                                .GetAll(false)
                                .Where(t => modifierIdFilter.Contains(t.Id))
                                .Select(t => new ModifierInsuranceDTO
                                {
                                    Id = t.Id,
                                    Code = t.Code,
                                    Name = t.Name,
                                })
                                .ToList();

            // Name is built inside the query as "LastName, FirstName", so Smith and Ann give
            // "Smith, Ann". A null or empty last name gives an empty string even when a first name
            // is present.
            var orderingPhysicians = _context
                                        .GetRepository<Physician>()
                                        .GetAll(false)
                                        .Where(t => physicianIdFilter.Contains(t.Id))
                                        .Select(t => new OrderingPhysicianDTO
                                        {
                                            Id = t.Id,
                                            Name = t.LastName != null && t.LastName != "" ? 
                                                    t.LastName + ", " + t.FirstName : 
                                                    String.Empty,
                                            NPI = t.NPI
                                        })
                                        .ToList();

            var result = new List<ChargeInsuranceDTO>();

            // filterData is already in its final order, and rows are appended in that order, so
            // the result keeps it.
            foreach (var item in filterData)
            {
                // Single throws if a referenced id has no matching lookup row. Missing modifiers
                // stay null, while a missing diagnosis or physician gets an empty DTO instead.
                // Callers therefore get objects for Diagnosis1 to Diagnosis4 and OrderingPhysician
                // but must expect null for Modifier1 to Modifier4. Charge and Description both
                // carry the charge name.
                var chargeInsurance = new ChargeInsuranceDTO()
                {
                    PermittedDXRuleId = item.PermittedDiagnosisRuleId,
                    OrderingPhysician = (item.OrderingPhysicianId != null) ? new OrderingPhysicianDTO(orderingPhysicians.Single(t => t.Id == item.OrderingPhysicianId)) : new OrderingPhysicianDTO(),
                    Modifier1 = (item.Modifier1Id != null) ? modifiers.Single(t => t.Id == item.Modifier1Id) : null,
                    Modifier2 = (item.Modifier2Id != null) ? modifiers.Single(t => t.Id == item.Modifier2Id) : null,
                    Modifier3 = (item.Modifier3Id != null) ? modifiers.Single(t => t.Id == item.Modifier3Id) : null,
                    Modifier4 = (item.Modifier4Id != null) ? modifiers.Single(t => t.Id == item.Modifier4Id) : null,
                    Diagnosis1 = (item.PermittedDiagnosis1Id != null) ? diagnosis.Single(t => t.Id == item.PermittedDiagnosis1Id) : new DiagnosisInsuranceDTO(),
                    Diagnosis2 = (item.PermittedDiagnosis2Id != null) ? diagnosis.Single(t => t.Id == item.PermittedDiagnosis2Id) : new DiagnosisInsuranceDTO(),
                    Diagnosis3 = (item.PermittedDiagnosis3Id != null) ? diagnosis.Single(t => t.Id == item.PermittedDiagnosis3Id) : new DiagnosisInsuranceDTO(),
                    Diagnosis4 = (item.PermittedDiagnosis4Id != null) ? diagnosis.Single(t => t.Id == item.PermittedDiagnosis4Id) : new DiagnosisInsuranceDTO(),
                    PriceRuleId = item.PriceRuleId,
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
                    Description = item.ChargeName
                };

                result.Add(chargeInsurance);
            }

            // The list has one entry per row in filterData and is empty when no requested charge
            // was found.
            return result;
        }
    }
}
