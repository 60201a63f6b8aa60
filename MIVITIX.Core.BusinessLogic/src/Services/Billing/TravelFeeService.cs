/*
 * Serves travel fee data by passing each request straight to one of three data access objects, all
 * built from the connection string and configuration given to the constructor. The travel fee
 * object handles reads, inserts, updates and comments, plus the add, update and remove operations
 * that link travel fees to orders and requisitions. The order link object answers order lookups
 * and the reverse query from a fee to its orders, and the requisition link object answers
 * requisition lookups. Apart from the null check when fetching a CPT code, no method adds logic of
 * its own.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using System;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class TravelFeeService : ITravelFeeService
    {
        /// <summary>
        /// Handles every write, including changes to order and requisition links, and most of the
        /// reads.
        /// </summary>
        private readonly IDAOTravelFee _daoTravelFee;
        /// <summary>
        /// Used only by GetOrderTravelFeeByOrderId and GetOrdersByTravelFee.
        /// </summary>
        private readonly IDAOM2MBillingTravelFeeOrder _daoTravelFeeOrder;
        /// <summary>
        /// Used only by GetRequisitionTravelFeeByRequisitionId.
        /// </summary>
        private readonly IDAOM2MBillingTravelFeeRequisition _daoTravelFeeRequisition;

        public TravelFeeService(string connectionString, SqlConfiguration configuration)
        {
            this._daoTravelFee = new DAOTravelFee(connectionString, configuration);
            this._daoTravelFeeOrder = new DAOM2MBillingTravelFeeOrder(connectionString, configuration);
            this._daoTravelFeeRequisition = new DAOM2MBillingTravelFeeRequisition(connectionString, configuration);
        }
        /// <summary>
        /// Unlike GetAll, this yields travel fee entities rather than DTOs.
        /// </summary>
        public IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees.BillingTravelFee> GetAllEntities() => this._daoTravelFee.GetAllTravelFeesEntities();
        public IQueryable<TravelFeeDTO> GetActives() => this._daoTravelFee.GetActivesTravelFees();
        public IQueryable<TravelFeeDTO> GetAll() => this._daoTravelFee.GetAllTravelFees();
        public TravelFeeDTO GetById(int id) => this._daoTravelFee.GetByIdTravelFee(id);
        public string GetCommentsById(int id) => this._daoTravelFee.GetCommentsById(id);
        public int Insert(TravelFeeDTO travelFeeProjection) => this._daoTravelFee.InsertTravelFee(travelFeeProjection);
        public TravelFeeDTO Update(TravelFeeDTO travelFeeProjection) => this._daoTravelFee.UpdateTravelFee(travelFeeProjection);

        public CptCodeDTO GetCptCodeByTravelFeeId(int id)
        {
            // When no fee has this id the lookup gives null and the method returns null instead of
            // throwing; otherwise it returns the CPT code DTO carried by the fee.
            var fee = this._daoTravelFee.GetByIdTravelFee(id);

            return fee?.CptCode;
        }

        public void UpdateComments(TravelFeeDTO dto) => this._daoTravelFee.UpdateComments(dto);

        public IEnumerable<TravelFeeDTO> GetTravelFeeByOrderId(int orderId) => this._daoTravelFee.GetTravelFeeByOrderId(orderId);

        public IEnumerable<M2MBillingTravelFeeOrderDTO> GetOrderTravelFeeByOrderId(int orderId) => this._daoTravelFeeOrder.GetOrderTravelFeeByOrderId(orderId);

        public IEnumerable<M2MBillingTravelFeeRequisitionDTO> GetRequisitionTravelFeeByRequisitionId(int requisitionId) => this._daoTravelFeeRequisition.GetRequisitionTravelFeeByRequisitionId(requisitionId);

        /// <summary>
        /// Standing orders are served by the travel fee object rather than a link object, and they
        /// come back as standing-order link DTOs.
        /// </summary>
        public IEnumerable<M2MBillingTravelFeeStandingOrderDTO> GetByStandingOrderId(int standingOrderId) => this._daoTravelFee.GetByStandingOrder(standingOrderId);

        public IEnumerable<TravelFeeDTO> GetTravelFeeByType(BillingTravelFeeType travelFeeType) => this._daoTravelFee.GetTravelFeeByType(travelFeeType);

        public IQueryable<int> GetOrdersByTravelFee(int travelFeeId) => this._daoTravelFeeOrder.GetOrdersByTravelFee(travelFeeId);

        /// <summary>
        /// Static, so the entity-to-DTO projection can be applied to a query of fees without
        /// creating a service instance.
        /// </summary>
        public static Func<IQueryable<BillingTravelFee>, IQueryable<TravelFeeDTO>> Projection() => DAOTravelFee.Projection();

        public void Dispose() => this._daoTravelFee?.Dispose();

        public void UpdateOrders(int orderId, List<M2MBillingTravelFeeOrderDTO> travelFees) => this._daoTravelFee.UpdateOrder(orderId, travelFees);

        public void UpdateRequisitions(int requisitionId, List<M2MBillingTravelFeeRequisitionDTO> travelFees) => this._daoTravelFee.UpdateRequisition(requisitionId, travelFees);

        public void AddTravelFeeMultipleOrders(IEnumerable<int> orderIds, List<M2MBillingTravelFeeOrderDTO> travelFees) => this._daoTravelFee.AddTravelFeeMultipleOrders(orderIds, travelFees);

        public void RemoveTravelFeeMultipleOrders(IEnumerable<int> orderIds) => this._daoTravelFee.RemoveTravelFeeMultipleOrders(orderIds);
        
        public void AddTravelFeeToOrder(IList<int> orderIds, IList<M2MBillingTravelFeeOrderDTO> m2mDto) => this._daoTravelFee.AddTravelFeeToOrder(orderIds, m2mDto);
        public void AddTravelFeeFastToOrder(IEnumerable<int> orderIds, IList<M2MBillingTravelFeeOrderDTO> travelFeeDto) => this._daoTravelFee.AddTravelFeeFastToOrder(orderIds, travelFeeDto);

        public void AddTravelFeeMultipleRequisitions(IEnumerable<int> requisitionIds, List<M2MBillingTravelFeeRequisitionDTO> travelFees) => this._daoTravelFee.AddTravelFeeMultipleRequisitions(requisitionIds, travelFees);

    }
}
