/*
 * Collects predicate factories for a DTO grid and applies them to a grid editor when the edit form
 * raises its search event. The constructor subscribes to the form's search and reset events. Reset
 * must run before GetItems, Load, GetIds or a search, because it creates the grid editor that
 * those members use and passes it ConfigureView so the query configurators reach the view. Filter
 * factories run again at every search, so each one builds its predicate from current state at that
 * moment.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;
using LIS.Express.Core.ExpressGridEditEntity;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects;
using LIS.Automapper;

namespace App.Billing
{
    internal class GridFilter<TDto> : IDtoProvider<TDto> where TDto : LISDTO
    {
        /// <summary>
        /// Holds factories rather than finished expressions so that every search rebuilds each
        /// predicate.
        /// </summary>
        private readonly List<Func<Expression<Func<TDto, bool>>>> filters;
        private readonly ExpressGridEditEntity gridEditEntity;

        /// <summary>
        /// Multicast delegate: each AddQueryConfigurator call appends to the chain, and the parts
        /// run in the order they were added.
        /// </summary>
        private Action<IGridView<TDto>> queryConfigurators;
        private GridEditor<TDto> gridEditor;

        public GridFilter(GridEditForm editForm, SimpleButton searchButton, SimpleButton resetButton)
        {
            if (editForm == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(359003));
            }

            filters = new List<Func<Expression<Func<TDto, bool>>>>();
            gridEditEntity = editForm.gridEditor;
            editForm.SearchRequested += new ActionCompletedHandler(OnSearchRequested);
            editForm.ResetRequested += new ActionCompletedHandler(OnResetRequested);
        }

        public void Reset()
        {
            Action<IGridView<TDto>> action = ConfigureView;
            // ConfigureView reads queryConfigurators only when it is invoked, so it applies
            // whichever chain exists at that moment.
            gridEditor = gridEditEntity.CreateGridBuilder<TDto>(action);
        }

        public IEnumerable<TDto> GetItems()
        {
            return gridEditor.GetRows();
        }

        public void Load(bool visible, IEnumerable<string> columnNames)
        {
            gridEditor.SetColumnsVisibility(visible, columnNames);
        }

        public IEnumerable<int> GetIds()
        {
            return gridEditor.GetRowIds();
        }

        public GridFilter<TDto> AddQueryConfigurator(Action<IGridView<TDto>> configurator)
        {
            // A null configurator throws, unlike AddFilter, which silently ignores null. Combining
            // with a null chain just yields the new configurator.
            queryConfigurators = (Action<IGridView<TDto>>)Delegate.Combine(queryConfigurators, configurator
                ?? throw new ArgumentNullException(ResourceStrings.GetString2(82724)));
            return this;
        }

        public GridFilter<TDto> AddFilter(Func<Expression<Func<TDto, bool>>> filter)
        {
            if (filter != null)
            {
                filters.Add(filter);
            }
            return this;
        }

        public GridFilter<TDto> AddBoundFilter<TValue, TControl>
        (Expression<Func<TDto, TValue>> property, TControl control, Func<TControl, IEnumerable<TValue>> valuesSelector)
            where TValue : IComparable
            where TControl : Control
        {
            var boundFilter = new ContainsFilter<TDto, TValue, TControl>(property, control, valuesSelector);
            // The lambda reads Predicate anew at each search instead of capturing one fixed
            // expression.
            filters.Add(() => boundFilter.Predicate);
            return this;
        }

        public GridFilter<TDto> AddRangeFilter<TValue, TControl>
        (Expression<Func<TDto, TValue>> property, TControl fromControl, TControl toControl, Func<TControl, TValue> valueSelector, string fromCaption = "", string toCaption = "")
            where TValue : IComparable
            where TControl : Control
        {
            var rangeFilter = new RangeFilter<TDto, TValue, TControl>(fromControl, toControl, property, valueSelector, fromCaption, toCaption);
            filters.Add(() => rangeFilter.Predicate);
            return this;
        }

        private void ClearFilters()
        {
        }

        private void ApplyFilters()
        {
            // Existing column filters are cleared first, so each search replaces the previous
            // filter set instead of adding to it.
            gridEditor.ClearColumnFilters();
            if (filters != null)
            {
                // Each factory is invoked, and its result is mapped through the shared mapper to
                // the same expression type. Three registered filters, for example, give a
                // three-element array.
                var list = filters.Select(factory => factory())
                    .Select(filter => LISMapper.Instance.Mapper.Map<Expression<Func<TDto, bool>>>(filter))
                    .ToList();
                gridEditor.SetFilter(list.ToArray());
            }

            // Selection is cleared after filtering.
            gridEditor.ClearSelection6();
        }

        private void OnSearchRequested(object sender, EventArgs e)
        {
            ApplyFilters();
        }

        private void OnResetRequested(object sender, EventArgs e)
        {
            ClearFilters();
        }

        private void ConfigureView(IGridView<TDto> view)
        {
            // With no configurators registered, the view is left as the builder made it.
            queryConfigurators?.Invoke(view);
        }
    }
}
