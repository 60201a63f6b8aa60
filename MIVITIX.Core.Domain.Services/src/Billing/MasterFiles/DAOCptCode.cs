/*
 * Reads and writes CPT code master records and finds the CPT codes attached to each kind of
 * billing charge. Plain reads, inserts and updates go through the inherited generic DAO. Every
 * list result, including the charge lookups, is shaped by the shared Projection.
 * GetCptCodeByChargeId picks one private lookup per BillingCharge value. Most lookups filter a
 * link table by the charge's id and follow its CptCode navigation, while travel fees and
 * sensitivities keep the CPT code reference on their own row.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.EntityFramework;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOCptCode : DAO<BillingCptCode>, Interfaces.IDAOCptCode
    {
        /// <summary>
        /// Uses a unit of work supplied by the caller, so this DAO can share one context with other
        /// DAOs. The other constructor builds its own context from a connection string.
        /// </summary>
        public DAOCptCode(EfUnitOfWork context)
            : base(context)
        {

        }

        public DAOCptCode(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {

        }

        public IQueryable<BillingCptCode> GetAllCptCodesEntities()
        {
            return GetAll();
        }

        public IQueryable<CptCodeDTO> GetAllCptCode()
        {
            return Projection()(GetAll());
        }

        public IQueryable<CptCodeDTO> GetActivesCptCode()
        {
            return Projection()(GetActives());
        }

        public CptCodeDTO GetByIdCptCode(int id)
        {
            return new CptCodeDTO(GetById(id));
        }

        /// <summary>
        /// The model's Id is ignored. The returned key is read from the entity after Insert, so it
        /// is the stored id only when Insert fills it in.
        /// </summary>
        public int InsertCptCode(CptCodeDTO cptCodeProjection)
        {
            var item = new BillingCptCode
            {
                Code = cptCodeProjection.Code,
                Name = cptCodeProjection.Name,
                ShortName = cptCodeProjection.ShortName,
                AlternateNames = cptCodeProjection.AlternateNames,
                Price = cptCodeProjection.Price,
                Comments = cptCodeProjection.Comments,
                Pos = cptCodeProjection.Pos,
                Tos = cptCodeProjection.Tos,
                Active = cptCodeProjection.Active
            };

            Insert(item);
            return item.Id;
        }

        public CptCodeDTO UpdateCptCode(CptCodeDTO cptCodeProjection)
        {
            // A missing row throws before any field is copied, so nothing is saved for an unknown
            // Id.
            var entity = GetById(cptCodeProjection.Id);
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            entity.Id = cptCodeProjection.Id;
            entity.Code = cptCodeProjection.Code;
            entity.Name = cptCodeProjection.Name;
            entity.ShortName = cptCodeProjection.ShortName;
            entity.AlternateNames = cptCodeProjection.AlternateNames;
            entity.Price = cptCodeProjection.Price;
            entity.Comments = cptCodeProjection.Comments;
            entity.Pos = cptCodeProjection.Pos;
            entity.Tos = cptCodeProjection.Tos;
            entity.Active = cptCodeProjection.Active;

            Update(entity);
            return new CptCodeDTO(entity);
        }

        /// <summary>
        /// AlternateNames and Comments are not mapped, so list and charge-lookup results leave them
        /// at their default values. GetByIdCptCode and UpdateCptCode build full DTOs from the
        /// entity instead.
        /// </summary>
        public static Func<IQueryable<BillingCptCode>, IQueryable<CptCodeDTO>> Projection()
        {
            return t => t
                .Select(l => new CptCodeDTO
                {
                    Id = l.Id,
                    Code = l.Code,
                    Name = l.Name,
                    ShortName = l.ShortName,
                    Price = l.Price,
                    Pos = l.Pos,
                    Tos = l.Tos,
                    Active = l.Active
                });
        }

        /// <summary>
        /// Dispatches on the charge kind and treats chargeId as the id of that kind's own record;
        /// for example, TEST with 12 returns the CPT codes linked to test 12. Any value without a
        /// case throws InvalidEnumArgumentException.
        /// </summary>
        public IEnumerable<CptCodeDTO> GetCptCodeByChargeId(BillingCharge chargeType, int chargeId)
        {
            switch (chargeType)
            {
                case BillingCharge.TEST:
                    return GetCptCodeByTest(chargeId);

                case BillingCharge.ADDITIONAL_FEE:
                    return GetCptCodeByAdditionalFee(chargeId);

                case BillingCharge.BILLING_RULE:
                    return GetCptCodeByBillingRule(chargeId);

                case BillingCharge.ORGANISM:
                    return GetCptCodeByOrganism(chargeId);

                case BillingCharge.PROCEDURE:
                    return GetCptCodeByProcedure(chargeId);

                case BillingCharge.TRAVEL_FEE:
                    return GetCptCodeByTravelFee(chargeId);

                case BillingCharge.SENSIBILITY:
                    return GetCptCodeBySensitivity(chargeId);

                default:
                    throw new InvalidEnumArgumentException("Unsupported charge type.");
            }
        }

        /// <summary>
        /// Keeps the link rows whose fee id matches, follows each one to its CptCode and projects
        /// it. A fee with no links gives an empty sequence, and a code appears once for each
        /// matching link row.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeByAdditionalFee(int additionalFeeId)
        {
            return Projection()(
                _context.GetRepository<M2MBillingAditionalFeeCptCode>().GetAll()
                    .Where(t => t.BillingAditionalFeeId == additionalFeeId)
                    .Select(t => t.CptCode)
            );
        }

        /// <summary>
        /// Same link-table pattern, keyed on TestId. The result is still a deferred query and runs
        /// only when enumerated.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeByTest(int testId)
        {
            return Projection()(
                _context.GetRepository<M2MBillingCptCodeTest>().GetAll()
                    .Where(t => t.TestId == testId)
                    .Select(t => t.CptCode)
            );
        }

        /// <summary>
        /// Same link-table pattern, keyed on BillingRuleId.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeByBillingRule(int billingRuleId)
        {
            return Projection()(
                _context.GetRepository<M2MBillingRuleCptCode>().GetAll()
                    .Where(t => t.BillingRuleId == billingRuleId)
                    .Select(t => t.CptCode)
            );
        }

        /// <summary>
        /// Same link-table pattern, keyed on OrganismId.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeByOrganism(int organismId)
        {
            return Projection()(
                _context.GetRepository<M2MBillingCptCodeOrganism>().GetAll()
                    .Where(t => t.OrganismId == organismId)
                    .Select(t => t.CptCode)
            );
        }

        /// <summary>
        /// Same link-table pattern, keyed on ProcedureId.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeByProcedure(int procedureId)
        {
            return Projection()(
                _context.GetRepository<M2MBillingCptCodeProcedure>().GetAll()
                    .Where(t => t.ProcedureId == procedureId)
                    .Select(t => t.CptCode)
            );
        }

        /// <summary>
        /// Matches the travel fee by its own Id. The null check drops a fee that has no CPT code,
        /// so no missing CptCode is projected and the result has at most one element when Id is
        /// unique.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeByTravelFee(int travelFeeId)
        {
            return Projection()(
                _context.GetRepository<Data.Entities.Billing.TravelFees.BillingTravelFee>().GetAll()
                    .Where(t => t.Id == travelFeeId && t.BillingCptCodeId != null)
                    .Select(t => t.CptCode)
            );
        }

        /// <summary>
        /// Same single-row pattern as travel fees, using the sensitivity's Id and its CptCodeId
        /// reference.
        /// </summary>
        private IEnumerable<CptCodeDTO> GetCptCodeBySensitivity(int sensitivityId)
        {
            return Projection()(
                _context.GetRepository<BillingSensitivity>().GetAll()
                    .Where(t => t.Id == sensitivityId && t.CptCodeId != null)
                    .Select(t => t.CptCode)
            );
        }
    }
}
