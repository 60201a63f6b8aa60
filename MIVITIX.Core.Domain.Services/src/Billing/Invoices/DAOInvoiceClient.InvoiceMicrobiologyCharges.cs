/*
 * Builds deferred queries that turn microbiology charge rows, organism and sensitivity, into the
 * shared invoice charge DTO for a set of orders. Each method reads its own charge repository and
 * keeps a row only when both its Id and its OrderId are in the given lists. It then projects the
 * row with a fixed ChargeType. Both methods return an IQueryable without running it, so the data
 * is read only when the caller enumerates or further composes the result. The two projections
 * match field for field except for ChargeType, the ChargeId source and ParentId.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
    using MIVITIX.Core.Shared.Constants;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using MIVITIX.Core.Domain.Data;

    public partial class DAOInvoiceClient : DAO<BillingInvoiceClient>, IDAOInvoiceClient
    {
        #region ORDER INVOICE

        /// <summary>
        /// Both filters must match. With orderIds {10} and chargeIds {5, 7}, a charge with Id 5 on
        /// order 10 is returned, but Id 7 on order 11 is dropped even though its Id was requested.
        /// An empty list on either side gives an empty result, not every row. ParentId and TestId
        /// both take TestId, so an organism charge hangs directly under its test.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceOrganismCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // Nothing is read here, because the Where and Select stay in the query expression. Any
            // change to the filter or projection must therefore stay expressible by the
            // repository's query provider. Both Charge and Description take the organism name.
            // Each modifier slot becomes null when the insurance modifier is absent, instead of an
            // ItemDTO with empty fields.
            var charges = _context.GetRepository<OrganismCharge>()
                .GetAll(false)
                .Where(t =>
                    chargeIds.Contains(t.Id) &&
                    orderIds.Contains(t.OrderId))
                .Select(t => new ChargeClientPatientDTO
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Organism,
                    Id = t.Id,
                    ChargeId = t.OrganismId,
                    Charge = t.Organism.Name,
                    Description = t.Organism.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    ParentId = t.TestId,
                    TestId = t.TestId,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name,
                    },
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name,
                    },
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name,
                    },
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name,
                    }
                });
            // The query runs again each time the caller enumerates it.
            return charges;
        }

        /// <summary>
        /// Applies the same two-list filter as the organism query, but to sensitivity rows.
        /// ChargeId comes from SensitivityId, and ParentId holds OrganismId rather than the test.
        /// TestId still carries the test, so a sensitivity charge links both to its organism and to
        /// the test above that organism.
        /// </summary>
        private IQueryable<ChargeClientPatientDTO> GetInvoiceSensitivityCharges(IEnumerable<int> orderIds, IEnumerable<int> chargeIds)
        {
            // The projection keeps the organism query's field layout, including the
            // null-or-ItemDTO rule for the four modifier slots, so rows from both queries have the
            // same shape.
            var charges = _context.GetRepository<SensitivityCharge>()
                .GetAll(false)
                .Where(t =>
                    chargeIds.Contains(t.Id) &&
                    orderIds.Contains(t.OrderId))
                .Select(t => new ChargeClientPatientDTO
                {
                    OrderId = t.OrderId,
                    ChargeType = BillingCharge.Sensitivity,
                    Id = t.Id,
                    ChargeId = t.SensitivityId,
                    Charge = t.Sensitivity.Name,
                    Description = t.Sensitivity.Name,
                    CptCodeId = t.CptCode.Id,
                    CptCode = t.CptCode.Code,
                    Price = t.Price,
                    NumberOfUnits = t.Units,
                    ChargeStatus = t.Status,
                    ParentId = t.OrganismId,
                    TestId = t.TestId,
                    PriceRuleId = t.PriceRule.Id,
                    Modifier1 = t.ModifierForInsuranceCharge.Modifier1 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier1.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier1.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier1.Name,
                    },
                    Modifier2 = t.ModifierForInsuranceCharge.Modifier2 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier2.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier2.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier2.Name,
                    },
                    Modifier3 = t.ModifierForInsuranceCharge.Modifier3 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier3.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier3.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier3.Name,
                    },
                    Modifier4 = t.ModifierForInsuranceCharge.Modifier4 == null ? null : new ItemDTO
                    {
                        Id = t.ModifierForInsuranceCharge.Modifier4.Id,
                        Code = t.ModifierForInsuranceCharge.Modifier4.Code,
                        Name = t.ModifierForInsuranceCharge.Modifier4.Name,
                    }
                });
            // As with the organism query, filtering and projection take place only when this
            // result is enumerated.
            return charges;
        }
        #endregion
    }
}
