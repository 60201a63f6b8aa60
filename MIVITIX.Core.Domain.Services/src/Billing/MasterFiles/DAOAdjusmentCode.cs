/*
 * Reads and writes billing adjustment codes and builds per-charge adjustment detail rows for a set
 * of payment charges. Reads, inserts and updates go through the base DAO's GetAll, GetActives,
 * GetById, Insert and Update. List reads are narrowed to DTOs by the static Projection. The detail
 * method loads active payment charges with their adjustment links and CPT codes, then asks a
 * payment-insurance DAO, built from the same connection string and configuration, for charge info,
 * and joins the two in memory by charge id.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using System.Data.Entity;
using System;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOAdjusmentCode : DAO<BillingAdjusmentCode>, IDAOAdjusmentCode
    {
        /// <summary>
        /// Built in the constructor and used only by GetAdjustmentCodeDetailsDTO to fetch charge
        /// type and charge values.
        /// </summary>
        private readonly IDAOPaymentInsurance _daoPaymentInsurance;
        public DAOAdjusmentCode(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _daoPaymentInsurance = new DAOPaymentInsurance(connectionString, configuration);
        }
        public IQueryable<BillingAdjusmentCode> GetAllAdjusmentCodeEntities()
        {
            return
                _context.GetRepository<BillingAdjusmentCode>()
                    .GetAll(false)
                    .AsQueryable();
        }

        public IQueryable<AdjusmentCodeDTO> GetAllAdjusmentCodes()
        {
            // The projection copies only Id, Code, Description and Active, so the other DTO fields
            // keep their defaults in list results.
            return Projection().Invoke(GetAll(false));
        }

        public IQueryable<AdjusmentCodeDTO> GetActivesAdjusmentCodes()
        {
            return Projection().Invoke(GetActives());
        }

        public AdjusmentCodeDTO GetByIdAdjusmentCode(int id)
        {
            return new AdjusmentCodeDTO(GetById(id));
        }

        /// <summary>
        /// The DTO's Id is not copied; the new row's identity comes from the insert.
        /// </summary>
        public int InsertAdjusmentCode(AdjusmentCodeDTO adjusmentCodeProjection)
        {
            var adjusmentCodeEntity = new BillingAdjusmentCode()
            {
                Code = adjusmentCodeProjection.Code,
                Description = adjusmentCodeProjection.Description,
                Start = adjusmentCodeProjection.Start,
                LastModified = adjusmentCodeProjection.LastModified,
                Stop = adjusmentCodeProjection.Stop,
                Notes = adjusmentCodeProjection.Notes,
                Comments = adjusmentCodeProjection.Comments,
                Active = adjusmentCodeProjection.Active
            };

            return Insert(adjusmentCodeEntity);
        }
        
        public AdjusmentCodeDTO UpdateAdjusmentCode(AdjusmentCodeDTO adjusmentCodeProjection)
        {
            // An unknown id throws ArgumentNullException with parameter name "entity" instead of
            // returning null.
            var adjusmentCodeEntity = GetById(adjusmentCodeProjection.Id);
            if (adjusmentCodeEntity == null)
                throw new ArgumentNullException("entity");
            adjusmentCodeEntity.Code = adjusmentCodeProjection.Code;
            adjusmentCodeEntity.Description = adjusmentCodeProjection.Description;
            adjusmentCodeEntity.Start = adjusmentCodeProjection.Start;
            // LastModified is taken from the caller's DTO as given and is not set here.
            adjusmentCodeEntity.LastModified = adjusmentCodeProjection.LastModified;
            adjusmentCodeEntity.Stop = adjusmentCodeProjection.Stop;
            adjusmentCodeEntity.Notes = adjusmentCodeProjection.Notes;
            adjusmentCodeEntity.Comments = adjusmentCodeProjection.Comments;
            adjusmentCodeEntity.Active = adjusmentCodeProjection.Active;
            Update(adjusmentCodeEntity);
            return new AdjusmentCodeDTO(adjusmentCodeEntity);
        }

        /// <summary>
        /// The inner lambda is passed to IQueryable.Select, so the query provider can translate it
        /// rather than running it in memory.
        /// </summary>
        public static Func<IQueryable<BillingAdjusmentCode>, IQueryable<AdjusmentCodeDTO>> Projection()
        {
            return x => x.Select(
                    l => new AdjusmentCodeDTO
                    {
                        Id = l.Id,
                        Code = l.Code,
                        Description = l.Description,
                        Active = l.Active
                    }
                );
        }

        public IList<AdjustmentCodeDetailsDTO> GetAdjustmentCodeDetailsDTO(IEnumerable<int> paymentChargeIds)
        {
            // Only active payment charges whose id is in paymentChargeIds are kept; an empty id
            // list yields no rows and an empty result.
            var adjustmentCodes = _context.GetRepository<BillingPaymentCharges>()
                .GetAll(false)
                .Where(x => x.Active && paymentChargeIds.Contains(x.Id))
                .Include(x => x.AdjustmentCodes)
                .Include(x => x.BillingInvoiceData.Charge.CptCode);

            // A link is kept only when both the link and its adjustment code are active; ToList
            // runs the query here, so later steps work in memory.
            var groupCodeGroups = adjustmentCodes.Select(x =>
                new
                {
                    AdjustmentCodes = x.AdjustmentCodes.Where(r => r.Active && r.AdjustmentCode.Active)
                        .Select(r =>
                            new M2MAdjusmentCodeDTO()
                            {
                                Id = r.AdjustmentCode.Id,
                                Code = r.AdjustmentCode.Code,
                                Active = r.Active,
                                Description = r.AdjustmentCode.Description,
                                Amount = r.Amount,
                                GroupCode = r.GroupCode,
                                GroupCodeDescription = r.GroupCodeDescription,
                            }),
                    CptCode = x.BillingInvoiceData.Charge.CptCode.Code,
                    ChargeId = x.BillingInvoiceData.Charge.Id
                }).ToList();


            // Several payment charges can point at the same invoice charge, so charge ids are
            // deduplicated to give one pass per charge.
            var chargesIds = groupCodeGroups.Select(x => x.ChargeId).Distinct().ToList();
            var charges = _daoPaymentInsurance.GetChargesInfo(chargesIds).ToList();

            var result = new List<AdjustmentCodeDetailsDTO>();
            foreach (var id in chargesIds)
            {
                var item = groupCodeGroups.FirstOrDefault(x => x.ChargeId == id);
                var charge = charges.FirstOrDefault(x => x.Id == id);
                // Adjustment lists from every payment charge on this charge are merged. For
                // example, payment charges 5 and 7 on charge 12 give one pass for 12 with the
                // codes of both.
                var adjustmentCodesList = groupCodeGroups.Where(x => x.ChargeId == id)
                    .SelectMany(t => t.AdjustmentCodes)
                    .Distinct()
                    .ToList();

                if (item == null) continue;
                foreach (var i in adjustmentCodesList)
                {
                    // If GetChargesInfo returned no entry for this id, ChargeType and Charge stay
                    // null while the CPT code and adjustment fields are still filled.
                    var adjCode = new AdjustmentCodeDetailsDTO()
                    {
                        ChargeType = charge?.ChargeType,
                        Charge = charge?.Charge,
                        CptCode = item?.CptCode,
                        GroupCode = i.GroupCode,
                        GroupCodeDescription = i.GroupCodeDescription,
                        AdjustmentCode = i.Code,
                        AdjustmentCodeDescription = i.Description,
                        Amount = i.Amount
                    };

                    // Id holds the adjustment code's id, not the charge's or the link's.
                    adjCode.Id = i.Id;
                    result.Add(adjCode);
                }



            }

            // The list holds one row per adjustment code per charge, grouped in the order charge
            // ids first appeared.
            return result;
        }
    }
}
