/*
 * Part of a generic editor over an entity type and its DTO, exposing commands plus a fluent setup
 * API. Several command methods first set IsLikeSecondary, then drive the shared searchController,
 * then change the filter and selection in queryBuilder, in that order. The builder methods store
 * sort text, extra controls, filters and callbacks in fields and return the same instance, so
 * calls can be chained. Callbacks are combined into multicast delegate fields with +=, so
 * registering twice adds a second handler rather than replacing the first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable
        where TEntity : LISEntity
        where TDto : LISDTO
    {
        public void SetTotal(int id)
        {
            // Zero or negative ids are ignored before any state changes, so the current filter and
            // selection stay as they were.
            if (id <= 0)
                return;

            IsLikeSecondary = true;
            searchController.SearchAction();
            // The search runs first, then the filter is narrowed to the single matching id, the
            // selection is cleared and the first row is requested, so the one matching record ends
            // up selected.
            queryBuilder.ApplyFilter(e => e.Id == id);
            queryBuilder.ClearSelection6();
            queryBuilder.RequestFirstRowSelect();
        }

        public void Export()
        {
            // Restores the filter saved by queryBuilder before resetting the search and clearing
            // the selection.
            queryBuilder.RestoreFilter();
            searchController.ClickReset();
            queryBuilder.ClearSelection6();
        }

        public void Print()
        {
            // Unlike SetTotal and Where, this runs no search and sets no filter; it only marks
            // secondary mode and resets the search.
            IsLikeSecondary = true;
            searchController.ClickReset();
        }

        public void Where(Expression<Func<TEntity, bool>>[] filters)
        {
            IsLikeSecondary = true;
            searchController.SearchAction();
            // The whole array is handed to queryBuilder.SetFilters in one call, after the search
            // has been triggered.
            queryBuilder.SetFilters(filters);
            queryBuilder.ClearSelection6();
        }

        public void SetSelectedIds(ICollection<int> ids)
        {
            IsLikeSecondary = true;
            searchController.SearchAction();
            // The lambda captures the ids collection itself rather than a copy of its contents.
            queryBuilder.Filter(e => ids.Contains(e.Id));
            queryBuilder.ClearSelection6();
            queryBuilder.RequestFirstRowSelect();
        }

        /// <summary>
        /// Reads and replaces the contextValues dictionary by reference; the setter swaps in the
        /// caller's instance.
        /// </summary>
        public Dictionary<string, object> otherReportparams
        {
            get { return contextValues; }
            set { contextValues = value; }
        }

        public void SetParameter(string name, object value)
        {
            // The name and value are forwarded unchanged to queryBuilder.SetFieldValue.
            queryBuilder.SetFieldValue(name, value);
        }

        public void Close2()
        {
            searchController.SearchAction();
        }

        public void Apply(bool likeSecondary = false)
        {
            // Only a true argument changes state; false leaves IsLikeSecondary as it is and never
            // clears it.
            if (likeSecondary)
                IsLikeSecondary = true;
        }

        public void SetSize(int x, int y)
        {
            // Sets isLocked together with the stored point in panelLocation.
            isLocked = true;
            panelLocation = new Point(x, y);
        }

        public EntityEditor<TEntity, TDto> SortBy<TKey>(Expression<Func<TEntity, TKey>> expression)
        {
            // Strips the lambda parameter name and the following dot from the body text: for e =>
            // e.Patient.Name the body prints as "e.Patient.Name", the name "e" has length 1, and
            // Substring(2) gives "Patient.Name".
            string text = expression.Body.ToString().Substring(expression.Parameters[0].Name.Length + 1);
            currentSearchText = text;
            return this;
        }

        public EntityEditor<TEntity, TDto> SetSortDirection(SortingDirection direction)
        {
            sortDirection = direction;
            return this;
        }

        public EntityEditor<TEntity, TDto> AddHeaderControls(params Control[] controls)
        {
            // AddRange appends, so repeated calls accumulate controls in primaryControls in call
            // order.
            primaryControls.AddRange(controls);
            return this;
        }

        public EntityEditor<TEntity, TDto> AddFooterControls(params Control[] controls)
        {
            toolbarControls.AddRange(controls);
            return this;
        }

        public EntityEditor<TEntity, TDto> AddToolbarControls(params Control[] controls)
        {
            secondaryControls.AddRange(controls);
            return this;
        }

        public EntityEditor<TEntity, TDto> AddBodyControls(params Control[] controls)
        {
            panelControls.AddRange(controls);
            return this;
        }

        public EntityEditor<TEntity, TDto> SetFilters(params Expression<Func<TEntity, bool>>[] filters)
        {
            // activeFilters is replaced by a new list of this call's filters, while pendingFilters
            // keeps growing: calling with [a] and then [b] leaves activeFilters as [b] and
            // pendingFilters as [a, b].
            activeFilters = filters.ToList();
            pendingFilters.AddRange(filters);
            return this;
        }

        public EntityEditor<TEntity, TDto> AddSubQuery<TKey>(GridMode mode, Expression<Func<TDto, TKey>> expression, Action<IList<TDto>> action)
        {
            // The member path is taken from the DTO expression the same way as in SortBy and
            // stored in currentSearchText.
            string text = expression.Body.ToString().Substring(expression.Parameters[0].Name.Length + 1);
            currentSearchText = text;
            if (mode == default(GridMode))
                viewStates.Add(mode, new GridRowDragController<TEntity, TDto>(action));
            return this;
        }

        public EntityEditor<TEntity, TDto> OnQueryBuilt(Action<EntityGrid<TEntity, TDto>> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            // Each non-null handler is added to the onQueryChanged multicast delegate; a null
            // handler throws before anything is subscribed.
            onQueryChanged += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnResultLoaded(Action<ValidationState> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onRecordOpened += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnDtoLoaded(Action<TEntity> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onItemAdded += handler;
            return this;
        }

        /// <summary>
        /// This overload is chosen when the handler takes a TDto; unlike the TEntity overload it
        /// also sets isEditing to true.
        /// </summary>
        public EntityEditor<TEntity, TDto> OnDtoLoaded(Action<TDto> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            isEditing = true;
            onItemSelected += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnCompleted(Action<bool> handler)
        {
            // No null check here: combining null into a delegate leaves onLoadingChanged
            // unchanged.
            onLoadingChanged += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> AddRowAction(Action<TEntity, bool> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            onItemSaved += action;
            return this;
        }

        public EntityEditor<TEntity, TDto> AddEventHandler(Action<object, EventArgs> handler, bool useDefaultHandler = true)
        {
            // isEnabled is set from the flag before the null check runs.
            isEnabled = useDefaultHandler;
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onControlEvent += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> AddResultHandler(Action<ValidationState> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onRecordSaved += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnInitialized(Action handler)
        {
            // The throw expression raises the exception before the += happens, so nothing is
            // subscribed on null.
            onCancelled += handler ?? throw new ArgumentNullException(nameof(handler));
            return this;
        }

        public EntityEditor<TEntity, TDto> AddFinishedHandler(Action handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onRefreshed += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> SetAllowed(bool value)
        {
            isReadOnly = value;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnFilterApplied(Action<EntityVetoEventArgs<TEntity>> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onSelectionChanged += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnEntityChanged(Action<TEntity> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onEntityDeleted += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> BindControl(Control control)
        {
            // A new ControlBinding is created on every call, and the onStarted subscription keeps
            // it alive for as long as that delegate is held.
            var binding = new ControlBinding();
            binding.Control = control;
            if (binding.Control == null)
                throw new ArgumentNullException(nameof(control));
            onStarted += binding.SelectControl;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnClosed(Action handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onCompleted += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnJoinAdded(Action<EntityCancelRequestEventArgs<TEntity>> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onPageLoaded += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> OnAggregateAdded(Action<CommentPermissions> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            onStatusFlagsChanged += handler;
            return this;
        }

        public EntityEditor<TEntity, TDto> SetPredicate(Func<TEntity, bool> predicate)
        {
            // The predicate replaces any earlier one instead of being combined, so the last call
            // wins.
            canEdit = predicate;
            return this;
        }
    }
}
