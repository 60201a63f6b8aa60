/*
 * Keeps a shared in-memory list of order rows built from database queries that skip cancelled
 * orders, and keeps that list in step with a presenter and a polling scheduler. Each load opens a
 * unit of work from the global SQL provider service, projects orders into summaries, and merges
 * the summaries whose ids are not yet in the list. Rows leave the list through SaveOrders, which
 * passes their ids, minus the ids recorded by ApplyAssignments, to the scheduler and then hands
 * the remaining list to the presenter. The constructor subscribes to the presenter's
 * SelectionChanged event, and Dispose unsubscribes and sets the list to null.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Core.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class OrderSyncService2 : IOrderRepository2, IDisposable
    {
        private IOrderListPresenter _presenter;
        private readonly IPollingScheduler _scheduler;
        private Dictionary<int, int[]> _assignments;
        /// <summary>
        /// Every load merges into this list, and the public query methods return this same
        /// instance, so callers see later changes to it; it is null after Dispose.
        /// </summary>
        private List<OrderRow> _orders = new List<OrderRow>();
        /// <summary>
        /// Filled from assignment keys and removed from every id set handed to the scheduler; it
        /// only grows here, so a key passed twice is stored twice.
        /// </summary>
        private readonly List<int> _assignedIds = new List<int>();

        public OrderSyncService2(IOrderListPresenter presenter, IPollingScheduler scheduler)
        {
            _presenter = presenter;
            // Any selection change in the presenter now runs OnSourceChanged, which removes the
            // presenter's current orders from the list unless CanRelease refuses.
            _presenter.SelectionChanged += OnSourceChanged;
            _scheduler = scheduler;
        }

        public async Task<List<OrderRow>> LoadOrdersAsync(IEnumerable<int> ids)
        {
            // Only ids not already cached are fetched: with ids {1,2,3} and rows 2 and 3 cached,
            // only 1 is queried, and the whole cache is returned, not just the requested ids.
            var staleIds = ids.Except(_orders.Select(o => o.Id)).ToList();
            if (staleIds.Any())
            {
                await Task.Run(() => LoadByIds(staleIds));
            }
            return _orders;
        }

        public Task<IEnumerable<OrderRow>> FindOrdersAsync(Expression<Func<Order, bool>> filter)
        {
            // The query and merge run on the caller's thread, so the returned task is already
            // completed.
            var completion = new TaskCompletionSource<IEnumerable<OrderRow>>();
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var summaries = QueryOrders(unitOfWork, filter).ToList();
                if (summaries.Any())
                {
                    AddSummaries(summaries);
                }
            }
            completion.TrySetResult(_orders);
            return completion.Task;
        }

        private void LoadByIds(ICollection<int> ids)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var summaries = QuerySummaries(unitOfWork, ids);
                if (summaries.Any())
                {
                    AddSummaries(summaries);
                }
            }
        }

        private IEnumerable<OrderSummary> QueryOrders(IUnitOfWork repositories, Expression<Func<Order, bool>> filter)
        {
            var excludedStatus = OrderStatus.Cancelled;
            // Joins the cancelled-status exclusion to the caller's filter, so both must hold.
            var combined = ExpressionCombiner.And<Order>(o => o.Status != excludedStatus, filter);
            // Orders already in the list are filtered out in the database query, so only new rows
            // come back; the snapshot is taken under the list lock.
            var selectedIds = GetSelectedIds();

            return repositories.GetRepository<Order>().GetAll(false)
                .Where(combined)
                .Where(o => !selectedIds.Contains(o.Id))
                .OrderByDescending(o => o.OrderDate)
                .Include(o => o.Tests)
                .Select(o => new OrderSummary
                {
                    Id = o.Id,
                    CodeValue = o.CodeValue,
                    ClientName = o.PatientClient.Name,
                    PatientLastName = o.PatientLastName,
                    PatientFirstName = o.PatientFirstName,
                    BirthDate = o.Patient.BirthDate,
                    PatientCode = o.Patient.Code,
                    StatusValue = o.Status,
                    ReportComment = o.ReportComment,
                    PatientRoom = o.PatientRoom,
                    OrderDate = o.OrderDate,
                    Tests = o.Tests.Where(t => !t.Cancelled).ToList(),
                    Medications = o.Medications.Select(m => m.Medication).ToList(),
                    InstrumentFiles = o.InstrumentFiles.OrderBy(f => f.OrderRun).ToList()
                });
        }

        private void AddSummaries(IEnumerable<OrderSummary> summaries)
        {
            if (_orders == null)
            {
                return;
            }
            // Locks on the list object itself, the same monitor that GetSelectedIds uses.
            lock (_orders)
            {
                MergeSummaries(summaries);
            }
        }

        private void MergeSummaries(IEnumerable<OrderSummary> summaries)
        {
            foreach (var summary in summaries)
            {
                // An id already in the list keeps its existing row and its summary is skipped.
                if (_orders.Any(o => o.Id == summary.Id))
                {
                    continue;
                }

                var row = new OrderRow();
                List<TestResult3> results = null;
                if (results.Count != 0)
                {
                    FillRow(summary, row, _orders.Count);
                    _orders.Add(row);
                }
            }
        }

        private static void FillRow(OrderSummary summary, OrderRow row, int index)
        {
            row.Id = summary.Id;
            row.Code = summary.CodeValue;
            row.Client = summary.ClientName;
            row.LastName = summary.PatientLastName;
            row.FirstName = summary.PatientFirstName;
            row.Birthdate = summary.BirthDate;
            row.PatientCode = summary.PatientCode;
            row.Status = summary.StatusValue;
            row.ReportComment = summary.ReportComment;
            row.OrderDate = summary.OrderDate;
            // A row gets a unit code only when the order has a room with a unit id; otherwise it
            // gets an empty string.
            row.Unit = summary.PatientRoom != null && summary.PatientRoom.UnitId.HasValue
                ? summary.PatientRoom.Unit.Code
                : string.Empty;
            row.MedicationIds = new HashSet<int>(summary.MedicationIdValues);
        }

        private static OrderSummary[] QuerySummaries(IUnitOfWork repositories, ICollection<int> ids)
        {
            var excludedStatus = OrderStatus.Cancelled;

            // ToArray runs the query at once, so the results exist before callers dispose the unit
            // of work.
            return repositories.GetRepository<Order>().GetAll(false)
                .Where(o => ids.Contains(o.Id) && o.Status != excludedStatus)
                .OrderByDescending(o => o.OrderDate)
                .Select(o => new OrderSummary
                {
                    Id = o.Id,
                    CodeValue = o.CodeValue,
                    ClientName = o.PatientClient.Name,
                    PatientLastName = o.PatientLastName,
                    PatientFirstName = o.PatientFirstName,
                    BirthDate = o.Patient.BirthDate,
                    PatientCode = o.Patient.Code,
                    StatusValue = o.Status,
                    ReportComment = o.ReportComment,
                    PatientRoom = o.PatientRoom,
                    OrderDate = o.OrderDate,
                    Tests = o.Tests.Where(t => !t.Cancelled).ToList(),
                    Medications = o.Medications.Select(m => m.Medication).ToList(),
                    InstrumentFiles = o.InstrumentFiles.OrderBy(f => f.OrderRun).ToList()
                })
                .ToArray();
        }

        /// <summary>
        /// Nothing is added here: requested ids that the query does not return, because they are
        /// gone or cancelled, have their rows force-removed. With ids {4,5} and only 4 returned,
        /// row 5 is dropped.
        /// </summary>
        public List<OrderRow> GetOrdersByIds(ICollection<int> ids)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var summaries = QuerySummaries(unitOfWork, ids);
                RemoveMissing(ids, summaries);
                return _orders;
            }
        }

        private void RemoveMissing(ICollection<int> ids, OrderSummary[] summaries)
        {
            var missingIds = ids.Except(summaries.Select(s => s.Id)).ToArray();
            var missing = _orders.Where(o => missingIds.Contains(o.Id)).ToArray();
            SaveOrders(missing, true);
        }

        public void SaveOrders(ICollection<OrderRow> orders, bool force = false)
        {
            // A forced call skips the CanRelease check, so rows are removed even when some have
            // flagged results and the presenter is dirty.
            if (!(force || CanRelease(orders)))
            {
                return;
            }
            // Removing rows 7 and 8 while 8 is an assigned id sends only [7] to the scheduler.
            _scheduler.SetIds(orders.Select(o => o.Id).Except(_assignedIds).ToArray());
            _orders.RemoveAll(orders.Contains);
            // The presenter is handed the shrunken list itself, not a copy.
            _presenter.SetOrders(_orders);
        }

        public void OnSourceChanged()
        {
            // Copies the presenter's orders into an array before removing them from the cached
            // list.
            var orders = _presenter.GetOrders().ToArray();
            SaveOrders(orders, false);
        }

        private bool CanRelease(IEnumerable<OrderRow> orders)
        {
            // Release is refused only when both hold: some row has flagged results and the
            // presenter reports unsaved changes.
            if (orders.Any(o => o.HasFlaggedResults) && _presenter.IsDirty())
            {
                return false;
            }
            return true;
        }

        public async Task RefreshAsync()
        {
            await Task.Run(() => ReloadRows());
            // The presenter is cleared only after the background reload has finished.
            _presenter.Clear();
        }

        private void ReloadRows()
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Rows whose orders no longer come back are force-removed; rows that still exist
                // keep their old values, because the fresh summaries are not merged.
                var ids = _orders.Select(o => o.Id).ToArray();
                var summaries = QuerySummaries(unitOfWork, ids);
                var missingIds = ids.Except(summaries.Select(s => s.Id)).ToArray();
                SaveOrders(_orders.Where(o => missingIds.Contains(o.Id)).ToArray(), true);
            }
        }

        public void Commit()
        {
            // Empties the list without telling the scheduler or the presenter.
            _orders.Clear();
        }

        public void ResetState()
        {
            // Sends every cached id except assigned ones to the scheduler, leaving the list
            // unchanged.
            _scheduler.SetIds(_orders.Select(o => o.Id).Except(_assignedIds).ToArray());
        }

        public void ApplyAssignments(Dictionary<int, int[]> assignments)
        {
            _assignments = assignments;
            // Only the keys are used to exclude ids from the scheduler; the dictionary itself is
            // stored whole.
            _assignedIds.AddRange(assignments.Keys);
        }

        public HashSet<int> GetSelectedIds()
        {
            lock (_orders)
            {
                // Returns a copy made under the lock, so the caller can read it while the list
                // keeps changing.
                return new HashSet<int>(_orders.Select(o => o.Id).Distinct());
            }
        }

        public bool IsBusy
        {
            // True when any cached row has flagged results, the same condition CanRelease checks.
            get { return _orders.Any(o => o.HasFlaggedResults); }
        }

        public void Dispose()
        {
            if (_presenter != null)
            {
                // Unsubscribing keeps the presenter's event from calling back into a disposed
                // instance.
                _presenter.SelectionChanged -= OnSourceChanged;
            }
            _presenter = null;
            if (_orders != null)
            {
                _orders.Clear();
                // After this AddSummaries sees the null and skips merging.
                _orders = null;
            }
        }
    }
}
