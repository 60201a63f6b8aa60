/*
 * Reads and writes billing remark codes and maps them to RemarkCodeDTO objects. Insert and update
 * copy a DTO's fields onto a BillingRemarkCode entity and hand it to the base DAO. The list
 * queries run the shared Projection over the base query results. GetRemarkCodeDetailsDTO takes
 * payment charge ids and loads the active remark codes and CPT code behind each linked charge. It
 * then joins in charge amounts and types fetched through a payment insurance DAO, giving one
 * details row per charge and remark code.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments;
using System;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using System.Linq;
using System.Data.Entity;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAORemarkCode : DAO<BillingRemarkCode>, IDAORemarkCode
    {
        #region Readonly Implementation
        /// <summary>
        /// Used only by GetRemarkCodeDetailsDTO to look up the charge and charge type for each
        /// charge id.
        /// </summary>
        private readonly IDAOPaymentInsurance _daoPaymentInsurance;

        #endregion


        #region Constructors
        public DAORemarkCode(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            // Built from the same connection string and configuration as this DAO.
            _daoPaymentInsurance = new DAOPaymentInsurance(connectionString, configuration);
        }
        #endregion


        #region Methods

        public IQueryable<BillingRemarkCode> GetAllRemarkCodeEntities()
        {
            // With noTracking false the context tracks the returned entities, so changes made to
            // them can be saved.
            return this._context.GetRepository<BillingRemarkCode>().GetAll(noTracking: false).AsQueryable();
        }

        public IQueryable<RemarkCodeDTO> GetAllRemarkCodes()
        {
            // Projection fills only Id, Code, Description and Active, so the other DTO fields stay
            // at their defaults in these lists.
            return Projection().Invoke(GetAll(false));
        }

        public IQueryable<RemarkCodeDTO> GetActivesRemarkCodes()
        {
            return Projection().Invoke(GetActives());
        }

        public RemarkCodeDTO GetByIdRemarkCode(int id)
        {
            // Unlike the list methods, this maps through the DTO constructor rather than
            // Projection.
            return new RemarkCodeDTO(GetById(id));
        }

        public int InsertRemarkCode(RemarkCodeDTO remarkCodeProjection)
        {
            // Id is not copied, so the new record's key comes from the insert.
            var entity = new BillingRemarkCode
            {
                Code = remarkCodeProjection.Code,
                Description = remarkCodeProjection.Description,
                Start = remarkCodeProjection.Start,
                LastModified = remarkCodeProjection.LastModified,
                Stop = remarkCodeProjection.Stop,
                Notes = remarkCodeProjection.Notes,
                Comments = remarkCodeProjection.Comments,

                Active = remarkCodeProjection.Active,
            };

            return Insert(entity);
        }

        public RemarkCodeDTO UpdateRemarkCode(RemarkCodeDTO remarkCodeProjection)
        {
            // The DTO's Id picks the record, and every other field is overwritten from the DTO.
            var entity = this.GetById(remarkCodeProjection.Id);

            if (entity == null)
            {
                // A missing record stops the update here, before any field is changed.
                throw new System.ArgumentNullException("entity");
            }


            entity.Code = remarkCodeProjection.Code;
            entity.Description = remarkCodeProjection.Description;
            entity.Start = remarkCodeProjection.Start;
            entity.LastModified = remarkCodeProjection.LastModified;
            entity.Stop = remarkCodeProjection.Stop;
            entity.Notes = remarkCodeProjection.Notes;
            entity.Comments = remarkCodeProjection.Comments;

            entity.Active = remarkCodeProjection.Active;

            this.Update(entity);

            return new RemarkCodeDTO(entity);
        }
        #endregion

        #region Projections

        public static Func<IQueryable<BillingRemarkCode>, IQueryable<RemarkCodeDTO>> Projection()
        {
            // Returned as a function over IQueryable, so the Select is composed into the caller's
            // query instead of running in memory.
            return x => x.Select(l => new RemarkCodeDTO
            {
                Id = l.Id,
                Code = l.Code,
                Description = l.Description,
                Active = l.Active,
            });
        }

        #endregion

        public IList<RemarkCodeDetailsDTO> GetRemarkCodeDetailsDTO(IEnumerable<int> paymentChargeIds)
        {
            // This only builds the query. Payment charges must be active and in the given ids, and
            // nothing is read until the ToList below.
            var paymentChargesList = _context.GetRepository<BillingPaymentCharges>()
                .GetAll(noTracking: false).Where(x => x.Active && paymentChargeIds.Contains(x.Id))
                .Include(x => x.RemarkCodes)
                .Include(x => x.BillingInvoiceData.Charge.CptCode);

            // Each payment charge becomes one row holding its active remark codes plus its
            // charge's CPT code and Id. Several rows can share a ChargeId.
            var billingRemarkCodesList = paymentChargesList.Select(x => new
            {
                RemarkCodes = x.RemarkCodes.Where(r => r.Active).Select(r => new RemarkCodeDTO
                {
                    Id = r.Id,
                    Code = r.Code,
                    Active = r.Active,
                    Description = r.Description
                }),
                CptCode = x.BillingInvoiceData.Charge.CptCode.Code,
                ChargeId = x.BillingInvoiceData.Charge.Id
            }).ToList();

            // For example, payment charges 7 and 8 both pointing to charge 3 give a list of just
            // [3]. An empty input gives an empty list and an empty result.
            var chargeIdList = billingRemarkCodesList.Select(x => x.ChargeId).Distinct().ToList();

            var paymentChargeBasicDtoList = _daoPaymentInsurance.GetChargesInfo(chargeIdList).ToList();

            //Remark Code Details
            IList<RemarkCodeDetailsDTO> remarkCodeDetailsDTOList = new List<RemarkCodeDetailsDTO>();
            foreach (var id in chargeIdList)
            {
                var billingRemarkCodeInfo = billingRemarkCodesList.FirstOrDefault(x => x.ChargeId == id);
                // This can be null, in which case Charge and ChargeType are left null in the
                // output rows.
                var paymentChargeBasicDto = paymentChargeBasicDtoList.FirstOrDefault(x => x.Id == id);

                // Several payment charges can point to the same charge, so their remark codes are
                // merged here. Distinct compares the RemarkCodeDTOs by Id, so a code shared by two
                // payment charges is listed once.
                var remarkCodeDTOs = billingRemarkCodesList.Where(x => x.ChargeId == id).SelectMany(x => x.RemarkCodes).Distinct().ToList();

                if (billingRemarkCodeInfo != null)
                {
                    // A charge whose payment charges have no active remark codes adds no rows.
                    foreach (var remarkCodeDTO in remarkCodeDTOs)
                    {
                        RemarkCodeDetailsDTO remarkCodeDetailsDTO = new RemarkCodeDetailsDTO
                        {
                            RemarkCode = remarkCodeDTO.Code,
                            RemarkCodeDescription = remarkCodeDTO.Description,
                            CptCode = billingRemarkCodeInfo?.CptCode,
                            Charge = paymentChargeBasicDto?.Charge,
                            ChargeType = paymentChargeBasicDto?.ChargeType,
                            Id = remarkCodeDTO.Id
                        };
                        remarkCodeDetailsDTOList.Add(remarkCodeDetailsDTO); 
                    }
                }
            }
            // Rows are grouped by charge, in the order the charge ids first appeared.
            return remarkCodeDetailsDTOList;
        }
    }
}
