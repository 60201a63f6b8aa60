/*
 * Reads and writes the travel fee charges attached to orders, mostly returning DTOs rather than
 * entities. Most list and single-charge reads pass an entity query through Projection, so the
 * TravelFeeChargeDTO shape is defined in one place. The charge description reads load entities
 * into memory and attach CPT code lists, taking them first from the client's price rules through
 * the DAOPriceRule built in the constructor and otherwise from the travel fee itself. Delete and
 * DeletePendingCharges call Commit(true) on the shared unit of work, so their changes are saved
 * before they return.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using AutoMapper;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    public class DAOTravelFeeCharge : DAO<TravelFeeCharge>, IDAOTravelFeeCharge
    {
        /// <summary>
        /// Built on the same context as this DAO: the base _context in the connection-string
        /// constructor, or the passed unit of work in the other. Its price rule lookups therefore
        /// run against the same unit of work as the charge queries here.
        /// </summary>
        private readonly IDAOPriceRule _daoPriceRule;

        public DAOTravelFeeCharge(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            this._daoPriceRule = new DAOPriceRule(_context);
        }

        public DAOTravelFeeCharge(EfUnitOfWork context) : base(context)
        {
            this._daoPriceRule = new DAOPriceRule(context);
        }

        public IQueryable<TravelFeeChargeDTO> GetAllTravelFeeCharges()
        {
            return Projection(GetAll(false));
        }

        public IQueryable<TravelFeeChargeDTO> GetActiveTravelFeeCharges()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Used by the list and single-charge reads so every caller gets the same DTO shape. The
        /// diagnosis and modifier DTOs are null when the charge has no such record, and each
        /// internal comment carries only its Id and ChargeId.
        /// </summary>
        private static IQueryable<TravelFeeChargeDTO> Projection(IQueryable<TravelFeeCharge> query)
        {
            return query.Select(x => new TravelFeeChargeDTO
            {
                Id = x.Id,
                Active = x.Active,
                TravelFeeId = x.TravelFeeId,
                OrderId = x.OrderId,
                OrderingPhysicianId = x.OrderingPhysicianId,
                RenderingProviderId = x.RenderingProviderId,
                Status = x.Status,
                CptCodeId = x.CptCode.Id,
                PriceRuleId = x.PriceRule.Id,
                Price = x.Price,
                Units = x.Units,
                BillMode = x.BillMode,
                DiagnosisForInsuranceCharge = x.DiagnosisForInsuranceCharge != null ? new ChargeInsuranceDiagnosisDTO
                {
                    PermittedDiagnosisRuleId = x.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId,
                    PermittedDiagnosis1Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id,
                    PermittedDiagnosis2Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id,
                    PermittedDiagnosis3Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id,
                    PermittedDiagnosis4Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id
                } : null,
                ModifierForInsuranceCharge = x.ModifierForInsuranceCharge != null ? new ChargeInsuranceModifierDTO
                {
                    Modifier1Id = x.ModifierForInsuranceCharge.Modifier1Id,
                    Modifier2Id = x.ModifierForInsuranceCharge.Modifier2Id,
                    Modifier3Id = x.ModifierForInsuranceCharge.Modifier3Id,
                    Modifier4Id = x.ModifierForInsuranceCharge.Modifier4Id
                } : null,
                InternalComments = x.InternalComments.Select(i => new ChargeInternalCommentDTO
                {
                    Id = i.Id,
                    ChargeId = i.ChargeId
                }).ToList()
            });
        }

        public TravelFeeChargeDTO GetTravelFeeChargeBy(int orderId, int travelFeeId, int? cptCodeId)
        {
            // A charge with no CPT code matches whatever cptCodeId is given. A charge with a code
            // matches only that id, so a null cptCodeId returns only code-less charges. The first
            // match is returned, or null when nothing matches.
            return Projection(GetAll(false).Where(x => (x.OrderId == orderId) && (x.TravelFeeId == travelFeeId) && (x.CptCode == null || x.CptCode.Id == cptCodeId))).FirstOrDefault();
        }

        public new void Delete(TravelFeeChargeDTO entity)
        {
            // The DTO supplies only the Id. The entity is reloaded through the repository so the
            // context deletes its own instance.
            var id = entity.Id;
            var charge = this._context.GetRepository<TravelFeeCharge>().GetById(id);
            this._context.Delete(charge);
            this._context.Commit(true);
        }

        public void DeletePendingCharges(int orderId)
        {
            var charges = this._context.GetRepository<TravelFeeCharge>()
                                                .GetAll(false)
                                                .Where(x => (x.OrderId == orderId) && (x.Status == BillingChargeStatus.Pending));

            // The diagnosis and modifier records are deleted along with each pending charge. The
            // single Commit after the loop saves all the deletions together. When the order has no
            // pending charges there is nothing to delete.
            foreach (var charge in charges)
            {
                if (charge.DiagnosisForInsuranceCharge != null)
                {
                    this._context.Delete(charge.DiagnosisForInsuranceCharge);
                }
                if (charge.ModifierForInsuranceCharge != null)
                {
                    this._context.Delete(charge.ModifierForInsuranceCharge);
                }
                this._context.Delete(charge);
            }

            this._context.Commit(true);
        }

        public IEnumerable<TravelFeeChargeDTO> GetChargesByOrderId(int orderId)
        {
            return Projection(GetAll(true).Where(x => x.OrderId == orderId));
        }

        public IEnumerable<TravelFeeChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            return Projection(GetAll(true).Where(x => orderIds.Contains(x.OrderId)));
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
        {
            // The order ids are queried in groups through Split(1000), which keeps each Contains
            // list bounded. ToList runs every group at once, so the price rule lookup and the
            // mapping below work on entities already in memory.
            var charges = orderIds.Split(1000).SelectMany(chunkIds => GetAll(true).Where(x => chunkIds.Contains(x.OrderId))).ToList();

            // One price rule query covers the travel fees of all the loaded charges, and the
            // result is matched to each charge in memory below.
            var priceRules = this._daoPriceRule.GetPriceRuleByClientAndCharges(charges.Select(x => x.TravelFeeId), BillingCharge.TravelFee, clientId).ToList();

            return charges.Select(x =>
            {
                // The first rule with the same TravelFeeId is used. When there is no rule, or the
                // rule lists no CPT codes, the list falls back to the travel fee's billing CPT
                // code with this charge's Units. If the fee has no billing code, the list is
                // empty.
                var priceRule = priceRules.FirstOrDefault(y => y.TravelFeeId == x.TravelFeeId);
                var cptCodes = priceRule?.CptCodes.ToList();
                if (cptCodes == null || !cptCodes.Any())
                {
                    cptCodes = x.TravelFee.BillingCptCodeId.HasValue ? new List<CptCodeDataDTO>
                    {
                        new CptCodeDataDTO
                        {
                            Id = x.TravelFee.CptCode.Id,
                            Code = x.TravelFee.CptCode.Code,
                            Price = x.TravelFee.CptCode.Price,
                            Units = x.Units
                        }
                    } : new List<CptCodeDataDTO>();
                }
                // The charge's stored price is kept only when it has no CPT code. With a code, the
                // price comes from the matching entry in cptCodes. For example, with a stored
                // price of 40 and CPT code id 7: if the list has id 7 at 55, the result is 55; if
                // id 7 is absent, the result is null.
                decimal? price = x.Price;
                if (x.CptCode != null)
                {
                    price = cptCodes.FirstOrDefault(t => t.Id == x.CptCode?.Id)?.Price;
                }

                return new ChargeDescriptionDTO
                {
                    Id = x.Id,
                    ChargeId = x.TravelFee.Id,
                    Description = x.TravelFee.Name,
                    Status = x.Status,
                    Type = BillingCharge.TravelFee,
                    CptCodeId = x.CptCode?.Id,
                    Price = price,
                    CptCodes = cptCodes
                };
            }
            );
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
        {
            // ToList runs the query before the Select, so the mapping and the null-conditional
            // CptCode?.Id run in memory. Unlike the client overload, the CPT list here always
            // comes from the travel fee rather than from price rules, and Price is left unset.
            return GetAll(true).Where(x => ids.Contains(x.Id))
                .ToList()
                .Select(x => new ChargeDescriptionDTO
                {
                    Id = x.Id,
                    ChargeId = x.TravelFee.Id,
                    OrderId = x.OrderId,
                    Description = x.TravelFee.Name,
                    Status = x.Status,
                    Type = BillingCharge.TravelFee,
                    CptCodeId = x.CptCode?.Id,
                    CptCodes = x.TravelFee.BillingCptCodeId.HasValue ? new List<CptCodeDataDTO> { new CptCodeDataDTO { Id = x.TravelFee.CptCode.Id, Code = x.TravelFee.CptCode.Code, Price = x.TravelFee.CptCode.Price, Units = x.Units } } : new List<CptCodeDataDTO> { },
                });
        }

        public IEnumerable<TravelFeeChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate)
        {
            // The range excludes minDate and includes maxDate. A null maxDate leaves the range
            // open at the top.
            return Projection(GetActives().Where(x => x.CreatedDate > minDate && (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
        }

        public int InsertCharge(TravelFeeChargeDTO charge)
        {
            TravelFeeCharge ent;
            var ent1 = new TravelFeeCharge()
            {
                TravelFeeId = charge.TravelFeeId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                RenderingProviderId = charge.RenderingProviderId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId.HasValue ? _context.GetRepository<BillingCptCode>().GetById(charge.CptCodeId) : null,
                PriceRule = charge.PriceRuleId.HasValue ? _context.GetRepository<BillingPriceRule>().GetById(charge.PriceRuleId) : null,
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                BillMode = charge.BillMode,
                InternalComments = charge.InternalComments != null ? charge.InternalComments.Select(x => new ChargeInternalComment
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                }).ToList() : null
            };
            ent = ent1;
            return Insert(ent);
        }

        public IEnumerable<ChargeDTO> GetTravelFeeChargesToDftRejectionReport(IEnumerable<int> orderIds, HL7ExportType exportMode)
        {
            // Outbound exports look for Sent charges. Every other export type looks for Pending
            // ones.
            var billingChargeStatus = exportMode == HL7ExportType.Outbound ? BillingChargeStatus.Sent : BillingChargeStatus.Pending;

            // The result is not materialized: the grouped queries run each time the caller
            // enumerates it. Only Id, Name (from ChargeName), CptCodeId and OrderId are filled.
            return orderIds.Split(1000)
                .SelectMany(chunkIds => this._context.GetRepository<TravelFeeCharge>().GetActives()
                .Where(x => chunkIds.Contains(x.OrderId) && x.Status == billingChargeStatus)
                .Select(ch => new TravelFeeChargeDTO
                {
                    Id = ch.Id,
                    Name = ch.ChargeName,
                    CptCodeId = ch.CptCode.Id,
                    OrderId = ch.OrderId
                }));
        }
    }
}
