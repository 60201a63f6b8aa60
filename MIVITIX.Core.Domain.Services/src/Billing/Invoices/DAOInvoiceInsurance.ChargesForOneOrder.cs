/*
 * Builds the insurance charge lines for one order from two separate database reads that are joined
 * in memory. The first query loads the order's charge rows and projects pricing, CPT code, place
 * and type of service, ordering physician, up to four modifiers and diagnoses into
 * ChargeInsuranceDTO objects. The second query unions seven charge-kind tables into one uniform
 * shape that carries the kind, the source record id, display text and a parent link. A loop then
 * matches each DTO to its row in that union by charge Id, copies the kind-specific fields across,
 * computes the line amount and builds a comma-separated modifier text. Both queries are
 * materialized with ToList before the loop, so the join runs in memory.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<Data.Entities.Billing.Transactions.Invoices.BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Returns the charge lines for an order with the kind-specific fields and Amount filled
        /// in. Every charge kept by the first query must appear exactly once in the second query's
        /// union, otherwise the Single call in the loop throws InvalidOperationException.
        /// </summary>
        private IList<ChargeInsuranceDTO> GetCharges(int invoiceId, string billTypePos, string billTypeTos)
        {
            // The invoiceId argument is used as the order id in every filter below, so the value
            // passed in has to be the id of the order whose charges are wanted.
            var orderId = invoiceId;
            // This empty list is replaced by the query result. An order with no matching charges
            // yields an empty list rather than null, because ToList never returns null.
            var result = new List<ChargeInsuranceDTO>();

            #region Charges
            // Keeps only charges of this order that are not Excluded from billing and not Reversed
            // or Duplicated. The ordering physician name becomes "Last, First" when LastName is
            // present and an empty string otherwise, with Id 0 when there is no physician. Each
            // DiagnosisN gets Id 0 when its permitted diagnosis is absent. Each ModifierN is null
            // when absent, and the loop's null-conditional checks depend on that.
            result = _context.GetRepository<Data.Entities.Billing.Charges.Charge>().GetAll(false)
                                   .Include(t => t.DiagnosisForInsuranceCharge.PermittedDiagnosisRule.Diagnosis)
                                  .Where(t => t.OrderId == orderId
                                         && t.BillMode != BillingChargeBillMode.Excluded && t.Status != BillingChargeStatus.Reversed && t.Status != BillingChargeStatus.Duplicated)
                                  .Select(t => new ChargeInsuranceDTO
                                  {
                                      OrderId = t.OrderId ,
                                      Id = t.Id,
                                      CptCodeId = t.CptCode.Id,
                                      CptCode = t.CptCode.Code,
                                      Pos = t.POS,
                                      Tos = t.TOS,
                                      Price = t.Price,
                                      NumberOfUnits = t.Units,
                                      ChargeStatus = t.Status,
                                      PriceRuleId = t.PriceRule.Id,
                                      OrderingPhysician = new DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO
                                      {
                                          Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                                          Name = !string.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : string.Empty,
                                      },
                                      Diagnosis = t.DiagnosisForInsuranceCharge.PermittedDiagnosisRule.Diagnosis
                                                                               .Select(d => new DiagnosisInsuranceDTO
                                                                               {
                                                                                   Id = d.BillingDiagnosisId,
                                                                                   Code = d.BillingDiagnosis.Code,
                                                                                   Name = d.BillingDiagnosis.Name
                                                                               }),
                                      Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ModifierInsuranceDTO()
                                      {
                                          Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                                          Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                                          Name = t.ModifierForInsuranceCharge.Modifier1.Name
                                      } : null,
                                      Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ModifierInsuranceDTO()
                                      {
                                          Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                                          Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                                          Name = t.ModifierForInsuranceCharge.Modifier2.Name
                                      } : null,
                                      Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ModifierInsuranceDTO()
                                      {
                                          Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                                          Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                                          Name = t.ModifierForInsuranceCharge.Modifier3.Name
                                      } : null,
                                      Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ModifierInsuranceDTO()
                                      {
                                          Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                                          Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                                          Name = t.ModifierForInsuranceCharge.Modifier4.Name
                                      } : null,
                                      Diagnosis1 = new DiagnosisInsuranceDTO()
                                      {
                                          Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0,
                                          Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code,
                                          Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name
                                      },
                                      Diagnosis2 = new DiagnosisInsuranceDTO()
                                      {
                                          Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0,
                                          Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code,
                                          Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name
                                      },
                                      Diagnosis3 = new DiagnosisInsuranceDTO()
                                      {
                                          Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0,
                                          Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code,
                                          Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name
                                      },
                                      Diagnosis4 = new DiagnosisInsuranceDTO()
                                      {
                                          Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0,
                                          Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code,
                                          Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name
                                      }
                                   })
                                  .ToList();

            // All seven projections use the same member names, order and types, so they form one
            // anonymous type that Union accepts. Union also drops identical rows. Only BillMode is
            // filtered here, not status, so this set is wider than the first query's. ParentId
            // links procedures and organisms to their test and sensitivities to their organism,
            // and is 0 for the rest. TestId is 0 for additional fees, travel fees and billing
            // rules.
            var charges = _context.GetRepository<Data.Entities.Billing.Charges.TestCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.TestChargeType,
                                      t.Id,
                                      ChargeId = t.TestId,
                                      Charge = t.Test.ShortName,
                                      Description = t.Test.Name,
                                      ParentId = 0,
                                      TestId = t.TestId
                                  })
                                  .Union(_context.GetRepository<Data.Entities.Billing.Charges.ProcedureCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.ProcedureChargeType,
                                      t.Id,
                                      ChargeId = t.ProcedureId,
                                      Charge = t.Procedure.Name,
                                      Description = t.Procedure.Name,
                                      ParentId = t.TestId,
                                      TestId = t.TestId
                                  }))
                                  .Union(_context.GetRepository<Data.Entities.Billing.Charges.AdditionalFeeCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.AdditionalFeeChargeType,
                                      t.Id,
                                      ChargeId = t.AdditionalFeeId,
                                      Charge = t.AdditionalFee.Name,
                                      Description = t.AdditionalFee.Name,
                                      ParentId = 0,
                                      TestId = 0
                                  }))
                                  .Union(_context.GetRepository<Data.Entities.Billing.Charges.TravelFeeCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.TravelFeeChargeType,
                                      t.Id,
                                      ChargeId = t.TravelFeeId,
                                      Charge = t.TravelFee.Name,
                                      Description = t.TravelFee.Name,
                                      ParentId = 0,
                                      TestId = 0
                                  }))
                                   .Union(_context.GetRepository<Data.Entities.Billing.Charges.BillingRuleCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.BillingRuleChargeType,
                                      t.Id,
                                      ChargeId = t.BillingRuleId,
                                      Charge = t.BillingRule.Name,
                                      Description = t.BillingRule.Name,
                                      ParentId = 0,
                                      TestId = 0
                                  }))
                                  .Union(_context.GetRepository<Data.Entities.Billing.Charges.OrganismCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.OrganismChargeType,
                                      t.Id,
                                      ChargeId = t.OrganismId,
                                      Charge = t.Organism.Name,
                                      Description = t.Organism.Name,
                                      ParentId = t.TestId,
                                      TestId = t.TestId
                                  }))
                                  .Union(_context.GetRepository<Data.Entities.Billing.Charges.SensitivityCharge>().GetAll(false)
                                   .Where(t => t.OrderId == orderId && t.BillMode != BillingChargeBillMode.Excluded)
                                  .Select(t => new
                                  {
                                      ChargeType = BillingCharge.SensitivityChargeType,
                                      t.Id,
                                      ChargeId = t.SensitivityId,
                                      Charge = t.Sensitivity.Name,
                                      Description = t.Sensitivity.Name,
                                      ParentId = t.OrganismId,
                                      TestId = t.TestId
                                  })).ToList();

            // Each DTO from the first query is completed in place. No new items are added or
            // removed.
            foreach (var item in result)
            {
                // Single throws if no union row has this Id or if more than one does, for example
                // when two charge-kind tables hold the same Id. The lookup scans the whole list
                // for every item, so the cost grows with the product of both list sizes.
                var totalCharge = charges.Single(t => t.Id == item.Id);
                // Copies the kind label, source record id, short name, description, parent link
                // and test link. The first query cannot supply these, because they differ by
                // charge kind.
                item.ChargeType = totalCharge.ChargeType;
                item.ChargeId = totalCharge.ChargeId;
                item.Charge = totalCharge.Charge;
                item.Description = totalCharge.Description;
                item.ParentId = totalCharge.ParentId;
                item.TestId = totalCharge.TestId;
                // Lines marked NotApplicable are kept in the list but contribute 0. Otherwise the
                // amount is unit price times units; for example, Price 12.50 with 3 units gives
                // Amount 37.50.
                item.Amount = item.ChargeStatus == BillingChargeStatus.NotApplicable ? 0 : item.Price * item.NumberOfUnits;
                // The text starts with the first modifier's code, or null when there is no first
                // modifier.
                var modifier = item.Modifier1?.Code;
                // Each later modifier with a non-empty code is appended after a comma and a space.
                // For example, codes "AA", none, "BB", none give "AA, BB".
                if (!string.IsNullOrEmpty(item.Modifier2?.Code))
                {
                    // When Modifier1 is missing, C# concatenation treats the null start as empty,
                    // so a lone second code "BB" produces ", BB".
                    modifier += ", " + item.Modifier2.Code;
                }
                // The third modifier follows the same rule, appended only when its code is
                // non-empty.
                if (!string.IsNullOrEmpty(item.Modifier3?.Code))
                {
                    // The appended text goes after whatever the first two steps produced, keeping
                    // the modifiers in slot order.
                    modifier += ", " + item.Modifier3.Code;
                }
                // The fourth modifier is checked last, so slot order 1 to 4 is the order in the
                // final text.
                if (!string.IsNullOrEmpty(item.Modifier4?.Code))
                {
                    // After this step the text holds every non-empty code in slot order.
                    modifier += ", " + item.Modifier4.Code;
                }
                // Stays null when the charge has no first modifier and no later modifier has a
                // code.
                item.Modifier = modifier;
            }

            #endregion

            // Items keep the order in which the first query returned them, since no sort is
            // applied anywhere in the method.
            return result;
        }
    }
}
