/*
 * Reads and writes billing-rule charges for orders through the generic DAO base and its shared
 * _context unit of work. Each query method picks a base set (GetAll with a flag, or GetActives),
 * adds a Where filter, and passes it through Projection for full charge data or
 * ProjectionDescription for summary rows. Both projections stay IQueryable, so the filter and the
 * DTO shape are composed into one query before it runs. Writes look up related entities by id, and
 * the delete methods commit once after all removals.
 */
namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
    using MIVITIX.Core.DataTransferObjects.Billing.Charges;

    public class DAOBillingRuleCharge : DAO<BillingRuleCharge>, IDAOBillingRuleCharge
    {
        public DAOBillingRuleCharge(string connectionString, SqlConfiguration configuration)
        : base(connectionString, configuration)
        {
        }
        public DAOBillingRuleCharge(EfUnitOfWork context)
        : base(context)
        {
        }

        /// <summary>
        /// The query is deferred; nothing runs until the caller enumerates it, so further filters
        /// added by the caller join the same query.
        /// </summary>
        public IQueryable<BillingRuleChargeDTO> GetAllBillingRuleCharges()
        {
            return Projection(this.GetAll(false));
        }

        public IQueryable<BillingRuleChargeDTO> GetActiveBillingRuleCharges()
        {
            return Projection(this.GetActives());
        }

        /// <summary>
        /// Nested insurance diagnosis and modifier DTOs are null when the charge has no such
        /// related row, and comments copy only Id and ChargeId, not text or author.
        /// </summary>
        private static IQueryable<BillingRuleChargeDTO> Projection(IQueryable<BillingRuleCharge> query)
        {
            return query.Select(x => new BillingRuleChargeDTO
            {
                Id = x.Id,
                Active = x.Active,
                BillingRuleId = x.BillingRuleId,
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
                    Modifier4Id = x.ModifierForInsuranceCharge.Modifier4Id,
                } : null,
                InternalComments = x.InternalComments.Select(i => new ChargeInternalCommentDTO
                {
                    Id = i.Id,
                    ChargeId = i.ChargeId,
                }).ToList(),
            });
        }

        /// <summary>
        /// ChargeId here carries the billing rule's id, not the charge's, and Description is the
        /// rule's name. Price is left null and Type is fixed to the rule kind. CptCodes lists every
        /// code attached to the rule, with Units taken from the rule's Quantity for that code.
        /// </summary>
        private static IQueryable<ChargeDescriptionDTO> ProjectionDescription(IQueryable<BillingRuleCharge> query)
        {
            return query.Select(x => new ChargeDescriptionDTO
            {
                Id = x.Id,
                ChargeId = x.BillingRule.Id,
                OrderId = x.OrderId,
                Description = x.BillingRule.Name,
                Status = x.Status,
                Price = null,
                Type = MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.Rule,
                CptCodeId = x.CptCode.Id,
                CptCodes = x.BillingRule.CptCodes.Select(y => new CptCodeDataDTO { Id = y.CptCode.Id, Code = y.CptCode.Code, Price = y.CptCode.Price, Units = y.Quantity })
            });
        }

        /// <summary>
        /// Charges with no CPT code match whatever cptCodeId is passed. For order 5, rule 3 and
        /// code 7, a charge with code 7 or with no code qualifies, while one with code 8 does not.
        /// Returns null when nothing matches.
        /// </summary>
        public BillingRuleChargeDTO GetBillingRuleChargeBy(int orderId, int billingRuleId, int? cptCodeId)
        {
            return Projection(
                this.GetAll(false).Where(x
                     => x.OrderId == orderId
                     && x.BillingRuleId == billingRuleId
                     && (x.CptCode == null
                      || x.CptCode.Id == cptCodeId)))
                .FirstOrDefault();
        }

        public void Delete(BillingRuleChargeDTO entity)
        {
            // The entity is reloaded by id because the DTO is not tracked by the context and
            // cannot be deleted directly.
            var department = _context.GetRepository<BillingRuleCharge>().GetById(entity.Id);

            _context.Delete(department);
            _context.Commit(true);
        }

        public void DeletePendingCharges(int orderId)
        {
            // The query is not enumerated until the foreach below, which walks it and queues
            // deletions.
            var pendingcharges =
                 _context.GetRepository<BillingRuleCharge>().GetAll(false).Where(x
                         => x.OrderId == orderId
                         && x.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending);

            foreach (var charge in pendingcharges)
            {
                // The insurance diagnosis and modifier rows are removed along with the charge, so
                // the charge leaves no orphaned rows behind.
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
            // One commit after the loop saves every queued deletion together; with no pending
            // charges it commits nothing new.
            _context.Commit(true);
        }

        public IEnumerable<BillingRuleChargeDTO> GetChargeByOrderId(int orderId)
        {
            return Projection(this.GetAll(true).Where(x => x.OrderId == orderId));
        }

        public IEnumerable<BillingRuleChargeDTO> GetChargeByOrderIdsProjection(IEnumerable<int> orderIds)
        {
            // Contains on the id list filters the charges to those whose order id is among the
            // given ids; an empty list yields no rows.
            return Projection(this.GetAll(true).Where(x => orderIds.Contains(x.OrderId)));
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargeByOrderIds(IList<int> orderIds)
        {
            return ProjectionDescription(this.GetAll(true).Where(x => orderIds.Contains(x.OrderId)));
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
        {
            return ProjectionDescription(this.GetAll(true).Where(x => ids.Contains(x.Id)));
        }

        public IEnumerable<BillingRuleChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate)
        {
            // The lower bound is exclusive and the upper bound inclusive; a charge created exactly
            // at minDate is skipped, one created exactly at maxDate is kept, and a null maxDate
            // removes the upper bound.
            return Projection(GetActives().Where(x => x.CreatedDate > minDate && (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
        }

        public int InsertCharge(BillingRuleChargeDTO dto)
        {
            // CptCode and PriceRule are loaded as entities only when their ids have values,
            // otherwise left null. Comments are built from EmployeeId, Origin and Text, and a null
            // comment list stays null rather than becoming empty.
            var charge = new BillingRuleCharge
            {
                BillingRuleId = dto.BillingRuleId,
                OrderId = dto.OrderId,
                OrderingPhysicianId = dto.OrderingPhysicianId,
                RenderingProviderId = dto.RenderingProviderId,
                Status = dto.Status,
                ParentChargeId = dto.ParentChargeId,
                CptCode = dto.CptCodeId.HasValue ? _context.GetRepository<BillingCptCode>().GetById(dto.CptCodeId) : null,
                PriceRule = dto.PriceRuleId.HasValue ? _context.GetRepository<BillingPriceRule>().GetById(dto.PriceRuleId) : null,
                Price = dto.Price,
                Units = dto.Units,
                Deductible = dto.Deductible,
                CoIns = dto.CoIns,
                CoPay = dto.CoPay,
                PatientResponsabilityAmount = dto.PatientResponsabilityAmount,

                BillMode = dto.BillMode,
                InternalComments = dto.InternalComments != null
                ? dto.InternalComments.Select(x => new ChargeInternalComment
                { 
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text,
                }).ToList()
                : null,
            };

            // Returns the int result of the base Insert for the new charge.
            return this.Insert(charge);
        }
    }
}
