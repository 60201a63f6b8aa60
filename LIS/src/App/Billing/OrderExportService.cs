/*
 * Keeps an in-memory list of OrderRecord items built from non-cancelled orders in the database and
 * hands that list to a presenter. Orders enter the list by id through LoadEntitiesAsync or by
 * query expression through FindOrdersAsync. Both paths pass the database rows to AddNewOrdersById,
 * which keeps an order only if at least one of its tests passes the child map and the test-type
 * filter. ToEntityList and CommitAsync re-read the listed orders, refresh their fields and drop
 * the ones the database no longer returns. AttachEntities removes records, renumbers SortNumber
 * and pushes the list to the presenter, and presenter selection changes route into it through
 * OnCacheChanged.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Core.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    /// <summary>
    /// Class for manage the orders
    /// </summary>
    internal class OrderExportService : IOrderRepository, IDisposable
    {
        /// <summary>
        /// Presenter that receives the list; the constructor subscribes to its SelectionChanged
        /// event and Dispose unsubscribes and sets it to null.
        /// </summary>
        private IOrderDetailPresenter m_LISControl;
        /// <summary>
        /// Optional map from order id to allowed test ids, set through SetChildMap; null, or an
        /// order without an entry, places no restriction on that order's tests.
        /// </summary>
        private Dictionary<int, int[]> m_OrderTestsById;
        /// <summary>
        /// Null or empty lets tests of every type through in AddNewOrdersById.
        /// </summary>
        private TestType[] m_TestTypeToFilter;
        /// <summary>
        /// The working collection, handed out as the same instance by LoadEntitiesAsync,
        /// FindOrdersAsync and ToEntityList, so callers see later changes; several methods also use
        /// it as their lock object.
        /// </summary>
        private List<OrderRecord> m_AddedOrderPrint = new List<OrderRecord>();

        /// <summary>
        /// Constructor for the order service
        /// </summary>
        /// <param name="lisControl">Presenter that shows the orders</param>
        /// <param name="testTypesToFilter">Filter for the test types to take</param>
        public OrderExportService(IOrderDetailPresenter lisControl, TestType[] testTypesToFilter)
        {
            this.m_LISControl = lisControl;
            // Every presenter selection change now runs OnCacheChanged, which can remove records
            // from the list.
            this.m_LISControl.SelectionChanged += this.OnCacheChanged;
            TestTypeToFilter = testTypesToFilter;
        }

        /// <summary>
        /// Test Types to Filter, default:null, takes all the tests.
        /// </summary>
        private TestType[] TestTypeToFilter
        {
            get => m_TestTypeToFilter;
            set => m_TestTypeToFilter = value;
        }

        /// <summary>
        /// Adds the orders that are not yet in the collection
        /// </summary>
        /// <param name="orders">Ids of the orders</param>
        /// <returns>collection of orders</returns>
        public async Task<List<OrderRecord>> LoadEntitiesAsync(HashSet<int> orders)
        {
            // Ids already held are skipped so only new ids reach the database; for example,
            // holding {1, 2} and requesting {2, 3} loads only 3.
            var itemSameState = m_AddedOrderPrint.Select(oi => oi.Id);
            var itemsNewState = new HashSet<int>(orders.Except(itemSameState));

            // The query runs on a thread-pool thread, and the returned list contains earlier
            // records plus the new ones.
            await Task.Run(() => LoadOrders(itemsNewState));
            return m_AddedOrderPrint;
        }

        /// <summary>
        /// Despite returning a Task, the query runs synchronously on the caller's thread and the
        /// task is already completed on return.
        /// </summary>
        public Task<IEnumerable<OrderRecord>> FindOrdersAsync(Expression<Func<Order, bool>> pending)
        {
            var tcs = new TaskCompletionSource<IEnumerable<OrderRecord>>();

            using (var unit = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // ToList runs the deferred query while the unit of work is still open; the query
                // already excludes orders the list holds.
                var collection = GetAllOrdersConfigured(unit, pending).ToList();

                if (collection.Any())
                {
                    SetOrders(collection);
                }
            }

            // When nothing matches, the result is still the existing list, unchanged.
            tcs.TrySetResult(m_AddedOrderPrint);

            return tcs.Task;
        }

        private void LoadOrders(ICollection<int> orders)
        {
            using (var unit = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // This overload returns an array, so Any does not run the query a second time.
                var collection = GetAllOrdersConfigured(unit, orders);

                if (collection.Any())
                {
                    SetOrders(collection);
                }
            }
        }

        private void SetOrders(IEnumerable<OrderReport2> collection)
        {
            // Monitor.Enter sets lockTaken only once the lock is held, so the finally block
            // releases only a lock that was really taken.
            var lockTaken = false;
            try
            {
                // The list is null after Dispose; in that case the rows are dropped without being
                // added.
                if (m_AddedOrderPrint != null)
                {
                    Monitor.Enter(m_AddedOrderPrint, ref lockTaken); AddNewOrdersById(collection);
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(m_AddedOrderPrint);
            }
        }

        /// <summary>
        /// Builds one OrderRecord for each order not already in the list; the caller holds the lock
        /// on the list.
        /// </summary>
        private void AddNewOrdersById(IEnumerable<OrderReport2> collection)
        {
            // Filter on TestTypeToFilter
            Func<M2MOrderTest, bool> testFilter = t => true;
            var filter = TestTypeToFilter;
            if (filter != null)
            {
                if (filter.Any())
                {
                    // Used only for a non-empty filter, because TestFilter on an empty array would
                    // reject every test.
                    testFilter = TestFilter;
                }
            }

            foreach (var item in collection)
            {
                // Skips ids already present, so an order repeated in the input or loaded earlier
                // never gets a second record.
                if (!m_AddedOrderPrint.Any(c => c.Id == item.Id))
                {
                    var order = new OrderRecord();
                    List<NarrativeTestReport> tests;
                    int[] testIds;
                    if (m_OrderTestsById != null && m_OrderTestsById.TryGetValue(item.Id, out testIds))
                    {
                        // A test must appear in the child map and pass the type filter; for
                        // example, with map [10, 11] and tests 10 and 12, only test 10 stays and
                        // then still goes through the type filter.
                        tests = item.Tests.Where(t => testIds.Contains(t.TestId)).Where(testFilter).Select(t => new NarrativeTestReport(t, order)).ToList();
                    }
                    else
                    {
                        tests = item.Tests.Where(testFilter).Select(t => new NarrativeTestReport(t, order)).ToList();
                    }

                    // The display text covers all non-cancelled tests of the order, not just the
                    // filtered ones, and uses ShortName with Name as the fallback; for example,
                    // "CBC" plus a test with an empty short name called "Lipid Panel" gives "CBC,
                    // Lipid Panel".
                    var colPrefix = !item.Tests.Any() ? string.Empty : string.Join(", ", item.Tests.Select(t => (string.IsNullOrEmpty(t.Test.ShortName) ? t.Test.Name : t.Test.ShortName)));
                    // An order with no tests left after filtering is not added at all.
                    if (tests.Count != 0)
                    {
                        order.RootTestDisplay = colPrefix;
                        order.AddTests(tests);
                        // SortNumber is the current count, so each record is appended at the end;
                        // within one load the rows arrive newest order date first.
                        AddOrder(item, order, m_AddedOrderPrint.Count);
                        m_AddedOrderPrint.Add(order);
                    }
                }
            }
        }

        /// <summary>
        /// Fill an OrderRecord item with the values of the order
        /// </summary>
        /// <param name="item">Order read from the database</param>
        /// <param name="order">Item to fill</param>
        /// <param name="sortNumber">Position of the item</param>
        private static void AddOrder(OrderReport2 item, OrderRecord order, int sortNumber)
        {
            // Copies or overwrites every display field, so it serves both for new records and for
            // refreshing existing ones.
            order.Id = item.Id;
            order.Code = item.CodeValue;
            order.ClientCode = item.ClientCode;
            order.ClientName = item.ClientName;
            order.ClientAddress = item.ClientAddress;
            order.ClientPhone = item.ClientPhone;
            order.LastName = item.PatientLastName;
            order.FirstName = item.PatientFirstName;
            // A missing birth date becomes an empty string, while a missing collection date below
            // stays null.
            order.Birthdate = item.BirthDate?.ToShortDateString() ?? "";
            order.PatientCode = item.PatientCode;
            order.PatientPhone = item.PatientPhone;
            order.Status = item.StatusValue;
            order.ReportComment = item.ReportComment;
            order.OrderDate = item.OrderDate.ToShortDateString();
            order.OrderCollectionDate = item.OrderCollectionDate?.ToShortDateString();
            // The unit code is filled only when the order has a room linked to a unit; otherwise
            // it is empty.
            order.Unit = item.PatientRoom != null && item.PatientRoom.UnitId != null ? item.PatientRoom.Unit.Code : string.Empty;
            order.SortNumber = sortNumber;
            // Prefix codes are joined with single spaces; for example, ["A", "B"] becomes "A B".
            order.Prefixes = string.Join(" ", item.Prefixes);
        }

        /// <summary>
        /// Get every Order with its m2m orderTest
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="orders">Ids of the orders</param>
        private static OrderReport2[] GetAllOrdersConfigured(IUnitOfWork unit, ICollection<int> orders)
        {

            // Cancelled orders are excluded, so a requested id whose order was cancelled is
            // missing from the result, and ToEntityList and RefreshOrders treat that as a removal.
            var orderStatus = OrderStatus.Cancelled;

            var pendingExpression = unit.GetRepository<Order>()
                .GetAll(false)
                .Where(o => orders.Contains(o.Id) && o.Status != orderStatus);



            // ToArray runs the query at once; Tests excludes cancelled order tests, and
            // ClientAddress joins street, city, state code and zip code with commas.
            return pendingExpression
                .OrderByDescending(oi => oi.OrderDate)
                .Select(o => new OrderReport2
                {
                    Id = o.Id,
                    CodeValue = o.CodeValue,
                    ClientCode = o.PatientClient.Code,
                    ClientName = o.PatientClient.Name,
                    ClientAddress = o.PatientClient.Address + ", " + o.PatientClient.ZipCode.City.Name + ", " + o.PatientClient.ZipCode.City.State.USPCode + ", " + o.PatientClient.ZipCode.Code,
                    PatientLastName = o.PatientLastName,
                    PatientFirstName = o.PatientFirstName,
                    BirthDate = o.Patient.BirthDate,
                    PatientCode = o.Patient.Code,
                    PatientPhone = o.Patient.Phone,
                    StatusValue = o.Status,
                    ReportComment = o.ReportComment,
                    PatientRoom = o.PatientRoom,
                    OrderDate = o.OrderDate,
                    OrderCollectionDate = o.CollectionDate,
                    Tests = o.Tests.Where(t => !t.Cancelled).ToList(),
                    Prefixes = o.PrefixesPathology.Select(p => p.Code).ToList()
                }).ToArray();
        }

        /// <summary>
        /// Get every Order matching the filter that is not yet in the collection, with its m2m orderTest
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="orderFilter">Filter for the orders</param>
        private IEnumerable<OrderReport2> GetAllOrdersConfigured(IUnitOfWork unit, Expression<Func<Order, bool>> orderFilter)
        {

            var orderStatus = OrderStatus.Cancelled;
            // The caller's filter is combined with the non-cancelled condition.
            Expression<Func<Order, bool>> pending = ExpressionCombiner.And<Order>(o => o.Status != orderStatus, orderFilter);
            // A snapshot of the held ids, taken under the lock, keeps orders already in the list
            // out of the query.
            var currentOrders = GetKeys();

            var pendingExpression = unit.GetRepository<Order>()
                .GetAll(false)
                .Where(pending)
                .Where(o => !currentOrders.Contains(o.Id));



            // The result is a deferred query, so it must be enumerated before the unit of work is
            // disposed, as FindOrdersAsync does with ToList.
            return pendingExpression
                .OrderByDescending(oi => oi.OrderDate)
                .Include(nameof(Order.Tests))
                .Select(o => new OrderReport2
                {
                    Id = o.Id,
                    CodeValue = o.CodeValue,
                    ClientCode = o.PatientClient.Code,
                    ClientName = o.PatientClient.Name,
                    ClientAddress = o.PatientClient.Address + ", " + o.PatientClient.ZipCode.City.Name + ", " + o.PatientClient.ZipCode.City.State.USPCode + ", " + o.PatientClient.ZipCode.Code,
                    PatientLastName = o.PatientLastName,
                    PatientFirstName = o.PatientFirstName,
                    BirthDate = o.Patient.BirthDate,
                    PatientCode = o.Patient.Code,
                    PatientPhone = o.Patient.Phone,
                    StatusValue = o.Status,
                    ReportComment = o.ReportComment,
                    PatientRoom = o.PatientRoom,
                    OrderDate = o.OrderDate,
                    OrderCollectionDate = o.CollectionDate,
                    Tests = o.Tests.Where(t => !t.Cancelled).ToList(),
                    Prefixes = o.PrefixesPathology.Select(p => p.Code).ToList()
                });
        }

        /// <summary>
        /// Get the orders collection
        /// </summary>
        /// <returns>collection of orders</returns>
        public List<OrderRecord> ToEntityList(ICollection<int> orders)
        {
            using (var unit = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var collection = GetAllOrdersConfigured(unit, orders);

                // Refreshes only records already in the list; returned ids that are not held
                // create no new records.
                UpdateOrdersById(collection);

                // Requested ids the database did not return are removed with force, even when they
                // are being edited.
                RemoveCancelledOrders(orders, collection);
                return m_AddedOrderPrint;
            }
        }

        private void UpdateOrdersById(IEnumerable<OrderReport2> collection)
        {
            // Unlike AddNewOrdersById, the refresh is fixed to pathology tests and ignores both
            // TestTypeToFilter and the child map.
            var filter = TestType.Pathology;

            var changedorders = false;
            foreach (var item in collection)
            {
                var currentItem = m_AddedOrderPrint.FirstOrDefault(c => c.Id == item.Id);
                if (currentItem != null)
                {
                    // Built from all non-cancelled tests in the same way as in AddNewOrdersById.
                    var colPrefix = !item.Tests.Any() ? string.Empty : string.Join(", ", item.Tests.Select(t => (string.IsNullOrEmpty(t.Test.ShortName) ? t.Test.Name : t.Test.ShortName)));
                    // Get only Ordertests with the right filter
                    var tests = item.Tests
                        .Where(t => t.Test.Type == filter)
                        .Select(t => new NarrativeTestReport(t, currentItem)).ToList();

                    // in case no any order tests it needs to be removed
                    if (tests.Count == 0)
                    {
                        // A refreshed order with no pathology tests left is dropped, which leaves
                        // a gap in the sort numbers.
                        m_AddedOrderPrint.Remove(currentItem);
                        changedorders = true;
                    }
                    else
                    {
                        currentItem.RootTestDisplay = colPrefix;
                        currentItem.ClearTests();
                        currentItem.AddTests(tests);
                        AddOrder(item, currentItem, currentItem.SortNumber);
                        // Clearing HasChange makes CanRemoveOrders and IsLoaded treat the
                        // refreshed record as unchanged.
                        currentItem.HasChange = false;
                    }
                }
            }
            if (changedorders)
            {
                // Renumbering is needed only after a removal has left a gap.
                SetPositionOrders();
            }
        }

        /// <summary>
        /// Remove the orders that were not found among the pending orders
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="collection"></param>
        private void RemoveCancelledOrders(ICollection<int> orders, OrderReport2[] collection)
        {
            // For example, requested ids {1, 2, 3} with returned ids {1, 3} mark order 2 for
            // removal.
            var ordersToCancel = orders.Except(collection.Select(c => c.Id)).ToArray(); // In this collection only not cancelled orders should come

            var ordersToRemove = m_AddedOrderPrint.Where(c => ordersToCancel.Contains(c.Id)).ToArray();
            AttachEntities(ordersToRemove, true);

        }

        /// <summary>
        /// Removes the given orders from the collection and passes the rest to the presenter
        /// </summary>
        /// <param name="orders">Orders to remove</param>
        /// <param name="force">Remove also when changed orders are still being edited</param>
        public void AttachEntities(ICollection<OrderRecord> orders, bool force = false)
        {
            // Without force, the whole removal is skipped when any of the given records has
            // changes and the presenter reports itself dirty.
            if (!(force || CanRemoveOrders(orders)))
            {
                return;
            }

            lock (m_AddedOrderPrint)
            {
                // Matching uses Contains on the given collection, that is, the records' Equals.
                m_AddedOrderPrint.RemoveAll(orders.Contains);
                SetPositionOrders();
            }
            // The presenter receives the same list instance, after renumbering and outside the
            // lock.
            m_LISControl.SetItems(m_AddedOrderPrint);
        }

        /// <summary>
        /// Removes the presenter's current items from the list unless edits are pending, and then
        /// pushes the remaining list back.
        /// </summary>
        public void OnCacheChanged()
        {
            var orders = m_LISControl.GetItems().ToArray();
            AttachEntities(orders, false);
        }

        private bool CanRemoveOrders(IEnumerable<OrderRecord> orders)
        {
            // Returns false only when a record has changes and the presenter is dirty at the same
            // time.
            if (orders.Any(x => x.HasChange))
            {
                if (m_LISControl.IsDirty())
                {
                    return false;
                }
            }
            return true;
        }

        public async Task CommitAsync()
        {
            // The refresh runs on a thread-pool thread; the presenter is cleared only after it
            // completes.
            await Task.Run(() =>
            {
                DoWork();
            }
            );
            m_LISControl.Clear();
        }

        /// <summary>
        /// Reload the orders of the collection and remove those no longer pending
        /// </summary>
        private void RefreshOrders()
        {
            using (var unit = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // An id snapshot, so the rows returned can be compared against what was held when
                // the refresh began.
                var orderIds = GetKeys().ToArray();
                var collection = GetAllOrdersConfigured(unit, orderIds);
                foreach (var item in collection)
                {
                    OrderRecord currentItem;
                    // The lock covers only the lookup; AddOrder updates the record without holding
                    // it.
                    lock (m_AddedOrderPrint)
                        currentItem = m_AddedOrderPrint.FirstOrDefault(c => c.Id == item.Id);
                    if (currentItem != null)
                    {
                        // Only the fields are refreshed here; tests and HasChange stay as they
                        // were, unlike in UpdateOrdersById.
                        AddOrder(item, currentItem, currentItem.SortNumber);
                    }
                }

                // Held ids missing from the result, because they were cancelled or not found, are
                // removed with force.
                var ordersToCancel = orderIds.Except(collection.Select(c => c.Id)).ToArray();
                OrderRecord[] ordersToRemove;
                lock (m_AddedOrderPrint)
                    ordersToRemove = m_AddedOrderPrint.Where(c => ordersToCancel.Contains(c.Id)).ToArray();
                AttachEntities(ordersToRemove, true);
            }
        }

        /// <summary>
        /// Assign position of orders collection after removing
        /// </summary>
        private void SetPositionOrders()
        {
            // Sorts by the old numbers and assigns 0 to n-1 to close gaps; for example, 0, 2, 5
            // become 0, 1, 2 in the same order.
            var itemsOrdered = this.m_AddedOrderPrint.OrderBy(c => c.SortNumber).ToArray();

            var sortNumber = 0;
            while (sortNumber < this.m_AddedOrderPrint.Count)
            {
                itemsOrdered[sortNumber].SortNumber = sortNumber;
                sortNumber++;
            }
        }

        /// <summary>
        /// To invalidate the current collection and return it as empty
        /// </summary>
        public void Detach()
        {
            // Clears the same instance, so anyone holding the returned list also sees it empty.
            this.m_AddedOrderPrint.Clear();
        }

        /// <summary>
        /// To Set the m2m collection OrderTests which would be used as filter
        /// </summary>
        /// <param name="m2m">dictionary order tests</param>
        public void SetChildMap(Dictionary<int, int[]> m2m)
        {
            // The map is stored by reference and affects only orders added later.
            this.m_OrderTestsById = m2m;
        }

        public HashSet<int> GetKeys()
        {
            var lockTaken = false;
            HashSet<int> res;
            try
            {
                Monitor.Enter(m_AddedOrderPrint, ref lockTaken);
                // Returns a new set, so the caller can use it while the list changes.
                res = new HashSet<int>( this.m_AddedOrderPrint.Select(oi => oi.Id).Distinct());
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(m_AddedOrderPrint);
            }
            return res;
        }


        /// <summary>
        /// True as long as any record in the list has HasChange set.
        /// </summary>
        public bool IsLoaded => m_AddedOrderPrint.Any(x => x.HasChange);


        public void Dispose()
        {
            // Unsubscribing first stops later selection changes from reaching OnCacheChanged; the
            // list is then cleared and set to null.
            if (this.m_LISControl != null)
                this.m_LISControl.SelectionChanged -= this.OnCacheChanged;
            this.m_LISControl = null;
            if (m_AddedOrderPrint != null)
            {
                m_AddedOrderPrint.Clear();
                m_AddedOrderPrint = null;
            }

        }

        private bool TestFilter(M2MOrderTest orderTest)
        {
            // Called only with a non-null, non-empty filter, so a test passes when its type is in
            // the array.
            return TestTypeToFilter.Contains(orderTest.Test.Type);
        }
        private void DoWork()
        {
            // Runs RefreshOrders inside the thread-pool task started by CommitAsync.
            RefreshOrders();
        }
    }
}
