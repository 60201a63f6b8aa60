/*
 * Reads, projects, inserts and deletes additional-fee charge rows through the generic DAO base and
 * its unit of work. Several readers share one Projection query shape, so the entity-to-DTO mapping
 * is composed into the query itself. A price-rule DAO built on the same context supplies
 * client-specific CPT code lists for charge descriptions, and the fee's own linked CPT codes are
 * the fallback. The batch readers split large id lists into chunks of 1000 before querying, and
 * both delete methods finish with a commit on the shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    public class DAOAdditionalFeeCharge : DAO<AdditionalFeeCharge>, IDAOAdditionalFeeCharge
    {
        /// <summary>
        /// Built over the same unit of work as this DAO, so the price-rule lookups in
        /// GetChargesByOrderIds run against the same context.
        /// </summary>
        private readonly IDAOPriceRule _daoPriceRule;

        public DAOAdditionalFeeCharge(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
            // The base constructor runs first, so _context here is the context the base created
            // from the connection string.
            _daoPriceRule = new DAOPriceRule(_context);
        }

        public DAOAdditionalFeeCharge(EfUnitOfWork context) : base(context)
        {
            _daoPriceRule = new DAOPriceRule(context);
        }

        public IQueryable<AdditionalFeeChargeDTO> GetAllAdditionalFeeCharges()
        {
            return Projection(GetAll());
        }

        public IQueryable<AdditionalFeeChargeDTO> GetActiveAdditionalFeeCharges()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// The mapping is a lambda inside Select, so callers can compose further filters before it
        /// runs. A missing diagnosis or modifier row maps to a null DTO rather than an empty one.
        /// Internal comments carry only their Id and ChargeId, not their text.
        /// </summary>
        private static IQueryable<AdditionalFeeChargeDTO> Projection(IQueryable<AdditionalFeeCharge> query)
        {
            return query.Select(x =>
                new AdditionalFeeChargeDTO
                {
                    Id = x.Id,
                    Active = x.Active,
                    AdditionalFeeId = x.AdditionalFeeId,
                    OrderId = x.OrderId,
                    OrderingPhysicianId = x.OrderingPhysicianId,
                    RenderingProviderId = x.RenderingProviderId,
                    Status = x.Status,
                    CptCodeId = x.CptCode.Id,
                    PriceRuleId = x.PriceRule.Id,
                    Price = x.Price,
                    Units = x.Units,
                    BillMode = x.BillMode,
                    DiagnosisForInsuranceCharge = x.DiagnosisForInsuranceCharge == null
                        ? null
                        : new ChargeInsuranceDiagnosisDTO
                        {
                            PermittedDiagnosisRuleId = x.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId,
                            PermittedDiagnosis1Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id,
                            PermittedDiagnosis2Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id,
                            PermittedDiagnosis3Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id,
                            PermittedDiagnosis4Id = x.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id,
                        },
                    ModifierForInsuranceCharge = x.ModifierForInsuranceCharge == null
                        ? null
                        : new ChargeInsuranceModifierDTO
                        {
                            Modifier1Id = x.ModifierForInsuranceCharge.Modifier1Id,
                            Modifier2Id = x.ModifierForInsuranceCharge.Modifier2Id,
                            Modifier3Id = x.ModifierForInsuranceCharge.Modifier3Id,
                            Modifier4Id = x.ModifierForInsuranceCharge.Modifier4Id,
                        },
                    InternalComments = x.InternalComments.Select(i => new ChargeInternalCommentDTO
                    {
                        Id = i.Id,
                        ChargeId = i.ChargeId
                    }).ToList()
                });
        }

        /// <summary>
        /// A charge with no CPT code matches whatever cptCodeId is given; otherwise its code must
        /// equal cptCodeId. For example, with cptCodeId null only charges without a CPT code match,
        /// since the Id comparison fails. No ordering is applied, so with several matches any one
        /// may come back, and null comes back when none match.
        /// </summary>
        public AdditionalFeeChargeDTO GetAdditionalFeeChargeBy(int orderId, int additionalFeeId, int? cptCodeId)
        {
            return Projection(GetAll().Where(x =>
                x.OrderId == orderId && x.AdditionalFeeId == additionalFeeId &&
                (x.CptCode == null || x.CptCode.Id == cptCodeId))).FirstOrDefault();
        }

        public void Delete(AdditionalFeeChargeDTO entity)
        {
            // The entity is loaded by id because the context deletes entities, not DTOs.
            var entityToDelete = _context.GetRepository<AdditionalFeeCharge>().GetById(entity.Id);
            _context.Delete(entityToDelete);
            _context.Commit();
        }

        /// <summary>
        /// Only Pending charges of the order are removed, and charges in any other status stay.
        /// Each charge's diagnosis and modifier rows are deleted along with it, and a single commit
        /// at the end applies all deletions together.
        /// </summary>
        public void DeletePendingCharges(int orderId)
        {
            var queryResult = _context.GetRepository<AdditionalFeeCharge>().GetAll()
                .Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Pending);

            foreach (var charge in queryResult)
            {
                if (charge.DiagnosisForInsuranceCharge != null)
                {
                    _context.Delete(charge.DiagnosisForInsuranceCharge);
                }

                if (charge.ModifierForInsuranceCharge != null)
                {
                    _context.Delete(charge.ModifierForInsuranceCharge);
                }

                _context.Delete(charge);
            }

            _context.Commit();
        }

        public IEnumerable<AdditionalFeeChargeDTO> GetChargesByOrderId(int orderId)
        {
            return Projection(GetAll(true).Where(x => x.OrderId == orderId));
        }

        public IEnumerable<AdditionalFeeChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            // orderIds goes straight into one Contains filter with no chunking, unlike the IList
            // overload below.
            return Projection(GetAll(true).Where(x => orderIds.Contains(x.OrderId)));
        }

        /// <summary>
        /// Loads the charges, their fees' CPT links and the client's price rules in three passes,
        /// then builds each description in memory from the preloaded lists.
        /// </summary>
        public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
        {
            // Ids are queried 1000 at a time to keep each IN list bounded, and ToList materializes
            // every chunk before the lookups that follow.
            var result = orderIds.Split(1000)
                .SelectMany(chunkIds => GetAll(true).Where(x => chunkIds.Contains(x.OrderId))).ToList();

            var additionalFeeIds = result.Select(x => x.AdditionalFeeId).ToList();

            // The fee-to-CPT links of every loaded fee are fetched up front, also in chunks of
            // 1000, so the mapping below does no further queries.
            var cptCodes = additionalFeeIds.Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<M2MBillingAditionalFeeCptCode>().GetAll()
                    .Where(y => chunkIds.Contains(y.BillingAditionalFeeId))).ToList();

            // Fetches the price rules for this client and these fees; only the first rule per fee
            // is used below.
            var priceRules =
                _daoPriceRule
                    .GetPriceRuleByClientAndCharges(result.Select(x => x.AdditionalFeeId), BillingCharge.AdditionalFee, clientId)
                    .ToList();

            // The Select is deferred, but it works only on the lists already loaded above, so
            // enumerating it issues no queries.
            return result.Select(x =>
            {
                // When the fee has a price rule with at least one CPT code, those codes are used.
                // Otherwise the fee's linked codes are used, with the link's Quantity as Units.
                // For example, fee 7 whose rule lists no codes falls back to the links whose
                // BillingAditionalFeeId is 7.
                var priceRule = priceRules.FirstOrDefault(y => y.AdditionalFeeId == x.AdditionalFeeId);
                var t = priceRule?.CptCodes.ToList();
                var cptCodeDataDtos =
                    t is not null && t.Any()
                        ? t
                        : cptCodes.Where(y =>
                                y.BillingAditionalFeeId == x.AdditionalFeeId)
                            .Select(y =>
                                new CptCodeDataDTO
                                {
                                    Id = y.CptCode.Id,
                                    Code = y.CptCode.Code,
                                    Price = y.CptCode.Price,
                                    Units = y.Quantity,
                                })
                            .ToList();

                // The stored charge price applies unless the charge has a CPT code. In that case
                // the price comes from the matching entry in the chosen code list. For example, a
                // charge on code 12 whose list lacks 12 gets a null price, even if it has a stored
                // price.
                decimal? price = x.Price;
                if (x.CptCode is not null)
                    price = cptCodeDataDtos.FirstOrDefault(t => t.Id == x.CptCode.Id)?.Price;

                return new ChargeDescriptionDTO()
                {
                    Id = x.Id,
                    ChargeId = x.AdditionalFee.Id,
                    Description = x.AdditionalFee.Name,
                    Status = x.Status,
                    Type = BillingCharge.AdditionalFee,
                    CptCodeId = x.CptCode?.Id,
                    Price = price,
                    CptCodes = cptCodeDataDtos
                };
            });
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
        {
            // The id filter runs in the database, and ToList then brings the rows into memory so
            // the null-conditional CptCode access is possible. CptCodes always come from the fee's
            // own links here, with no price-rule lookup, and Price is left unset.
            return GetAll(true).Where(x => ids.Contains(x.Id)).ToList().Select(x =>
                new ChargeDescriptionDTO
                {
                    Id = x.Id,
                    ChargeId = x.AdditionalFee.Id,
                    OrderId = x.OrderId,
                    Description = x.AdditionalFee.Name,
                    Status = x.Status,
                    Type = BillingCharge.AdditionalFee,
                    CptCodeId = x.CptCode?.Id,
                    CptCodes = x.AdditionalFee.CptCodes.Select(y =>
                        new CptCodeDataDTO
                        {
                            Id = y.CptCode.Id,
                            Code = y.CptCode.Code,
                            Price = y.CptCode.Price,
                            Units = y.Quantity,
                        }),
                });
        }

        public IEnumerable<AdditionalFeeChargeDTO> GetAllChargesInDateRange(
            DateTime minDate, DateTime? maxDate)
        {
            // minDate is exclusive and maxDate inclusive, and a null maxDate leaves the range
            // open-ended. For example, a minDate of the 1st and a maxDate of the 5th include
            // charges created after the 1st, up to and including the 5th.
            return Projection(GetActives().Where(x => x.CreatedDate > minDate && (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
        }

        public int InsertCharge(AdditionalFeeChargeDTO charge)
        {
            // CptCode and PriceRule are loaded by id so the navigation properties point at
            // entities from the context; a null id leaves them null. InternalComments stays null
            // when the DTO carries none.
            AdditionalFeeCharge entity = new AdditionalFeeCharge
            {
                AdditionalFeeId = charge.AdditionalFeeId,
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
                BillMode = charge.BillMode,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                InternalComments = charge?.InternalComments != null
                    ? charge.InternalComments.Select(x => new ChargeInternalComment
                    {
                        EmployeeId = x.EmployeeId,
                        Origin = x.Origin,
                        Text = x.Text
                    }).ToList()
                    : null
            };


            // Whatever int the base Insert returns is passed back unchanged.
            return Insert(entity);
        }

        /// <summary>
        /// Rejection mode selects Rejected charges, and every other export mode selects Pending
        /// ones. Only active charges are read, in chunks of 1000 order ids. The result is lazy, so
        /// each chunk's query runs only when enumerated. Each DTO carries just Id, Name, CptCodeId
        /// and OrderId.
        /// </summary>
        public IEnumerable<ChargeDTO> GetAdditionalFeeChargesToDftRejectionReport(IEnumerable<int> orderIds, HL7ExportType exportMode)
        {
            var billingChargeStatus = exportMode == HL7ExportType.Rejection
                ? BillingChargeStatus.Rejected
                : BillingChargeStatus.Pending;
                
            return orderIds.Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<AdditionalFeeCharge>().GetActives().Where(ch =>
                    chunkIds.Contains(ch.OrderId) && ch.Status == billingChargeStatus).Select(ch => new AdditionalFeeChargeDTO
                {
                    Id = ch.Id,
                    Name = ch.ChargeName,
                    CptCodeId = ch.CptCode.Id,
                    OrderId = ch.OrderId
                }));
        }
    }
}
