/*
 * A WinForms user control that keeps a grid of chosen records and lets the user add to it by quick
 * code search or through a search dialog, take records back out, or reset it. InitializeData
 * creates the grid binder held in entityCache, and BindLoader has the RelationSearchForm build the
 * relationDiagram that the dialog works on. Most members dereference both objects, so both setup
 * calls must run before the buttons or public methods are used. Each button handler changes
 * entityCache and then raises SelectionChanged with the lists of added and removed ids. Row limits
 * are checked before changes are applied.
 */
namespace App.Billing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using LIS.Automapper;
using LIS.Controls.DevExpressControls;
using LIS.Express.Controls;
using LIS.Express.Controls.FullRelations;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

/// <summary>
/// Represents a full grid selection fields control.
/// </summary>
/// <seealso cref="LIS.Express.Controls.ExpressControlBase" />
/// <seealso cref="ISearchModeToggle" />
internal class RelationSelector : ExpressControlBase, ISearchModeToggle {
    #region Constants

    /// <summary>
    /// The maximum number of selectable rows.
	/// </summary>
    public const int MaxSelectionCount = 5000;

    #endregion

    #region Fields

    /// <summary>
    /// The identifier of the context.
    /// </summary>
    public int ContextId;

    /// <summary>
    /// The name of the context.
    /// </summary>
    public string ContextName;

    /// <summary>
    /// The only use of this list in the class is being cleared in Dispose.
    /// </summary>
    private readonly IList<LISDTO> cachedItems = new List<LISDTO>();
    /// <summary>
    /// The only use of this list in the class is being cleared in Dispose.
    /// </summary>
    private readonly IList<int> cachedIds = new List<int>();

    /// <summary>
    /// The _relation mover controler
    /// </summary>
    private readonly RelationSearchForm searchForm;

    /// <summary>
    /// The _available grid control view model
    /// </summary>
    private IInvoiceSelection entityCache;

    /// <summary>
    /// The _selected grid control view model
    /// </summary>
    private IRelationDiagram relationDiagram;

    /// <summary>
    /// The _auto shuffle
    /// </summary>
    private bool autoShuffle;

    /// <summary>
    /// Whether the customization button is shown.
    /// </summary>
    private bool customizable;

    /// <summary>
    /// Owner for the search dialog. When it is null, the dialog handlers pass this control as the
    /// owner instead.
    /// </summary>
    private System.Windows.Forms.Form ownerForm;

    /// <summary>
    /// The left selected
    /// </summary>
    private readonly List<int> leftSelected = new List<int>();

    /// <summary>
    /// The quantity limit
    /// </summary>
    private int rowLimit = MaxSelectionCount;

    /// <summary>
    /// The select field name
    /// </summary>
    private string selectFieldName = string.Empty;

    /// <summary>
    /// Set to true by BeginReload. Once it is true, SyncSelection stops calling Commit on
    /// entityCache.
    /// </summary>
    private bool isClosed;

    /// <summary>
    /// Whether the available grid has a check column.
    /// </summary>
    private bool useCheckColumn;

    /// <summary>
    /// Read and then reset to false in OnCheckAllStateChanged. When it is true at a state change,
    /// that one change does not push the check value into the grid rows.
    /// </summary>
    private bool suppressCheckChange;
    /// <summary>
    /// Copied into searchForm only inside BindLoader, so a change made after BindLoader has no
    /// effect on the dialog that is already built.
    /// </summary>
    private bool showLoadingForm = true;

    /// <summary>
    /// The use selectable
    /// </summary>
    private bool useSelectable;
    /// <summary>
    /// Defaults to false. In that case the quick search drops records whose Active flag is false
    /// before adding them.
    /// </summary>
    private bool allowInactive;

    /// <summary>
    /// Container for designer components. Dispose releases it when disposing is true.
    /// </summary>
    private IContainer components;
    private PanelControl panelRoot;
    private PanelControl panelTop;
    private PanelControl panelHeader;
    private PanelControl panelClient;
    private PanelControl panelCaption;
    /// <summary>
    /// Public so that owners can change the warning text directly. WarningVisible toggles its
    /// visibility.
    /// </summary>
    public LabelControl warningLabel;
    private PanelControl panelSearch;
    private PanelControl panelQuickSearch;
    private LabelControl lblSelected;
    private SimpleButton btnRightToLAll;
    private SimpleButton btnLeftToRAll;
    private SimpleButton btnLeftToRigth;
    private LabelControl lblAvailable;
    private SimpleButton btnEquals;
    private TextEdit txtQuickSearch;
    /// <summary>
    /// Its CheckState drives UpdateSelectionControls and CheckedIds. ApplyCheckAll copies its
    /// Checked value into the grid's check column.
    /// </summary>
    internal CheckEdit selectAllCheck;
    private SimpleButton btnPatientSearch;
    private PanelControl mainPanel;
    /// <summary>
    /// The grid that shows the selected records. InitializeData binds it and gridViewAvailable to
    /// the GridBinder.
    /// </summary>
    private LIS.Controls.DevExpressControls.GridControl.CustomGridControl fullGrid;
    private CustomGridView gridViewAvailable;
    private LayoutControl layoutControlButtons;
    private LayoutControlGroup layoutGroupButtons;
    private LayoutControlItem layoutItemReset;
    private LayoutControlItem layoutItemSearch;
    private LayoutControlItem layoutItemCheckAll;
    private LayoutControlItem layoutItemAdd;
    private LayoutControlItem layoutItemRemove;

    #endregion

    #region  Constructors and Destructors

    /// <summary>
    /// Default constructor
    /// </summary>
    public RelationSelector() {
        // The child controls are built before the design-time check, so the designer can still
        // render the layout.
        InitializeComponent();

        // In the designer the constructor stops here. searchForm then stays null and no dialog
        // events are wired.
        if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            return;

        // The search form is created once and reused for every dialog open. Its move events are
        // passed outward unchanged through MoveRelation and MovingRelation.
        searchForm = new RelationSearchForm();
        searchForm.RelationMoved += OnRelationMoved;
        searchForm.RelationMoving += OnRelationMoving;
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when element move from available table to selected or vice versa
    /// </summary>
    public event EventHandler<MoveRelationEventArgs> MoveRelation;

    /// <summary>
    /// Occurs when element moving from available table to selected or vice versa
    /// </summary>
    public event EventHandler<MovingRelationEventArgs> MovingRelation;

    /// <summary>
    /// Occurs when one or all items moved from available table to selected table
    /// </summary>
    public event EventHandler<MoveElementsEventArgs> MoveElements;

    /// <summary>
    /// Occurs when the selected options change.
    /// </summary>
    public event EventHandler<CollectionChangedEventArgs> SelectionChanged;

    /// <summary>
    /// Occurs when changes items in left side of element mover by refreshing action.
    /// </summary>
    public event Action<IEnumerable<LISDTO>> DataTransferred;

    /// <summary>
    /// Occurs when the selected identifiers in the search dialog change.
    /// </summary>
    public event EventHandler<IEnumerable<int>> SelectedIdsChanged;

    /// <summary>
    /// Raised as the first step of OnAdvancedSearchClick, before the diagram is saved or the dialog
    /// is shown.
    /// </summary>
    public event EventHandler LoadingStarted;

    /// <summary>
    /// Raised at the end of OnAdvancedSearchClick, including after a cancelled dialog. It is not
    /// raised on that method's early-return path.
    /// </summary>
    public event EventHandler LoadingCompleted;

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the preselected increment rows
    /// </summary>
    /// <value>The selected increments.</value>
    [DefaultValue(null)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<LISDTO> SelectedItems {
        // Reads the binder's Headers cast to LISDTO. Before InitializeData has run it returns an
        // empty sequence instead of null.
        get => entityCache == null
                   ? Enumerable.Empty<LISDTO>()
                   : entityCache.Headers.Cast<LISDTO>();
        set {
            // A null or empty value leaves the current selection as it is. Assigning this property
            // adds to the selection and never clears it.
            if (value == null || !value.Any())
                return;

            // Each item is selected by its Id alone. When entityCache is still null the loop runs
            // but selects nothing.
            foreach (LISDTO v in value)
                entityCache?.SelectItem(v.Id);
        }
    }

    /// <summary>
    /// Gets or sets the available caption.
    /// </summary>
    /// <value>The available caption.</value>
    [Browsable(true)]
    public string CheckText {
        // Maps straight onto lblAvailable. The quick search also passes this text into its
        // not-found message.
        get => lblAvailable.Text;
        set => lblAvailable.Text = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether[select all available].
    /// </summary>
    /// <value><c>true</c> if [select all available]; otherwise, <c>false</c>.</value>
    public bool IsChecked {
        // Reads the raw Checked flag of the select-all box. CheckedIds and UpdateSelectionControls
        // read CheckState instead.
        get => selectAllCheck.Checked;
        set {
            selectAllCheck.Checked = value;
            // Refreshing the controls here also raises SelectionChanged with two empty lists.
            UpdateSelectionControls();
        }
    }

    /// <summary>
    /// Gives the binder's available ids only while the select-all box is unchecked. When the box is
    /// checked or grayed, it returns an empty list.
    /// </summary>
    public IEnumerable<int> CheckedIds {
        get {
            if (selectAllCheck.CheckState != CheckState.Unchecked)
                return new List<int>();

            // Returns null if InitializeData has not run yet.
            return entityCache?.AvailableIds;
        }
    }

    /// <summary>
    /// Gets or sets the quantity limit.
    /// </summary>
    [Browsable(false)]
    [DefaultValue(-1)]
    public int SelectionLimit {
        // The field starts at MaxSelectionCount. The handlers treat -1 as no limit.
        get => rowLimit;
        set {
            // Only values above the maximum are clamped: 8000 becomes 5000, while 200 and -1 are
            // kept as given.
            rowLimit = value > MaxSelectionCount
                                                    ? MaxSelectionCount
                                                    : value;
            // Keeps the search dialog's limit in step with this one. This line dereferences
            // searchForm, which is null when the control is in design mode.
            searchForm.RowLimit = rowLimit;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [show all available].
    /// </summary>
    /// <value><c>true</c> if [show all available]; otherwise, <c>false</c>.</value>
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    [Browsable(true)]
    public bool CheckPanelVisible {
        // panelClient holds the select-all check box, so this property shows or hides that box.
        get => panelClient.Visible;
        set => panelClient.Visible = value;
    }
    /// <summary>
    /// Must be set before BindLoader, which copies the value into searchForm.
    /// </summary>
    public bool ShowLoadingForm { get => showLoadingForm; set => showLoadingForm = value; }

    /// <summary>
    /// Gets or sets a value indicating whether the warning label is shown.
    /// </summary>
    /// <value><c>true</c> if the warning label is shown; otherwise, <c>false</c>.</value>
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    [Browsable(true)]
    public bool WarningVisible {
        get => warningLabel.Visible;
        set => warningLabel.Visible = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether [use selectable].
    /// </summary>
    /// <value><c>true</c> if [use selectable]; otherwise, <c>false</c>.</value>
    public bool UseSelectable {
        // The value is only stored and read back through this property.
        get => useSelectable;
        set => useSelectable = value;
    }

    /// <summary>
    /// Reads always give true, and the setter body is empty.
    /// </summary>
    public bool IgnoredOnSearch {
        get => true;
        set {
            ;
        }
    }

    /// <summary>
    /// Only this class can change it. With the default false, inactive records are filtered out of
    /// quick search results.
    /// </summary>
    private bool AllowInactive { get => allowInactive; set => allowInactive = value; }

    #endregion

    #region  Implemented Interfaces

    /// <summary>
    /// to set the search mode to use in Advanced Selection to Join For Or
    /// </summary>
    public void ToSearchMode() {
        // Lets the check box take a third, grayed state. A grayed box counts as not unchecked, so
        // UpdateSelectionControls disables the grid and buttons and CheckedIds returns an empty
        // list.
        selectAllCheck.Properties.AllowGrayed = true;
    }

    /// <summary>
    /// to set the search mode to use in Advanced Selection Off
    /// </summary>
    public void CancelSearchMode() {
        // Grayed is disallowed first and the state is then forced to Unchecked, so the box cannot
        // be left in a state it no longer allows.
        selectAllCheck.Properties.AllowGrayed = false;
        selectAllCheck.CheckState = CheckState.Unchecked;
    }

    #endregion

    #region ExpressionBuilder Implemented Interfaces

    /// <summary>
    /// Resets the available items and shows or hides the customization button.
    /// </summary>
    public void ToggleCustomization() {
        // Resets the binder; this throws if InitializeData has not run. layoutItemCheckAll hosts
        // btnPatientSearch, so the next step shows or hides that button according to
        // SetCustomizable.
        entityCache.Reset();

        if (customizable)
            layoutItemCheckAll.RestoreFromCustomization();
        else
            layoutItemCheckAll.HideToCustomization();
    }

    /// <summary>
    /// Clears the whole selection and reports the ids that were in the grid as removed. The method
    /// returns early without entityCache, but still needs relationDiagram from BindLoader.
    /// </summary>
    public void CommitSelection() {
        if (entityCache == null)
            return;

        // The ids are copied before the reset empties them. For example, if the grid held ids 4
        // and 7, the event reports removed [4, 7].
        var availableIds = entityCache.AvailableIds.ToList();

        // Uses the same reset sequence as OnResetClick: the dialog filters are cleared, the
        // diagram is rebuilt, and the binder is refreshed.
        searchForm.ResetFilters();
        relationDiagram.Rebuild ();
        entityCache.Refresh();

        // Stored row checks and the select-all box are cleared only when a check column is
        // configured.
        if(useCheckColumn) {
            leftSelected.Clear();
            selectAllCheck.Checked = false;
        }
        // The added list is always empty here.
        SelectionChanged?.Invoke(this, new CollectionChangedEventArgs(Enumerable.Empty<int>().ToList(), availableIds));
    }

    /// <summary>
    /// Loads the data.
    /// </summary>
    public void EnsureLoaded() {
        // Read-only diagrams skip saving. Redo then runs either way.
        if (!relationDiagram.IsReadOnly)
            relationDiagram.SaveAsync();

        relationDiagram.Redo();
    }

    /// <summary>
    /// Loads the data for dataItems
    /// </summary>
    public void BeginReload() {
        // The flag is set before the binder is closed. After that, SyncSelection no longer commits
        // entityCache.
        isClosed = true;
        entityCache.Close();
    }

    /// <summary>
    /// Selects the relations with the given identifiers.
    /// </summary>
    /// <param name="ids">The identifiers.</param>
    public void SetPreselectedIds(IEnumerable<int> ids) => relationDiagram.SelectRelations(ids);

    /// <summary>
    /// Validates the selected relations.
    /// </summary>
    public void ReleaseLoader() => relationDiagram?.Validate();

    /// <summary>
    /// Abilitar el control del evento change de check select all
    /// </summary>
    public void ConfigureCheckColumn(bool enabled = false, string fieldName = "") {
        // fieldName must name a bool column in gridViewAvailable, because StoreLeftSelection casts
        // each cell in it to bool. When enabled is false, the check-column helpers do nothing.
        useCheckColumn = enabled;
        selectFieldName = fieldName;
    }

    /// <summary>
    /// Stores the values in the public ContextId and ContextName fields.
    /// </summary>
    public void ConfigureContext(int contextId, string contextName) {
        ContextId = contextId;
        ContextName = contextName;
    }

    /// <summary>
    /// Gets a value indicating whether this instance has loaded data.
    /// </summary>
    /// <value><c>true</c> if this instance has loaded data; otherwise, <c>false</c>.</value>
    public bool IsReady => relationDiagram != null && entityCache != null;

    /// <summary>
    /// Sets the data context.
    /// </summary>
    /// <typeparam name="TTable">dataItems table model.</typeparam>
    /// <typeparam name="TGrid">dataItems grid model.</typeparam>
    /// <typeparam name="TDataForm">The dataItems form type.</typeparam>
    /// <param name="ids">Identifiers of the context.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="configure">The dataItems grid view function.</param>
    /// <returns></returns>
    public RelationSelector BindLoader<TTable,
        TGrid,
        TDataForm>(
        IEnumerable<int> ids,
        string tableName,
        Action<IDtoQuery<TTable, TGrid>> configure)
        where TTable : LISDTO
        where TGrid : LISDTO
        where TDataForm : System.Windows.Forms.Form {
        // The flag is copied before the dialog is built, so the dialog picks up the current value.
        searchForm.ShowLoadingForm = ShowLoadingForm;
        // Replaces any earlier diagram with the one the search form builds for these types and
        // ids.
        relationDiagram =
            searchForm.ShowSearchDialog <TTable, TGrid, TDataForm>(
                ids,
                tableName,
                configure,
                false);

        // Subscribes only if SelectedIdsChanged already has handlers at this point. Handlers
        // attached after BindLoader never receive the diagram's selection changes.
        if (SelectedIdsChanged != null)
            relationDiagram.SelectionChanged += OnDiagramSelectionChanged;

        // Pushes the current limit again, so a SelectionLimit set before binding also reaches the
        // dialog.
        searchForm.RowLimit = rowLimit;

        // Returns this control so that setup calls can be chained.
        return this;
    }

    /// <summary>
    /// Available fields control.
    /// </summary>
    /// <typeparam name="TTable">dataItems table.</typeparam>
    /// <typeparam name="TGrid">dataItems view.</typeparam>
    /// <param name="configure">dataItems grid view model.</param>
    /// <returns>Left full grid selection fields control</returns>
    public RelationSelector InitializeData<TTable,
        TGrid>(Action<GridBinder<TTable,
                                          TGrid>> configure)
        where TTable : LISDTO
        where TGrid : LISDTO {
        // A null delegate fails fast, before any binder is created.
        if(configure == null)
            throw new ArgumentNullException(nameof(configure));

        // Each call builds a new binder on the same grid and view and replaces the previous
        // entityCache reference.
        entityCache =
            new GridBinder<TTable, TGrid>
                ().SetGridControl(fullGrid).SetGridView(gridViewAvailable);

        // Casts back to the concrete binder so the caller can configure it with its generic types.
        configure((GridBinder<TTable, TGrid>)entityCache);

        return this;
    }

    /// <summary>
    /// Selecteds the field.
    /// </summary>
    /// <typeparam name="TTable">dataItems table.</typeparam>
    /// <param name="property">The property to search by.</param>
    /// <param name="caption">The caption.</param>
    public RelationSelector SetSearchProperty<TTable>(
        Expression<Func<TTable, object>> property,
        string caption = null)
        where TTable : LISDTO {
        // Throws when called before BindLoader, so this setup step has to come after it.
        if(relationDiagram == null)
            throw new ArgumentNullException(nameof(relationDiagram));

        // Takes the property name from the selector expression. That name becomes the diagram's
        // search key and, without a caption, the label text.
        string propertyName = TypeUtils.GetPropertyName(property);

        // An explicit caption wins; otherwise the label shows the property name.
        lblSelected.Text = caption ?? propertyName;
        // The diagram now searches by this property.
        relationDiagram.SearchFor(propertyName);
        return this;
    }

    /// <summary>
    /// Used as the owner when the search dialog is shown. If it is never set, the control itself is
    /// the owner.
    /// </summary>
    public void SetOwnerForm(System.Windows.Forms.Form form) {
        ownerForm = form;
    }

    /// <summary>
    /// Read by ToggleCustomization to decide whether the patient search button is restored or
    /// hidden.
    /// </summary>
    public void SetCustomizable(bool value) {
        customizable = value;
    }

    /// <summary>
    /// Makes the selection match ids. It finds the diagram's items with those ids, selects them in
    /// the binder, and reports the difference from the previous selection.
    /// </summary>
    public void SyncSelection(IEnumerable<int> ids) {
        if (!relationDiagram.IsReadOnly)
            relationDiagram.SaveAsync();

        // The diagram is saved (unless read-only) and then undone before it is searched for
        // matching items.
        relationDiagram.Undo();

        // Keeps only diagram items whose Id appears in ids.
        IEnumerable<LISDTO> matchingItems =
            relationDiagram.FindItems<LISDTO>(item => ids.Contains(item.Id));
        // The current ids are captured before the selection is changed, so the difference
        // describes the old state. For example, current {1, 2} and ids {2, 3} give removed [1] and
        // added [3].
        var currentIds = SelectedItems.Select(item => item.Id).ToList();

        var removedIds = currentIds.Except(ids).ToList();

        var addedIds = ids.Except(currentIds).ToList();

        // Goes through the SelectedItems setter, which only adds. An empty match list changes
        // nothing, and ids already selected but absent from ids remain in the binder.
        SelectedItems = matchingItems;

        // Skipped once BeginReload has closed the binder.
        if (!isClosed)
            entityCache.Commit();

        // Added and removed are passed in that order, matching the CollectionChangedEventArgs
        // constructor used elsewhere in the class.
        SelectionChanged?.Invoke(this, new CollectionChangedEventArgs(addedIds, removedIds));
    }

    /// <summary>
    /// Removes the rows that match the condition from the selection.
    /// </summary>
    /// <typeparam name="TTable">dataItems table.</typeparam>
    /// <typeparam name="TGrid">dataItems grid.</typeparam>
    /// <param name="condition">The and condition.</param>
    public void RemoveFiltered<TTable, TGrid>(
        Expression<Func<TTable, bool>> condition) where TTable : LISDTO
        where TGrid : LISDTO  {
        // Throws InvalidCastException if the diagram was built by BindLoader with different table
        // and grid types.
        var query =
            (IDtoQuery<TTable, TGrid>)relationDiagram;

        // The diagram is saved when writable, redone, and then committed after the two queries
        // run.
        if (!relationDiagram.IsReadOnly)
            relationDiagram.SaveAsync();

        relationDiagram.Redo();

        // Evaluates the condition on the table type through the diagram's query methods.
        var matching =
            query.WhereMatches(condition);

        var notMatching =
            query.WhereNot(condition);

        relationDiagram.Commit();

        // AutoMapper converts the table-type predicate into the equivalent predicate on the grid
        // type, so it can run against the binder's header rows.
        Expression<Func<TGrid, bool>> gridCondition =
            LISMapper.Instance.Mapper
                     .Map<Expression<Func<TTable, bool>>,
                         Expression<Func<TGrid, bool>>>(condition);

        // Compiles the mapped predicate and collects the ids of the selected rows that match it.
        var filteredIds =
            entityCache.Headers.Cast<TGrid>()
                .Where(gridCondition.Compile()).Select(item => item.Id)
                .ToList();

        // Keeps every available id except the matching ones. For example, available {1, 2, 3} with
        // match {2} passes [1, 3] to SelectItems.
        var
            remainingIds =
                entityCache.AvailableIds.Except(
                    filteredIds);

        entityCache.SelectItems(remainingIds);
    }

    /// <summary>
    /// Commits the diagram and throws if BindLoader has not run.
    /// </summary>
    public void FinishLoading() => relationDiagram.Commit();

    #endregion

    #region Event Handling

    /// <summary>
    /// Enable or disable the selection controls depending on the state of check all.
    /// </summary>
    private void UpdateSelectionControls() {
        // Every control except btnEquals is enabled only while the box is unchecked. The add
        // button also needs quick-search text.
        fullGrid.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
        btnEquals.Enabled = selectAllCheck.CheckState == CheckState.Unchecked && !string.IsNullOrEmpty(txtQuickSearch.Text);
        btnLeftToRigth.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
        btnLeftToRAll.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
        btnRightToLAll.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
        txtQuickSearch.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;

        // Raises SelectionChanged with two empty lists, so listeners learn about the state change
        // without any id changes.
        SelectionChanged?.Invoke(this, new CollectionChangedEventArgs(Enumerable.Empty<int>().ToList(), Enumerable.Empty<int>().ToList()));
    }

    /// <summary>
    /// Select control available set in all.
    /// </summary>
    private void ApplyCheckAll() {
        // Only works in check-column mode. Elsewhere, select-all just disables the editing
        // controls.
        if(useCheckColumn) {
            // Looks up the column named by ConfigureCheckColumn.
            GridColumn column = gridViewAvailable.Columns.ColumnByFieldName(selectFieldName);

            // Goes through DataRowCount, the rows the view currently holds, and writes the box's
            // Checked value into each row.
            for(int rowHandle = 0; rowHandle < gridViewAvailable.DataRowCount;
                rowHandle++)
                gridViewAvailable.SetRowCellValue(rowHandle, column, selectAllCheck.Checked);

            // Unchecking also drops the stored checks, so a later RestoreLeftSelection cannot
            // re-check those rows.
            if(!selectAllCheck.Checked)
                leftSelected.Clear();
        }
    }

    /// <summary>
    /// Select control available set in al rows previously selected.
    /// </summary>
    private void RestoreLeftSelection() {
        // Re-applies checks saved by StoreLeftSelection after the dialog has reloaded the grid
        // rows.
        if (useCheckColumn) {
            if (leftSelected.Count > 0) {
                GridColumn column = gridViewAvailable.Columns.ColumnByFieldName(selectFieldName);

                for (int rowHandle = 0; rowHandle < gridViewAvailable.DataRowCount;
                     rowHandle++) {
                    // Every row object is expected to be a LISDTO, so that its Id can be compared
                    // with the saved list.
                    int id = ((LISDTO)gridViewAvailable.GetRow(rowHandle)).Id;
                    if (leftSelected.Contains(id))
                        gridViewAvailable.SetRowCellValue(rowHandle, column, true);
                }

                // Cleared after use, so the saved checks are applied only once.
                leftSelected.Clear();
            }
        }
    }

    /// <summary>
    /// Stores the checked rows.
    /// </summary>
    private void StoreLeftSelection() {
        // The saved list is rebuilt from scratch on every call.
        if (useCheckColumn) {
            leftSelected.Clear();
            GridColumn column = gridViewAvailable.Columns.ColumnByFieldName(selectFieldName);

            for (int rowHandle = 0; rowHandle < gridViewAvailable.DataRowCount; rowHandle++) {
                // Throws if a cell is null or not a bool. For example, rows with ids 10, 11 and 12
                // checked false, true, true leave leftSelected as [11, 12].
                bool isChecked = (bool)gridViewAvailable.GetRowCellValue(rowHandle, column);

                if (isChecked) {
                    int id = ((LISDTO)gridViewAvailable.GetRow(rowHandle)).Id;
                    leftSelected.Add(id);
                }
            }
        }
    }

    /// <summary>
    /// Control selected items by condition supplied.
    /// </summary>
    /// <param name="ids">The selected identifiers.</param>
    private void ApplySelectedIds(IEnumerable<int> ids) {
        // The ids are materialized once, so the limit check and the exclusion use the same list.
        var idList = ids.ToList();

        // A limit of -1 means no limit. With the limit at 5000, 5001 ids show the message and
        // leave the grid unchanged.
        if((rowLimit != -1 && idList.Count <= rowLimit)
           || rowLimit == -1) {
            // The binder is refreshed first, and then the dialog's ids are passed to ExcludeIds.
            entityCache.Refresh();
            entityCache.ExcludeIds(idList);
        }
        else
            MessageDialogs.ShowMessage("The selected options are greater than " + rowLimit + "!", ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.OK, "", ParentForm);
    }

    /// <summary>
    /// Control available items by condition supplied.
    /// </summary>
    /// <param name="ids">The identifiers added to the selection.</param>
    /// <param name="removedIds">The identifiers removed from the selection.</param>
    private void ApplySelectionChange(IEnumerable<int> ids,
                                                   IEnumerable<int> removedIds) {
        // Only the count of added ids is compared with the limit, not the total size of the
        // selection.
        var idList = ids.ToList();

        // With a limit of 3, four added ids show the message and neither list is applied.
        if((rowLimit != -1 && idList.Count <= rowLimit)
           || rowLimit == -1) {
            // Removed ids go to SelectItems and added ids go to ExcludeIds, in that order.
            entityCache.SelectItems(removedIds);
            entityCache.ExcludeIds(idList);
        }
        else
            MessageDialogs.ShowMessage("The selected options are greater than " + rowLimit + "!", ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.OK, "", ParentForm);
    }

    /// <summary>
    /// Handles the Click event of the patient search button.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">Event arguments.</param>
    private void OnPatientSearchClick(object sender, EventArgs args) {
        // Any pending diagram changes are saved before the dialog opens, unless the diagram is
        // read-only.
        if(!relationDiagram.IsReadOnly)
            relationDiagram.SaveAsync();

        IEnumerable<int> availableIds =
            entityCache.AvailableIds;

        // The search engine is reloaded before the row checks are stored and the visible ids are
        // set.
        searchForm.ReloadEngine();

        // Checks are saved before the dialog can change the grid rows.
        if(useCheckColumn)
            StoreLeftSelection();

        // Limits the dialog to the ids currently available in the binder.
        relationDiagram.SetVisibleIds(availableIds);
        // Snapshot of the dialog's selection before it opens, used later to compute the
        // difference.
        var selectedBefore = relationDiagram.GetSelectedIds().ToList();

        // The dialog is owned by ownerForm when one is set, and by this control otherwise.
        if((ownerForm != null
               ? WinFormsHelpers.ShowDialogTracked(searchForm, ownerForm)
               : WinFormsHelpers.ShowDialogTracked(searchForm, this)) == DialogResult.OK) {
            var selectedAfter = relationDiagram.GetSelectedIds().ToList();

            // When nothing is selected and the grid is empty, the method returns without raising
            // events or restoring checks.
            if(!selectedAfter.Any() && !entityCache.AvailableIds.Any())
                return;

            // Before {1, 2} and after {2, 3} give added [3] and removed [1].
            var addedIds =
                selectedAfter.Except(selectedBefore).ToList();

            var removedIds =
                selectedBefore.Except(selectedAfter).ToList();

            ApplySelectionChange(addedIds, removedIds);

            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(addedIds, removedIds));

            // Stored checks are restored first. If select-all is on, every row is then overwritten
            // with its value.
            if(useCheckColumn) {
                RestoreLeftSelection();

                if(selectAllCheck.Checked)
                    ApplyCheckAll();
            }
        }
    }

    /// <summary>
    /// Handles the RelationMoved event of the search form.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="LIS.Express.Controls.FullRelations.MoveRelationEventArgs"/> instance containing the event data.</param>
    private void OnRelationMoved(object sender, MoveRelationEventArgs e) {
        // Passes the event on with the search form as sender.
        MoveRelation?.Invoke(sender, e);
    }

    /// <summary>
    /// Handles the RelationMoving event of the search form.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="LIS.Express.Controls.FullRelations.MovingRelationEventArgs"/> instance containing the event data.</param>
    private void OnRelationMoving(object sender, MovingRelationEventArgs e) {
        // Passes the event on with the search form as sender.
        MovingRelation?.Invoke(sender, e);
    }

    /// <summary>
    /// Handles the SelectionChanged event of the relation diagram.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The selected identifiers.</param>
    private void OnDiagramSelectionChanged(object sender, IEnumerable<int> e) {
        // Only reaches handlers that were attached before BindLoader subscribed this method.
        SelectedIdsChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Handles the Click event of the add button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void OnSearchClick(object sender, EventArgs e) {
        // Empty quick-search text does nothing.
        if(string.IsNullOrEmpty(txtQuickSearch.Text))
            return;

        // The limit check counts the available ids plus the diagram's selected ids, not the
        // records about to be added. For example, a limit of 10 with 6 available and 5 selected
        // gives 11 and shows the message.
        if((rowLimit != -1 && (entityCache.AvailableIds.Count()
                                                        + relationDiagram.GetSelectedIds().Count()) <= rowLimit)
           || rowLimit == -1) {
            var movedItems = new List<LISDTO>();

            // Looks up diagram records whose code matches the typed text.
            var foundItems =
                relationDiagram.FindRelationsByCode(txtQuickSearch.Text);

            // The not-found message uses a resource text with CheckText as its argument. The typed
            // text is kept for correction.
            if (!foundItems.Any()) {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.EntityNotAvailable, default(ReviewStage), MessageBoxButtons.OK, "", ParentForm,
                    CheckText ?? "");

                return;
            }

            // The box is cleared and refocused before the active filter runs, so the next code can
            // be typed straight away.
            txtQuickSearch.Text = string.Empty;
            txtQuickSearch.Select();

            // Without AllowInactive, inactive matches are dropped. If every match was inactive,
            // the events below are raised with empty lists.
            if(!AllowInactive) {
                if(foundItems.Any(item => !item.Active))
                    foundItems = foundItems.Where(item => item.Active).ToList();
            }

            // The found records are passed to ExcludeIds and also sent out through MoveElements.
            movedItems.AddRange(foundItems);
            entityCache.ExcludeIds(
                foundItems.Select(item => item.Id));

            MoveElements?.Invoke(sender, new MoveElementsEventArgs(movedItems.Cast<LISDTO>().ToArray()));

            // Reports the found ids as added, with nothing removed.
            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(
                            foundItems.Select(item => item.Id).ToList(),
                            Enumerable.Empty<int>().ToList()));
        }
        else
            MessageDialogs.ShowMessage("The selected options are greater than " + rowLimit + "!", ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.OK, "", ParentForm);
    }

    /// <summary>
    /// Handles the Click event of the reset button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnResetClick(object sender, EventArgs args) {
        // The items are copied before the reset so their ids can be reported as removed.
        var items = entityCache.Items.ToList();

        // Listeners receive the header rows as they were before the reset.
        DataTransferred?.Invoke(entityCache.Headers.Cast<LISDTO>());

        // Same reset sequence as CommitSelection: clear the dialog filters, rebuild the diagram,
        // refresh the binder.
        searchForm.ResetFilters();

        relationDiagram.Rebuild();
        entityCache.Refresh();

        if(useCheckColumn) {
            leftSelected.Clear();
            selectAllCheck.Checked = false;
        }

        // Also clears the quick-search box. This does not run KeyUp, so btnEquals keeps its
        // current enabled state.
        txtQuickSearch.Text = string.Empty;

        // Reports every item that was held before the reset as removed.
        SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(Enumerable.Empty<int>().ToList(),
                                                            items.Select(item => item.Id)
                                                                .ToList()));
    }

    /// <summary>
    /// Handles the Click event of the search button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnAdvancedSearchClick(object sender, EventArgs args) {
        // Raised before any work, so listeners can show a busy state for the whole dialog round
        // trip.
        OnLoadingStarted();

        if(!relationDiagram.IsReadOnly)
            relationDiagram.SaveAsync();

        // Copied to a list so later binder changes cannot alter this snapshot, which the
        // difference uses.
        IEnumerable<int> availableIds =
            entityCache.AvailableIds.ToList();

        // Filters are cleared and then restored before the dialog opens.
        searchForm.ResetFilters();
        searchForm.RestoreFilters();

        // Checks are saved before the dialog can change the grid rows.
        if(useCheckColumn)
            StoreLeftSelection();

        // Limits the dialog to the ids currently in the binder.
        relationDiagram.SetVisibleIds(availableIds);

        if ((ownerForm != null
                 ? WinFormsHelpers.ShowDialogTracked(searchForm, ownerForm)
                 : WinFormsHelpers.ShowDialogTracked(searchForm, this)) == DialogResult.OK) {
            var selectedIds = relationDiagram.GetSelectedIds().ToList();

            // Returns before OnLoadingCompleted, so LoadingCompleted is not raised on this path.
            if(!selectedIds.Any(
                   ) && !entityCache.AvailableIds.Any())
                return;

            // Differences against the snapshot: available {1, 2, 3} and selected {2, 3, 4} give
            // added [4] and removed [1].
            var addedIds =
                selectedIds.Except(availableIds).ToList();

            var removedIds =
                availableIds.Except(
                    selectedIds).ToList();

            // Unlike the patient search, the whole selection is applied and checked against the
            // limit, not only the added ids.
            ApplySelectedIds(selectedIds);

            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(addedIds, removedIds));

            // Checks are restored first and select-all is re-applied after, so select-all decides
            // the final row state.
            if(useCheckColumn) {
                RestoreLeftSelection();

                if(selectAllCheck.Checked)
                    ApplyCheckAll();
            }
        }

        // Reached after both OK and cancel of the dialog.
        OnLoadingCompleted();
    }

    /// <summary>
    /// Handles the Click event of the remove button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnRemoveClick(object sender, EventArgs args) {
        // Copied once, so the same items are selected, reported as transferred and listed as
        // removed.
        var items = entityCache.Items.ToList();

        // All ids are selected before Apply runs on the binder.
        entityCache.SelectItems(items.Select(item => item.Id));
        entityCache.Apply();

        DataTransferred?.Invoke(items);
        // Every item from the snapshot is reported as removed, with nothing added.
        SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(Enumerable.Empty<int>().ToList(),
                                                            items.Select(item => item.Id)
                                                                .ToList()));
    }

    /// <summary>
    /// Without a check column, a state change only enables or disables the controls and raises the
    /// empty SelectionChanged.
    /// </summary>
    private void OnCheckAllStateChanged(object sender, EventArgs e) {
        if(!useCheckColumn) {
            UpdateSelectionControls();
            return;
        }

        // autoShuffle is true only while ApplyCheckAll runs.
        if(!suppressCheckChange) {
            autoShuffle = true;
            ApplyCheckAll();
            autoShuffle = false;
        }

        // Reset on every change, so a suppression lasts for only one state change.
        suppressCheckChange = false;
    }

    /// <summary>
    /// Handles the KeyUp event of the txtQuickSearch control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
    protected void OnSearchKeyUp(object sender, KeyEventArgs e) {
        // Runs after every key release. Non-empty text enables the add button, and Enter triggers
        // the same quick search as the button.
        if(txtQuickSearch.Text != "") {
            btnEquals.Enabled = true;

            if(e.KeyCode == Keys.Return)
                OnSearchClick(sender, e);
        }
        else
            btnEquals.Enabled = false;
    }

    /// <summary>
    /// Virtual so derived controls can extend how the event is raised.
    /// </summary>
    protected virtual void OnLoadingStarted() => LoadingStarted?.Invoke(this, EventArgs.Empty);
    
    /// <summary>
    /// Virtual so derived controls can extend how the event is raised.
    /// </summary>
    protected virtual void OnLoadingCompleted() => LoadingCompleted?.Invoke(this, EventArgs.Empty);

    #endregion

    #region IDisposable Support

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing) {
        // Owned objects are released only when called with disposing true.
        if(disposing) {
            components?.Dispose();

            entityCache?.Dispose();

            relationDiagram?.Dispose();

            // RelationMoved is detached before the search form is disposed.
            if (searchForm != null)
                searchForm.RelationMoved -= OnRelationMoved;
            searchForm?.Dispose();
        }

        // The two cached lists are cleared on both the disposing and the finalizing path.
        cachedItems?.Clear();
        cachedIds?.Clear();

        base.Dispose(disposing);
    }

    #endregion

    #region Designer

    /// <summary>
    /// Builds the panel tree: a top bar with the caption, the select-all box, the quick-search box
    /// and a row of buttons, above the grid. It wires KeyUp to OnSearchKeyUp and CheckStateChanged
    /// to OnCheckAllStateChanged. The buttons map as btnEquals to OnSearchClick, btnLeftToRigth to
    /// OnRemoveClick, btnLeftToRAll to OnResetClick, btnRightToLAll to OnAdvancedSearchClick and
    /// btnPatientSearch to OnPatientSearchClick. The add button starts disabled, and the patient
    /// search button starts hidden inside layoutItemCheckAll.
    /// </summary>
    private void InitializeComponent() {
        panelRoot = new PanelControl();
        mainPanel = new PanelControl();
        fullGrid = new LIS.Controls.DevExpressControls.GridControl.CustomGridControl();
        gridViewAvailable = new CustomGridView();
        panelTop = new PanelControl();
        panelSearch = new PanelControl();
        panelQuickSearch = new PanelControl();
        txtQuickSearch = new TextEdit();
        lblSelected = new LabelControl();
        layoutControlButtons = new LayoutControl();
        btnPatientSearch = new SimpleButton();
        btnRightToLAll = new SimpleButton();
        btnLeftToRAll = new SimpleButton();
        btnLeftToRigth = new SimpleButton();
        btnEquals = new SimpleButton();
        layoutGroupButtons = new LayoutControlGroup();
        layoutItemReset = new LayoutControlItem();
        layoutItemSearch = new LayoutControlItem();
        layoutItemCheckAll = new LayoutControlItem();
        layoutItemAdd = new LayoutControlItem();
        layoutItemRemove = new LayoutControlItem();
        panelHeader = new PanelControl();
        panelCaption = new PanelControl();
        warningLabel = new LabelControl();
        lblAvailable = new LabelControl();
        panelClient = new PanelControl();
        selectAllCheck = new CheckEdit();
        ((ISupportInitialize)panelRoot).BeginInit();
        panelRoot.SuspendLayout();
        ((ISupportInitialize)mainPanel).BeginInit();
        mainPanel.SuspendLayout();
        ((ISupportInitialize)fullGrid).BeginInit();
        ((ISupportInitialize)gridViewAvailable).BeginInit();
        ((ISupportInitialize)panelTop).BeginInit();
        panelTop.SuspendLayout();
        ((ISupportInitialize)panelSearch).BeginInit();
        panelSearch.SuspendLayout();
        ((ISupportInitialize)panelQuickSearch).BeginInit();
        panelQuickSearch.SuspendLayout();
        ((ISupportInitialize)txtQuickSearch.Properties).BeginInit();
        ((ISupportInitialize)layoutControlButtons).BeginInit();
        layoutControlButtons.SuspendLayout();
        ((ISupportInitialize)layoutGroupButtons).BeginInit();
        ((ISupportInitialize)layoutItemReset).BeginInit();
        ((ISupportInitialize)layoutItemSearch).BeginInit();
        ((ISupportInitialize)layoutItemCheckAll).BeginInit();
        ((ISupportInitialize)layoutItemAdd).BeginInit();
        ((ISupportInitialize)layoutItemRemove).BeginInit();
        ((ISupportInitialize)panelHeader).BeginInit();
        panelHeader.SuspendLayout();
        ((ISupportInitialize)panelCaption).BeginInit();
        panelCaption.SuspendLayout();
        ((ISupportInitialize)panelClient).BeginInit();
        panelClient.SuspendLayout();
        ((ISupportInitialize)selectAllCheck.Properties).BeginInit();
        SuspendLayout();
        // 
        // panelRoot
        // 
        panelRoot.Appearance.BorderColor = Color.Transparent;
        panelRoot.Appearance.Options.UseBorderColor = true;
        panelRoot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelRoot.Controls.Add(mainPanel);
        panelRoot.Controls.Add(panelTop);
        panelRoot.Dock = DockStyle.Fill;
        panelRoot.Location = new Point(0, 0);
        panelRoot.Margin = new System.Windows.Forms.Padding(0);
        panelRoot.Name = ResourceStrings.GetString2(133505);
        panelRoot.Size = new Size(344, 246);
        panelRoot.TabIndex = 0;
        // 
        // mainPanel
        // 
        mainPanel.Appearance.BackColor = Color.Black;
        mainPanel.Appearance.Options.UseBackColor = true;
        mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        mainPanel.Controls.Add(fullGrid);
        mainPanel.Dock = DockStyle.Fill;
        mainPanel.Location = new Point(0, 45);
        mainPanel.Margin = new System.Windows.Forms.Padding(0);
        mainPanel.Name = ResourceStrings.GetString2(160553);
        mainPanel.Size = new Size(344, 201);
        mainPanel.TabIndex = 1;
        // 
        // fullGrid
        // 
        fullGrid.Dock = DockStyle.Fill;
        fullGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(0);
        fullGrid.Location = new Point(2, 2);
        fullGrid.MainView = gridViewAvailable;
        fullGrid.Margin = new System.Windows.Forms.Padding(0);
        fullGrid.Name = ResourceStrings.GetString2(326055);
        fullGrid.ShowOnlyPredefinedDetails = true;
        fullGrid.Size = new Size(340, 197);
        fullGrid.TabIndex = 0;
        fullGrid.TabStop = false;
        fullGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewAvailable });
        // 
        // gridViewAvailable
        // 
        gridViewAvailable.Appearance.EvenRow.BackColor = SystemColors.Control;
        gridViewAvailable.Appearance.EvenRow.Options.UseBackColor = true;
        gridViewAvailable.Appearance.GroupPanel.BackColor = Color.WhiteSmoke;
        gridViewAvailable.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        gridViewAvailable.Appearance.GroupPanel.Options.UseBackColor = true;
        gridViewAvailable.Appearance.HeaderPanel.BackColor = Color.White;
        gridViewAvailable.Appearance.HeaderPanel.Options.UseBackColor = true;
        gridViewAvailable.Appearance.OddRow.BackColor = Color.White;
        gridViewAvailable.Appearance.OddRow.Options.UseBackColor = true;
        gridViewAvailable.GridControl = fullGrid;
        gridViewAvailable.Name = ResourceStrings.GetString2(263636);
        gridViewAvailable.OptionsCustomization.AllowQuickHideColumns = false;
        gridViewAvailable.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridViewAvailable.OptionsSelection.MultiSelect = true;
        gridViewAvailable.OptionsView.EnableAppearanceEvenRow = true;
        gridViewAvailable.OptionsView.EnableAppearanceOddRow = true;
        gridViewAvailable.OptionsView.ShowGroupPanel = false;
        // 
        // panelTop
        // 
        panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelTop.Controls.Add(panelSearch);
        panelTop.Controls.Add(panelHeader);
        panelTop.Dock = DockStyle.Top;
        panelTop.Location = new Point(0, 0);
        panelTop.Margin = new System.Windows.Forms.Padding(0);
        panelTop.MaximumSize = new Size(0, 48);
        panelTop.Name = ResourceStrings.GetString2(158335);
        panelTop.Size = new Size(344, 45);
        panelTop.TabIndex = 0;
        // 
        // panelSearch
        // 
        panelSearch.Appearance.BackColor = Color.White;
        panelSearch.Appearance.BorderColor = Color.Transparent;
        panelSearch.Appearance.Options.UseBackColor = true;
        panelSearch.Appearance.Options.UseBorderColor = true;
        panelSearch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelSearch.Controls.Add(panelQuickSearch);
        panelSearch.Controls.Add(layoutControlButtons);
        panelSearch.Dock = DockStyle.Fill;
        panelSearch.Location = new Point(0, 20);
        panelSearch.Margin = new System.Windows.Forms.Padding(0);
        panelSearch.MaximumSize = new Size(0, 24);
        panelSearch.Name = ResourceStrings.GetString2(148385);
        panelSearch.Size = new Size(344, 24);
        panelSearch.TabIndex = 1;
        // 
        // panelQuickSearch
        // 
        panelQuickSearch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelQuickSearch.Controls.Add(txtQuickSearch);
        panelQuickSearch.Controls.Add(lblSelected);
        panelQuickSearch.Dock = DockStyle.Fill;
        panelQuickSearch.Location = new Point(0, 0);
        panelQuickSearch.Margin = new System.Windows.Forms.Padding(0);
        panelQuickSearch.Name = ResourceStrings.GetString2(371430);
        panelQuickSearch.Padding = new System.Windows.Forms.Padding(3, 2, 2, 2);
        panelQuickSearch.Size = new Size(204, 24);
        panelQuickSearch.TabIndex = 0;
        // 
        // txtQuickSearch
        // 
        txtQuickSearch.Dock = DockStyle.Fill;
        txtQuickSearch.Location = new Point(34, 2);
        txtQuickSearch.Margin = new System.Windows.Forms.Padding(0);
        txtQuickSearch.Name = ResourceStrings.GetString2(183360);
        txtQuickSearch.Properties.CharacterCasing = CharacterCasing.Upper;
        txtQuickSearch.Properties.Tag = ReportPart.Appendix;
        txtQuickSearch.Size = new Size(168, 20);
        txtQuickSearch.TabIndex = 0;
        txtQuickSearch.KeyUp += OnSearchKeyUp;
        // 
        // lblSelected
        // 
        lblSelected.Appearance.FontSizeDelta = 1;
        lblSelected.Appearance.Options.UseFont = true;
        lblSelected.Dock = DockStyle.Left;
        lblSelected.Location = new Point(3, 2);
        lblSelected.Name = ResourceStrings.GetString2(265106);
        lblSelected.Padding = new System.Windows.Forms.Padding(0, 2, 3, 0);
        lblSelected.Size = new Size(31, 16);
        lblSelected.TabIndex = 0;
        lblSelected.Text = ResourceStrings.GetString2(160893);
        // 
        // layoutControlButtons
        // 
        layoutControlButtons.AutoScroll = false;
        layoutControlButtons.AutoSize = true;
        layoutControlButtons.Controls.Add(btnPatientSearch);
        layoutControlButtons.Controls.Add(btnRightToLAll);
        layoutControlButtons.Controls.Add(btnLeftToRAll);
        layoutControlButtons.Controls.Add(btnLeftToRigth);
        layoutControlButtons.Controls.Add(btnEquals);
        layoutControlButtons.Dock = DockStyle.Right;
        layoutControlButtons.Location = new Point(204, 0);
        layoutControlButtons.Margin = new System.Windows.Forms.Padding(0);
        layoutControlButtons.Name = ResourceStrings.GetString2(366378);
        layoutControlButtons.Root = layoutGroupButtons;
        layoutControlButtons.Size = new Size(140, 24);
        layoutControlButtons.TabIndex = 5;
        layoutControlButtons.Text = ResourceStrings.GetString2(163131);
        // 
        // btnPatientSearch
        // 
        btnPatientSearch.Appearance.BorderColor = Color.Transparent;
        btnPatientSearch.Appearance.ForeColor = Color.Transparent;
        btnPatientSearch.Appearance.Options.UseBorderColor = true;
        btnPatientSearch.Appearance.Options.UseForeColor = true;
        btnPatientSearch.AppearanceHovered.BackColor = Color.Transparent;
        btnPatientSearch.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
        btnPatientSearch.AppearanceHovered.Options.UseBackColor = true;
        btnPatientSearch.AppearanceHovered.Options.UseBorderColor = true;
        btnPatientSearch.ImageOptions.Image = Resources.Patient_img16;
        btnPatientSearch.ImageOptions.Location = ImageLocation.MiddleCenter;
        btnPatientSearch.Location = new Point(116, 1);
        btnPatientSearch.Name = ResourceStrings.GetString2(371449);
        btnPatientSearch.Size = new Size(24, 22);
        btnPatientSearch.StyleController = layoutControlButtons;
        btnPatientSearch.TabIndex = 4;
        btnPatientSearch.ToolTip = ResourceStrings.GetString2(371470);
        btnPatientSearch.Visible = false;
        btnPatientSearch.Click += OnPatientSearchClick;
        // 
        // btnRightToLAll
        // 
        btnRightToLAll.Appearance.BorderColor = Color.Transparent;
        btnRightToLAll.Appearance.ForeColor = Color.Transparent;
        btnRightToLAll.Appearance.Options.UseBorderColor = true;
        btnRightToLAll.Appearance.Options.UseForeColor = true;
        btnRightToLAll.AppearanceHovered.BackColor = Color.Transparent;
        btnRightToLAll.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
        btnRightToLAll.AppearanceHovered.Options.UseBackColor = true;
        btnRightToLAll.AppearanceHovered.Options.UseBorderColor = true;
        btnRightToLAll.ImageOptions.Image = Resources.search_oclimg16;
        btnRightToLAll.ImageOptions.Location = ImageLocation.MiddleCenter;
        btnRightToLAll.Location = new Point(88, 1);
        btnRightToLAll.Name = ResourceStrings.GetString2(371509);
        btnRightToLAll.Size = new Size(24, 22);
        btnRightToLAll.StyleController = layoutControlButtons;
        btnRightToLAll.TabIndex = 3;
        btnRightToLAll.ToolTip = ResourceStrings.GetString2(371546);
        btnRightToLAll.Click += OnAdvancedSearchClick;
        // 
        // btnLeftToRAll
        // 
        btnLeftToRAll.Appearance.BorderColor = Color.Transparent;
        btnLeftToRAll.Appearance.ForeColor = Color.Transparent;
        btnLeftToRAll.Appearance.Options.UseBorderColor = true;
        btnLeftToRAll.Appearance.Options.UseForeColor = true;
        btnLeftToRAll.AppearanceHovered.BackColor = Color.Transparent;
        btnLeftToRAll.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
        btnLeftToRAll.AppearanceHovered.Options.UseBackColor = true;
        btnLeftToRAll.AppearanceHovered.Options.UseBorderColor = true;
        btnLeftToRAll.ImageOptions.Image = Resources.reset_oclimg16;
        btnLeftToRAll.ImageOptions.Location = ImageLocation.MiddleCenter;
        btnLeftToRAll.Location = new Point(60, 1);
        btnLeftToRAll.Name = ResourceStrings.GetString2(366463);
        btnLeftToRAll.ShowFocusRectangle = DefaultBoolean.True;
        btnLeftToRAll.Size = new Size(24, 22);
        btnLeftToRAll.StyleController = layoutControlButtons;
        btnLeftToRAll.TabIndex = 2;
        btnLeftToRAll.ToolTip = ResourceStrings.GetString2(165043);
        btnLeftToRAll.Click += OnResetClick;
        // 
        // btnLeftToRigth
        // 
        btnLeftToRigth.Appearance.BorderColor = Color.Transparent;
        btnLeftToRigth.Appearance.ForeColor = Color.Transparent;
        btnLeftToRigth.Appearance.Options.UseBorderColor = true;
        btnLeftToRigth.Appearance.Options.UseForeColor = true;
        btnLeftToRigth.AppearanceHovered.BackColor = Color.Transparent;
        btnLeftToRigth.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
        btnLeftToRigth.AppearanceHovered.Options.UseBackColor = true;
        btnLeftToRigth.AppearanceHovered.Options.UseBorderColor = true;
        btnLeftToRigth.ImageOptions.Image = Resources.Minus;
        btnLeftToRigth.ImageOptions.Location = ImageLocation.MiddleCenter;
        btnLeftToRigth.Location = new Point(32, 1);
        btnLeftToRigth.Name = ResourceStrings.GetString2(366438);
        btnLeftToRigth.Size = new Size(24, 22);
        btnLeftToRigth.StyleController = layoutControlButtons;
        btnLeftToRigth.TabIndex = 1;
        btnLeftToRigth.ToolTip = ResourceStrings.GetString2(159609);
        btnLeftToRigth.Click += OnRemoveClick;
        // 
        // btnEquals
        // 
        btnEquals.Appearance.BorderColor = Color.Transparent;
        btnEquals.Appearance.ForeColor = Color.Transparent;
        btnEquals.Appearance.Options.UseBorderColor = true;
        btnEquals.Appearance.Options.UseForeColor = true;
        btnEquals.AppearanceHovered.BackColor = Color.Transparent;
        btnEquals.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
        btnEquals.AppearanceHovered.Options.UseBackColor = true;
        btnEquals.AppearanceHovered.Options.UseBorderColor = true;
        btnEquals.Enabled = false;
        btnEquals.ImageOptions.Image = Resources.Add;
        btnEquals.ImageOptions.Location = ImageLocation.MiddleCenter;
        btnEquals.Location = new Point(4, 1);
        btnEquals.Name = ResourceStrings.GetString2(366419);
        btnEquals.ShowFocusRectangle = DefaultBoolean.True;
        btnEquals.Size = new Size(24, 22);
        btnEquals.StyleController = layoutControlButtons;
        btnEquals.TabIndex = 0;
        btnEquals.ToolTip = ResourceStrings.GetString2(24113);
        btnEquals.Click += OnSearchClick;
        // 
        // layoutGroupButtons
        // 
        layoutGroupButtons.AllowHide = false;
        layoutGroupButtons.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
        layoutGroupButtons.EnableIndentsWithoutBorders = DefaultBoolean.True;
        layoutGroupButtons.GroupBordersVisible = false;
        layoutGroupButtons.Items.AddRange(new BaseLayoutItem[] { layoutItemReset, layoutItemSearch, layoutItemCheckAll, layoutItemAdd, layoutItemRemove });
        layoutGroupButtons.Name = ResourceStrings.GetString2(163160);
        layoutGroupButtons.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutGroupButtons.Size = new Size(140, 25);
        layoutGroupButtons.TextVisible = false;
        // 
        // layoutItemReset
        // 
        layoutItemReset.Control = btnLeftToRAll;
        layoutItemReset.Location = new Point(56, 0);
        layoutItemReset.Name = ResourceStrings.GetString2(366567);
        layoutItemReset.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
        layoutItemReset.Size = new Size(28, 25);
        layoutItemReset.TextSize = new Size(0, 0);
        layoutItemReset.TextVisible = false;
        // 
        // layoutItemSearch
        // 
        layoutItemSearch.Control = btnRightToLAll;
        layoutItemSearch.Location = new Point(84, 0);
        layoutItemSearch.Name = ResourceStrings.GetString2(371577);
        layoutItemSearch.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
        layoutItemSearch.Size = new Size(28, 25);
        layoutItemSearch.TextSize = new Size(0, 0);
        layoutItemSearch.TextVisible = false;
        // 
        // layoutItemCheckAll
        // 
        layoutItemCheckAll.Control = btnPatientSearch;
        layoutItemCheckAll.Location = new Point(112, 0);
        layoutItemCheckAll.Name = ResourceStrings.GetString2(371622);
        layoutItemCheckAll.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
        layoutItemCheckAll.Size = new Size(28, 25);
        layoutItemCheckAll.TextSize = new Size(0, 0);
        layoutItemCheckAll.TextVisible = false;
        // 
        // layoutItemAdd
        // 
        layoutItemAdd.Control = btnEquals;
        layoutItemAdd.Location = new Point(0, 0);
        layoutItemAdd.Name = ResourceStrings.GetString2(366507);
        layoutItemAdd.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
        layoutItemAdd.Size = new Size(28, 25);
        layoutItemAdd.TextSize = new Size(0, 0);
        layoutItemAdd.TextVisible = false;
        // 
        // layoutItemRemove
        // 
        layoutItemRemove.Control = btnLeftToRigth;
        layoutItemRemove.Location = new Point(28, 0);
        layoutItemRemove.Name = ResourceStrings.GetString2(366534);
        layoutItemRemove.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
        layoutItemRemove.Size = new Size(28, 25);
        layoutItemRemove.TextSize = new Size(0, 0);
        layoutItemRemove.TextVisible = false;
        // 
        // panelHeader
        // 
        panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelHeader.Controls.Add(panelCaption);
        panelHeader.Controls.Add(panelClient);
        panelHeader.Dock = DockStyle.Top;
        panelHeader.Location = new Point(0, 0);
        panelHeader.Margin = new System.Windows.Forms.Padding(0);
        panelHeader.MaximumSize = new Size(0, 24);
        panelHeader.Name = ResourceStrings.GetString2(371655);
        panelHeader.Size = new Size(344, 20);
        panelHeader.TabIndex = 0;
        // 
        // panelCaption
        // 
        panelCaption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelCaption.Controls.Add(warningLabel);
        panelCaption.Controls.Add(lblAvailable);
        panelCaption.Dock = DockStyle.Fill;
        panelCaption.Location = new Point(0, 0);
        panelCaption.Name = ResourceStrings.GetString2(371688);
        panelCaption.Padding = new System.Windows.Forms.Padding(3);
        panelCaption.Size = new Size(299, 20);
        panelCaption.TabIndex = 0;
        // 
        // warningLabel
        // 
        warningLabel.Appearance.FontSizeDelta = 1;
        warningLabel.Appearance.ForeColor = Color.Red;
        warningLabel.Appearance.Options.UseFont = true;
        warningLabel.Appearance.Options.UseForeColor = true;
        warningLabel.Appearance.Options.UseTextOptions = true;
        warningLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        warningLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        warningLabel.Dock = DockStyle.Left;
        warningLabel.Location = new Point(77, 3);
        warningLabel.Name = ResourceStrings.GetString2(371711);
        warningLabel.Size = new Size(15, 14);
        warningLabel.TabIndex = 0;
        warningLabel.Text = ResourceStrings.GetString2(371738);
        // 
        // lblAvailable
        // 
        lblAvailable.Appearance.FontSizeDelta = 1;
        lblAvailable.Appearance.Options.UseFont = true;
        lblAvailable.Dock = DockStyle.Left;
        lblAvailable.Location = new Point(3, 3);
        lblAvailable.Margin = new System.Windows.Forms.Padding(5);
        lblAvailable.Name = ResourceStrings.GetString2(371745);
        lblAvailable.Size = new Size(74, 14);
        lblAvailable.TabIndex = 1;
        lblAvailable.Text = ResourceStrings.GetString2(136317);
        // 
        // panelClient
        // 
        panelClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panelClient.Controls.Add(selectAllCheck);
        panelClient.Dock = DockStyle.Right;
        panelClient.Location = new Point(299, 0);
        panelClient.Name = ResourceStrings.GetString2(371778);
        panelClient.Padding = new System.Windows.Forms.Padding(2);
        panelClient.Size = new Size(45, 20);
        panelClient.TabIndex = 0;
        // 
        // selectAllCheck
        // 
        selectAllCheck.Dock = DockStyle.Fill;
        selectAllCheck.Location = new Point(2, 2);
        selectAllCheck.Name = ResourceStrings.GetString2(371795);
        selectAllCheck.Properties.Appearance.FontSizeDelta = 1;
        selectAllCheck.Properties.Appearance.Options.UseFont = true;
        selectAllCheck.Properties.Caption = ResourceStrings.GetString2(6093);
        selectAllCheck.Size = new Size(41, 16);
        selectAllCheck.TabIndex = 0;
        selectAllCheck.CheckStateChanged += OnCheckAllStateChanged;
        // 
        // RelationSelector
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelRoot);
        Margin = new System.Windows.Forms.Padding(0);
        Name = ResourceStrings.GetString2(382881);
        Size = new Size(344, 246);
        ((ISupportInitialize)panelRoot).EndInit();
        panelRoot.ResumeLayout(false);
        ((ISupportInitialize)mainPanel).EndInit();
        mainPanel.ResumeLayout(false);
        ((ISupportInitialize)fullGrid).EndInit();
        ((ISupportInitialize)gridViewAvailable).EndInit();
        ((ISupportInitialize)panelTop).EndInit();
        panelTop.ResumeLayout(false);
        ((ISupportInitialize)panelSearch).EndInit();
        panelSearch.ResumeLayout(false);
        panelSearch.PerformLayout();
        ((ISupportInitialize)panelQuickSearch).EndInit();
        panelQuickSearch.ResumeLayout(false);
        panelQuickSearch.PerformLayout();
        ((ISupportInitialize)txtQuickSearch.Properties).EndInit();
        ((ISupportInitialize)layoutControlButtons).EndInit();
        layoutControlButtons.ResumeLayout(false);
        ((ISupportInitialize)layoutGroupButtons).EndInit();
        ((ISupportInitialize)layoutItemReset).EndInit();
        ((ISupportInitialize)layoutItemSearch).EndInit();
        ((ISupportInitialize)layoutItemCheckAll).EndInit();
        ((ISupportInitialize)layoutItemAdd).EndInit();
        ((ISupportInitialize)layoutItemRemove).EndInit();
        ((ISupportInitialize)panelHeader).EndInit();
        panelHeader.ResumeLayout(false);
        ((ISupportInitialize)panelCaption).EndInit();
        panelCaption.ResumeLayout(false);
        panelCaption.PerformLayout();
        ((ISupportInitialize)panelClient).EndInit();
        panelClient.ResumeLayout(false);
        ((ISupportInitialize)selectAllCheck.Properties).EndInit();
        ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// A delegate for handlers with a sender and EventArgs, declared inside this class.
    /// </summary>
    public delegate void SenderEventHandler(object sender, EventArgs args);
}
