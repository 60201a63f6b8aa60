/*
 * Exposes additional billing fees to the business layer, passing nearly every call straight to one
 * DAO that the constructor builds from the connection string and configuration. Fees are read as
 * DTO or entity queries by order, requisition or standing order. They are written as inserts and
 * updates, and as links from fees to CPT codes, orders and requisitions. Standing-order changes
 * take a longer path. After the DAO records the fees on the standing order, the same fee ids are
 * added to each pending requisition of those standing orders. Those requisitions are found through
 * a short-lived RequisitionTestService opened with the saved connection string and a copy of the
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class AditionalFeeService : IAditionalFeeService
    {
        /// <summary>
        /// Kept, with _configuration, only so UpdateFutureRequisitionByStandingOrder can open its
        /// own RequisitionTestService on the same database.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Created in the constructor and released by Dispose; every instance method reaches the
        /// database through it.
        /// </summary>
        private readonly IDAOAditionalFee _daoAditionalFee;

        public AditionalFeeService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // The DAO gets the caller's configuration object itself, while the requisition lookup
            // later gets a copy of it.
            _daoAditionalFee = new DAOAditionalFee(connectionString, configuration);
        }

        public IQueryable<AditionalFeeDTO> GetActives()
        {
            return _daoAditionalFee.GetActivesAditionalFees();
        }

        public IQueryable<AditionalFeeDTO> GetAll()
        {
            return _daoAditionalFee.GetAllAditionalFees();
        }

        public AditionalFeeDTO GetById(int id)
        {
            return _daoAditionalFee.GetByIdAdditionalFee(id);
        }

        public IQueryable<M2MBillingAdditionalFeeOrderDTO> GetByOrder(int orderId)
        {
            return _daoAditionalFee.GetAdditionalFeeByOrder(orderId);
        }

        /// <summary>
        /// Entity query for a single order; the overload below takes an array of order ids to cover
        /// several orders in one call.
        /// </summary>
        public IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByOrder(int orderId)
        {
            return _daoAditionalFee.GetAdditionalFeeEntityByOrder(orderId);
        }

        public IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByOrder(int[] orderIds)
        {
            return _daoAditionalFee.GetAdditionalFeeEntityByOrder(orderIds);
        }

        public IEnumerable<int> GetAdditionalFeeIdsByOrderIds(IEnumerable<int> orderIds)
        {
            return _daoAditionalFee.GetAdditionalFeeIdsByOrderIds(orderIds);
        }

        public IQueryable<M2MBillingAdditionalFeeRequisitionDTO> GetByRequisition(int requisitionId)
        {
            return _daoAditionalFee.GetAdditionalFeeByRequisition(requisitionId);
        }

        public IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByRequisition(int requisitionId)
        {
            return _daoAditionalFee.GetAdditionalFeeEntityByRequisition(requisitionId);
        }

        public IEnumerable<M2MBillingAdditionalFeeStandingOrderDTO> GetByStandingOrder(int standingOrderId)
        {
            return _daoAditionalFee.GetAdditionalFeeByStandingOrder(standingOrderId);
        }

        public IQueryable<int> GetOrdersByAdditionalFee(int additionalFeeId)
        {
            return _daoAditionalFee.GetOrdersByAdditionalFee(additionalFeeId);
        }

        public int Insert(AditionalFeeDTO aditionalFeeProjection)
        {
            return _daoAditionalFee.InsertAditionalFee(aditionalFeeProjection);
        }

        public AditionalFeeDTO Update(AditionalFeeDTO aditionalFeeProjection)
        {
            return _daoAditionalFee.UpdateAdditionalFee(aditionalFeeProjection);
        }

        public IQueryable<BillingAditionalFee> GetAllEntities()
        {
            return _daoAditionalFee.GetAllAditionalFeesEntities();
        }

        public void InsertM2MAditionalFeeCptCode(List<M2MAditionalFeeCptCodeDTO> relations)
        {
            _daoAditionalFee.InsertM2MAditionalFeeCptCode(relations);
        }

        public bool UpdateCptCodes(List<M2MAditionalFeeCptCodeDTO> relations, int additionalFeeId)
        {
            return _daoAditionalFee.UpdateCptCodes(relations, additionalFeeId);
        }

        public void UpdateOrder(int orderId, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees)
        {
            _daoAditionalFee.UpdateOrder(orderId, additionalFees);
        }

        public void AddAdditionalFeeToOrder(IList<int> orderIds, IList<int> additionalFeeIds)
        {
            _daoAditionalFee.AddAdditionalFeeToOrder(orderIds, additionalFeeIds);
        }

        public void AddAdditionalFeeFastToOrder(IEnumerable<int> orderIds, IEnumerable<int> additionalFeeIds)
        {
            _daoAditionalFee.AddAdditionalFeeFastToOrder(orderIds, additionalFeeIds);
        }

        public void UpdateAdditionalFeesMultipleOrders(IEnumerable<int> orderIds, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees)
        {
            _daoAditionalFee.UpdateAdditionalFeesMultipleOrders(orderIds, additionalFees);
        }

        public void UpdateRequisitions(int requisitionId, IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees)
        {
            _daoAditionalFee.UpdateRequisitions(requisitionId, additionalFees);
        }

        public void AddAdditionalFeesMultipleRequisitions(IEnumerable<int> requisitionIds, IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees)
        {
            _daoAditionalFee.AddAdditionalFeesMultipleRequisitions(requisitionIds, additionalFees);
        }

        /// <summary>
        /// Static, so a caller can apply the DAO's entity-to-DTO projection to a
        /// BillingAditionalFee query of its own without creating a service or a DAO instance.
        /// </summary>
        public static Func<IQueryable<BillingAditionalFee>, IQueryable<AditionalFeeDTO>> Projection()
        {
            return DAOAditionalFee.Projection();
        }

        public void Dispose()
        {
            _daoAditionalFee?.Dispose();
        }

        #region UpdateFutureRequisitions

        /// <summary>
        /// Records the fee list on one standing order, then wraps its id in a one-item array so the
        /// same pending-requisition step used for several standing orders runs for it too.
        /// </summary>
        public void UpdateStandingOrder(int standingOrderId,
                                        List<int> additionalFeeIds)
        {
            _daoAditionalFee.UpdateStandingOrder(standingOrderId, additionalFeeIds);
            UpdateFutureRequisitionByStandingOrder(new[] { standingOrderId }, additionalFeeIds);
        }

        /// <summary>
        /// Same two steps as UpdateStandingOrder for a list of standing orders: the DAO call comes
        /// first, then the fee ids are added to the pending requisitions found for all the listed
        /// standing orders.
        /// </summary>
        public void AddAdditionalFeeToStandingOrder(List<int> standingOrderIds,
                                                    List<int> additionalFeeIds)
        {
            _daoAditionalFee.AddAdditionalFeeToStandingOrder(standingOrderIds, additionalFeeIds);
            UpdateFutureRequisitionByStandingOrder(standingOrderIds, additionalFeeIds);
        }

        private void UpdateFutureRequisitionByStandingOrder(IEnumerable<int> standingOrderIds,
                                                            List<int> additionalFeeIds)
        {
            // Builds a separate SqlConfiguration that carries only AutoDetectChangesEnabled,
            // LazyLoadingEnabled and EnableProxy over from the service's own, so the requisition
            // service never holds the caller's object; any other setting keeps the type's default,
            // and a null configuration stays null.
            var configuration = _configuration == null
                ? null
                : new SqlConfiguration
                {
                    AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
                    LazyLoadingEnabled = _configuration.LazyLoadingEnabled,
                    EnableProxy = _configuration.EnableProxy
                };
            // using var disposes the requisition service when this method returns, which is after
            // the fees below have been added.
            using var _requisitionTestService = new RequisitionTestService(_connectionString, configuration);
            // ToList runs the pending-requisition lookup once, while the requisition service is
            // open, and hands the DAO a fixed list of ids.
            var pendingRequisitionIds = _requisitionTestService.GetPendingRequisitionBySO(standingOrderIds).ToList();
            // Each fee id becomes one requisition link billed at Patient level and included in the
            // invoice; fee ids 4 and 9 give two such DTOs, passed along with every pending
            // requisition id. Level and flag are fixed here because the standing-order calls
            // receive only fee ids.
            _daoAditionalFee.AddAdditionalFeesMultipleRequisitions(pendingRequisitionIds,
                                                                    additionalFeeIds.Select(x => new M2MBillingAdditionalFeeRequisitionDTO
                                                                    {
                                                                        AdditionalFeeId = x,
                                                                        BillingLevel = BillChargeStatus.Patient,
                                                                        IncludedInInvoice = true
                                                                    })
                                                                    .ToList());
        }
        #endregion
    }
}
