/*
 * Each call is forwarded to a single DAOPayer created from the connection string and SQL
 * configuration, so reads return its queryables and DTOs unchanged and writes go directly through
 * it. GetAllEntities exposes raw BillingPayer entities, while GetAll and GetActives return
 * PayerDTO projections. The static Projection lets callers apply the same entity-to-DTO mapping to
 * a query of their own. Disposing the service disposes the DAO.
 */
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Payers
{
    public class PayerService : IPayerService
    {
        private readonly IDAOPayer _daoPayer;

        public PayerService(string connectionString, SqlConfiguration configuration)
        {
            _daoPayer = new DAOPayer(connectionString, configuration);
        }

        /// <summary>
        /// Returns entities rather than DTOs, so callers can compose further queries on
        /// BillingPayer before projecting.
        /// </summary>
        public IQueryable<BillingPayer> GetAllEntities()
        {
            return _daoPayer.GetAllPayerEntities();
        }
        public IQueryable<PayerDTO> GetActives()
        {
            return _daoPayer.GetActivesPayers();
        }

        public IQueryable<PayerDTO> GetAll()
        {
            return _daoPayer.GetAllPayers();
        }

        public PayerDTO GetById(int id)
        {
            return _daoPayer.GetByIdPayer(id);
        }

        public PayerDTO GetByCode(string payerCode)
        {
            return _daoPayer.GetByCode(payerCode);
        }

        public PayerCommentsDTO GetCommentsById(int id)
        {
            return _daoPayer.GetCommentsById(id);
        }

        /// <summary>
        /// Returns the int produced by InsertPayer, without touching the DTO before or after the
        /// call.
        /// </summary>
        public int Insert(PayerDTO payerProjection)
        {
            return _daoPayer.InsertPayer(payerProjection);
        }

        public PayerDTO Update(PayerDTO payerProjection)
        {
            return _daoPayer.UpdatePayer(payerProjection);
        }

        public void UpdateComments(PayerCommentsDTO dto)
        {
            _daoPayer.UpdateComments(dto);
        }

        public void UpdateRequiredInfo(int payerId, RequiredInfoDTO model)
        {
            _daoPayer.UpdateRequiredInfo(payerId, model);
        }

        /// <summary>
        /// This is static and needs no instance or connection. The returned function turns a
        /// BillingPayer query into a PayerDTO query, for example
        /// Projection()(service.GetAllEntities().Where(...)) yields filtered DTOs.
        /// </summary>
        public static Func<IQueryable<BillingPayer>, IQueryable<PayerDTO>> Projection()
        {
            return DAOPayer.Projection();
        }

        /// <summary>
        /// The null-conditional call makes disposal do nothing when the DAO is null.
        /// </summary>
        public void Dispose() => _daoPayer?.Dispose();
    }
}
