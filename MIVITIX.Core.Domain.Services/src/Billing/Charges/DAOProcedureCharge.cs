/*
 * Reads, creates and deletes procedure charge records through the unit of work inherited from DAO,
 * turning entities into DTOs. The plain query methods start from GetAll or GetActives and pass
 * through the shared Projection, which returns an IQueryable, so filters added before it are still
 * part of the same query. The description methods load charges into lists first and then attach
 * CPT code data in memory. That data comes from the procedure–CPT link table or, in one overload,
 * from client price rules read through a price-rule DAO that shares this context. Both delete
 * methods commit before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    public class DAOProcedureCharge : DAO<MIVITIX.Core.Domain.Data.Entities.Billing.Charges.ProcedureCharge>, IDAOProcedureCharge
    {
        /// <summary>
        /// Built over the same context as this DAO, so price-rule reads go through the same unit of
        /// work as the charge queries.
        /// </summary>
        private readonly MIVITIX.Core.Domain.Services.Billing.Interfaces.IDAOPriceRule _daoPriceRule;

        public DAOProcedureCharge(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            // The base constructor has already run at this point, so the inherited _context it set
            // up is ready to hand to the price-rule DAO.
            _daoPriceRule = new DAOPriceRule(_context);
        }

        public DAOProcedureCharge(MIVITIX.Core.Domain.Data.EntityFramework.EfUnitOfWork context) : base(context)
        {
            _daoPriceRule = new DAOPriceRule(context);
        }

        public IQueryable<MIVITIX.Core.DataTransferObjects.Billing.Charges.ProcedureChargeDTO> GetAllProcedureCharges()
        {
            return Projection(GetAll(false));
        }


        public IQueryable<ProcedureChargeDTO> GetActiveProcedureCharges()
        {
            return Projection(GetActives());
        }

        /// <summary>
        /// Entity-to-DTO projection shared by most query methods. It is written as a Select over
        /// IQueryable, so callers can add Where clauses before it and still get one database query.
        /// Insurance diagnosis and modifier DTOs are created only when the entity has them;
        /// otherwise they stay null. Internal comments carry only Id and ChargeId.
        /// </summary>
        private static IQueryable<MIVITIX.Core.DataTransferObjects.Billing.Charges.ProcedureChargeDTO> Projection(IQueryable<ProcedureCharge> query)
        {
            return query.Select(x => new ProcedureChargeDTO()
            {
                Id = x.Id,
                Active = x.Active,
                ProcedureId = x.ProcedureId,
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
                    Modifier4Id = x.ModifierForInsuranceCharge.Modifier4Id,
                } : null,
                InternalComments = x.InternalComments.Select(i => new ChargeInternalCommentDTO()
                {
                    Id = i.Id,
                    ChargeId = i.ChargeId
                }).ToList()
            });
        }



        /// <summary>
        /// A charge with no CPT code matches any chargeCptCodeId. For example, with chargeCptCodeId
        /// 7, charges with no code or with code 7 qualify. With chargeCptCodeId null, only charges
        /// with no code qualify, because a code id never equals null. The result is null when
        /// nothing matches, and no ordering is applied before FirstOrDefault.
        /// </summary>
        public ProcedureChargeDTO GetProcedureChargeBy(int chargeOrderId, int chargeTestId, int chargeProcedureId, int? chargeCptCodeId)
        {
            return Projection(GetAll(false)
                    .Where(x =>
                            x.OrderId == chargeOrderId &&
                            x.TestId == chargeTestId &&
                            x.ProcedureId == chargeProcedureId &&
                            (x.CptCode == null || x.CptCode.Id == chargeCptCodeId)))
                .FirstOrDefault();
        }


        public void Delete(ProcedureChargeDTO entity)
        {
            // The entity is reloaded by Id so that the tracked entity, not the DTO, is handed to
            // Delete.
            var entityToDelete = _context.GetRepository<ProcedureCharge>().GetById(entity.Id);
            _context.Delete(entityToDelete);
            _context.Commit(true);
        }


        /// <summary>
        /// Removes every Pending charge of one order, together with its insurance diagnosis and
        /// modifier records. One Commit after the loop applies all the deletes together.
        /// </summary>
        public void DeletePendingCharges(int orderId)
        {
            var procedureCharge = _context.GetRepository<ProcedureCharge>().GetAll(false).Where(x => x.OrderId == orderId && x.Status == BillingChargeStatus.Pending);
            foreach (var charge in procedureCharge)
            {
                // The dependent diagnosis and modifier rows are deleted explicitly alongside the
                // charge itself.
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
            _context.Commit(true);
        }


        public IEnumerable<ProcedureChargeDTO> GetChargesByOrderId(int orderId)
        {
            return Projection(GetAll(true)
                .Where(x => x.OrderId == orderId));
        }

        /// <summary>
        /// The whole orderIds list goes into a single Contains filter here, unlike the overload
        /// below, which splits its ids into chunks.
        /// </summary>
        public IEnumerable<ProcedureChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            return Projection(GetAll(true)
                .Where(x => orderIds.Contains(x.OrderId)));
        }

        /// <summary>
        /// Builds priced descriptions for the charges of the given orders and client. Order ids and
        /// procedure ids each go through Split(1000), and every chunk is queried separately before
        /// the results are joined into lists.
        /// </summary>
        public IEnumerable<ChargeDescriptionDTO> GetChargesByOrderIds(IList<int> orderIds, int clientId)
        {
            var procedureCharges = orderIds.Split(1000).SelectMany(chunkIds => GetAll(true).Where(x => chunkIds.Contains(x.OrderId))).ToList();
            
            var procedureIds = procedureCharges.Select(x => x.ProcedureId).ToList();

            var cptCodes = procedureIds
                .Split(1000)
                .SelectMany(chunkIds => _context.GetRepository<M2MBillingCptCodeProcedure>()
                                                .GetAll(false).Where(x => chunkIds.Contains(x.ProcedureId))).ToList();

            // Price rules are read for all collected procedure ids, for the Procedure charge type
            // and this client only.
            var priceRules = _daoPriceRule.GetPriceRuleByClientAndCharges(procedureIds, BillingCharge.Procedure, clientId).ToList();
            
            return procedureCharges
                .Select(x =>
                {
                    // The first rule found for the charge's procedure supplies its CPT code list.
                    // If there is no rule, or the rule has no codes, the codes linked to the
                    // procedure in the link table are used instead, with each code's own price and
                    // the link quantity as Units.
                    var priceRule = priceRules.FirstOrDefault(y => y.ProcedureId == x.ProcedureId);
                    var ptCodes = priceRule?.CptCodes?.ToList();

                    if (ptCodes is null || !ptCodes.Any())
                        ptCodes = cptCodes.Where(y => y.ProcedureId == x.ProcedureId)
                        .Select(y => new CptCodeDataDTO
                        {
                            Id = y.CptCode.Id,
                            Code = y.CptCode.Code,
                            Price = y.CptCode.Price,
                            Units = y.Quantity
                        }).ToList();

                    // A charge without a CPT code keeps its stored Price. A charge with a code
                    // takes the price of that code from ptCodes. For example, code 7 listed at 50
                    // gives 50, while a code not in the list gives null.
                    decimal? price = x.Price;
                    if (x.CptCode != null)
                    {
                        price = ptCodes.FirstOrDefault(t => t.Id == x.CptCode.Id)?.Price;
                    }

                    return new ChargeDescriptionDTO
                    {
                        Id = x.Id,
                        ChargeId = x.Procedure.Id,
                        Description = x.Procedure.Name,
                        Status = x.Status,
                        Type = BillingCharge.Procedure,
                        CptCodeId = x.CptCode?.Id,
                        Price = price,
                        CptCodes = ptCodes
                    };
                });
        }


        /// <summary>
        /// Describes charges by their ids, including OrderId, with the CPT codes linked to each
        /// charge's procedure. No price is set here, and neither the ids nor the procedure ids are
        /// chunked.
        /// </summary>
        public IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids)
        {
            var procedureCharges = GetAll(true)
                .Where(x => ids.Contains(x.Id))
                .ToList();

            var proceduresIds = procedureCharges
               .Select(x => x.ProcedureId)
               .ToList();

            var cptCodes = _context.GetRepository<M2MBillingCptCodeProcedure>()
                                            .GetAll(false).Where(x => proceduresIds.Contains(x.ProcedureId)).ToList();

            return procedureCharges
                .Select(x =>
                {
                    return new ChargeDescriptionDTO
                    {
                        Id = x.Id,
                        ChargeId = x.Procedure.Id,
                        OrderId = x.OrderId,
                        Description = x.Procedure.Name,
                        Status = x.Status,
                        Type = BillingCharge.Procedure,
                        CptCodeId = x.CptCode?.Id,
                        CptCodes = cptCodes.Where(y => y.ProcedureId == x.ProcedureId)
                        .Select(y => new CptCodeDataDTO
                        {
                            Id = y.CptCode.Id,
                            Code = y.CptCode.Code,
                            Price = y.CptCode.Price,
                            Units = y.Quantity
                        })
                    };
                });
        }


        /// <summary>
        /// Covers only active charges. minDate is exclusive and maxDate is inclusive, and a null
        /// maxDate leaves the range open-ended. For example, with min Jan 1 00:00 and max Jan 31, a
        /// charge created exactly at the min is left out.
        /// </summary>
        public IEnumerable<ProcedureChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate)
        {
            return Projection(GetActives()
                                        .Where(x => x.CreatedDate > minDate &&
                                      (!maxDate.HasValue || x.CreatedDate <= maxDate.Value)));
        }

        /// <summary>
        /// Maps a DTO onto a new entity. CptCode and PriceRule are loaded by id so the navigations
        /// point at entities from this context; a null id leaves the navigation null. Internal
        /// comments copy EmployeeId, Origin and Text, and a null list stays null. The method
        /// returns whatever the base Insert returns.
        /// </summary>
        public int InsertCharge(ProcedureChargeDTO charge)
        {
            var procedureCharge = new ProcedureCharge()
            {
                ProcedureId = charge.ProcedureId,
                TestId = charge.TestId,
                OrderId = charge.OrderId,
                OrderingPhysicianId = charge.OrderingPhysicianId,
                RenderingProviderId = charge.RenderingProviderId,
                Status = charge.Status,
                ParentChargeId = charge.ParentChargeId,
                CptCode = charge.CptCodeId != null ? _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes.BillingCptCode>()
                .GetById(charge.CptCodeId) : null,
                PriceRule = charge.PriceRuleId != null ? _context.GetRepository<BillingPriceRule>()
                .GetById(charge.PriceRuleId) : null,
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

            return Insert(procedureCharge);
        }

        public IEnumerable<ChargeDTO> GetProcedureChargesToDftRejectionReport(IEnumerable<int> orderIds, Core.Shared.Enums.HL7ExportType exportMode)
        {
          // The Return export mode selects Return charges, and every other mode selects Pending
          // charges.
          var billingChargeStatus = exportMode == Core.Shared.Enums.HL7ExportType.Return
                ? BillingChargeStatus.Return
                : BillingChargeStatus.Pending;

            // Queries active charges of the chosen status, chunk by chunk, and fills only the
            // identifying fields, including ChargeName as Name. SelectMany is deferred, so these
            // queries run only when the caller enumerates the result.
            return orderIds.Split(1000).SelectMany(chunkIds =>
                _context.GetRepository<ProcedureCharge>().GetActives()
                    .Where(x => chunkIds.Contains(x.OrderId) && x.Status == billingChargeStatus)
                    .Select(ch => new ProcedureChargeDTO
                    {
                        Id = ch.Id,
                        Active = ch.Active,
                        Name = ch.ChargeName,
                        ProcedureId = ch.ProcedureId,
                        TestId = ch.TestId,
                        CptCodeId = ch.CptCode.Id,
                        OrderId = ch.OrderId
                    }));
        }
    }
}
