/*
 * Shows the internal comments attached to one record in a DevExpress grid, fetched one page at a
 * time through a virtual server-mode source. The grid's MoreRows event drives LoadData, which
 * queries the comment service for the record set by DeleteById, projects rows to TModel and
 * returns the next page, while a configuration change rewinds the shared page cursor. New comments
 * go straight to the service, either for the current record or for a list of order ids. SaveRows
 * fills the in-memory list that the source takes as its inner list, and GetGridRows reads back
 * only the entries flagged as added.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraGrid;
using LIS.Automapper;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class VirtualCommentBinder<O, TModel> : IInternalCommentGrid, IDisposable where O : LISDTO where TModel : InternalCommentGridDTO
    {
        private int _recordCount;
        private EventHandler<VirtualServerModeRowsTaskResult> _dataChanged;
        private readonly IInternalCommentService<O> _internalCommentService;
        private int _IDElemento;
        private VirtualServerModeSource _virtualServerModeSource;
        private GridControl gridControl;
        private Task<VirtualServerModeRowsTaskResult> _persistentRowsTask;
        private readonly LocationType _currentLocation;
        private BindingList<TModel> feedbackSource;
        private bool _virtualServerModeSourcePopulated;
        private int _pageSize = 10;   // Almacena el tamaño de página fijo
        private int _currentPage;     // Almacena el cursor actual para saber por donde recuperar los comentarios.
        /// <summary>
        /// Set to 1 by a configuration change and swapped back to 0 by the next fetch; it is an int
        /// so Interlocked can read and clear it in one step.
        /// </summary>
        private int _resetPending;

        public VirtualCommentBinder(GridControl ChargeGrid, LocationType location)
        {
            gridControl = ChargeGrid;
            _currentLocation = location;
            // The service is created once per binder and released in Dispose.
            _internalCommentService = GetUserInfoService();
            feedbackSource = new BindingList<TModel>();
            ConfigureDataGrid();
            _virtualServerModeSourcePopulated = true;
        }

        public void Dispose()
        {
            _internalCommentService?.Dispose();
            _virtualServerModeSource.Dispose();
        }

        public int RecordCount
        {
            get { return _recordCount; }
            private set
            {
                _recordCount = value;
            }
        }

        private void ConfigureDataGrid()
        {
            _virtualServerModeSource = new VirtualServerModeSource();
            _virtualServerModeSource.RowType = typeof(TModel);
            // Handlers are attached before the source becomes the grid's DataSource, so the grid's
            // first request for rows already reaches LoadData.
            _virtualServerModeSource.ConfigurationChanged += OnConfigurationChanged;
            _virtualServerModeSource.MoreRows += OnMoreRows;
            _virtualServerModeSource.AcquireInnerList += OnAcquireList;
            gridControl.DataSource = _virtualServerModeSource;
        }

        private void OnAcquireList(object sender, VirtualServerModeAcquireInnerListEventArgs e)
        {
            // The source's inner list is feedbackSource, the same list SaveRows clears and
            // refills.
            e.InnerList = feedbackSource;
        }

        public void ApplySearch(string ClientName)
        {
            InternalCommentDTO newInternalComment = new()
            {
                Text = ClientName,
                Date = DateTime.Now,
                Origin = _currentLocation,
                EmployeeId = UserAuthenticator.CurrentUserId
            };

            // Goes to the record last set through DeleteById; the grid is not refreshed here, so
            // the new comment appears only when rows are fetched again.
            _internalCommentService.AddInternalComment(_IDElemento, newInternalComment);
        }

        public void ExportByIds(IList<int> orderIds, string ClientName)
        {
            InternalCommentDTO newInternalComment = new()
            {
                Text = ClientName,
                Date = DateTime.Now,
                Origin = _currentLocation,
                EmployeeId = UserAuthenticator.CurrentUserId
            };

            // A single comment object is passed for every id in the list.
            _internalCommentService.AddMultipleInternalComment(orderIds, newInternalComment);
        }

        /// <summary>
        /// Denota cual es el registro al cual los comentarios estan enlazados.
        /// </summary>
        /// <param name="ID">Id de la orden, u otro registro.</param>
        public void DeleteById(int ID)
        {
            _IDElemento = ID;

            if (!_virtualServerModeSourcePopulated)
            {
                ConfigureDataGrid();
                _virtualServerModeSourcePopulated = true;
            }
            else gridControl.MainView.RefreshData();
        }
        /// <summary>
        /// Shows the given comments in the grid in place of the ones it holds.
        /// </summary>
        public void SaveRows<T>(IList<T> rows) where T : InternalCommentGridDTO
        {
            feedbackSource.Clear();
            foreach (TModel row in rows.OfType<TModel>())
            {
                feedbackSource.Add(row);
            }
            gridControl.MainView.RefreshData();
        }

        public void Reload()
        {
            gridControl.MainView.RefreshData();
        }
        public bool HasChanges()
        {
            return RecordCount > 0;
        }

        private void OnMoreRows(object sender, VirtualServerModeRowsEventArgs e)
        {
            LoadData(e);
        }

        private void OnConfigurationChanged(object sender, VirtualServerModeRowsEventArgs e)
        {
            // Marks the paging cursor for reset so the next fetch starts again at the first comment.
            Interlocked.Exchange(ref _resetPending, 1);
        }

        private void LoadData(VirtualServerModeRowsEventArgs e)
        {
            // A fetch that is still running makes this request wait for it, which keeps two
            // tasks from moving the shared cursor at once.
            Task previousTask = null;
            if (_persistentRowsTask != null)
            {
                if (_persistentRowsTask.IsCompleted == false)
                {
                    previousTask = _persistentRowsTask;
                }
            }

            // Reading and clearing the flag together means one configuration change rewinds the
            // cursor only once, even when fetches overlap.
            bool reset = Interlocked.Exchange(ref _resetPending, 0) == 1;
            Func<VirtualServerModeRowsTaskResult> method = () =>
            {
                if (reset) _currentPage = 0;
                var enumerator = e.UserData as IEnumerator<O>;
                bool morePagesAvailable = true;
                // The total is counted again for every page, so the stop test below uses the
                // current number of comments for the record.
                RecordCount = GetQueryableData().Count();

                var data = GetData(e.ConfigurationInfo).ToList();

                // Worked example with 23 comments and pages of 10: the fetches skip 0, 10 and 20
                // rows, the cursor reaches 10, 20 and 30, and only at 30, which is at least 23,
                // does the grid hear there are no more pages.
                _currentPage += _pageSize;

                if ((_currentPage >= RecordCount) == true) morePagesAvailable = false;

                return new VirtualServerModeRowsTaskResult(data, morePagesAvailable, enumerator);
            };

            // When a fetch is still running, this one is chained after it, so each fetch starts
            // from the cursor the previous one left.
            _persistentRowsTask = previousTask == null
                ? Task.Factory.StartNew(method, e.CancellationToken)
                : previousTask.ContinueWith(_ => method(), e.CancellationToken, TaskContinuationOptions.None, TaskScheduler.Default);
            // Listeners of RowsFetched get each page's result once the fetch task has finished.
            var result = _persistentRowsTask.ContinueWith((task) => { if (task.IsCompleted) OnLoadComlete(task.Result); });
            e.RowsTask = _persistentRowsTask;
        }

        private IEnumerable<TModel> GetData(VirtualServerModeConfigurationInfo info)
        {
            // Skips the rows already handed out and takes the next page; the configuration info
            // passed in is not used.
            return 
                GetQueryableData()
                .Skip(_currentPage)
                .Take(_pageSize)
                .ToListAsync()
                .Result
                .Cast<TModel>();
        }

        private void OnLoadComlete(VirtualServerModeRowsTaskResult result)
        {
            // A page result is not passed on to listeners once the grid no longer has a window
            // handle.
            if (gridControl.IsHandleCreated == false)
                return;

            _dataChanged?.Invoke(this, result);
        }

        private IQueryable<TModel> GetQueryableData()
        {
            // Comments of the current record, projected to TModel with the shared mapper
            // configuration.
            return _internalCommentService
                .GetInternalComments(_IDElemento)
                .ProjectTo<TModel>(LISMapper.Instance.ConfigurationProvider);
        }

        private IInternalCommentService<O> GetUserInfoService()
        {
            // The comment service is made by the provider service registered in the global
            // configuration.
            return
                GlobalConfiguration.Current.Services.Get<IProviderService>().CreateInternalCommentService<O>();
        }

        public event EventHandler<VirtualServerModeRowsTaskResult> RowsFetched
        {
            // Explicit accessors store the handlers in _dataChanged, which OnLoadComlete invokes.
            add => _dataChanged += value;
            remove => _dataChanged -= value;
        }

        public IEnumerable<InternalCommentGridDTO> GetGridRows()
        {
            // Only entries marked as added are returned, not every row the list holds.
            return feedbackSource.Where(internalComment => internalComment.Added).ToList();
        }
    }
}
