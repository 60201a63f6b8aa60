/*
 * Reads and writes clearing house master records for billing through the inherited generic DAO.
 * The list queries wrap the base GetAll or GetActives query in Projection, so their results carry
 * only Id, Code, Name and Active. Single-record reads and updates build the DTO from the full
 * entity instead. An update first loads the stored row by the model's Id, then copies every
 * editable field onto it before saving.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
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

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOClearingHouse : DAO<BillingClearingHouse>, Interfaces.IDAOClearingHouse
    {
        public DAOClearingHouse(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {

        }

        /// <summary>
        /// Queries the context's repository directly and returns whole entities, so callers also
        /// get the interchange, application and key fields that the list projection leaves out.
        /// </summary>
        public IQueryable<BillingClearingHouse> GetAllClearingHousesEntities()
        {
            return _context.GetRepository<BillingClearingHouse>().GetAll().AsQueryable();
        }

        public IQueryable<ClearingHouseDTO> GetAllClearingHouses()
        {
            return Projection()(GetAll());
        }

        public IQueryable<ClearingHouseDTO> GetActivesClearingHouses()
        {
            return Projection()(GetActives());
        }

        public ClearingHouseDTO GetByIdClearingHouse(int id)
        {
            return new ClearingHouseDTO(GetById(id));
        }

        /// <summary>
        /// The model's Id is not copied, so the new row's key comes from Insert, and Insert's int
        /// result is what the caller receives.
        /// </summary>
        public int InsertClearingHouse(ClearingHouseDTO clearingHouseModel)
        {
            BillingClearingHouse item = new BillingClearingHouse
            {
                Code = clearingHouseModel.Code,
                Name = clearingHouseModel.Name,
                InterchangeSenderId = clearingHouseModel.InterchangeSenderId,
                InterchangeReceiverId = clearingHouseModel.InterchangeReceiverId,
                ApplicationReceiverCode = clearingHouseModel.ApplicationReceiverCode,
                ApplicationSenderCode = clearingHouseModel.ApplicationSenderCode,
                SecretKey = clearingHouseModel.SecretKey,
                Active = clearingHouseModel.Active
            };
            return Insert(item);
        }

        public ClearingHouseDTO UpdateClearingHouse(ClearingHouseDTO clearingHouseModel)
        {
            // A missing row raises an exception here, before any field is changed, so an unknown
            // Id saves nothing.
            var entity = GetById(clearingHouseModel.Id);
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            entity.Code = clearingHouseModel.Code;
            entity.Name = clearingHouseModel.Name;
            entity.InterchangeSenderId = clearingHouseModel.InterchangeSenderId;
            entity.InterchangeReceiverId = clearingHouseModel.InterchangeReceiverId;
            entity.ApplicationReceiverCode = clearingHouseModel.ApplicationReceiverCode;
            entity.ApplicationSenderCode = clearingHouseModel.ApplicationSenderCode;
            entity.SecretKey = clearingHouseModel.SecretKey;
            entity.Active = clearingHouseModel.Active;

            // Saving happens only after all eight fields are copied. The returned DTO is built
            // from the updated entity rather than from the incoming model.
            Update(entity);
            return new ClearingHouseDTO(entity);
        }

        /// <summary>
        /// Returns a function rather than a query, so any BillingClearingHouse query can be wrapped
        /// with it. The Select lambda is built as an expression tree over IQueryable and is
        /// composed into that query, which stays deferred until it is enumerated.
        /// </summary>
        public static Func<IQueryable<BillingClearingHouse>, IQueryable<ClearingHouseDTO>> Projection()
        {
            return t => t
                .Select(l => new ClearingHouseDTO
                {
                    Id = l.Id,
                    Code = l.Code,
                    Name = l.Name,
                    Active = l.Active
                });
        }
    }
}
