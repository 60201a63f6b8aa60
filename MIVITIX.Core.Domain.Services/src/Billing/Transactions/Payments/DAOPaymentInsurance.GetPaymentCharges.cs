/*
 * Gathers, for a set of charge ids, the matching rows from seven charge tables into one sequence
 * of PaymentChargeBasicDTO. Each table is filtered on its own Id by the same id list, projected
 * into the shared DTO with a fixed ChargeType, and added to the growing query with Union. The
 * queries are only composed here, so reading happens when the returned sequence is enumerated.
 * ParentId and TestId place each charge under its test or organism, or are zero when it has none.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// The ids in chunks are matched against the Id of every charge table, so an id present in
        /// several tables yields one row per table, and an empty list yields an empty result.
        /// </summary>
        private IEnumerable<PaymentChargeBasicDTO> GetPaymentCharges(IEnumerable<int> chunks)
        {
            // Test charges sit at the top of the hierarchy, so ParentId is zero while TestId
            // carries the charge's own test.
            IQueryable<PaymentChargeBasicDTO> testCharges = _context.GetRepository<TestCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.Test,
                    Id = t.Id,
                    ChargeId = t.TestId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = 0,
                    TestId = t.TestId
                });

            // Procedures hang under their test, so ParentId and TestId both take TestId. For
            // example, id 7 found as both a test charge and a procedure charge gives two rows:
            // ChargeType Test with ParentId 0, and ChargeType Procedure with ParentId set to that
            // procedure's TestId.
            IQueryable<PaymentChargeBasicDTO> procedureCharges = testCharges.Union(_context.GetRepository<ProcedureCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.Procedure,
                    Id = t.Id,
                    ChargeId = t.ProcedureId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = t.TestId,
                    TestId = t.TestId
                }));

            // Additional fees belong to no test, so ParentId and TestId are both zero. The
            // travel-fee and billing-rule branches below follow the same rule.
            IQueryable<PaymentChargeBasicDTO> additionalFeeCharges = procedureCharges.Union(_context.GetRepository<AdditionalFeeCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.AdditionalFee,
                    Id = t.Id,
                    ChargeId = t.AdditionalFeeId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = 0,
                    TestId = 0
                }));

            // Each Union adds the next table to the query built so far, so the final expression
            // holds all seven sources.
            IQueryable<PaymentChargeBasicDTO> travelFeeCharges = additionalFeeCharges.Union(_context.GetRepository<TravelFeeCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.TravelFee,
                    Id = t.Id,
                    ChargeId = t.TravelFeeId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = 0,
                    TestId = 0
                }));

            // Only ChargeId changes its source column per table; here it is the BillingRuleId.
            IQueryable<PaymentChargeBasicDTO> billingRuleCharges = travelFeeCharges.Union(_context.GetRepository<BillingRuleCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.BillingRule,
                    Id = t.Id,
                    ChargeId = t.BillingRuleId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = 0,
                    TestId = 0
                }));

            // Organisms sit under a test like procedures do, with ParentId taken from TestId.
            IQueryable<PaymentChargeBasicDTO> organismCharges = billingRuleCharges.Union(_context.GetRepository<OrganismCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.Organism,
                    Id = t.Id,
                    ChargeId = t.OrganismId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = t.TestId,
                    TestId = t.TestId
                }));

            // Sensitivities nest one level deeper: ParentId is the OrganismId while TestId still
            // names the test, so a consumer can place them under both the organism and the test.
            return organismCharges.Union(_context.GetRepository<SensitivityCharge>().GetAll(false)
                .Where(t => chunks.Contains(t.Id))
                .Select(t => new PaymentChargeBasicDTO
                {
                    ChargeType = BillingCharge.Sensitivity,
                    Id = t.Id,
                    ChargeId = t.SensitivityId,
                    Charge = t.ChargeName,
                    Description = t.ChargeName,
                    ParentId = t.OrganismId,
                    TestId = t.TestId
                }));
        }
    }
}
