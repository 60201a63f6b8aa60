/*
 * Looks up a batch of charge ids across seven kinds of charge (test, procedure, additional fee,
 * travel fee, billing rule, organism and sensitivity) and describes each match as a ChargeInfoDTO.
 * One combined sequence is built from a filter and projection per charge repository. Each row is
 * tagged with its BillingCharge kind so callers can tell which table it came from. The result is
 * deferred, so nothing is read from the context until the caller enumerates it.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

#endregion using directives

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        /// <summary>
        /// Returns one row per charge entity whose Id is in chunkIds, per charge kind. The same id
        /// can match in several tables: an id of 5 present as both a TestCharge and a
        /// ProcedureCharge gives two rows, told apart by ChargeType. An empty chunkIds gives an
        /// empty result. chunkIds is read only when the result is enumerated, so changes the caller
        /// makes to it before then affect the outcome.
        /// </summary>
        private IEnumerable<ChargeInfoDTO> GetChargeInfoByIdChunk(IEnumerable<int> chunkIds)
        {
            // ChargeId holds the id of the charged item in that kind's own table. ParentId links a
            // child charge to its owner: procedures and organisms point to their TestId, and
            // sensitivities point to their OrganismId. Test charges and the three fee and rule
            // kinds use 0 for ParentId, and the fee and rule kinds use 0 for TestId too. Union
            // drops rows whose fields are all equal, which the distinct ChargeType keeps from
            // happening across kinds.
            var tlts =
                _context.GetRepository<TestCharge>()
                    .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                    .Select(t => new ChargeInfoDTO
                    {
                        ChargeType = BillingCharge.Test,
                        Id = t.Id,
                        ChargeId = t.TestId,
                        ParentId = 0,
                        TestId = t.TestId,
                    })
                    .Union(
                        _context.GetRepository<ProcedureCharge>()
                         .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                         .Select(t => new ChargeInfoDTO
                         {
                             ChargeType = BillingCharge.Procedure,
                             Id = t.Id,
                             ChargeId = t.ProcedureId,
                             ParentId = t.TestId,
                             TestId = t.TestId,
                         })
                     )
                    .Union(
                        _context.GetRepository<AdditionalFeeCharge>()
                         .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                         .Select(t => new ChargeInfoDTO
                         {
                             ChargeType = BillingCharge.AdditionalFee,
                             Id = t.Id,
                             ChargeId = t.AdditionalFeeId,
                             ParentId = 0,
                             TestId = 0,
                         })
                     )
                    .Union(
                        _context.GetRepository<TravelFeeCharge>()
                         .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                         .Select(t => new ChargeInfoDTO
                         {
                             ChargeType = BillingCharge.TravelFee,
                             Id = t.Id,
                             ChargeId = t.TravelFeeId,
                             ParentId = 0,
                             TestId = 0,
                         })
                     )
                    .Union(
                        _context.GetRepository<BillingRuleCharge>()
                         .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                         .Select(t => new ChargeInfoDTO
                         {
                             ChargeType = BillingCharge.BillingRule,
                             Id = t.Id,
                             ChargeId = t.BillingRuleId,
                             ParentId = 0,
                             TestId = 0,
                         })
                     )
                    .Union(
                        _context.GetRepository<OrganismCharge>()
                         .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                         .Select(t => new ChargeInfoDTO
                         {
                             ChargeType = BillingCharge.Organism,
                             Id = t.Id,
                             ChargeId = t.OrganismId,
                             ParentId = t.TestId,
                             TestId = t.TestId,
                         })
                     )
                    .Union(
                        _context.GetRepository<SensitivityCharge>()
                         .GetAll(false).Where(t => chunkIds.Contains(t.Id))
                         .Select(t => new ChargeInfoDTO
                         {
                             ChargeType = BillingCharge.Sensitivity,
                             Id = t.Id,
                             ChargeId = t.SensitivityId,
                             ParentId = t.OrganismId,
                             TestId = t.TestId,
                         })
                     );

            // The sequence is returned unevaluated, so each enumeration runs all seven lookups
            // again.
            return tlts;
        }
    }
}
