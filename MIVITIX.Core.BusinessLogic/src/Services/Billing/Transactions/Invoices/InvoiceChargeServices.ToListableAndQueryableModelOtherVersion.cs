/*
 * Loads charge rows for invoicing, with their insurance modifier and CPT code data, as flat
 * listable models from sets of charge ids split into chunks. Each chunk becomes its own database
 * query that left-joins charges to modifier rows. The results are then flattened and copied into
 * IQueryableAndListableChargesModel instances in memory.
 */
using AutoMapper;
using Newtonsoft.Json;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public partial class InvoiceChargeServices : IChargeServices, IDisposable
    {
        #region Query Operations

        /// <summary>
        /// Nothing runs until the result is enumerated, and then one query is issued per chunk. An
        /// empty chunk sequence yields no rows. A charge with several matching modifier rows yields
        /// one model per row, and an id that appears in two chunks is returned twice.
        /// </summary>
        private IEnumerable<IQueryableAndListableChargesModel> ToListableAndQueryableModel(IEnumerable<IEnumerable<int>> chargesIdsChunks)
        {
            // Built once without change tracking and composed into every chunk's query, so
            // modifier data comes back read-only.
            var modifiersCharges = _context.GetRepository<ChargeInsuranceModifier>(false).GetAll(QueryTrackingBehavior.NoTracking);

            // Each chunk's Contains becomes that query's id filter, so its size bounds the query.
            // GroupJoin with DefaultIfEmpty is a left join on modifier Id equal to charge Id:
            // charges with no modifier still appear, with the Modifier1Id to Modifier4Id fields
            // null. The int? casts on CptCode and PriceRule ids let a missing related row come
            // back as null rather than fail materialization. The final Select runs in memory,
            // field for field.
            return chargesIdsChunks.SelectMany(chunkIds => _context.GetRepository<Charge>().GetAll(false)
                    .Where(t => chunkIds.Contains(t.Id))
                    .GroupJoin(modifiersCharges, charge => charge.Id, modi => modi.Id, (charge, modi) => modi
                        .Select(x => new { mCharges = charge, mModifier = x })
                        .DefaultIfEmpty(new { mCharges = charge, mModifier = (ChargeInsuranceModifier)null }))
                    .SelectMany(y => y)
                    .Select(t => new
                    {
                        Id = t.mCharges.Id,
                        OrderingPhysicianId = t.mCharges.OrderingPhysicianId,
                        Modifier1Id = t.mModifier.Modifier1Id,
                        Modifier2Id = t.mModifier.Modifier2Id,
                        Modifier3Id = t.mModifier.Modifier3Id,
                        Modifier4Id = t.mModifier.Modifier4Id,
                        CptCodeId = (int?)t.mCharges.CptCode.Id,
                        CptCode = t.mCharges.CptCode.Code,
                        Pos = t.mCharges.CptCode.Pos,
                        Tos = t.mCharges.CptCode.Tos,
                        ChargeName = t.mCharges.ChargeName,
                        OrderId = t.mCharges.OrderId,
                        Price = t.mCharges.Price,
                        Units = t.mCharges.Units,
                        Status = t.mCharges.Status,
                        Deductible = t.mCharges.Deductible,
                        CoIns = t.mCharges.CoIns,
                        CoPay = t.mCharges.CoPay,
                        PatientResponsabilityAmount = t.mCharges.PatientResponsabilityAmount,
                        BillMode = t.mCharges.BillMode,
                        PriceRuleId = (int?)t.mCharges.PriceRule.Id
                    }))
                .Select(t => new IQueryableAndListableChargesModel
                {
                    Id = t.Id,
                    OrderingPhysicianId = t.OrderingPhysicianId,
                    Modifier1Id = t.Modifier1Id,
                    Modifier2Id = t.Modifier2Id,
                    Modifier3Id = t.Modifier3Id,
                    Modifier4Id = t.Modifier4Id,
                    CptCodeId = t.CptCodeId,
                    CptCode = t.CptCode,
                    Pos = t.Pos,
                    Tos = t.Tos,
                    ChargeName = t.ChargeName,
                    OrderId = t.OrderId,
                    Price = t.Price,
                    Units = t.Units,
                    Status = t.Status,
                    Deductible = t.Deductible,
                    CoIns = t.CoIns,
                    CoPay = t.CoPay,
                    PatientResponsabilityAmount = t.PatientResponsabilityAmount,
                    BillMode = t.BillMode,
                    PriceRuleId = t.PriceRuleId
                });
        }
        #endregion
    }
}
