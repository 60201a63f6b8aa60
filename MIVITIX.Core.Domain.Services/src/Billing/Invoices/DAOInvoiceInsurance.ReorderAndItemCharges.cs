/*
 * Assigns display positions to insurance charge records and builds queries that load test,
 * procedure and additional-fee charges as ChargeInsuranceDTO rows. ReorderCharges groups the
 * charges by OrderId and hands each order's subset to ReorderCharge, which writes consecutive
 * values into each record's position property. A single counter, passed by reference, is shared
 * across all orders, so numbering continues from one order into the next. The three query builders
 * differ only in the entity they read, the fixed ChargeType they stamp and where Charge and
 * Description come from; they return unexecuted IQueryable results.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Invoices;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
{
    /// <summary>
    /// Numbers one order's charges starting at pos and leaves pos one past the last value used.
    /// Each test is followed by its profiles, the organisms under each profile, and its procedures;
    /// additional fees, panels and confirmatory charges come after all tests. A charge of any other
    /// type, or a profile or procedure whose ParentId matches no test's ChargeId, is not given a
    /// position and keeps whatever value it had.
    /// </summary>
    private void ReorderCharge(IEnumerable<ChargeInsuranceDTO> list, ref int pos)
    {
        // The tests are materialized once, so the outer loop keeps a fixed set and order even
        // though list is re-filtered for every child lookup below.
        var tests = list.Where(t => t.ChargeType == BillingCharge.Test).ToArray();
        foreach (var test in tests)
        {
            // Example: with pos at 1, test T (ChargeId 10) gets 1; profiles with Ids 5 and 7, both
            // ChargeId 20 and ParentId 10, get 2 and 3; one organism (TestId 10, ParentId 20) gets
            // 4; one procedure with ParentId 10 gets 5; pos leaves the loop at 6.
            test.position = pos++;
            // A profile is linked to its test through ParentId equal to the test's ChargeId.
            // Ordering by Id fixes the sequence, which the last-occurrence check below depends on.
            var profileTemp = list.OrderBy(t => t.Id).Where(t => t.ChargeType == BillingCharge.Profile && t.ParentId == test.ChargeId).ToArray();
            foreach (var profile in profileTemp)
            {
                profile.position = pos++;
                // When several profile records share a ChargeId, organisms are placed only after
                // the one with the highest Id. In the example above, profile 5 is skipped here
                // because profile 7 has the same ChargeId and a larger Id, so the organism follows
                // profile 7.
                if (!profileTemp.Any(t => t.Id > profile.Id && t.ChargeId == profile.ChargeId))
                {
                    // An organism must match both the current test (TestId) and the profile
                    // (ParentId), so organisms under the same profile code in another test are not
                    // pulled in here.
                    foreach (var organism in list.Where(t => t.ChargeType == BillingCharge.Organism && t.TestId == test.ChargeId && t.ParentId == profile.ChargeId))
                    {
                        organism.position = pos++;
                    }
                }
            }

            // Procedures come after all of the test's profiles and organisms and match the test
            // only through ParentId.
            foreach (var procedure in list.Where(t => t.ChargeType == BillingCharge.Procedure && t.ParentId == test.ChargeId))
            {
                procedure.position = pos++;
            }
        }

        // This group and the two after it are not tied to any test. Each keeps the order of the
        // incoming list and is numbered once, after every test block.
        foreach (var additionalfee in list.Where(t => t.ChargeType == BillingCharge.AdditionalFee))
        {
            additionalfee.position = pos++;
        }

        foreach (var panel in list.Where(t => t.ChargeType == BillingCharge.Panel))
        {
            panel.position = pos++;
        }

        foreach (var confirmatory in list.Where(t => t.ChargeType == BillingCharge.Confirmatory))
        {
            confirmatory.position = pos++;
        }
    }

    /// <summary>
    /// Numbers the whole charge set in place, starting at 1, with orders taken from highest OrderId
    /// to lowest. An empty input assigns nothing.
    /// </summary>
    public void ReorderCharges(IEnumerable<ChargeInsuranceDTO> orderCharges)
    {
        var position = 1;
        // Grouping only collects the distinct OrderId values. For example, charges for orders 3
        // and 8 are numbered with order 8's charges first and order 3's charges continuing from
        // where order 8 stopped.
        foreach (var orderid in orderCharges.GroupBy(t => t.OrderId).Select(t => t.Key).OrderByDescending(t => t))
        {
            // The subset is a deferred filter, so ReorderCharge re-runs it against orderCharges on
            // every enumeration. Because position is passed by reference, the next order starts
            // where this one ended.
            this.ReorderCharge(orderCharges.Where(t => t.OrderId == orderid), ref position);
        }
    }

    /// <summary>
    /// Builds, without executing, a query for the test charges whose Id is in chargeIds, with
    /// ChargeType fixed to Test. Charge comes from the test's ShortName and Description from its
    /// full Name.
    /// </summary>
    private IQueryable<ChargeInsuranceDTO> GetInvoiceTestCharges(IEnumerable<int> chargeIds)
    {
        // The projections in this method and the two below share the same null rules. The ordering
        // physician object is always created, with Id 0 when the physician is absent and Name as
        // "LastName, FirstName" only when a last name is present, otherwise empty. A modifier is
        // null when the charge has none. Each diagnosis object is always created, and its Id falls
        // back to 0 when the diagnosis is absent.
        return this._context.GetRepository<TestCharge>().GetAll(false)
            .Where(t => chargeIds.Contains(t.Id))
            .Select(t => new ChargeInsuranceDTO
            {
                OrderId = t.OrderId,
                ChargeType = BillingCharge.Test,
                Id = t.Id,
                PriceRuleId = t.PriceRule.Id,
                ChargeId = t.TestId,
                Charge = t.Test.ShortName,
                Description = t.Test.Name,
                CptCodeId = t.CptCode.Id,
                CptCode = t.CptCode.Code,
                Pos = t.POS,
                Tos = t.TOS,
                Price = t.Price,
                NumberOfUnits = t.Units,
                ChargeStatus = t.Status,
                OrderingPhysician = new()
                {
                    Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                    Name = !String.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : String.Empty
                },
                Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                Diagnosis1 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name
                },
                Diagnosis2 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name
                },
                Diagnosis3 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name
                },
                Diagnosis4 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name
                }
            });
    }

    /// <summary>
    /// Builds, without executing, the query for procedure charges whose Id is in chargeIds, with
    /// ChargeType fixed to Procedure. Both Charge and Description take the procedure's Name.
    /// </summary>
    private IQueryable<ChargeInsuranceDTO> GetInvoiceProcedureCharges(IEnumerable<int> chargeIds)
    {
        // The projection is the same as for test charges. ChargeId holds the ProcedureId, which is
        // not a test id, so ReorderCharge places procedures by their ParentId.
        return this._context.GetRepository<ProcedureCharge>().GetAll(false)
            .Where(t => chargeIds.Contains(t.Id))
            .Select(t => new ChargeInsuranceDTO
            {
                OrderId = t.OrderId,
                ChargeType = BillingCharge.Procedure,
                Id = t.Id,
                PriceRuleId = t.PriceRule.Id,
                ChargeId = t.ProcedureId,
                Charge = t.Procedure.Name,
                Description = t.Procedure.Name,
                CptCodeId = t.CptCode.Id,
                CptCode = t.CptCode.Code,
                Pos = t.POS,
                Tos = t.TOS,
                Price = t.Price,
                NumberOfUnits = t.Units,
                ChargeStatus = t.Status,
                OrderingPhysician = new()
                {
                    Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                    Name = !String.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : String.Empty
                },
                Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                Diagnosis1 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name
                },
                Diagnosis2 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name
                },
                Diagnosis3 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name
                },
                Diagnosis4 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name
                }
            });
    }

    /// <summary>
    /// Builds, without executing, the query for additional-fee charges whose Id is in chargeIds,
    /// with ChargeType fixed to AdditionalFee. Charge takes the fee's Name and Description its
    /// Description.
    /// </summary>
    private IQueryable<ChargeInsuranceDTO> GetInvoiceAdditionalFeeCharges(IEnumerable<int> chargeIds)
    {
        // The same projection again. Rows stamped AdditionalFee are numbered by ReorderCharge
        // after every test block of their order, in the order the query returns them.
        return this._context.GetRepository<AdditionalFeeCharge>().GetAll(false)
            .Where(t => chargeIds.Contains(t.Id))
            .Select(t => new ChargeInsuranceDTO
            {
                OrderId = t.OrderId,
                ChargeType = BillingCharge.AdditionalFee,
                Id = t.Id,
                PriceRuleId = t.PriceRule.Id,
                ChargeId = t.AdditionalFeeId,
                Charge = t.AdditionalFee.Name,
                Description = t.AdditionalFee.Description,
                CptCodeId = t.CptCode.Id,
                CptCode = t.CptCode.Code,
                Pos = t.POS,
                Tos = t.TOS,
                Price = t.Price,
                NumberOfUnits = t.Units,
                ChargeStatus = t.Status,
                OrderingPhysician = new()
                {
                    Id = t.OrderingPhysician != null ? t.OrderingPhysician.Id : 0,
                    Name = !String.IsNullOrEmpty(t.OrderingPhysician.LastName) ? t.OrderingPhysician.LastName + ", " + t.OrderingPhysician.FirstName : String.Empty
                },
                Modifier1 = t.ModifierForInsuranceCharge.Modifier1 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier1.Id, Code = t.ModifierForInsuranceCharge.Modifier1.Code, Name = t.ModifierForInsuranceCharge.Modifier1.Name } : null,
                Modifier2 = t.ModifierForInsuranceCharge.Modifier2 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier2.Id, Code = t.ModifierForInsuranceCharge.Modifier2.Code, Name = t.ModifierForInsuranceCharge.Modifier2.Name } : null,
                Modifier3 = t.ModifierForInsuranceCharge.Modifier3 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier3.Id, Code = t.ModifierForInsuranceCharge.Modifier3.Code, Name = t.ModifierForInsuranceCharge.Modifier3.Name } : null,
                Modifier4 = t.ModifierForInsuranceCharge.Modifier4 != null ? new ModifierInsuranceDTO { Id = t.ModifierForInsuranceCharge.Modifier4.Id, Code = t.ModifierForInsuranceCharge.Modifier4.Code, Name = t.ModifierForInsuranceCharge.Modifier4.Name } : null,
                Diagnosis1 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Name
                },
                Diagnosis2 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Name
                },
                Diagnosis3 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Name
                },
                Diagnosis4 = new()
                {
                    Id = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4 != null ? t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Id : 0,
                    Code = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code,
                    Name = t.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Name
                }
            });
    }
}
