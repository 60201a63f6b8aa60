/*
 * Reads, takes and releases rows of a Lock table for orders, requisitions, order tests and
 * invoices. Two data paths are built from the same connection string. A DAOLock lists locks and
 * does the per-area, per-user lock and release of order tests. An EF unit of work joins Lock rows
 * to entity repositories to build locked-item DTOs, and it deletes Lock rows in bulk. Lock rows
 * are told apart by a Type string, so the reader and the unlocker of each kind must use the same
 * string. The service owns both data objects and disposes them in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.System;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.System;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Domain.Services.Locks;
using MIVITIX.Core.Domain.Services.Results;
using MIVITIX.Core.Shared.Enums;
using DAOLock = MIVITIX.Core.Domain.Services.Locks.DAOLock;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.BusinessLogic.Services.System
{
    public class LockService : ILockService
    {
        /// <summary>
        /// Kept so that each order-test method can open its own short-lived DAOResult with the same
        /// settings as the lock DAO.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;

        /// <summary>
        /// Handles lock listing and the area- and user-scoped Lock/Release of M2MOrderTest
        /// entities.
        /// </summary>
        private readonly IDAOLock _dao;
        /// <summary>
        /// EF unit of work used for the joined lock listings and for the bulk unlock deletes; it is
        /// shared by every query this service returns.
        /// </summary>
        private readonly IUnitOfWork _context;

        public LockService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            
            _dao = new DAOLock(connectionString, configuration);
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<LockDTO> GetAll()
        {
            return _dao.GetAllLocks();
        }

        public IQueryable<LockDTO> GetActives()
        {
            return _dao.GetActiveLocks();
        }

        #region M2MOrderTest
        
        /// <summary>
        /// The Id of each result returned by GetResultsByOrder is used as the M2MOrderTest entity
        /// id for the lock lookup. An order with no results gives an empty id list, so the answer
        /// is false.
        /// </summary>
        public bool HasOrderAnyLockTest(int orderId)
        {
            using (var dao = new DAOResult(_connectionString, _configuration))
            {
                var results = dao.GetResultsByOrder(orderId).Select(x => x.Id).ToList();
                
                var locks = _dao.GetLockByEntityId<M2MOrderTest>(results);
                
                return locks.Any();
            }
        }
        
        /// <summary>
        /// Locks the same result-derived ids under the given area and user, and returns whatever
        /// the DAO's Lock reports.
        /// </summary>
        public IEnumerable<int> LockOrderTests(int orderId, ConcurrenceArea area, string username, int? userId)
        {
            using (var dao = new DAOResult(_connectionString, _configuration))
            {
                var results = dao.GetResultsByOrder(orderId).Select(x => x.Id).ToList();

                return _dao.Lock<M2MOrderTest>(results, area, username, userId);
            }
        }
        
        /// <summary>
        /// Release is scoped by area and userId, unlike the bulk UnlockOrderTests overload further
        /// down, which ignores both.
        /// </summary>
        public void UnlockOrderTests(int orderId, ConcurrenceArea area, int? userId)
        {
            using (var dao = new DAOResult(_connectionString, _configuration))
            {
                var results = dao.GetResultsByOrder(orderId).Select(x => x.Id).ToList();
                
                _dao.Release<M2MOrderTest>(results, area, userId);
            }
        }
        
        /// <summary>
        /// Builds a deferred query, so it runs only when the caller enumerates it, through this
        /// service's _context. The join is inner: a lock whose EntityId matches no order is left
        /// out.
        /// </summary>
        public IQueryable<LockedOrderDTO> GetLockedOrders()
        {
            const string type = nameof(Order);
            var orders = _context.GetRepository<Order>().GetAll(true);
            // Lock rows for orders carry nameof(Order), which is the string "Order", and
            // UnlockOrders deletes rows with this same string.
            var locks = _context.GetRepository<Lock>().GetAll().Where(x => x.Type == type);

            return locks.Join(orders, x => x.EntityId, y => y.Id, (lockedItem, order) => new LockedOrderDTO
            {
                Id = lockedItem.EntityId,
                OrderId = order.Id,
                UserId = lockedItem.UserId,
                LockTime = lockedItem.LockTime,
                ReleaseTime = lockedItem.ReleaseTime,
                Username = lockedItem.UserName,
                OrderCode = order.CodeValue,
                ClientCode = order.PatientClient.Code,
                ClientName = order.PatientClient.Name,
                PatientLastName  = order.PatientLastName,
                PatientFirstName = order.PatientFirstName,
                PatientBirthdate = order.Patient.BirthDate,
            });
        }

        public IQueryable<LockedRequisitionDTO> GetLockedRequisitions()
        {
            // Requisition locks are told apart by the string "LockedRequisitionDTO", not by the
            // entity name, and UnlockRequisitions uses this same string.
            const string type = nameof(LockedRequisitionDTO);
            var reqs = _context.GetRepository<Requisition>().GetAll(true);
            var locks = _context.GetRepository<Lock>().GetAll().Where(x => x.Type == type);

            return locks.Join(reqs, x => x.EntityId, y => y.Id, (lockedItem, req) => new LockedRequisitionDTO
            {
                Id = lockedItem.EntityId,
                RequisitionId = req.Id,
                UserId = lockedItem.UserId,
                LockTime = lockedItem.LockTime,
                ReleaseTime = lockedItem.ReleaseTime,
                Username = lockedItem.UserName,
                RequisitionCode = req.CodeValue,
                ClientCode = req.PatientClient.Code,
                ClientName = req.PatientClient.Name,
                PatientLastName  = req.PatientLastName,
                PatientFirstName = req.PatientFirstName,
                PatientBirthdate = req.Patient.BirthDate,
            });
        }

        /// <summary>
        /// Id and OrderTestId both come from the lock's EntityId, which the join makes equal to
        /// orderTest.Id. Order, client, patient and test fields are reached through the order
        /// test's navigation properties.
        /// </summary>
        public IQueryable<LockedOrderTestDTO> GetLockedM2MOrderTests()
        {
            const string type = nameof(M2MOrderTest);
            var orderTests = _context.GetRepository<M2MOrderTest>().GetAll(true);
            var locks = _context.GetRepository<Lock>().GetAll().Where(x => x.Type == type);

            return locks.Join(orderTests, x => x.EntityId, y => y.Id, (lockedItem, orderTest) => new LockedOrderTestDTO
            {
                Id = lockedItem.EntityId,
                OrderTestId = lockedItem.EntityId,
                OrderId = orderTest.OrderId,
                UserId = lockedItem.UserId,
                LockTime = lockedItem.LockTime,
                ReleaseTime = lockedItem.ReleaseTime,
                Username = lockedItem.UserName,
                OrderCode = orderTest.Order.CodeValue,
                ClientCode = orderTest.Order.PatientClient.Code,
                ClientName = orderTest.Order.PatientClient.Name,
                PatientLastName  = orderTest.Order.PatientLastName,
                PatientFirstName = orderTest.Order.PatientFirstName,
                PatientBirthdate = orderTest.Order.Patient.BirthDate,
                TestName = orderTest.Test.Name,
                TestType = orderTest.Test.Type,
                Status = orderTest.Status,
            });
        }

        /// <summary>
        /// Invoice locks use the string "LockedInvoiceDTO" and are joined by Id to rows of the
        /// vwTransactions view, which supplies every billing field in the DTO.
        /// </summary>
        public IQueryable<LockedInvoiceDTO> GetLockedInvoices()
        {
            const string type = nameof(LockedInvoiceDTO);
            var invoices = _context.GetRepository<vwTransactions>().GetAll(true);
            var locks = _context.GetRepository<Lock>().GetAll().Where(x => x.Type == type);

            return locks.Join(invoices, x => x.EntityId, y => y.Id, (lockedItem, trans) =>  new LockedInvoiceDTO
            {
                Id = lockedItem.EntityId,
                InvoiceId = trans.Id,
                UserId = lockedItem.UserId,
                LockTime = lockedItem.LockTime,
                ReleaseTime = lockedItem.ReleaseTime,
                Username = lockedItem.UserName,
                OrderCode = trans.OrderCode,
                ClientName = trans.Client,
                PatientLastName  = trans.PatientLastName,
                PatientFirstName = trans.PatientFirstName,
                PatientBirthdate = trans.PatientBirthDate,
                BillTo = trans.BillTo,
                Balance = trans.Balance,
                BillType = trans.BillType,
                InvoiceCode = trans.Code,
                Payer = trans.Payer,
                InvoiceStatus = trans.InvoiceStatus,
                InvoiceSendingStatus = trans.InvoiceSendingStatus,
                CreatedDate = trans.CreatedDate,
                Date = trans.Date,
            });
        }

        /// <summary>
        /// Deletes every M2MOrderTest Lock row for the given ids, whatever its area or user. Ids
        /// are handled in the batches that Split(1000) yields, with a delete and a commit for each
        /// batch. If a later batch fails, the earlier batches stay committed.
        /// </summary>
        public void UnlockOrderTests(IEnumerable<int> orderTestIds)
        {
            foreach (var chunkIds in orderTestIds.Split(1000))
            {
                const string type = nameof(M2MOrderTest);
                _context.Delete<Lock>(x => x.Type == type && chunkIds.Contains(x.EntityId));
                _context.Commit(true); 
            }
        }

        /// <summary>
        /// Same batched delete-and-commit pattern for order locks. An empty id sequence yields no
        /// batches, so nothing is deleted or committed.
        /// </summary>
        public void UnlockOrders(IEnumerable<int> orderIds)
        {
            foreach (var chunkIds in orderIds.Split(1000))
            {
                const string type = nameof(Order);
                _context.Delete<Lock>(x => x.Type == type && chunkIds.Contains(x.EntityId));
                _context.Commit(true);
            }
        }
        
        /// <summary>
        /// Removes invoice locks by the "LockedInvoiceDTO" type string, so it matches the rows that
        /// GetLockedInvoices lists.
        /// </summary>
        public void UnlockInvoices(IEnumerable<int> invoiceIds)
        {
            foreach (var chunkIds in invoiceIds.Split(1000))
            {
                const string type = nameof(LockedInvoiceDTO);
                _context.Delete<Lock>(x => x.Type == type && chunkIds.Contains(x.EntityId));
                _context.Commit(true);
            }
        }

        /// <summary>
        /// Removes requisition locks by the "LockedRequisitionDTO" type string, the same filter
        /// that GetLockedRequisitions uses.
        /// </summary>
        public void UnlockRequisitions(IEnumerable<int> reqIds)
        {
            foreach (var chunkIds in reqIds.Split(1000))
            {
                const string type = nameof(LockedRequisitionDTO);
                _context.Delete<Lock>(x => x.Type == type && chunkIds.Contains(x.EntityId));
                _context.Commit(true);
            }
        }

        #endregion
        
        #region IDisposable

        /// <summary>
        /// Disposes the DAOLock and the unit of work created in the constructor. Any IQueryable
        /// returned earlier relies on _context, so it should be enumerated before this call. The
        /// DAOResult objects are not held here, because each method disposes its own through a
        /// using block.
        /// </summary>
        public void Dispose()
        {
            _dao?.Dispose();
            _context?.Dispose();
        }

        #endregion
    }
}
