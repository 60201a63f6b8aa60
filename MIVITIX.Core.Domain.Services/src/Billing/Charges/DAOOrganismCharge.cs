/*
 * Reads, inserts and deletes organism charges through the inherited DAO unit of work and maps
 * entities to DTOs. Most reads go through Projection, so they stay IQueryable and EF turns the
 * mapping into SQL. The charge-description methods instead load charges into memory and match them
 * to organism CPT-code links and, for the client overload, price rules from a DAOPriceRule that
 * shares the same context. Long id lists go through Split(1000), and each chunk is queried
 * separately. Deletes commit as soon as they run.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    public class DAOOrganismCharge : DAO<Data.Entities.Billing.Charges.OrganismCharge>, IDAOOrganismCharge
    {
        /// <summary>
        /// Built on the same context as this DAO, so price-rule lookups run in the same unit of
        /// work as the charge queries.
        /// </summary>
        private readonly IDAOPriceRule _daoPriceRule;

        public DAOOrganismCharge(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            // Base constructors run before this body, so the inherited _context is available to
            // pass on.
            _daoPriceRule = new DAOPriceRule(_context);
        }

        public DAOOrganismCharge(EfUnitOfWork context)
            : base(context)
        {
            _daoPriceRule = new DAOPriceRule(context);
        }

        public IQueryable<OrganismChargeDTO> GetAllOrganismCharges()
        {
            // Unlike GetActiveOrganismCharges, this starts from GetAll(false) rather than
            // GetActives().
            return Projection(GetAll(false));
        }

        public IQueryable<OrganismChargeDTO> GetActiveOrganismCharges()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// The mapping is an expression, so EF can translate it. A missing diagnosis or modifier
        /// row yields a null DTO rather than one with empty ids. Internal comments carry only Id
        /// and ChargeId.
        /// </summary>
        private static IQueryable<OrganismChargeDTO> Projection(IQueryable<OrganismCharge> query)
        {
            return query.Select(x => new OrganismChargeDTO
            {
                Id = x.Id,
                Active = x.Active,
                OrganismId = x.OrganismId,
                TestId = x.TestId,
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

        public OrganismChargeDTO GetOrganismChargeBy(int chargeOrderId, int chargeTestId, int chargeOrganismId, int? chargeCptCodeId)
        {
            // A charge with no CPT code matches whatever chargeCptCodeId is passed. One with a
            // code needs an exact id match. For example, with chargeCptCodeId 7, charges with code
            // 7 or no code qualify, and the first one found is returned, or null if none.
            return Projection(GetAll(false)
                .Where(x => x.OrderId == chargeOrderId && x.OrganismId == chargeOrganismId && x.TestId == chargeTestId && (x.CptCode == null || x.CptCode.Id == chargeCptCodeId)))
                .FirstOrDefault();
        }

        /// <summary>
        /// Hides the base Delete. It reloads the entity by the DTO's Id and commits at once.
        /// </summary>
        public new void Delete(OrganismChargeDTO entity)
        {
            var organismCharge = _context.GetRepository<OrganismCharge>().GetById(entity.Id);
            _context.Delete(organismCharge);
            _context.Commit(true);
        }

        public void DeletePendingCharges(int orderId)
        {
            // Only Pending charges of the order are removed, so charges in any other status stay.
            var charges = _context.GetRepository<OrganismCharge>().GetAll(false).Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Pending);

            foreach (var organismCharge in charges)
            {
                // Dependent diagnosis and modifier rows are deleted with their charge, and the
                // single commit after the loop applies all removals together.
                if (organismCharge.DiagnosisForInsuranceCharge != null) _context.Delete(organismCharge.DiagnosisForInsuranceCharge);
                if (organismCharge.ModifierForInsuranceCharge != null) _context.Delete(organismCharge.ModifierForInsuranceCharge);
                _context.Delete(organismCharge);
            }

            _context.Commit(true);
        }

        /// <summary>
        /// Gets a list of Organism charges in an order
        /// </summary>
        /// <param name="orderId">the order id</param>
        /// <returns>a list of Organism charges</returns>
        public IEnumerable<OrganismChargeDTO> GetChargesByOrderId(int orderId)
        {
            // Uses GetAll() with no argument, unlike the queries above that pass false.
            return Projection(GetAll().Where(x => x.OrderId == orderId));
        }

        public IEnumerable<OrganismChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            // The ids are not chunked here, unlike the overload below, so the whole list goes into
            // a single Contains.
            return Projection(GetAll().Where(x => orderIds.Contains(x.OrderId)));
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
        {
            // Charges are fetched per chunk of order ids and joined into one in-memory list, which
            // the lookups below depend on.
            var charges = orderIds.Split(1000).SelectMany(chunkIds => GetAll().Where(x => chunkIds.Contains(x.OrderId))).ToList();

            var organismIds = charges.Select(x => x.OrganismId).ToList();
            var cptCodes = organismIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<M2MBillingCptCodeOrganism>().GetAll(false).Where(x => chunkIds.Contains(x.OrganismId))).ToList();

            // Price rules are fetched for this client's organism charges. Each charge below picks
            // the first rule whose TestId equals its own.
            var priceRules = _daoPriceRule.GetPriceRuleByClientAndCharges(organismIds, BillingCharge.Organism, clientId).ToList();

            return charges.Select(x =>
            {
                // Without a matching rule, or with one that has no CPT codes, the organism's own
                // CPT links are used instead, with their Quantity as Units.
                IEnumerable<CptCodeDataDTO> priceRuleCodes = priceRules.FirstOrDefault(y => y.TestId == x.TestId)?.CptCodes.ToList();
                if (priceRuleCodes == null || !priceRuleCodes.Any())
                {
                    priceRuleCodes = cptCodes.Where(y => y.OrganismId == x.OrganismId).Select(y => new CptCodeDataDTO { Id = y.CptCode.Id, Code = y.CptCode.Code, Price = y.CptCode.Price, Units = y.Quantity }).ToList();
                }

                decimal? charged = x.Price;
                // A charge without a CPT code keeps its stored Price. With a code, the price comes
                // from the chosen list, or null if that code isn't in it. For example, stored
                // Price 50 and code 7, with the list holding 7 at 30, gives 30; if 7 is missing,
                // it gives null.
                if (x.CptCode != null)
                {
                    charged = priceRuleCodes.FirstOrDefault(t => t.Id == x.CptCode.Id)?.Price;
                }

                // Built lazily: the charges, CPT links and rules are already lists, but this
                // Select runs each time the result is enumerated.
                return new ChargeDescriptionDTO
                {
                    Id = x.Id,
                    ChargeId = x.Organism.Id,
                    Description = x.Organism.Name,
                    Status = x.Status,
                    Type = BillingCharge.Organism,
                    CptCodeId = x.CptCode?.Id,
                    Price = charged,
                    CptCodes = priceRuleCodes
                };
            });
        }

        public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
        {
            // No chunking here, and Price is never set. CPT codes always come from the organism
            // links, ignoring price rules.
            var charges = GetAll().Where(x => ids.Contains(x.Id)).ToList();

            var organismIds = charges.Select(x => x.OrganismId).ToList();
            var cptCodes = _context.GetRepository<M2MBillingCptCodeOrganism>().GetAll(false).Where(x => organismIds.Contains(x.OrganismId)).ToList();

            return charges.Select(x => new ChargeDescriptionDTO
            {
                Id = x.Id,
                ChargeId = x.Organism.Id,
                OrderId = x.OrderId,
                Description = x.Organism.Name,
                Status = x.Status,
                Type = BillingCharge.Organism,
                CptCodeId = x.CptCode?.Id,
                CptCodes = cptCodes.Where(y => y.OrganismId == x.OrganismId).Select(y => new CptCodeDataDTO { Id = y.CptCode.Id, Code = y.CptCode.Code, Price = y.CptCode.Price, Units = y.Quantity }).ToList()
            });
        }

        public IEnumerable<OrganismChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate)
        {
            // minDate is exclusive and maxDate inclusive; a null maxDate leaves no upper bound.
            // For example, min Jan 1 and max Jan 31 includes Jan 31 itself but not a charge
            // created exactly at Jan 1.
            return Projection(GetActives()
                .Where(x => x.CreatedDate > minDate && (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
        }

        public int InsertCharge(OrganismChargeDTO charge)
        {
            // The CPT code and price rule are loaded by id only when the DTO holds one; otherwise
            // the reference stays null. A null comment list stays null rather than becoming empty.
            Data.Entities.Billing.Charges.OrganismCharge organismCharge = new Data.Entities.Billing.Charges.OrganismCharge
            {
                OrganismId = charge.OrganismId,
                TestId = charge.TestId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                RenderingProviderId = charge.RenderingProviderId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId.HasValue ? _context.GetRepository<Data.Entities.Billing.CptCodes.BillingCptCode>().GetById(charge.CptCodeId) : null,
                PriceRule = charge.PriceRuleId.HasValue ? _context.GetRepository<Data.Entities.Billing.Rules.BillingPriceRule>().GetById(charge.PriceRuleId) : null,
                Price = charge.Price,
                Units = charge.Units,
                Deductible = charge.Deductible,
                CoIns = charge.CoIns,
                CoPay = charge.CoPay,
                PatientResponsabilityAmount = charge.PatientResponsabilityAmount,
                BillMode = charge.BillMode,
                InternalComments = charge.InternalComments == null ? null : charge.InternalComments.Select(x => new ChargeInternalComment()
                {
                    EmployeeId = x.EmployeeId,
                    Origin = x.Origin,
                    Text = x.Text
                }).ToList()
            };

            // Returns whatever the inherited Insert returns for the new entity.
            return Insert(organismCharge);
        }

        public IEnumerable<ChargeDTO> GetOrganismChargesToDftRejectionReport(IEnumerable<int> orderIds, HL7ExportType exportMode)
        {
            // Rejection exports pick NonPayable charges; every other export mode picks Pending
            // ones.
            var billingChargeStatus = exportMode == HL7ExportType.Rejection ? BillingChargeStatus.NonPayable : BillingChargeStatus.Pending;

            // Only active charges are read, and each DTO carries just Id, Name, CptCodeId and
            // OrderId. The per-chunk queries run lazily when the result is enumerated.
            return orderIds.Split(1000).SelectMany(chunkIds => _context.GetRepository<OrganismCharge>().GetActives()
                .Where(x => chunkIds.Contains(x.OrderId) && x.Status == billingChargeStatus)
                .Select(ch => new OrganismChargeDTO
                {
                    Id = ch.Id,
                    Name = ch.ChargeName,
                    CptCodeId = ch.CptCode.Id,
                    OrderId = ch.OrderId
                }));
        }
    }
}
