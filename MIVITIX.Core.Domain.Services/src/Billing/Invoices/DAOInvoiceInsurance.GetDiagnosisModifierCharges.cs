/*
 * Builds insurance charge rows for a set of orders. One query left-joins the billable charges to
 * their diagnosis and modifier rows and loads a flat projection. The diagnosis, modifier and
 * ordering physician ids those rows reference are then gathered into sets, and each set is loaded
 * in one further query. A final loop attaches the loaded entries back onto each row to produce
 * ChargeInsuranceDTO objects. The lookup queries must run after the join is loaded, because their
 * id sets come from its rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using Z.EntityFramework.Extensions;
using OrderingPhysicianDTO = MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Returns one DTO per joined charge row. With an empty orderIds no charge matches, every
        /// id set stays empty, and the result is an empty list.
        /// </summary>
        private IList<ChargeInsuranceDTO> GetDiagnosisModifierCharges(IEnumerable<int> orderIds)
        {
            IQueryable<ChargeInsuranceDiagnosis> diagnosisItems = _context.GetRepository<ChargeInsuranceDiagnosis>().GetAll(false);
            IQueryable<ChargeInsuranceModifier> modifierItems = _context.GetRepository<ChargeInsuranceModifier>().GetAll(false);
            // Keeps charges of the requested orders but drops the patient-referral bill mode, bill
            // mode 3, and the Transferred, NoCharge, Void and Deleted statuses. The query is only
            // composed here and runs as part of the join below.
            var orderCharges = _context.GetRepository<Charge>().GetAll(false)
                .Where(t => orderIds.Contains(t.OrderId) && (int)t.BillMode != (int)BillingChargeBillMode.PatientReferral &&
                    t.Status != BillingChargeStatus.Transferred && t.Status != BillingChargeStatus.NoCharge &&
                    t.Status != BillingChargeStatus.Void && t.Status != BillingChargeStatus.Deleted &&
                    (int)t.BillMode != 3);

            // Diagnosis and modifier rows use the charge's own Id as their key, so both joins are
            // left joins. A charge with neither row still appears, with all diagnosis and modifier
            // fields null. If several rows shared one Id, the charge would repeat once per
            // combination. The int? casts let a charge without a CPT code or price rule project
            // null. ToList runs the whole join as one query.
            var diagnosesAndCharges = (from charge in orderCharges
                                       join diag in diagnosisItems on charge.Id equals diag.Id into chargeDiagnoses
                                       from diag in chargeDiagnoses.DefaultIfEmpty()
                                       join modi in modifierItems on charge.Id equals modi.Id into chargeModifiers
                                       from modi in chargeModifiers.DefaultIfEmpty()
                                       select new { charge, diag, modi })
                        .Select(t => new
                        {
                            Id = t.charge.Id,
                            OrderingPhysicianId = t.charge.OrderingPhysicianId,
                            PermittedDiagnosis1Id = t.diag.PermittedDiagnosis1Id,
                            PermittedDiagnosis2Id = t.diag.PermittedDiagnosis2Id,
                            PermittedDiagnosis3Id = t.diag.PermittedDiagnosis3Id,
                            PermittedDiagnosis4Id = t.diag.PermittedDiagnosis4Id,
                            PermittedDiagnosisRuleId = t.diag.PermittedDiagnosisRuleId,
                            Modifier1Id = t.modi.Modifier1Id,
                            Modifier2Id = t.modi.Modifier2Id,
                            Modifier3Id = t.modi.Modifier3Id,
                            Modifier4Id = t.modi.Modifier4Id,
                            CptCodeId = (int?)t.charge.CptCode.Id,
                            CptCode = t.charge.CptCode.Code,
                            POS = t.charge.POS,
                            TOS = t.charge.TOS,
                            ChargeName = t.charge.ChargeName,
                            OrderId = t.charge.OrderId,
                            Price = t.charge.Price,
                            Units = t.charge.Units,
                            Status = t.charge.Status,
                            PriceRuleId = (int?)t.charge.PriceRule.Id
                        }).ToList();

            // Each of the four diagnosis slots adds its non-null ids. A code used in several slots
            // or charges appears more than once here.
            List<int> diagnosisIds = new List<int>();

            diagnosisIds.AddRange((from t in diagnosesAndCharges where t.PermittedDiagnosis1Id != null select t.PermittedDiagnosis1Id.Value));
            diagnosisIds.AddRange((from t in diagnosesAndCharges where t.PermittedDiagnosis2Id != null select t.PermittedDiagnosis2Id.Value));
            diagnosisIds.AddRange((from t in diagnosesAndCharges where t.PermittedDiagnosis3Id != null select t.PermittedDiagnosis3Id.Value));
            diagnosisIds.AddRange((from t in diagnosesAndCharges where t.PermittedDiagnosis4Id != null select t.PermittedDiagnosis4Id.Value));

            // The set drops the repeats, and the Contains filter in the diagnosis query below
            // turns it into a list of distinct ids.
            HashSet<int> diagnosisIdsHS = new HashSet<int>(diagnosisIds);

            List<int> modifierIds = new List<int>();

            // Modifier ids are gathered the same way, slot by slot, skipping nulls.
            modifierIds.AddRange((from t in diagnosesAndCharges where t.Modifier1Id != null select t.Modifier1Id.Value));
            modifierIds.AddRange((from t in diagnosesAndCharges where t.Modifier2Id != null select t.Modifier2Id.Value));
            modifierIds.AddRange((from t in diagnosesAndCharges where t.Modifier3Id != null select t.Modifier3Id.Value));
            modifierIds.AddRange((from t in diagnosesAndCharges where t.Modifier4Id != null select t.Modifier4Id.Value));

            HashSet<int> modifierIdsHS = new HashSet<int>(modifierIds);

            List<int> phyicianIds = new List<int>();

            // Charges without an ordering physician add nothing, so they get an empty physician
            // DTO in the loop below.
            phyicianIds.AddRange((from t in diagnosesAndCharges where t.OrderingPhysicianId != null select t.OrderingPhysicianId.Value));

            HashSet<int> physicianIdsHS = new HashSet<int>(phyicianIds);

            // Only Id, Code and Name are loaded. When the id set is empty this list is empty, and
            // no slot will look anything up in it.
            var diagnosis = _context.GetRepository<BillingDiagnosis>().GetAll(false).Where(t => diagnosisIdsHS.Contains(t.Id)).Select(t => new DiagnosisInsuranceDTO
                                {
                                    Id = t.Id,
                                    Code = t.Code,
                                    Name = t.Name
                                }).ToList();

            var modifier = _context.GetRepository<BillingModifier>().GetAll(false).Where(t => modifierIdsHS.Contains(t.Id)).Select(t => new ModifierInsuranceDTO
            {
                Id = t.Id,
                Code = t.Code,
                Name = t.Name
            }).ToList();


            // Name is "Last, First" only when a last name exists. For example, LastName "A" and
            // FirstName "B" give "A, B". A blank last name gives an empty Name, even if a first
            // name is set.
            var physicians = _context.GetRepository<Physician>().GetAll(false).Where(t => physicianIdsHS.Contains(t.Id)).Select(t => new OrderingPhysicianDTO
            {
                Id = t.Id,
                Name = !string.IsNullOrEmpty(t.LastName) ?  t.LastName + ", " + t.FirstName : string.Empty
            }).ToList();

            List<ChargeInsuranceDTO> results = new List<ChargeInsuranceDTO>();

            foreach (var item in diagnosesAndCharges)
            {
                // Every lookup uses Single, so each referenced id must match exactly one loaded
                // row or an InvalidOperationException ends the method. A missing physician or
                // diagnosis becomes a new empty DTO, while a missing modifier stays null. A found
                // physician or diagnosis is passed to a new DTO's constructor. A found modifier is
                // assigned as is, so all charges using that modifier hold the same instance.
                // ChargeName fills both Charge and Description.
                var chargeInsuranceDTO = new ChargeInsuranceDTO
                {
					OrderingPhysician = item.OrderingPhysicianId != null ? new OrderingPhysicianDTO(physicians.Single(x => x.Id == item.OrderingPhysicianId)) : new OrderingPhysicianDTO(),
					Modifier1 = item.Modifier1Id != null ? modifier.Single(x => x.Id == item.Modifier1Id) : null,
					Modifier2 = item.Modifier2Id != null ? modifier.Single(x => x.Id == item.Modifier2Id) : null,
					Modifier3 = item.Modifier3Id != null ? modifier.Single(x => x.Id == item.Modifier3Id) : null,
					Modifier4 = item.Modifier4Id != null ? modifier.Single(x => x.Id == item.Modifier4Id) : null,
					Diagnosis1 = item.PermittedDiagnosis1Id != null ? new DiagnosisInsuranceDTO(diagnosis.Single(x => x.Id == item.PermittedDiagnosis1Id)) : new DiagnosisInsuranceDTO(),
					Diagnosis2 = item.PermittedDiagnosis2Id != null ? new DiagnosisInsuranceDTO(diagnosis.Single(x => x.Id == item.PermittedDiagnosis2Id)) : new DiagnosisInsuranceDTO(),
					Diagnosis3 = item.PermittedDiagnosis3Id != null ? new DiagnosisInsuranceDTO(diagnosis.Single(x => x.Id == item.PermittedDiagnosis3Id)) : new DiagnosisInsuranceDTO(),
					Diagnosis4 = item.PermittedDiagnosis4Id != null ? new DiagnosisInsuranceDTO(diagnosis.Single(x => x.Id == item.PermittedDiagnosis4Id)) : new DiagnosisInsuranceDTO(),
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

                // Results keep the row order of the loaded join.
                results.Add(chargeInsuranceDTO);
            }
            // The list is never null. It is empty when no charge passed the filter.
            return results;
        }
    }
}
