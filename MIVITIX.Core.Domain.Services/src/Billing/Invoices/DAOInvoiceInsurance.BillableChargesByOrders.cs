/*
 * Builds the insurance-billing view of every billable charge on a set of orders for the invoice
 * service. One query projects base charge rows, with price, units, ordering physician, diagnoses
 * and modifiers, straight into ChargeInsuranceDTO objects. Seven more queries, one per charge
 * kind, supply each charge's type, linked item, display name, description and parent. After both
 * are loaded into memory, they are matched by charge Id. Each matched DTO then gets those display
 * fields, a computed amount and a comma-joined modifier string.
 */
#region Using Directives

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.Billing;






#endregion
namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Returns one DTO per charge row that passes the filters. A row with no match in the type
        /// queries keeps default ChargeType, Charge, Description, ParentId, TestId and Amount,
        /// because those are only set inside the match branch. Each query filters with
        /// orderIds.Contains, so the sequence is read once for each of the eight queries.
        /// </summary>
        private IList<ChargeInsuranceDTO> GetCharges(IEnumerable<int> orderIds)
        {
            // Keeps only charges that are billed in some mode and are neither Pending nor
            // Included. The type queries below filter on bill mode only, so their result can hold
            // rows this list lacks, which the lookup simply ignores. OrderingPhysician and
            // Diagnosis1 to Diagnosis4 are always built, with Id 0 when the related row is absent.
            // Modifier1 to Modifier4 are null when absent.
            var charges = _context.GetRepository<Charge>().GetAll()
                .Include(t=>t.DiagnosisForInsuranceCharge.PermittedDiagnosisRule.Diagnosis)
                .Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None && t.Status != BillingChargeStatus.Pending && t.Status != BillingChargeStatus.Included)
                .Select(t => new ChargeInsuranceDTO
            {
                OrderId = t.OrderId,
                Id = t.Id,
                CptCodeId = t.CptCode.Id,
                CptCode = t.CptCode.Code,
                Pos = t.POS,
                Tos = t.TOS,
                Price = t.Price ,
                NumberOfUnits = t.Units,
                ChargeStatus = t.Status,
                PriceRuleId = t.PriceRule.Id,
                
                OrderingPhysician = new OrderingPhysicianDTO
                {
                    Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                    Name = !string.IsNullOrEmpty(t.OrderingPhysician.LastName)
                        ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName
                        : string.Empty
                },

                Diagnosis = t.DiagnosisForInsuranceCharge.PermittedDiagnosisRule.Diagnosis.Select(d=> new DiagnosisInsuranceDTO(){
                    Id = d.BillingDiagnosisId,
                    Code = d.BillingDiagnosis.Code,
                    Name = d.BillingDiagnosis.Name
                }),
                
                Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ModifierInsuranceDTO()
                {
                    Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier1.Name
                }  : null,
                Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ModifierInsuranceDTO()
                {
                    Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier2.Name
                }  : null,
                Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ModifierInsuranceDTO()
                {
                    Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier3.Name
                }  : null,
                Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ModifierInsuranceDTO()
                {
                    Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                    Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                    Name = t.ModifierForInsuranceCharge.Modifier4.Name
                }  : null,

                Diagnosis1 = new DiagnosisInsuranceDTO()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name,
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
                },

            }).ToList();

            #region  Wywołanie zapytań zwracających opisy rachunków

            // Tests are top-level items, so ParentId is 0. TestId repeats the test's own id, so
            // child rows can be grouped under it.
            var tests = _context.GetRepository<TestCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.Test,
                    t.Id,
                    ChargeId = t.TestId,
                    Charge = t.Test.ShortName,
                    Description = t.Test.Name,
                    ParentId = 0,
                    TestId = t.TestId
                });

            // A procedure row hangs under its test, so ParentId and TestId both carry the test id.
            var panels = _context.GetRepository<ProcedureCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.Procedure,
                    t.Id,
                    ChargeId = t.ProcedureId,
                    Charge = t.Procedure.Name,
                    Description = t.Procedure.Name,
                    ParentId = t.TestId,
                    TestId = t.TestId
                });

            // Additional fees belong to no test, so ParentId and TestId are both 0. The travel fee
            // and billing rule queries below follow the same shape.
            var additionalfee = _context.GetRepository<AdditionalFeeCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.AdditionalFee,
                    t.Id,
                    ChargeId = t.AdditionalFeeId,
                    Charge = t.AdditionalFee.Name,
                    Description = t.AdditionalFee.Name,
                    ParentId = 0,
                    TestId = 0
                });


            // Travel fees, like additional fees, are order-level rows with no parent and no test.
            var travelfee = _context.GetRepository<TravelFeeCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.TravelFee,
                    t.Id,
                    ChargeId = t.TravelFeeId,
                    Charge = t.TravelFee.Name,
                    Description = t.TravelFee.Name,
                    ParentId = 0,
                    TestId = 0
                });

            // Billing-rule charges use the rule's name as both the short charge text and the
            // description.
            var rules = _context.GetRepository<BillingRuleCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.Rule,
                    t.Id,
                    ChargeId = t.BillingRuleId,
                    Charge = t.BillingRule.Name,
                    Description = t.BillingRule.Name,
                    ParentId = 0,
                    TestId = 0
                });

            // Organism rows sit under the test they were found in, so ParentId equals TestId.
            var organisms = _context.GetRepository<OrganismCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.Organism,
                    t.Id,
                    ChargeId = t.OrganismId,
                    Charge = t.Organism.Name,
                    Description = t.Organism.Name,
                    ParentId = t.TestId,
                    TestId = t.TestId
                });

            // Sensitivity is the only kind whose parent is not a test. ParentId points at the
            // organism, while TestId still names the owning test, which gives a test → organism →
            // sensitivity chain.
            var sensitivity = _context.GetRepository<SensitivityCharge>().GetAll().Where(t => orderIds.Contains(t.OrderId) && t.BillMode != BillingChargeBillMode.None)
                .Select(t => new
                {
                    ChargeType = BillingCharge.Sensitivity,
                    t.Id,
                    ChargeId = t.SensitivityId,
                    Charge = t.Sensitivity.Name,
                    Description = t.Sensitivity.Name,
                    ParentId = t.OrganismId,
                    TestId = t.TestId
                });

            

            // Union needs all seven anonymous projections to have the same property names, types
            // and order, which is why every Select fills the same fields. Union also drops rows
            // that are identical in every field. ToList runs the combined query once, so the loop
            // below searches memory and not the database.
            var charges2 = tests.Union(panels).Union(additionalfee).Union(travelfee).Union(rules).Union(organisms).Union(sensitivity).ToList();
            #endregion

            // Updates the DTOs in place; the list returned is the same instance built above.
            foreach (var item in charges)
            {
                // This is a linear scan per charge, so the cost grows as charges times type rows.
                // If two kinds shared an Id, the first one in union order would win.
                var result = charges2.FirstOrDefault(t => t.Id == item.Id);
                // With no match the charge is still returned, just without type details or amount.
                if (result != null)
                {
                    item.ChargeType = result.ChargeType;
                    item.ChargeId = result.ChargeId;
                    item.Charge = result.Charge;
                    item.Description = result.Description;
                    item.ParentId = result.ParentId;
                    item.TestId = result.TestId;
                    // Complementary charges are billed at zero whatever their price. Otherwise
                    // price 12.50 with 3 units gives 37.50.
                    item.Amount = item.ChargeStatus == BillingChargeStatus.Complementary
                        ? 0
                        : item.Price * item.NumberOfUnits;

                    // Starts the joined modifier text from the first slot; it is null when
                    // Modifier1 is absent.
                    var modifier = item.Modifier1?.Code;

                    // Empty or missing codes are skipped, so gaps between slots produce no empty
                    // entries.
                    if (!string.IsNullOrEmpty(item.Modifier2?.Code))
                    {
                        // Concatenating onto a null start yields ", 59" when only Modifier2 is set
                        // to 59. With Modifier1 as 25, the result is "25, 59".
                        modifier = modifier + ", "+item.Modifier2.Code;
                    }

                    // The third slot is appended the same way, after a separator.
                    if (!string.IsNullOrEmpty(item.Modifier3?.Code))
                    {
                        modifier = modifier + ", " + item.Modifier3.Code;
                    }

                    // The fourth slot is handled like the others. With all four set the result is
                    // four codes separated by ", ".
                    if (!string.IsNullOrEmpty(item.Modifier4?.Code))
                    {
                        modifier = modifier + ", " + item.Modifier4.Code;
                    }
                    // Stays null when no slot has a code.
                    item.Modifier = modifier;
                }
               
            }
            // The list is never null; with no matching orders it is empty.
            return charges;
        }
    }
}
