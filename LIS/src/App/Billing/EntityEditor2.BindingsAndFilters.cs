/*
 * Registers filter conditions on an entity editor and drives its search state. Each Bind method
 * wraps a control-backed filter object in a small builder and adds the builder's BuildPredicate
 * delegate to filterFactories, so the condition is read from the filter when the factories run,
 * not at bind time. Every registration method returns the editor, so calls can be chained. The
 * FilterBy methods set IsLikeSecondary, call editorState.BeginSearch, narrow the shared filter
 * object and clear its selection, and most of them then mark it modified, while ClearFilters drops
 * the source filter and ends the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing {
  internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, System.IDisposable where TEntity : MIVITIX.Core.DataTransferObjects.LISDTO where TModel : MIVITIX.Core.DataTransferObjects.LISDTO, new() where TListItem : MIVITIX.Core.DataTransferObjects.LISDTO {
    /// <summary>
    /// Matches a collection-valued model member against the single value read from the control.
    /// Unlike the other Bind methods, it checks boundControls first, so binding the same control
    /// twice keeps one entry in the list.
    /// </summary>
    public EntityEditor2<TEntity, TModel, TListItem> BindCollection<TValue, TControl>(System.Linq.Expressions.Expression<System.Func<TModel, System.Collections.Generic.IEnumerable<TValue>>> selector, TControl control, System.Func<TControl, TValue> getValue) where TControl : System.Windows.Forms.Control {
      EntityEditor2<TEntity, TModel, TListItem>.SingleFilterBuilder<TValue, TControl> builder = new EntityEditor2<TEntity, TModel, TListItem>.SingleFilterBuilder<TValue, TControl>();
      builder.Filter = new TextContainsFilter<TModel, TValue, TControl>(control, selector, getValue);
      // The delegate captures the builder, so each time the factory runs it reads the expression
      // from builder.Filter.
      filterFactories.Add(new System.Func<System.Linq.Expressions.Expression<System.Func<TModel, bool>>>(builder.BuildPredicate));

      if (!boundControls.Contains(control)) {
        boundControls.Add(control);
      }

      return this;
    }

    /// <summary>
    /// Both controls feed one RangeFilter2 and so produce a single predicate. The captions default
    /// to empty strings, and both controls are added to boundControls without a duplicate check.
    /// </summary>
    public EntityEditor2<TEntity, TModel, TListItem> BindRange<TValue, TControl>(System.Linq.Expressions.Expression<System.Func<TModel, TValue>> selector, TControl fromControl, TControl toControl, System.Func<TControl, TValue> getValue, string fromCaption = "", string toCaption = "") where TValue : System.IComparable where TControl : System.Windows.Forms.Control {
      EntityEditor2<TEntity, TModel, TListItem>.ComparableRangeBuilder<TValue, TControl> builder = new EntityEditor2<TEntity, TModel, TListItem>.ComparableRangeBuilder<TValue, TControl>();
      builder.Filter = new RangeFilter2<TModel, TValue, TControl>(fromControl, toControl, selector, getValue, fromCaption, toCaption);
      filterFactories.Add(new System.Func<System.Linq.Expressions.Expression<System.Func<TModel, bool>>>(builder.BuildPredicate));
      boundControls.Add(fromControl);
      boundControls.Add(toControl);
      return this;
    }

    /// <summary>
    /// getValues yields the allowed values from the control, and ContainsFilter2 pairs them with a
    /// scalar member of the model.
    /// </summary>
    public EntityEditor2<TEntity, TModel, TListItem> BindEach<TValue, TControl>(System.Linq.Expressions.Expression<System.Func<TModel, TValue>> selector, TControl control, System.Func<TControl, System.Collections.Generic.IEnumerable<TValue>> getValues) where TValue : System.IComparable where TControl : System.Windows.Forms.Control {
      EntityEditor2<TEntity, TModel, TListItem>.ComparableOrderBuilder<TValue, TControl> builder = new EntityEditor2<TEntity, TModel, TListItem>.ComparableOrderBuilder<TValue, TControl>();
      builder.Filter = new ContainsFilter2<TModel, TValue, TControl>(selector, control, getValues);
      filterFactories.Add(new System.Func<System.Linq.Expressions.Expression<System.Func<TModel, bool>>>(builder.BuildPredicate));
      boundControls.Add(control);
      return this;
    }

    /// <summary>
    /// Combines a collection-valued member with several control values, wrapped in ControlFilter.
    /// </summary>
    public EntityEditor2<TEntity, TModel, TListItem> BindAll<TValue, TControl>(System.Linq.Expressions.Expression<System.Func<TModel, System.Collections.Generic.IEnumerable<TValue>>> selector, TControl control, System.Func<TControl, System.Collections.Generic.IEnumerable<TValue>> getValues) where TControl : System.Windows.Forms.Control {
      EntityEditor2<TEntity, TModel, TListItem>.SingleSelectorBuilder<TValue, TControl> builder = new EntityEditor2<TEntity, TModel, TListItem>.SingleSelectorBuilder<TValue, TControl>();
      builder.Filter = new ControlFilter<TModel, TValue, TControl>(control, selector, getValues);
      filterFactories.Add(new System.Func<System.Linq.Expressions.Expression<System.Func<TModel, bool>>>(builder.BuildPredicate));
      boundControls.Add(control);
      return this;
    }

    /// <summary>
    /// A null factory is skipped without error, so a caller can pass an optional condition without
    /// checking it first.
    /// </summary>
    public EntityEditor2<TEntity, TModel, TListItem> AddPredicate(System.Func<System.Linq.Expressions.Expression<System.Func<TModel, bool>>> predicate) {
      if (predicate != null) {
        filterFactories.Add(predicate);
      }

      return this;
    }

    /// <summary>
    /// Unlike AddPredicate, a null handler throws. Handlers accumulate with +=, so adding the same
    /// one twice makes it run twice.
    /// </summary>
    public EntityEditor2<TEntity, TModel, TListItem> AddReadyHandler(System.Action handler) {
      if (handler == null) {
        throw new System.ArgumentNullException(ResourceStrings.GetString2(363104));
      }

      onApplied += handler;
      return this;
    }

    public void ClearLoadPending() {
      isSecondary = false;
    }

    public void Unload() {
      Load = false;
    }

    /// <summary>
    /// Returns true at once when editing is allowed. Otherwise it closes the editor if CanClose
    /// permits and returns false only when closing is refused. propertyExpression is not read here.
    /// </summary>
    public bool CanProceed(System.Linq.Expressions.Expression<System.Func<string>> propertyExpression) {
      if (allowEdit) {
        return true;
      }

      if (CanClose()) {
        CloseEditor();

        // Without the Delete permission the screen is locked for any status filter other than
        // Active; an unset (zero) filter leaves the lock as it was.
        if (!editorState.State.HasFlag(CommentPermissions.Delete)) {
          if (defaultSelection.EntityStatusSelection != 0) {
            SetLockState(defaultSelection.EntityStatusSelection != MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active);
          }
        }

        return true;
      }

      return false;
    }

    public void FilterByPositiveId(int id) {
      // An id of zero or below leaves all state untouched. For example, FilterByPositiveId(0)
      // returns before IsLikeSecondary is set.
      if (id <= 0) {
        return;
      }

      IsLikeSecondary = true;
      editorState.BeginSearch();
      filter.WithSourceFilter(x => x.Id == id);
      filter.ClearSelection3();
      filter.MarkModified();
    }

    public void FilterByPredicates(System.Linq.Expressions.Expression<System.Func<TEntity, bool>>[] predicates) {
      IsLikeSecondary = true;
      editorState.BeginSearch();
      // Each predicate goes to WithSourceFilter in array order. An empty array still begins the
      // search and clears the selection, and unlike its siblings this method does not call
      // MarkModified.
      Array.ForEach(predicates, predicate => filter.WithSourceFilter(predicate));
      filter.ClearSelection3();
    }

    public void FilterByIds(System.Collections.Generic.ICollection<int> ids) {
      IsLikeSecondary = true;
      editorState.BeginSearch();
      // Because Contains on an empty collection is false, an empty ids collection matches no
      // entity.
      filter.WithSourceFilter(x => ids.Contains(x.Id));
      filter.ClearSelection3();
      filter.MarkModified();
    }

    public void FilterByIdEquals(int id) {
      // Has the same guard as FilterByPositiveId, but passes the condition through SetDataFilter
      // instead of WithSourceFilter.
      if (id <= 0) {
        return;
      }

      IsLikeSecondary = true;
      editorState.BeginSearch();
      filter.SetDataFilter(x => x.Id == id);
      filter.ClearSelection3();
      filter.MarkModified();
    }

    public void ClearFilters() {
      // Ends the search in editorState but does not call MarkModified afterwards.
      filter.ClearSourceFilter();
      editorState.EndSearch();
      filter.ClearSelection3();
    }

    public void Refresh2(bool secondary = false) {
      // When secondary is false, IsLikeSecondary is left as it was rather than cleared. The filter
      // is marked modified in either case.
      if (secondary) {
        IsLikeSecondary = true;
      }

      filter.MarkModified();
    }

    public void SetFilterValue(string name, object value) {
      filter.SetCellValue(name, value);
    }

    public void ResetState() {
      // Only begins the search in editorState and leaves the filter as it is.
      editorState.BeginSearch();
    }

    public void ApplySecondary() {
      IsLikeSecondary = true;
      editorState.EndSearch();
    }

    public void SetLocation(int x, int y) {
      // Stores the point and sets hasAnchor. Nothing is moved here.
      hasAnchor = true;
      anchorLocation = new System.Drawing.Point(x, y);
    }

    public void AddLoadedHandler(System.Action handler) {
      // Unlike AddReadyHandler, there is no null check. Combining a null delegate with += leaves
      // loadedHandlers unchanged.
      loadedHandlers += handler;
    }

    // Hold one bound filter each and hand its condition over when the filters are evaluated.
    private sealed class SingleFilterBuilder<TValue, TControl> where TControl : System.Windows.Forms.Control {
      public TextContainsFilter<TModel, TValue, TControl> Filter;
      internal System.Linq.Expressions.Expression<System.Func<TModel, bool>> BuildPredicate() => Filter.Filter;
    }

    private sealed class ComparableRangeBuilder<TValue, TControl> where TValue : System.IComparable where TControl : System.Windows.Forms.Control {
      public RangeFilter2<TModel, TValue, TControl> Filter;
      internal System.Linq.Expressions.Expression<System.Func<TModel, bool>> BuildPredicate() => Filter.Predicate;
    }

    private sealed class ComparableOrderBuilder<TValue, TControl> where TValue : System.IComparable where TControl : System.Windows.Forms.Control {
      public ContainsFilter2<TModel, TValue, TControl> Filter;
      internal System.Linq.Expressions.Expression<System.Func<TModel, bool>> BuildPredicate() => Filter.Predicate;
    }

    private sealed class SingleSelectorBuilder<TValue, TControl> where TControl : System.Windows.Forms.Control {
      public ControlFilter<TModel, TValue, TControl> Filter;
      internal System.Linq.Expressions.Expression<System.Func<TModel, bool>> BuildPredicate() => Filter.Filter;
    }
  }
}
