/*
 * Feeds a DevExpress grid in infinite-scroll mode from a search service. The
 * VirtualServerModeSource raises MoreRows, and each request builds a query from the service's
 * items, the filter expressions set in code, the grid's own filter criteria and its sort order,
 * then fetches the next batch starting at _skipRows. Fetches are chained so that one runs after
 * another. Each fetch advances _skipRows unless the grid's configuration changed meanwhile; a
 * change is tracked by _configVersion and resets the offset to zero. After a batch arrives,
 * RowsLoaded is raised and the navigator buttons are refreshed on the UI thread. Build must be
 * called before SetDataSource, SetBatch or any fetch, because all of them use the grid control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Core.Extensions;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Archive.Repository;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Logging.NLog;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using GridEntity2 = LIS.Express.Core.GridEntity2;

namespace App.Billing
{
    internal class VirtualGridDataSource<TSourceDto> : IDataSource2<TSourceDto>, IDisposable, INavigatableControl where TSourceDto : LISDTO
    {
        /// <summary>
        /// Отслеживание событий изменения фильтра
        /// </summary>
        public event EventHandler<FilterFieldEventArgs> FilterFieldRequested;
        /// <summary>
        /// Raised from the continuation of each fetch task, and only while the grid has a window
        /// handle, right after the button refresh is queued.
        /// </summary>
        public event EventHandler<VirtualServerModeRowsTaskResult> RowsLoaded;

        private readonly ISearchOperationService<TSourceDto> _service;

        /// <summary>
        /// Кол-во загружаемых строчек с БД одним запросом
        /// при скроле вниз подгружатеся на 1000 записей  больше.
        /// </summary>
        private int batchSize = 1000;

        /// <summary>
        /// Offset of the next batch in the ordered query. It grows by batchSize after each fetch
        /// and drops back to zero when the grid's filter or sort changes.
        /// </summary>
        private int _skipRows;

        // We store the items loaded from the server here.
        private BindingList<TSourceDto> feedbackSource;

        /// <summary>
        /// The DevExpress source bound to the grid; its events drive all loading, unique-value
        /// lookups and list acquisition.
        /// </summary>
        private VirtualServerModeSource _virtualServerModeSource;
        private GridControl gridControl;
        /// <summary>
        /// Last fetch started; a MoreRows request that arrives while it is running is chained onto
        /// it.
        /// </summary>
        private Task<VirtualServerModeRowsTaskResult> _sourceTask;
        /// <summary>
        /// Predicates applied to the service query before the grid's own filter criteria; SetFilter
        /// replaces them as a whole.
        /// </summary>
        private readonly List<System.Linq.Expressions.Expression<Func<TSourceDto, bool>>> Filters;
        private NavigatableControlHelper _helper;
        private int _recordCount;
        /// <summary>
        /// A fetch captures this before it starts; if it differs when the fetch ends, the offset is
        /// left alone, so the reset made by a configuration change is not overwritten. Volatile so
        /// the fetch thread reads the latest value.
        /// </summary>
        private volatile int _configVersion;

        /// <summary>
        /// Общее кол-во записей в базе.
        /// </summary>
        public int RecordCount
        {
            get { return _recordCount; }
            // Set by every fetch to the count of the fully filtered query, with code filters and
            // grid criteria both applied.
            private set { _recordCount = value; }
        }
        
        private readonly int _position;

        /// <summary>
        /// Позиция в наборе записей.
        /// </summary>
        public int Position
        {
            get { return _position; }
        }

        /// <summary>
        /// When a list is passed, it becomes the inner list the source fills with loaded rows, so
        /// the caller shares the same collection.
        /// </summary>
        public VirtualGridDataSource(ISearchOperationService<TSourceDto> service, BindingList<TSourceDto> list = null)
        {
            _service = service;
            feedbackSource = list ?? new BindingList<TSourceDto>();
            Filters = new List<System.Linq.Expressions.Expression<Func<TSourceDto, bool>>>();
            _helper = new NavigatableControlHelper();
            // Wired before Build, so at this point no grid is known yet.
            InitVirtualServerModeSource();
        }

        private void InitVirtualServerModeSource()
        {
            // RowType tells the source which type the rows have, so it can read their properties.
            _virtualServerModeSource = new VirtualServerModeSource { RowType = typeof(TSourceDto) };
            _virtualServerModeSource.ConfigurationChanged += OnVirtualServerModeSourceConfigurationChanged;
            _virtualServerModeSource.MoreRows += DataSource_MoreRows;
            _virtualServerModeSource.GetUniqueValues += OnVirtualServerModeSourceGetUniqueValues;
            _virtualServerModeSource.AcquireInnerList += OnVirtualServerModeSourceAcquireInnerList;
        }

        private void OnVirtualServerModeSourceAcquireInnerList(object sender, VirtualServerModeAcquireInnerListEventArgs e)
        {
            // The source keeps loaded rows here, so GetAllEntities and GetDataSource return only
            // the rows fetched so far.
            e.InnerList = feedbackSource;
        }

        public GridEntity2.Enum.GridDataSourceType DataSourceType => GridEntity2.Enum.GridDataSourceType.ScrollInfinite;

        /// <summary>
        /// Ids of every record the source shows, with the filters set in code applied; read from
        /// the service, not from the rows fetched so far.
        /// </summary>
        public IEnumerable<int> AllIds => _service.GetAll().Where(Filters).Select(dto => dto.Id).ToList();

        /// <summary>
        /// Установка привязки к гриду.
        /// </summary>
        /// <param name="gridControl"></param>
        public void Build(GridControl gridControl)
        {
            this.gridControl = gridControl;
        }
        private IEnumerable<TSourceDto> GetSourceDto(VirtualServerModeConfigurationInfo info)
        {
            // ToListAsync().Result blocks until the query finishes; this runs inside the fetch
            // task. Example: with batchSize 1000 and _skipRows 2000, rows 2001 to 3000 in sort
            // order are returned.
            return
                SourceLinqResult(info).Cast<TSourceDto>().Skip(_skipRows).Take(batchSize).ToListAsync()
                    .Result.Cast<TSourceDto>();
        }

        private IQueryable SourceLinqResult(VirtualServerModeConfigurationInfo info)
        {
           
            // Base query: all service items narrowed by the filter expressions set in code.
            var result = GetFilteredSortedDataSource(info);

            var converter = new CriteriaToExpressionConverter();

            // The grid's filter criteria are converted to a LINQ expression and appended as a
            // further Where.
            var filteredResult = result.AppendWhere(converter, info.Filter);

            // Without grid sort info, rows are ordered by Id ascending, so consecutive Skip/Take
            // batches follow a fixed order.
            var sortedResult = filteredResult.MakeOrderBy(converter, info.SortInfo != null && info.SortInfo.Length != 0
                ? info.SortInfo
                : new[] { new ServerModeOrderDescriptor(CriteriaOperator.Parse(TypeUtils.GetPropertyName<TSourceDto, int>(dto => dto.Id)), false) });

            return sortedResult;
        }

        private IQueryable<TSourceDto> GetFilteredSortedDataSource(VirtualServerModeConfigurationInfo info)
        {
            var result = _service.GetAll().Where(Filters);
            return result;
        }

        private bool OnVirtualServerModeSourceIsDrilledDown(object arg)
        {
            return false;
        }

        private bool OnVirtualServerModeSourceIsGrouped(object arg)
        {
            return false;
        }

        private object[] OnVirtualServerModeSourceGetUniqueValues(string columnName)
        {
            try
            {
                // Blocks until all visible row values are read, then removes duplicates and sorts
                // them. Any exception is logged and an empty array is returned.
                return Task.Run(async () => await GetUniqueValuesAsync(columnName)).Result.Distinct().OrderBy(x => x).ToArray();
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }

            return new object[0];
        }

        //при доваивании строк. спрашиваем их из БД.
        private void DataSource_MoreRows(object sender, VirtualServerModeRowsEventArgs e)
        {
            // Only one fetch runs at a time; a MoreRows request that arrives while the previous
            // batch is still loading waits for it and still hands back its RowsTask.
            var previousTask = _sourceTask != null && !_sourceTask.IsCompleted ? _sourceTask : null;
            // Captured before the fetch starts and compared after it ends.
            var version = _configVersion;
            Func<VirtualServerModeRowsTaskResult> fetch = () =>
            {
                // The enumerator carried in UserData is handed back unchanged in the result.
                var enumerator = e.UserData as IEnumerator<TSourceDto>;
                bool hasMoreRows = true;

                // Counted on every batch, so hasMoreRows reflects the data as it is now.
                RecordCount = SourceLinqResult(e.ConfigurationInfo).Cast<TSourceDto>().Count();
                var rows =
                   GetSourceDto(e.ConfigurationInfo).ToList();

                if (version == _configVersion)
                    _skipRows = _skipRows + batchSize;

                // Example: with RecordCount 2500 and batchSize 1000, the third fetch raises
                // _skipRows to 3000, which is at least 2500, so the source stops asking for more
                // rows.
                if (_skipRows >= RecordCount)
                    hasMoreRows = false;

                return new VirtualServerModeRowsTaskResult(rows, hasMoreRows, enumerator);
            };
            // A running fetch gets a continuation instead of a parallel task; both paths use the
            // request's cancellation token.
            _sourceTask = previousTask == null
                ? Task.Factory.StartNew(fetch, e.CancellationToken)
                : previousTask.ContinueWith(_ => fetch(), e.CancellationToken, TaskContinuationOptions.None, TaskScheduler.Default);
            // Runs after the fetch to notify listeners with its result.
            _ = _sourceTask.ContinueWith((t) =>
            {
                if (t.IsCompleted)
                {
                    OnDataSource_RowsFetched(t.Result);
                }
            });
            // The source waits on this task to receive the rows.
            e.RowsTask = _sourceTask;
        }

        private void OnDataSource_RowsFetched(VirtualServerModeRowsTaskResult task)
        {
            // Nothing is raised while the grid has no handle; BeginInvoke queues the button update
            // onto the grid's UI thread.
            if (gridControl.IsHandleCreated)
            {
                gridControl.BeginInvoke(OnGridControlHandleCreated);
                RowsLoaded?.Invoke(this, task);
            }
        }

        private void OnGridControlHandleCreated()
        {
            _helper.UpdateButtons();
        }

        private void OnVirtualServerModeSourceConfigurationChanged(object sender, VirtualServerModeRowsEventArgs e)
        {
            // The grid reported a new filter or sort, so the next fetch starts from the first row.
            // The version bump keeps a fetch that is still running from moving the offset again.
            _configVersion++;
            _skipRows = 0;
        }

        private async Task<IList<object>> GetUniqueValuesAsync(string propertyName)
        {
            // Values are read only from rows currently in the grid view, so records not yet loaded
            // do not contribute. MainView is cast to GridView, so this code path expects that view
            // type.
            var gridView = (GridView)gridControl.MainView;
            int rowCount = gridView.RowCount;
            List<object> values = new List<object>(rowCount);

            for (int i = 0; i < rowCount; i++)
            {
               var temp= await gridView.GetRowCellValueAsync<object>(i, propertyName);
                values.Add(temp);
            }

            return values;
        }

        private void OnVirtualServerModeSourceGetUniqueValues(object sender, VirtualServerModeGetUniqueValuesEventArgs e)
        {
            // Subscribers to FilterFieldRequested can supply the values through Values, with the
            // grid control as sender; if none do, the values come from the grid's loaded rows.
            e.UniqueValuesTask = new Task<object[]>(() =>
            {

                    var valuesEventArgs = new FilterFieldEventArgs(e.ValuesPropertyName);
                    FilterFieldRequested?.Invoke(gridControl, valuesEventArgs);
                    return valuesEventArgs.Values ?? OnVirtualServerModeSourceGetUniqueValues(e.ValuesPropertyName);
                      
                
            }, e.CancellationToken);
        }

        public void AddNavigator(INavigatorOwner owner)
        {
            _helper.AddNavigator(owner);
        }

        public void RemoveNavigator(INavigatorOwner owner)
        {
            _helper.RemoveNavigator(owner);
        }

        public bool IsActionEnabled(NavigatorButtonType type)
        {
            // The helper methods always return false, so First, Prev, PrevPage, Next, NextPage and
            // Last are reported disabled, while every other button type is enabled.
            switch (type)
            {
                case NavigatorButtonType.First:
                case NavigatorButtonType.PrevPage:
                case NavigatorButtonType.Prev:
                    return OnVirtualServerModeSourceIsGrouped(null);
                case NavigatorButtonType.Next:
                case NavigatorButtonType.NextPage:
                case NavigatorButtonType.Last:
                    return OnVirtualServerModeSourceIsDrilledDown(null);
            }
            return true;
        }

        public void DoAction(NavigatorButtonType type)
        {
            // Every navigator action only refreshes the button states.
            _helper.UpdateButtons();
        }

        #region ISource<TSourceDto> - работа с элементами гида.

        #region Fetch

        /// <summary>
        /// Выбор всех записей.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TSourceDto> GetAllEntities()
        {
            return feedbackSource;
        }

        /// <summary>
        /// Удаление записи из пердставления.
        /// </summary>
        /// <param name="filter">Условие фильтации запистей</param>
        public void RemoveOfDataSource(Predicate<TSourceDto> filter)
        {

        }

        #endregion Fetch

        #region CreateUpdate

        /// <summary>
        /// Установка коллекции данных.
        /// </summary>
        /// <param name="lists">Данные для источника данных представления.</param>
        public void SetDataSource(IList<TSourceDto> lists = null)
        {
            // The first call binds the server-mode source to the grid; later calls ask the source
            // to reload.
            if (gridControl.DataSource == null)
                gridControl.DataSource = _virtualServerModeSource;
            else
                _virtualServerModeSource.Refresh();
        }
        public void InsertInDataSource(TSourceDto item, int position)
        {

        }

        /// <summary>
        /// Добавить объект в источик данных представления.
        /// </summary>
        /// <param name="item">Добавляемый объект.</param>
        public void AddToDataSource(TSourceDto item)
        {

        }

        /// <summary>
        /// Добавить группу данных в источик данных представления.
        /// </summary>
        /// <param name="list">Добавляемые данные.</param>
        public void AddToDataSource(IList<TSourceDto> list)
        {

        }

        public IEnumerable<TSourceDto> GetDataSource()
        {
            return feedbackSource;
        }

        public void Clear()
        {

        }
        #endregion CreateUpdate
        #endregion ISource<T> - работа с элементами гида.

        ///<inheritdoc/>
        public void SetFilter(params System.Linq.Expressions.Expression<Func<TSourceDto, bool>>[] filters)
        {
            // Null entries are skipped, and an empty call removes every code filter; the change
            // takes effect on the next query.
            Filters.Clear();
            foreach (var filter in filters.Where(c => c != null))
                Filters.Add(filter);
        }

        ///<inheritdoc/>
        public void SetBatch(int batch)
        {
            // RefreshDataSource makes the grid reload its rows using the new batch size.
            batchSize = batch;
            gridControl.RefreshDataSource();
        }

        public void Dispose()
        {
            Filters?.Clear();
            _virtualServerModeSource.Dispose();
        }
    }
}
