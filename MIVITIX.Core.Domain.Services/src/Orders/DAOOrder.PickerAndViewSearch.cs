/*
 * Provides order data access for bulk updates, picker and batch-export projections,
 * turnaround-time (TAT) alerts and the order-view search filters. Update methods change rows
 * through the shared _context, either as a set-based update from a predicate or by changing loaded
 * entities and then calling BulkCommit. Query methods return IQueryables or predicate expressions
 * that are not executed here, so callers can compose them further before anything reaches the
 * database. The view filters each build an order-id subquery and return a predicate on vwOrders,
 * and callers combine them on GetAllvwOrders before projecting with ProjectionOrderViewSearch.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        /// <summary>
        /// Runs a set-based update on every order whose Id is in ids, storing either an employee
        /// reference or free-text non-lab collector name, and stamps LastModifiedDate in UTC.
        /// </summary>
        public void UpdateCollectedBy(IEnumerable<int> ids, int? employeeId, string nonLabEmp)
        {
            _context.Update<Order>(t => ids.Contains(t.Id), t => new Order()
            {
                CollectedById = employeeId,
                ExternalCollectedBy = nonLabEmp,
                LastModifiedDate = DateTime.UtcNow
            });
        }

        /// <summary>
        /// Re-queues only the listed additional copies that belong to orderId; ids that belong to
        /// another order are ignored by the filter.
        /// </summary>
        public void ResendAdditionalCopies(int orderId, IEnumerable<int> additionalCopyIds)
        {
            foreach (OrderAdditionalCopy orderAdditionalCopy in _context.GetRepository<OrderAdditionalCopy>().GetAll(false).Where(x => (x.OrderId == orderId) && additionalCopyIds.Contains(x.Id)))
            {
                // Resets LastNotificationTime to the copy's creation time in UTC, or to
                // SqlDateTime.MinValue when there is none, the smallest value a SQL Server
                // datetime column can store, so the fallback is still storable.
                orderAdditionalCopy.LastNotificationTime = (orderAdditionalCopy.CreatedDate.HasValue ? orderAdditionalCopy.CreatedDate.Value.ToUniversalTime() : SqlDateTime.MinValue.Value);
                orderAdditionalCopy.Status = Shared.Enums.AdditionalCopyStatus.Pending;
                _context.Update<OrderAdditionalCopy>(orderAdditionalCopy);
            }
            // One commit after the loop saves every re-queued copy together.
            _context.BulkCommit();
        }

        /// <summary>
        /// Re-queues every additional copy of the given orders, whatever its current status.
        /// </summary>
        public void ResendAdditionalCopies(IEnumerable<int> orderIds)
        {
            // Order ids are queried in chunks through Split(1000), so each query gets its own
            // bounded Contains list rather than one list holding every id.
            foreach (OrderAdditionalCopy orderAdditionalCopy in orderIds.Split(1000).SelectMany(chunk => _context.GetRepository<OrderAdditionalCopy>().GetAll(false).Where(x => chunk.Contains(x.OrderId))))
            {
                orderAdditionalCopy.LastNotificationTime = (orderAdditionalCopy.CreatedDate.HasValue ? orderAdditionalCopy.CreatedDate.Value.ToUniversalTime() : SqlDateTime.MinValue.Value);
                orderAdditionalCopy.Status = Shared.Enums.AdditionalCopyStatus.Pending;
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Projects the requested orders, looked up through GetById, into export DTOs with
        /// ProjectionBatchExport.
        /// </summary>
        public IEnumerable<BatchExportDTO> GetDataBatch(IEnumerable<int> orderIds)
        {
            return ProjectionBatchExport().Invoke(GetById(orderIds));
        }

        /// <summary>
        /// Matches the code exactly on active, non-cancelled orders; more than one order can share
        /// a code, so the result may hold several rows or none.
        /// </summary>
        public IEnumerable<BatchExportDTO> GetDataBatchByCode(string code)
        {
            return ProjectionBatchExport().Invoke(GetActives().Where(x => x.Status != OrderStatus.Cancelled && x.CodeValue.Equals(code)));
        }

        /// <summary>
        /// Marks orders for a forced resend: the dispatched marker is cleared and
        /// ForceDispatchToPracticeFusion set, with the caller-supplied date as the modification
        /// time.
        /// </summary>
        public void SendToPracticeFusion(IEnumerable<int> orderIds, DateTime date)
        {
            _context.Update<Order>(t => orderIds.Contains(t.Id), t => new Order()
            {
                DispatchedToPracticeFusion = null,
                ForceDispatchToPracticeFusion = true,
                LastModifiedDate = date
            });
            _context.BulkCommit();
        }

        /// <summary>
        /// An empty orderIds list gives an empty query, since Contains over no values matches
        /// nothing.
        /// </summary>
        public IQueryable<OrderPickerDTO> GetPickerOrdersByIds(IEnumerable<int> orderIds)
        {
            return ProjectionPicker().Invoke(GetAll().Where(x => orderIds.Contains(x.Id)));
        }

        /// <summary>
        /// Reaches orders through the case's Orders collection rather than this DAO's GetAll, so an
        /// unknown caseId simply yields no rows.
        /// </summary>
        public IQueryable<OrderPickerDTO> GetPickerOrdersByCaseId(int caseId)
        {
            return ProjectionPicker().Invoke(this._context.GetRepository<Case>().GetAll(false).Where(x => x.Id == caseId).SelectMany(x => x.Orders));
        }

        /// <summary>
        /// Static and returned as a function over IQueryable, so the projection stays part of the
        /// database query and can be reused on any order source, as both picker methods do.
        /// </summary>
        public static Func<IQueryable<Order>, IQueryable<OrderPickerDTO>> ProjectionPicker()
        {
            return orders => from t in orders
                             select new OrderPickerDTO()
                             {
                                 // Inside this translated projection, a missing CollectedBy,
                                 // PatientClient, PatientUnit or PatientRoom gives null fields
                                 // instead of throwing, because Entity Framework turns the
                                 // navigations into joins.
                                 Id = t.Id,
                                 BillingStatus = t.BillingStatus,
                                 Code = t.CodeValue,
                                 BillTo = t.BillingInfoType,
                                 Status = t.Status,
                                 OrderStatusJob = t.OrderStatusJob,
                                 Tests = t.Tests.Where(x => x.Level == 0).Select(x => new TestBasicDTO { Id = x.TestId, Code = x.Test.Code, Name = x.Test.Name, ShortName = x.Test.ShortName }),
                                 Tags = t.Tags.Select(x => new TagDTO { Id = x.Id, Code = x.Code, Name = x.Name }),
                                 CollectedByFirstName = t.CollectedBy.FirstName,
                                 CollectedByLastName = t.CollectedBy.LastName,
                                 ExternalCollectedBy = t.ExternalCollectedBy,
                                 PatientId = t.PatientId,
                                 PatientLastName = t.PatientLastName,
                                 PatientFirstName = t.PatientFirstName,
                                 PatientDob = t.Patient.BirthDate,
                                 ClientId = t.PatientClientId,
                                 ClientName = t.PatientClient.Name,
                                 Unit = t.PatientUnit.Name,
                                 Room = t.PatientRoom.Name,
                             };
        }

        /// <summary>
        /// Finds insurance-billed, non-cancelled active orders flagged with MissingInfoUpdated
        /// whose billing has not reached Ready, Validated, Transmitting or Closed, and returns
        /// their ids.
        /// </summary>
        public IEnumerable<int> GetOrdersWithMissingInfoupdated()
        {
            return GetActives().Where(x => x.MissingInfoUpdated
                    && x.Status != OrderStatus.Cancelled
                    && x.BillingStatus != BillingStatus.Ready
                    && x.BillingStatus != BillingStatus.Validated
                    && x.BillingStatus != BillingStatus.Transmitting
                    && x.BillingStatus != BillingStatus.Closed
                    && x.BillingInfoType == BillingType.Insurance).Select(x => x.Id);
        }

        /// <summary>
        /// Returns ids of open orders with a test that is due within the look-ahead window,
        /// measured from the date chosen by dto.ReferenceDate. Each test's own STAT or routine TAT
        /// is used when it is non-zero, and the DTO's defaults otherwise.
        /// </summary>
        public IEnumerable<int> GetOrdersWithTATViolation(TATViolationDTO dto)
        {
            // Lower bound: only orders whose reference date falls in the last DayInterval days are
            // checked; times come from DateTime.Now, so they are local.
            DateTime DateInterval = DateTime.Now.AddDays(-dto.DayInterval);
            // The look-ahead point. Example: at 10:00 with HoursInAdvance 1 and MinutesInAdvance
            // 0, toCompare is 11:00, so anything due by 11:00 counts as violating.
            DateTime toCompare = DateTime.Now.AddHours(dto.HoursInAdvance).AddMinutes(dto.MinutesInAdvance);
            // Default STAT deadline origin, used for tests whose STAT TAT is all zero. Example:
            // toCompare 11:00 with StatHours 2 gives 09:00, so an order at or before 09:00 is
            // flagged.
            DateTime statCompare = toCompare.AddDays(-dto.StatDays).AddHours(-dto.StatHours).AddMinutes(-dto.StatMinutes);
            DateTime routineCompare = toCompare.AddDays(-dto.RoutineDays).AddHours(-dto.RoutineHours).AddMinutes(-dto.RoutineMinutes);

            // Keeps Pending or InProgress orders that have at least one Pending, InProgress or
            // Validated test whose type is neither Restricted nor Other.
            var baseFilter = GetActives().Where(x => (x.Status == OrderStatus.Pending || x.Status == OrderStatus.InProgress)
                                                     && x.Tests.Any(y => (y.Status == TestStatus.Pending || y.Status == TestStatus.InProgress || y.Status == TestStatus.Validated) &&
                                                                        (y.Test.Type != TestType.Restricted && y.Test.Type != TestType.Other))
                                                                       );
            // ReferenceDate selects the date compared: "Ordered" uses OrderDate, "Collected" uses
            // CollectionDate, and any other value, including null, uses ReceivedDate. The three
            // branches are otherwise identical.
            if (dto.ReferenceDate == "Ordered")
            {
                // This Any runs over all of the order's tests, apart from the status and type
                // check above. Priority exactly "STAT" chooses the STAT TAT, and anything else the
                // routine one. DbFunctions does the date arithmetic in SQL, so each test's own TAT
                // can be subtracted per row. Example: routine TAT 4h and toCompare 11:00 flag an
                // order dated at or before 07:00.
                baseFilter = baseFilter.Where(x => x.OrderDate >= DateInterval
                                                  && x.Tests.Any(y => x.Priority.Equals("STAT") ?
                                                                 ((y.Test.StatTurnAroundTime.Days.Equals(0) &&
                                                                   y.Test.StatTurnAroundTime.Time.Hours.Equals(0) &&
                                                                   y.Test.StatTurnAroundTime.Time.Minutes.Equals(0)
                                                                 ) ? x.OrderDate <= statCompare
                                                                   : x.OrderDate <= DbFunctions.AddMinutes(
                                                                                   DbFunctions.AddHours(
                                                                                   DbFunctions.AddDays(toCompare, -y.Test.StatTurnAroundTime.Days), -y.Test.StatTurnAroundTime.Time.Hours), -y.Test.StatTurnAroundTime.Time.Minutes)
                                                                 ) : ((y.Test.RoutineTurnAroundTime.Days.Equals(0) &&
                                                                       y.Test.RoutineTurnAroundTime.Time.Hours.Equals(0) &&
                                                                       y.Test.RoutineTurnAroundTime.Time.Minutes.Equals(0)
                                                                      ) ? x.OrderDate <= routineCompare
                                                                        : x.OrderDate <= DbFunctions.AddMinutes(
                                                                                        DbFunctions.AddHours(
                                                                                        DbFunctions.AddDays(toCompare, -y.Test.RoutineTurnAroundTime.Days), -y.Test.RoutineTurnAroundTime.Time.Hours), -y.Test.RoutineTurnAroundTime.Time.Minutes))
                                                                 )
                                                                );
            }
            else if (dto.ReferenceDate == "Collected")
            {
                // Same rule as the Ordered branch, applied to CollectionDate; an order with no
                // collection date fails these comparisons in SQL and is not returned.
                baseFilter = baseFilter.Where(x => x.CollectionDate >= DateInterval
                                                  && x.Tests.Any(y => x.Priority.Equals("STAT") ?
                                                                 ((y.Test.StatTurnAroundTime.Days.Equals(0) &&
                                                                   y.Test.StatTurnAroundTime.Time.Hours.Equals(0) &&
                                                                   y.Test.StatTurnAroundTime.Time.Minutes.Equals(0)
                                                                 ) ? x.CollectionDate <= statCompare
                                                                   : x.CollectionDate <= DbFunctions.AddMinutes(
                                                                                   DbFunctions.AddHours(
                                                                                   DbFunctions.AddDays(toCompare, -y.Test.StatTurnAroundTime.Days), -y.Test.StatTurnAroundTime.Time.Hours), -y.Test.StatTurnAroundTime.Time.Minutes)
                                                                 ) : ((y.Test.RoutineTurnAroundTime.Days.Equals(0) &&
                                                                       y.Test.RoutineTurnAroundTime.Time.Hours.Equals(0) &&
                                                                       y.Test.RoutineTurnAroundTime.Time.Minutes.Equals(0)
                                                                      ) ? x.CollectionDate <= routineCompare
                                                                        : x.CollectionDate <= DbFunctions.AddMinutes(
                                                                                        DbFunctions.AddHours(
                                                                                        DbFunctions.AddDays(toCompare, -y.Test.RoutineTurnAroundTime.Days), -y.Test.RoutineTurnAroundTime.Time.Hours), -y.Test.RoutineTurnAroundTime.Time.Minutes))
                                                                 )
                                                                );
            }
            else
            {
                // Fallback branch comparing ReceivedDate under the same STAT/routine rule; orders
                // not yet received drop out the same way.
                baseFilter = baseFilter.Where(x => x.ReceivedDate >= DateInterval
                                                  && x.Tests.Any(y => x.Priority.Equals("STAT") ?
                                                                 ((y.Test.StatTurnAroundTime.Days.Equals(0) &&
                                                                   y.Test.StatTurnAroundTime.Time.Hours.Equals(0) &&
                                                                   y.Test.StatTurnAroundTime.Time.Minutes.Equals(0)
                                                                 ) ? x.ReceivedDate <= statCompare
                                                                   : x.ReceivedDate <= DbFunctions.AddMinutes(
                                                                                   DbFunctions.AddHours(
                                                                                   DbFunctions.AddDays(toCompare, -y.Test.StatTurnAroundTime.Days), -y.Test.StatTurnAroundTime.Time.Hours), -y.Test.StatTurnAroundTime.Time.Minutes)
                                                                 ) : ((y.Test.RoutineTurnAroundTime.Days.Equals(0) &&
                                                                       y.Test.RoutineTurnAroundTime.Time.Hours.Equals(0) &&
                                                                       y.Test.RoutineTurnAroundTime.Time.Minutes.Equals(0)
                                                                      ) ? x.ReceivedDate <= routineCompare
                                                                        : x.ReceivedDate <= DbFunctions.AddMinutes(
                                                                                        DbFunctions.AddHours(
                                                                                        DbFunctions.AddDays(toCompare, -y.Test.RoutineTurnAroundTime.Days), -y.Test.RoutineTurnAroundTime.Time.Hours), -y.Test.RoutineTurnAroundTime.Time.Minutes))
                                                                 )
                                                                );
            }
            // Only ids are selected, so the whole filter runs as one database query when
            // enumerated.
            return baseFilter.Select(x => x.Id);
        }

        #region Order View

        /// <summary>
        /// Base query on the order view that the filter predicates below are applied to before
        /// projection.
        /// </summary>
        public IQueryable<vwOrders> GetAllvwOrders()
        {
            return _context.GetRepository<vwOrders>().GetAll(false);
        }

        /// <summary>
        /// A function over the view query, so it can be applied after the predicates from the
        /// methods below have been combined with Where.
        /// </summary>
        public Func<IQueryable<vwOrders>, IQueryable<OrderViewDTO>> ProjectionOrderViewSearch()
        {
            // OrderViewDTO carries the view's own columns.
            return orders => from t in orders
                             select new OrderViewDTO()
                             {
                                 Id = t.Id,
                                 Active = t.Active,
                                 RowVersion = t.RowVersion,
                                 Code = t.Code,
                                 Priority = t.Priority,
                                 OrderDate = t.OrderDate,
                                 CollectionDate = t.CollectionDate,
                                 ReceivedDate = t.ReceivedDate,
                                 BillTo = t.BillTo,
                                 Status = t.Status,
                                 OrderBillingStatus = t.OrderBillingStatus,
                                 OrderStatusJob = t.OrderStatusJob,
                                 PatientId = t.PatientId,
                                 PatientLastName = t.PatientLastName,
                                 PatientMiddleName = t.PatientMiddleName,
                                 PatientFirstName = t.PatientFirstName,
                                 PatientBirthDate = t.PatientBirthDate,
                                 PatientAddress = t.PatientAddress,
                                 PatientCityId = t.PatientCityId,
                                 PatientCity = t.PatientCity,
                                 PatientStateId = t.PatientStateId,
                                 PatientState = t.PatientState,
                                 PatientZipCodeId = t.PatientZipCodeId,
                                 PatientZipCode = t.PatientZipCode,
                                 PatientZipCodeExtra = t.PatientZipCodeExtra,
                                 PatientGender = t.PatientGender,
                                 Bed = t.Bed,
                                 Room = t.Room,
                                 ClientId = t.ClientId,
                                 Client = t.Client,
                                 UnitId = t.UnitId,
                                 Unit = t.Unit,
                                 TestNames = t.TestNames,
                                 Tags = t.Tags,
                                 CollectedById = t.CollectedById,
                                 CollectedBy = t.CollectedBy,
                                 Fasting = t.Fasting,
                                 HasPendingResults = t.HasPendingResults,
                                 HasWaivedCharges = t.HasWaivedCharges,
                                 RebillingLevel = t.RebillingLevel,
                                 CancellationReasons = t.CancellationReasons,
                                 Employees = t.Employees,
                                 OrderPhysicians = t.OrderPhysicians,
                                 EligibilityCheckStatus = t.EligibilityCheckStatus,
                             };
        }

        /// <summary>
        /// Turns a from/to order-code range into a predicate on the view. Each bound matches by
        /// substring and is resolved to an order Id; when no code matches, it falls back to a
        /// creation date taken from GetCodeFilterData.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrdersCodeRangeToFilter(string codeFrom, string codeTo)
        {
            int? idFrom = null;
            Expression<Func<vwOrders, bool>> predicate = null;

            if (!string.IsNullOrEmpty(codeFrom))
            {
                // Smallest Id among orders whose code contains codeFrom, so a partial code takes
                // the earliest match as the lower bound.
                idFrom = this._context.GetRepository<Order>().GetAll(false)
                                    .Where(t => t.CodeValue.Contains(codeFrom)).Select(t => (int?)t.Id).Min();
                if (idFrom.HasValue)
                {
                    predicate = t => t.Id >= idFrom.Value;
                }
                else
                {
                    // No order matched codeFrom, so the lower bound becomes CreatedDate >= the
                    // date GetCodeFilterData gives; when it gives none, this bound is dropped.
                    CodeFilterData filter = GetCodeFilterData(codeFrom);
                    if (filter.CreateDate.HasValue)
                    {
                        predicate = t => t.CreatedDate >= filter.CreateDate.Value;
                    }
                }
            }

            if (!string.IsNullOrEmpty(codeTo))
            {
                // Largest Id among orders whose code contains codeTo, so every matching order is
                // inside the upper bound.
                int? idTo = this._context.GetRepository<Order>().GetAll(false)
                                    .Where(t => t.CodeValue.Contains(codeTo)).Select(t => (int?)t.Id).Max();
                if (idTo.HasValue)
                {
                    // Combined with And when a lower bound exists, otherwise the upper bound
                    // stands alone.
                    predicate = predicate != null ?
                                ExpressionUtility.And(predicate, t => t.Id <= idTo.Value) : t => t.Id <= idTo.Value;
                }
                else
                {
                    CodeFilterData filter = GetCodeFilterData(codeTo);
                    if (filter.CreateDate.HasValue)
                    {
                        // Exclusive limit one day later: if CreateDate is a midnight, every order
                        // created on that day is included.
                        DateTime tempDate = filter.CreateDate.Value.AddDays(1);
                        predicate = predicate != null ?
                                    ExpressionUtility.And(predicate, t => t.CreatedDate < tempDate) : t => t.CreatedDate < tempDate;
                    }
                }
            }

            // Neither bound resolved, including when both codes are empty: the predicate matches
            // only Id 0 instead of leaving the view unfiltered.
            if (predicate == null)
            {
                predicate = t => t.Id.Equals(0);
            }

            return predicate;
        }

        /// <summary>
        /// The subquery is not executed here; when the returned predicate is applied to the view it
        /// is translated into a subquery on order-test links, so an empty testIds list matches no
        /// orders.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrdersTestToFilter(IEnumerable<int> testIds)
        {
            var query = this._context.GetRepository<M2MOrderTest>().GetAll(false).Where(x => testIds.Contains(x.TestId)).Select(t => t.OrderId);
            return (t => query.Contains(t.Id));
        }

        public Expression<Func<vwOrders, bool>> GetOrdersPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            // Keeps orders with at least one of the given physicians, again as a subquery used by
            // the returned predicate.
            var query = GetAll(false).Where(t => t.Physicians.Any(x => physicianIds.Contains(x.Id))).Select(t => t.Id);
            return (t => query.Contains(t.Id));
        }

        public Expression<Func<vwOrders, bool>> GetOrdersInstrumentToFilter(IEnumerable<string> instruments)
        {
            // Matches orders with a test that can run on any instrument named in the list; names
            // are compared exactly.
            var query = this._context.GetRepository<M2MOrderTest>().GetAll(false)
                                .Where(x => x.Test.Instruments.Any(i => instruments.Contains(i.Instrument.Name))).Select(t => t.OrderId);
            return (t => query.Contains(t.Id));
        }

        public Expression<Func<vwOrders, bool>> GetOrdersWorksheetToFilter(IEnumerable<int> worksheetIds)
        {
            // Tests with no WorksheetId compare as null in SQL, so their orders are not matched
            // through them.
            var query = this._context.GetRepository<M2MOrderTest>().GetAll(false)
                                .Where(x => worksheetIds.Contains(x.Test.WorksheetId.Value)).Select(t => t.OrderId);
            return (t => query.Contains(t.Id));
        }

        public Expression<Func<vwOrders, bool>> GetOrdersEmployeeToFilter(IEnumerable<int> ids)
        {
            // Matches by the employees linked to the patient's client, not by the collector or the
            // order's own employees.
            var query = GetAll(false).Where(t => t.PatientClient.Employees.Any(x => ids.Contains(x.EmployeeId))).Select(t => t.Id);
            return (t => query.Contains(t.Id));
        }

        /// <summary>
        /// Predicate on order-test links that keeps links whose test type is one of testTypes; it
        /// is the same condition GetOrdersTestTypeToFilter applies inline.
        /// </summary>
        private Expression<Func<M2MOrderTest, bool>> GetTestTypeToFilter(IEnumerable<TestType> testTypes)
        {
            return (x => testTypes.Contains(x.Test.Type));
        }

        /// <summary>
        /// Keeps orders with at least one test of any given type, using the same subquery pattern
        /// as the other view filters.
        /// </summary>
        public Expression<Func<vwOrders, bool>> GetOrdersTestTypeToFilter(IEnumerable<TestType> testTypes)
        {
            var query = this._context.GetRepository<M2MOrderTest>().GetAll(false)
                                .Where(x => testTypes.Contains(x.Test.Type)).Select(t => t.OrderId);
            return (t => query.Contains(t.Id));
        }

        #endregion Order View
    }
}
