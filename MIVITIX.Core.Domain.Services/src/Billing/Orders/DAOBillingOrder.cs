/*
 * Reads orders and shapes them into billing-rule DTOs. The list methods take an order query
 * (GetAll with false, active orders, or GetAll with true plus a caller filter) and pass it through
 * the shared Projection, which copies patient, billing status, test and physician data.
 * GetOrderBillingRuleDtoById projects one order, then fills bill type, payer, additional fees,
 * travel fees and diagnoses from four helper DAOs. Both constructors create those helper DAOs, so
 * every public method can use them.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    /// <summary>
    /// Contiene consulas y consultos de datos de una ordenes
    /// </summary>
    public partial class DAOBillingOrder : DAO<Order>, IDAOBillingOrder
    {
        /// <summary>
        /// Helper DAOs that GetOrderBillingRuleDtoById uses to complete one order's DTO. They are
        /// assigned only in the constructors.
        /// </summary>
        private readonly IDAOM2MOrderBillingInformation _daoM2MOrderBillingInformation;
        private readonly IDAOM2MBillingTravelFeeOrder _daoTravelFeeOrder;
        private readonly IDAOAditionalFee _daoAdditionalFee;
        private readonly IDAODiagnosis _daoDiagnosis;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">Cadena de conexión</param>
        public DAOBillingOrder(EfUnitOfWork context) : base(context) 
        {
            // The helpers receive the base class's _context, so their reads go through the same
            // unit of work as this DAO.
            _daoM2MOrderBillingInformation = new DAOM2MOrderBillingInformation(_context);
            _daoTravelFeeOrder = new DAOM2MBillingTravelFeeOrder(_context);
            _daoAdditionalFee = new DAOAditionalFee(_context);
            _daoDiagnosis = new DAODiagnosis(_context);
        }

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <param name="configuration">Configuración de la conexión</param>
        public DAOBillingOrder(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) 
        {
            // Here each helper is built from the same connection string and configuration instead
            // of a shared unit of work.
            _daoM2MOrderBillingInformation = new DAOM2MOrderBillingInformation(connectionString, configuration);
            _daoTravelFeeOrder = new DAOM2MBillingTravelFeeOrder(connectionString, configuration);
            _daoAdditionalFee = new DAOAditionalFee(connectionString, configuration);
            _daoDiagnosis = new DAODiagnosis(connectionString, configuration);
        }

        /// <summary>
        /// Obtiene las reglas de facturación de todas las órdenes
        /// </summary>
        public IQueryable<OrderBillingRuleDTO> GetAllOrderBillingRule()
        {
            IQueryable<Order> query = GetAll(false);

            // Projection returns an IQueryable, so nothing is read until the caller enumerates it,
            // and further Where or paging calls are added to the same query.
            return Projection(query);
        }

        /// <summary>
        /// Obtiene las reglas de facturación de las órdenes activas
        /// </summary>
        public IQueryable<OrderBillingRuleDTO> GetActivesOrderBillingRule()
        {
            IQueryable<Order> query = GetActives();

            return Projection(query);
        }

        /// <summary>
        /// Obtiene las reglas de facturación de las orden segun el estatus de facturación
        /// </summary>
        /// <param name="orderWithPendingBillingFilter">Filtro para obtener las órdenes</param>
        public IEnumerable<OrderBillingRuleDTO> GetOrderWithPendingBilling(System.Linq.Expressions.Expression<Func<Order, Boolean>> orderWithPendingBillingFilter)
        {
            // The filter is written against the Order entity and applied before projection. This
            // query starts from GetAll(true), while GetAllOrderBillingRule and
            // GetOrderBillingRuleDtoById pass false.
            IQueryable<Order> query = GetAll(true).Where(orderWithPendingBillingFilter);

            return Projection(query);
        }

        /// <summary>
        /// Obtiene los Id de las ordenes pendiente de facturacion
        /// </summary>
        /// <param name="orderWithPendingBillingFilter">filtro para obtener las ordenes</param>
        public IEnumerable<Int32> GetOrderIdsWithPendingBilling(System.Linq.Expressions.Expression<Func<Order, Boolean>> orderWithPendingBillingFilter)
        {
            IQueryable<Order> query = GetAll(true).Where(orderWithPendingBillingFilter);

            // Only the ids are selected. The query is returned unevaluated even though the return
            // type is IEnumerable, so it runs each time the caller enumerates it.
            return query.Select(x => x.Id);
        }

        #region Helpers

        private static IQueryable<OrderBillingRuleDTO> Projection(IQueryable<Order> query)
        {
            // The mapping is part of the query expression, so patient fields, the nested test list
            // and the physician ids are all read in the same query as the order. Physicians are
            // reduced to their ids.
            return query.Select(x => new OrderBillingRuleDTO()
            {
                Id = x.Id,
                Gender = x.Patient.Gender,
                BirthDate = x.Patient.BirthDate,
                BillTo = x.BillingInfoType,
                ClientId = x.PatientClientId,
                PatientId = x.PatientId,
                BillingStatus = x.BillingStatus,
                BillingSystemStatus = x.BillingSystemStatus,
                Tests = x.Tests.Select(t => new OrderBillingRuleTestDTO()
                {
                    Id = t.TestId,
                    OrderingPhysicianId = t.PhysicianId,
                    ParentId = t.ParentTestId,
                    TestType = t.Test.Type,
                    Level = t.Level,
                    Price = t.Test.Price,
                }).ToList(),
                Physicians = x.Physicians.Select(p => p.Id).ToList()
            });
        }

        /// <summary>
        /// Builds the full billing DTO for one order. The base projection is read first, and the
        /// helper DAOs then fill the fields that Projection leaves unset.
        /// </summary>
        public OrderBillingRuleDTO GetOrderBillingRuleDtoById(int orderId)
        {
            // obtenert la orden
            OrderBillingRuleDTO orderBilling = Projection(_context.GetRepository<Order>().GetAll(false).Where(x => x.Id == orderId))
                .FirstOrDefault();

            // If no order has this id, null is returned before any helper DAO is queried.
            if (orderBilling == null) return null;

            // setear información de facturación
            MIVITIX.Core.DataTransferObjects.Billing.BillingInformations.BillingInformationDTO orderBillingInformation = _daoM2MOrderBillingInformation.GetBillingInformationByOrderId(orderId);

            // Bill type and payer come from the order's billing information record, not from the
            // Order row.
            orderBilling.BillTypeId = orderBillingInformation.BillTypeId;

            orderBilling.PayerId = orderBillingInformation.PayerId;

            // The order's fee links are read into a list. Each link's AdditionalFeeId is then
            // loaded with a separate GetById call, so an order with two fee links makes two extra
            // lookups and gets two fee DTOs. A null CptCodes becomes an empty list, and each CPT
            // line's price is taken from its CptCode.
            orderBilling.AdditionalFees = _daoAdditionalFee.GetAdditionalFeeByOrder(orderId).ToList().Select(x => _daoAdditionalFee.GetById(x.AdditionalFeeId)).Select(x => new MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO()
            { 
                Id = x.Id,
                Code = x.Code,
                CptCodes = x.CptCodes != null ? x.CptCodes.Select(l => new MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.M2MAditionalFeeCptCodeDTO()
                {
                    Id = l.Id,
                    Active = l.Active,
                    BillingCptCodeId = l.BillingCptCodeId,
                    BillingAditionalFeeId = l.BillingAditionalFeeId,
                    Price = l.CptCode.Price,
                    Quantity = l.Quantity
                }).ToList() : new List<MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees.M2MAditionalFeeCptCodeDTO>()
            }).ToList();
            // Travel fees and diagnoses are read into lists, so the returned DTO holds loaded data
            // rather than pending queries.
            orderBilling.TravelFees = _daoTravelFeeOrder.GetOrderTravelFeeByOrderId(orderId).ToList();
            orderBilling.Diagnosis = _daoDiagnosis.GetDiagnosisByOrderId(orderId).ToList();
            return orderBilling;
        }

        #endregion
    }
}
