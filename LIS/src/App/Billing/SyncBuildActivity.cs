/*
 * QueryBuilder2 wraps one GridBuilder2 and collects setup delegates and entity predicates through
 * chained With methods, each returning the same instance. Open runs the combined setup on the grid
 * builder, hands every stored predicate to it and only then initialises the grid, so With calls
 * meant for that load must come before Open. RangeFilter reads its two controls when
 * WithRangeFilter runs, turning their current values into a fixed inclusive range expression, or
 * into null when both ends are unset, in which case no filter is stored. Visibility changes from
 * the grid builder are re-raised as ItemSelected, and most other methods forward straight to the
 * grid builder.
 */
using LIS.Controls.DevExpressControls.GridControl;
using LIS.Utils.DateTimes;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.DataTransferObjects;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Build
    /// </summary>
    /// <typeparam name="TEntity">MIVITIX.Core.Domain.Data.Entities.LISEntity</typeparam>
    /// <typeparam name="TDTO">MIVITIX.Core.DataTransferObjects.LISDTO</typeparam>
    internal class QueryBuilder2<TEntity, TDTO> :
        IOrderEditor, IDisposable
        where TEntity : MIVITIX.Core.Domain.Data.Entities.LISEntity
        where TDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        /// <summary>
        /// Owned by this instance: it is created in the constructor and disposed in Dispose, and
        /// nearly every public member delegates to it.
        /// </summary>
        private readonly GridBuilder2<TEntity, TDTO> gridBuilder;
        /// <summary>
        /// Multicast delegate built up by WithSetup; it stays null until the first WithSetup call,
        /// and Open invokes it unguarded, so at least one WithSetup must precede Open.
        /// </summary>
        private Action<GridBuilder2<TEntity, TDTO>> setup;
        /// <summary>
        /// Predicates gathered by the filter methods in call order; they reach the grid builder
        /// only inside Open, so a filter added after Open is not applied by that Open.
        /// </summary>
        private readonly IList<Expression<Func<TEntity, bool>>> filters;
        /// <summary>
        /// Raised from OnVisibilityChanged, passing the grid builder's sender and column descriptor
        /// through unchanged.
        /// </summary>
        public event RowActionHandler ItemSelected;
        public QueryBuilder2()
        {
            this.gridBuilder = new GridBuilder2<TEntity, TDTO>();
            this.filters = new List<Expression<Func<TEntity, bool>>>();
            // Subscribes once per instance, so ItemSelected subscribers receive the grid builder's
            // VisibilityChanged notifications.
            SubscribeEvents();
        }
        private void SubscribeEvents()
        {
            this.gridBuilder.VisibilityChanged += new GridBuilder2<TEntity, TDTO>.VisibilityChangedHandler(OnVisibilityChanged);
        }
        /// <summary>
        /// Levereage configuration
        /// </summary>
        /// <param name="configuration">Configurathin</param>
        public QueryBuilder2<TEntity, TDTO> WithSetup(Action<GridBuilder2<TEntity, TDTO>> configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            // += combines delegates, so repeated calls stack configurations that Open runs in the
            // order they were added, all against the same grid builder.
            this.setup += configuration;
            return this;
        }
        /// <summary>
        /// Load entities
        /// </summary>
        public void Open()
        {
            // Order matters: the setup delegates configure the grid builder first, then every
            // stored filter is handed over, and only after that is the grid initialised.
            this.setup(this.gridBuilder);
            this.ApplyFilters();
            this.gridBuilder.InitializeGrid();
        }
        public void Close()
        {
            // Close releases nothing; it only refreshes the grid builder's data, so Dispose is
            // still needed afterwards.
            this.gridBuilder.RefreshData();
        }
        /// <summary>
        /// Add GridControl
        /// </summary>
        /// <param name="ChargeGrid">GridControl</param>
        public QueryBuilder2<TEntity, TDTO> WithGrid(CustomGridControl ChargeGrid)
        {
            this.gridBuilder.Grid = ChargeGrid;
            return this;
        }
        /// <summary>
        /// Add Grid menager
        /// </summary>
        /// <param name="grid">Grid menager</param>
        public QueryBuilder2<TEntity, TDTO> WithSort(CustomGridView grid)
        {
            // Despite the method name, this assigns the grid view on the builder rather than a
            // sort order.
            this.gridBuilder.View = grid;
            return this;
        }
        public void SetStatus(EntityStatus status)
        {
            this.gridBuilder.ApplyStatusFilter(status);
        }
        public void Save()
        {
            this.gridBuilder.Commit();
        }
        public void Cancel()
        {
            this.gridBuilder.SetDefaultSort();
        }
        public void ShowReport(Form owner, ReportTypeEnum reportType = ReportTypeEnum.all, ReportFormat format = ReportFormat.none, Dictionary<string, object> parameters = null, bool print = false)
        {
            this.gridBuilder.ShowReport(owner, reportType, format, parameters, print);
        }
        #region Conditions
        /// <summary>
        /// Add condition
        /// </summary>
        /// <param name="condition">Condition</param>
        public QueryBuilder2<TEntity, TDTO> WithFilter(Expression<Func<TEntity, bool>> condition)
        {
            // A null condition is ignored rather than stored, so callers can pass an optional
            // expression without checking it.
            if (condition != null)
            {
                this.filters.Add(condition);
            }
            return this;
        }
        /// <summary>
        /// Condition (it will add When controle and value is different from from default)
        /// </summary>
        /// <typeparam name="TType">IComparable</typeparam>
        /// <typeparam name="TControl">Control</typeparam>
        /// <param name="property">Entity parameter</param>
        /// <param name="control">Contorl</param>
        /// <param name="readValue">Read value of control</param>
        public QueryBuilder2<TEntity, TDTO> WithSingleValueFilter<TType, TControl>(Expression<Func<TEntity, TType>> property, TControl control, Func<TControl, TType> readValue) where TControl : Control
        {
            // The helper's Predicate is read immediately and its result stored; a null result adds
            // nothing to the filter list.
            Expression<Func<TEntity, bool>> predicate = new ControlValueFilter<TEntity, TType, TControl>(control
                                            , property, readValue).Predicate;
            if (predicate != null)
            {
                this.filters.Add(predicate);
            }
            return this;
        }
        public QueryBuilder2<TEntity, TDTO> WithTextSearch<TControl>(Expression<Func<TEntity, IEnumerable<string>>> property, TControl control, Func<TControl, string> readValue) where TControl : Control
        {
            // Same pattern as the other control-based filters: only a non-null TextPredicate is
            // kept.
            Expression<Func<TEntity, bool>> predicate = new ControlTextFilter<TEntity, TControl>(control
                                            , property, readValue).TextPredicate;
            if (predicate != null)
            {
                this.filters.Add(predicate);
            }
            return this;
        }
        /// <summary>
        /// Combine condition
        /// </summary>
        /// <typeparam name="TType">IComparable</typeparam>
        /// <typeparam name="TControl">Control</typeparam>
        /// <param name="property">Entity parameter</param>
        /// <param name="fromControl">From control</param>
        /// <param name="toControl">To control</param>
        /// <param name="readValue">Read value of control</param>
        /// <param name="defaultFrom">Default value</param>
        public QueryBuilder2<TEntity, TDTO> WithRangeFilter<TType, TControl>(Expression<Func<TEntity, TType>> property, TControl fromControl, TControl toControl, Func<TControl, TType> readValue, string defaultFrom = "", string defaultTo = "") where TType : IComparable where TControl : Control
        {
            // RangeFilter.Predicate reads both controls now, so the range is fixed at this call;
            // it yields null when both ends are unset, leaving the query unfiltered on this
            // property.
            Expression<Func<TEntity, bool>> predicate = new RangeFilter<TEntity, TType, TControl>(fromControl
                                            , toControl, property, readValue, defaultFrom, defaultTo).Predicate;
            if (predicate != null)
            {
                this.filters.Add(predicate);
            }
            return this;
        }
        /// <summary>
        /// Condition (it will add When list of selected value are notempty)
        /// </summary>
        /// <typeparam name="TType">IComparable</typeparam>
        /// <typeparam name="TControl">Control</typeparam>
        /// <param name="property">Entity parameter</param>
        /// <param name="control">Control</param>
        /// <param name="readValue">Read value of control</param>
        public QueryBuilder2<TEntity, TDTO> WithMultiValueFilter<TType, TControl>(Expression<Func<TEntity, TType>> property, TControl control, Func<TControl, IEnumerable<TType>> readValue) where TType : IComparable where TControl : Control
        {
            // ContainsFilter takes the property before the control, unlike the other helpers; a
            // null Predicate is skipped.
            Expression<Func<TEntity, bool>> predicate = new ContainsFilter<TEntity, TType, TControl>(property, control
                                            , readValue).Predicate;
            if (predicate != null)
            {
                this.filters.Add(predicate);
            }
            return this;
        }
        /// <summary>
        /// Condition (it will add When list of selected value are notempty)
        /// </summary>
        /// <typeparam name="TType">IComparable</typeparam>
        /// <typeparam name="TControl">Control</typeparam>
        /// <param name="property">Entity parameter</param>
        /// <param name="control">Control</param>
        /// <param name="readValue">Read value of control</param>
        public QueryBuilder2<TEntity, TDTO> WithMultiSelectFilter<TType, TControl>(Expression<Func<TEntity, IEnumerable<TType>>> property, TControl control, Func<TControl, IEnumerable<TType>> readValue) where TControl : Control
        {
            Expression<Func<TEntity, bool>> predicate = new ControlItemFilter<TEntity, TType, TControl>(control, property, readValue).Predicate;
            if (predicate != null)
            {
                this.filters.Add(predicate);
            }
            return this;
        }
        private void ApplyFilters()
        {
            // Each predicate is passed separately, in the order it was added.
            foreach (Expression<Func<TEntity, bool>> filter in this.filters)
            {
                this.gridBuilder.WithFilter(filter);
            }
        }
        public void SetMode(GridDefinition definition)
        {
            // A null definition is ignored; otherwise each column's name and group index go to
            // AddStatusColumn in the definition's column order.
            if (definition == null)
            {
                return;
            }
            foreach (GridColumn2 column in definition.Columns)
            {
                this.gridBuilder.AddStatusColumn(column.Name, column.GroupIndex);
            }
        }
        /// <summary>
        /// List of unique index (identificator)
        /// </summary>
        public IEnumerable<int> VisibleIds
        {
            get
            {
                return this.gridBuilder.GetSelectedRowHandles();
            }
        }
        /// <summary>
        /// List of indexes of checked rows
        /// </summary>
        public IEnumerable<int> Selection
        {
            get
            {
                return this.gridBuilder.SelectedRows;
            }
            set
            {
            }
        }
        private void OnVisibilityChanged(object sender, ColumnDescriptor descriptor)
        {
            // Copying the event to a local before the null check prevents a subscriber that
            // unsubscribes between the check and the call from causing a null invocation.
            RowActionHandler event_ = this.ItemSelected;
            if (event_ != null)
            {
                event_(sender, descriptor);
            }
        }

        /// <summary>
        /// Release the resources
        /// </summary>
        public void Dispose()
        {
            // Besides disposing the grid builder, this drops the setup delegates and stored
            // filters, so a later Open would throw on the null setup.
            if (this.gridBuilder != null)
            {
                this.gridBuilder.Dispose();
            }
            this.setup = null;
            this.filters.Clear();
        }
        #endregion
    }
    /// <summary>
    /// Condition IComparable
    /// </summary>
    /// <typeparam name="TEntity">Entity</typeparam>
    /// <typeparam name="TType">IComparable</typeparam>
    /// <typeparam name="TControl">Type of control</typeparam>
    internal class RangeFilter<TEntity, TType, TControl>
        where TType : IComparable
        where TControl : Control
    {
        /// <summary>
        /// Controls for the lower and upper bound of one property; readValue turns each control's
        /// content into a TType value.
        /// </summary>
        private readonly TControl fromControl;
        private readonly TControl toControl;
        private readonly Expression<Func<TEntity, TType>> property;
        private readonly Func<TControl, TType> readValue;
        /// <summary>
        /// Fallbacks for an empty lower or upper bound, used only when TType is string.
        /// </summary>
        private readonly string defaultFrom = "";
        private readonly string defaultTo = "";
        public RangeFilter(TControl fromControl, TControl toControl, Expression<Func<TEntity, TType>> property, Func<TControl, TType> readValue, string defaultFrom = "", string defaultTo = "")
        {
            this.fromControl = fromControl;
            this.toControl = toControl;
            this.property = property;
            this.readValue = readValue;
            this.defaultFrom = defaultFrom;
            this.defaultTo = defaultTo;
        }
        public Expression<Func<TEntity, bool>> Predicate
        {
            get
            {
                // Both controls are read on every access of Predicate, so each access reflects
                // their current content.
                IComparable from = this.readValue(this.fromControl);
                IComparable to = this.readValue(this.toControl);
                // DateTimeSqlRange.MinValue is treated as an unset date bound; when both ends are
                // unset no predicate is produced and the caller adds no filter.
                if (from is DateTime)
                {
                    DateTime fromDate = (DateTime)from;
                    if (fromDate == DateTimeSqlRange.MinValue && to is DateTime && (DateTime)to == DateTimeSqlRange.MinValue)
                    {
                        return null;
                    }
                }
                // The same rule for int bounds, with int.MinValue as the unset marker.
                if (from is int)
                {
                    if ((int)from == int.MinValue && (int)to == int.MinValue)
                    {
                        return null;
                    }
                }
                // For strings, null and empty both count as unset.
                if (typeof(TType) == typeof(string))
                {
                    if (string.IsNullOrEmpty((string)from) && string.IsNullOrEmpty((string)to))
                    {
                        return null;
                    }
                }
                // Convert min and max date to SQL min and max
                if (from is DateTime)
                {
                    DateTime fromDate = (DateTime)from;
                    // From here at most one end is unset. A missing lower date becomes one second
                    // after DateTimeSqlRange.MinValue, so from = MinValue and to = X yields
                    // MinValue+1s <= value <= X.
                    if (fromDate == DateTimeSqlRange.MinValue)
                    {
                        from = DateTimeSqlRange.MinValue.AddSeconds(1);
                    }
                }
                // Check if text value is empty -> convert empty to default
                if (typeof(TType) == typeof(string))
                {
                    if (string.IsNullOrEmpty((string)from))
                    {
                        // An empty lower text bound falls back to defaultFrom; with from = "",
                        // defaultFrom = "A" and to = "M" the filter becomes "A" <= value <= "M".
                        from = this.defaultFrom;
                    }
                }
                if (to is DateTime)
                {
                    DateTime toDate = (DateTime)to;
                    // A missing upper date is widened to DateTimeSqlRange.MaxValue, so a lower
                    // date X alone matches every value from X up to that maximum.
                    if (toDate == DateTimeSqlRange.MinValue)
                    {
                        to = DateTimeSqlRange.MaxValue;
                    }
                }
                // The as-cast yields null for any non-int value, so this only fires for an int
                // upper bound; from = 5 and to = int.MinValue give 5 <= value <= 2147483647. A
                // lower int.MinValue is kept, since no int lies below it.
                if (to as int? == int.MinValue)
                {
                    to = int.MaxValue;
                }
                // Check if text value is empty -> convert empty to default
                if (typeof(TType) == typeof(string))
                {
                    if (string.IsNullOrEmpty((string)to))
                    {
                        // defaultTo itself defaults to an empty string, so without a caller value
                        // the upper text bound stays empty.
                        to = this.defaultTo;
                    }
                }
                // Looks up TType's CompareTo(TType) overload; the constants below take the runtime
                // type of the boxed values, which this call expects to match TType.
                MethodInfo compareTo = typeof(TType).GetMethod("CompareTo", new Type[] { typeof(TType) });
                // Builds from.CompareTo(x) <= 0 && to.CompareTo(x) >= 0 over the property body,
                // meaning from <= x <= to with both ends inclusive, and reuses the property
                // lambda's parameter. With from = 3 and to = 7, values 3 to 7 pass, while 8 fails
                // because 7.CompareTo(8) is negative.
                var predicate = Expression.Lambda<Func<TEntity, bool>>(Expression.AndAlso(Expression.LessThanOrEqual(Expression.Call(Expression.Constant(from), compareTo, this.property.Body), Expression.Constant(0)), Expression.GreaterThanOrEqual(Expression.Call(Expression.Constant(to), compareTo, this.property.Body), Expression.Constant(0))), this.property.Parameters);
                return predicate;
            }
        }
    }
}
