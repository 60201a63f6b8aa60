// Stand-in for the server-mode and selection types of DevExpress.Data (DevExpress not served): a
// VirtualServerModeSource asks its owner for rows in batches (ConfigurationChanged, MoreRows) and keeps the rows it
// was given in an inner list that a grid shows; the event arguments a grid raises about selection and summaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Data.Filtering;

namespace DevExpress.Data
{
    /// <summary>A sort by one expression, as a server-mode source is asked for it.</summary>
    public class ServerModeOrderDescriptor
    {
        public ServerModeOrderDescriptor(CriteriaOperator sortExpression, bool isDesc) { SortExpression = sortExpression; IsDesc = isDesc; }
        public CriteriaOperator SortExpression { get; }
        public bool IsDesc { get; }
    }

    /// <summary>The filter and sort a virtual source fetches rows for.</summary>
    public class VirtualServerModeConfigurationInfo
    {
        public VirtualServerModeConfigurationInfo(CriteriaOperator filter, ServerModeOrderDescriptor[] sortInfo) { Filter = filter; SortInfo = sortInfo ?? new ServerModeOrderDescriptor[0]; }
        public CriteriaOperator Filter { get; }
        public ServerModeOrderDescriptor[] SortInfo { get; }
    }

    public class VirtualServerModeRowsTaskResult
    {
        public VirtualServerModeRowsTaskResult(IEnumerable rows, bool moreRowsAvailable = false, object userData = null)
        { Rows = rows?.Cast<object>().ToList() ?? new List<object>(); MoreRowsAvailable = moreRowsAvailable; UserData = userData; }
        public IList<object> Rows { get; }
        public bool MoreRowsAvailable { get; }
        public object UserData { get; }
    }

    public class VirtualServerModeRowsEventArgs : EventArgs
    {
        public VirtualServerModeRowsEventArgs(VirtualServerModeConfigurationInfo configurationInfo, object userData, int currentRowCount, CancellationToken cancellationToken)
        { ConfigurationInfo = configurationInfo; UserData = userData; CurrentRowCount = currentRowCount; CancellationToken = cancellationToken; }
        public VirtualServerModeConfigurationInfo ConfigurationInfo { get; }
        public object UserData { get; set; }
        public int CurrentRowCount { get; }
        public CancellationToken CancellationToken { get; }
        public Task<VirtualServerModeRowsTaskResult> RowsTask { get; set; }
    }
    public delegate void VirtualServerModeRowsEventHandler(object sender, VirtualServerModeRowsEventArgs e);

    public class VirtualServerModeAcquireInnerListEventArgs : EventArgs
    {
        public IList InnerList { get; set; }
    }

    public class VirtualServerModeGetUniqueValuesEventArgs : EventArgs
    {
        public VirtualServerModeGetUniqueValuesEventArgs(string valuesPropertyName, CancellationToken cancellationToken) { ValuesPropertyName = valuesPropertyName; CancellationToken = cancellationToken; }
        public string ValuesPropertyName { get; }
        public CancellationToken CancellationToken { get; }
        public Task<object[]> UniqueValuesTask { get; set; }
    }

    /// <summary>
    /// A list that fills itself on demand: on a new filter or sort it raises ConfigurationChanged, then MoreRows while
    /// the handler says more rows are available, and appends the rows each RowsTask gives.
    /// </summary>
    public class VirtualServerModeSource : Component, IListSource
    {
        private IList innerList;
        private VirtualServerModeConfigurationInfo configuration = new VirtualServerModeConfigurationInfo(null, null);
        private object userData;
        private bool moreRows = true;
        private CancellationTokenSource cancellation = new CancellationTokenSource();

        public Type RowType { get; set; }

        public event VirtualServerModeRowsEventHandler ConfigurationChanged;
        public event VirtualServerModeRowsEventHandler MoreRows;
        public event EventHandler<VirtualServerModeGetUniqueValuesEventArgs> GetUniqueValues;
        public event EventHandler<VirtualServerModeAcquireInnerListEventArgs> AcquireInnerList;

        /// <summary>Raised (on the thread that started the fetch) once fetched rows stand in the list.</summary>
        internal event EventHandler RowsFetched;

        bool IListSource.ContainsListCollection => false;
        IList IListSource.GetList() => InnerList;

        /// <summary>The rows fetched so far.</summary>
        public IList InnerList
        {
            get
            {
                if (innerList == null)
                {
                    var e = new VirtualServerModeAcquireInnerListEventArgs();
                    AcquireInnerList?.Invoke(this, e);
                    innerList = e.InnerList ?? (IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(RowType ?? typeof(object)));
                }
                return innerList;
            }
        }

        public bool CanFetchMore => moreRows;

        /// <summary>Starts again with this filter and sort: the list is cleared and the first batch asked for.</summary>
        public void Configure(CriteriaOperator filter, ServerModeOrderDescriptor[] sortInfo)
        {
            configuration = new VirtualServerModeConfigurationInfo(filter, sortInfo);
            Refresh();
        }

        public void Refresh()
        {
            cancellation.Cancel();
            cancellation = new CancellationTokenSource();
            InnerList.Clear();
            moreRows = true;
            var e = new VirtualServerModeRowsEventArgs(configuration, null, 0, cancellation.Token);
            ConfigurationChanged?.Invoke(this, e);
            userData = e.UserData;
            if (e.RowsTask != null) Take(e); else FetchMore();
        }

        /// <summary>Asks the owner for the next batch.</summary>
        public void FetchMore()
        {
            if (!moreRows) return;
            var e = new VirtualServerModeRowsEventArgs(configuration, userData, InnerList.Count, cancellation.Token);
            MoreRows?.Invoke(this, e);
            Take(e);
        }

        private void Take(VirtualServerModeRowsEventArgs e)
        {
            var task = e.RowsTask;
            if (task == null) return;
            var token = e.CancellationToken;
            var context = SynchronizationContext.Current;
            task.ContinueWith(t =>
            {
                if (t.Status != TaskStatus.RanToCompletion || token.IsCancellationRequested) return;
                SendOrPostCallback append = _ =>
                {
                    if (token.IsCancellationRequested) return;
                    foreach (var row in t.Result.Rows) InnerList.Add(row);
                    moreRows = t.Result.MoreRowsAvailable;
                    userData = t.Result.UserData;
                    RowsFetched?.Invoke(this, EventArgs.Empty);
                };
                if (context != null) context.Post(append, null); else append(null);
            }, TaskScheduler.Default);
        }

        /// <summary>The distinct values of a column, as the owner gives them.</summary>
        public object[] GetUniqueColumnValues(string propertyName)
        {
            var e = new VirtualServerModeGetUniqueValuesEventArgs(propertyName, cancellation.Token);
            GetUniqueValues?.Invoke(this, e);
            if (e.UniqueValuesTask == null) return new object[0];
            if (e.UniqueValuesTask.Status == TaskStatus.Created) e.UniqueValuesTask.Start();
            return e.UniqueValuesTask.Result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) cancellation.Cancel();
            base.Dispose(disposing);
        }
    }

    /// <summary>A placeholder for a row an asynchronous source has not loaded yet.</summary>
    public sealed class NotLoadedObject
    {
        public static readonly NotLoadedObject Instance = new NotLoadedObject();
        private NotLoadedObject() { }
    }

    public delegate void OperationCompleted(object arguments);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -2147483648) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryProcess SummaryProcess { get; set; }
        public object FieldValue { get; set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public int RowHandle { get; set; }
        public object Item { get; set; }
        public bool IsTotalSummary => true;
    }

    public class SubstituteFilterEventArgs : EventArgs
    {
        public SubstituteFilterEventArgs(CriteriaOperator filter) { Filter = filter; }
        public CriteriaOperator Filter { get; set; }
    }
}
