/*
 * Keeps a DevExpress grid of LISDTO records that the user fills by typing a code into a text box
 * or by picking rows in a RelationDialog, and reports each change through SelectionChanged as two
 * lists of ids. Callers first call Configure, which binds a GridConfigurator to the grid as
 * entityCache, then a SetSource overload, which gets the relation engine from the dialog, and then
 * SetDisplayName. A browse click captures the visible ids and passes them to the engine with
 * SetOrder, then shows the dialog. On OK it rebuilds the grid from the engine's GetAll through
 * ApplyRecords and diffs the old ids against the new ones. The select-all box either disables the
 * editing controls or, after ConfigureSelection, writes its state into a bool column; checkedIds,
 * skipSelectAllApply and isApplyingSelectAll carry that tick state across dialogs and between the
 * two change handlers. Each public event is stored in a private delegate field that is updated
 * with a compare-and-swap loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Controls.DevExpressControls.GridControl;
using LIS.Express.Core.ExpressFormRelation.Engines;
using LIS.Express.Controls.ExpressFullRelation;
using LIS.Express.Controls;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Utils;

namespace App.Billing
{
    internal class LookupPanel : ExpressControlBase, ISearchModeToggle
    {
        /// <summary>
        /// Null until Configure assigns the GridConfigurator. Configure, SelectItems and
        /// FilterItems cast it back to GridConfigurator&lt;TInfo&gt;, so TInfo must stay the same
        /// across those calls.
        /// </summary>
        private ICommentGridController entityCache;

        /// <summary>
        /// Null until one of the SetSource overloads assigns it. ListIds and ReloadData check for
        /// null, while most other members, including the browse handlers, use it directly.
        /// </summary>
        private IRelationEngine relationEngine;

        /// <summary>
        /// Created in the constructor outside the designer. SetSource uses it to build the engine,
        /// the browse handlers show it modally, and MaxSelectionCount writes its RequiredCount.
        /// </summary>
        private RelationDialog relationDialog;

        /// <summary>
        /// True only while OnSelectAllCheckStateChanged is running ApplySelectAllToRows.
        /// OnCellValueChanged reads it so it can tell programmatic cell writes from user edits.
        /// </summary>
        private bool isApplyingSelectAll;

        private IDtoRepository<LISDTO> repository;

        /// <summary>
        /// Written by SetStandalone and read by RefreshLayout to decide whether the filtered-browse
        /// button's layout item is shown.
        /// </summary>
        private bool isStandalone;

        /// <summary>
        /// When set, both browse handlers show the dialog over this form. While it is null they
        /// show the dialog over the panel itself.
        /// </summary>
        private Form ownerForm;

        /// <summary>
        /// Read by SetSelectedIds and SetRecordsWithoutSync. While it is true they skip ExpandRows
        /// after filling the grid.
        /// </summary>
        private bool rowsCollapsed;

        /// <summary>
        /// Only the SetSource overload with includeInactive writes this. It is passed to
        /// entityCache.RemoveItems whenever rows are added, and stays false for the other
        /// overloads.
        /// </summary>
        private bool allowInactive;

        public LookupPanel()
        {
            InitializeComponent();
            // The designer only needs the layout, so this returns before the dialog is created.
            // relationDialog stays null at design time, and any member that touches it must not
            // run there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            relationDialog = new RelationDialog();
            relationDialog.PrimaryRelationMoved += OnDialogRelationMoved;
        }

        /// <summary>
        /// Private wrapper over allowInactive. Only the SetSource overload that takes
        /// includeInactive writes it.
        /// </summary>
        private bool AllowInactive
        {
            get
            {
                return allowInactive;
            }
            set
            {
                allowInactive = value;
            }
        }

        /// <summary>
        /// Raised only by OnDialogRelationMoved, which relays the dialog's PrimaryRelationMoved
        /// with the dialog as sender.
        /// </summary>
        public event EventHandler<MoveRelationEventArgs> RelationMoved
        {
            add
            {
                EventHandler<MoveRelationEventArgs> eventHandler;
                // This is a lock-free subscribe. The combined delegate is published only if the
                // field still holds the snapshot it was built from. Otherwise the loop retries
                // with the newer value, so concurrent subscribers are never lost.
                EventHandler<MoveRelationEventArgs> latestHandler = relationMoved;
                do
                {
                    eventHandler = latestHandler;
                    EventHandler<MoveRelationEventArgs> updatedHandler =
                        (EventHandler<MoveRelationEventArgs>)Delegate.Combine(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref relationMoved, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
            remove
            {
                EventHandler<MoveRelationEventArgs> eventHandler;
                // This is the matching lock-free unsubscribe. It retries until Delegate.Remove is
                // applied to the current invocation list.
                EventHandler<MoveRelationEventArgs> latestHandler = relationMoved;
                do
                {
                    eventHandler = latestHandler;
                    EventHandler<MoveRelationEventArgs> updatedHandler =
                        (EventHandler<MoveRelationEventArgs>)Delegate.Remove(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref relationMoved, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
        }
        /// <summary>
        /// Backing delegate for RelationMoved. It is null while nothing is subscribed, which is why
        /// OnDialogRelationMoved tests it first.
        /// </summary>
        private EventHandler<MoveRelationEventArgs> relationMoved;

        /// <summary>
        /// Raised only by AddSelectedRecord, after the records matching the typed code have been
        /// put into the grid. The arguments carry those records as an array. Subscription uses the
        /// same compare-and-swap loop as RelationMoved.
        /// </summary>
        public event EventHandler<MoveElemetsEventArgs> ElementsMoveRequested
        {
            add
            {
                EventHandler<MoveElemetsEventArgs> eventHandler;
                EventHandler<MoveElemetsEventArgs> latestHandler = elementsMoveRequested;
                do
                {
                    eventHandler = latestHandler;
                    EventHandler<MoveElemetsEventArgs> updatedHandler =
                        (EventHandler<MoveElemetsEventArgs>)Delegate.Combine(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref elementsMoveRequested, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
            remove
            {
                EventHandler<MoveElemetsEventArgs> eventHandler;
                EventHandler<MoveElemetsEventArgs> latestHandler = elementsMoveRequested;
                do
                {
                    eventHandler = latestHandler;
                    EventHandler<MoveElemetsEventArgs> updatedHandler =
                        (EventHandler<MoveElemetsEventArgs>)Delegate.Remove(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref elementsMoveRequested, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
        }
        /// <summary>
        /// Backing delegate for ElementsMoveRequested. AddSelectedRecord raises it only when it is
        /// not null.
        /// </summary>
        private EventHandler<MoveElemetsEventArgs> elementsMoveRequested;

        /// <summary>
        /// Forwards the dialog's event unchanged, so the sender listeners receive is the dialog,
        /// not this panel.
        /// </summary>
        private void OnDialogRelationMoved(object sender,
                                           MoveRelationEventArgs e)
        {
            if (relationMoved != null)
            {
                relationMoved(sender, e);
            }
        }

        /// <summary>
        /// Set by ConfigureSelection. When false, every check-column path (store, restore,
        /// select-all writes and cell-change handling) is skipped, and the select-all box only
        /// toggles control state.
        /// </summary>
        private bool useCheckColumn;

        private bool useSelectable;

        /// <summary>
        /// Backing field for ExcludeInactive. SetSource copies it into relationDialog.IsEditable at
        /// call time.
        /// </summary>
        private bool excludeInactive;

        /// <summary>
        /// Backing delegate for SelectionChanged. It is raised by SetSelectedIds, ReloadSelection,
        /// UpdateControlsState, the add path, and the browse, remove and reset clicks.
        /// </summary>
        private EventHandler<CollectionChangedEventArgs> selectionChanged;

        /// <summary>
        /// Backing delegate for RecordsLoaded, raised only by the remove and reset click handlers.
        /// </summary>
        private Action<IEnumerable<LISDTO>> recordsLoaded;

        /// <summary>
        /// Backing delegate for Initialized, raised through OnInitialized at the start of
        /// OnBrowseClick.
        /// </summary>
        private EventHandler initialized;

        /// <summary>
        /// Backing delegate for Closing, raised through OnClosing at the end of OnBrowseClick.
        /// </summary>
        private EventHandler closing;

        /// <summary>
        /// Set by OnCellValueChanged just before it unticks select-all, and reset by
        /// OnSelectAllCheckStateChanged. A true value tells that handler to leave the row ticks
        /// alone for this one change.
        /// </summary>
        private bool skipSelectAllApply;

        /// <summary>
        /// Written by SetSearchTarget. OnFilteredBrowseClick filters the dialog only when this is
        /// greater than zero.
        /// </summary>
        public int searchMinCount;

        /// <summary>
        /// Written by SetSearchTarget and passed with searchMinCount to relationDialog.ApplyFilter
        /// by OnFilteredBrowseClick.
        /// </summary>
        public string searchFieldName;

        /// <summary>
        /// Backing delegate for SearchRequestedEvent, raised by OnSearchRequested with the sender
        /// it receives.
        /// </summary>
        private EventHandler searchRequested;

        /// <summary>
        /// Disposed with the other owned objects in Dispose when it is not null.
        /// </summary>
        private IContainer components;

        private PanelControl rootPanel;

        private PanelControl headerPanel;

        private PanelControl titlePanel;

        private PanelControl checkPanel;

        private PanelControl captionPanel;

        /// <summary>
        /// Public, but its visibility is also driven through ShowRequiredMark.
        /// </summary>
        public LabelControl requiredLabel;

        private PanelControl toolbarPanel;

        private PanelControl searchPanel;

        private LabelControl searchLabel;

        private SimpleButton browseButton;

        private SimpleButton resetButton;

        private SimpleButton removeButton;

        private LabelControl captionLabel;

        private SimpleButton addButton;

        /// <summary>
        /// Text box for the code to add. It upper-cases input, its KeyUp enables the add button,
        /// and Enter triggers AddSelectedRecord.
        /// </summary>
        private TextEdit NameEdit;

        /// <summary>
        /// Its checked state drives either control enabling or the check-column ticks, and any
        /// state other than Unchecked makes SelectedIdsView return an empty list.
        /// </summary>
        internal CheckEdit selectAllCheck;

        /// <summary>
        /// Starts invisible. RefreshLayout restores its layout item only in standalone mode, and
        /// its click runs OnFilteredBrowseClick.
        /// </summary>
        private SimpleButton filteredBrowseButton;

        private PanelControl MainPanel;

        /// <summary>
        /// Bound to the configurator in Configure. UpdateControlsState enables it only while
        /// select-all is Unchecked.
        /// </summary>
        private CustomGridControl ChargeGrid;

        /// <summary>
        /// The configurator is bound to this view, and the check-column code reads and writes its
        /// cells directly by data row index.
        /// </summary>
        private CustomGridView gridView;

        private DevExpress.XtraLayout.LayoutControl buttonLayout;

        private DevExpress.XtraLayout.LayoutControlGroup buttonLayoutGroup;

        private DevExpress.XtraLayout.LayoutControlItem resetButtonItem;

        private DevExpress.XtraLayout.LayoutControlItem browseButtonItem;

        private DevExpress.XtraLayout.LayoutControlItem filteredBrowseButtonItem;

        private DevExpress.XtraLayout.LayoutControlItem addButtonItem;

        private DevExpress.XtraLayout.LayoutControlItem removeButtonItem;

        public delegate void PlainEventHandler(object sender, EventArgs args);

        public delegate void NotifyHandler(object sender, EventArgs args);

        private IList<LISDTO> cachedRecords = new List<LISDTO>();

        private IList<int> cachedIds = new List<int>();

        /// <summary>
        /// Backs MaxSelectionCount. ApplyRecords and AddSelectedRecord compare against it, and the
        /// over-limit message includes it.
        /// </summary>
        private int rowLimit = -1;

        /// <summary>
        /// Field name of the bool grid column used for ticks. OnCellValueChanged also requires it
        /// to be non-empty before it reacts.
        /// </summary>
        private string checkFieldName = string.Empty;

        /// <summary>
        /// Backing field for ShowSelectColumn. SetSource copies it into relationDialog.AllowCancel.
        /// </summary>
        private bool showSelectColumn = true;

        /// <summary>
        /// Ids of ticked rows, kept across a dialog round trip. It is filled by StoreCheckedIds and
        /// emptied by RestoreCheckedIds, by reset, by ReloadSelection and by unticking select-all.
        /// </summary>
        private List<int> checkedIds = new List<int>();

        /// <summary>
        /// -1 means no limit. Any other value caps how many records ApplyRecords and
        /// AddSelectedRecord accept. The setter also pushes the value to the dialog, which must
        /// already exist.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(true)]
        public int MaxSelectionCount
        {
            get { return rowLimit; }
            set
            {
                rowLimit = value;
                relationDialog.RequiredCount = value;
            }
        }

        /// <summary>
        /// Affects only the outer panel. The grid panel keeps its simple border.
        /// </summary>
        public void HideBorder()
        {
            rootPanel.BorderStyle = BorderStyles.NoBorder;
        }

        /// <summary>
        /// Passing null makes the browse dialogs use the panel as owner again.
        /// </summary>
        public void SetOwnerForm(Form form)
        {
            ownerForm = form;
        }

        /// <summary>
        /// Also used in the not-found message of AddSelectedRecord, where a resource string
        /// replaces a null caption.
        /// </summary>
        [Browsable(true)]
        public string CaptionText
        {
            get { return captionLabel.Text; }
            set { captionLabel.Text = value; }
        }

        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public bool ShowRequiredMark
        {
            get { return requiredLabel.Visible; }
            set { requiredLabel.Visible = value; }
        }

        /// <summary>
        /// Hides or shows only the panel holding the select-all box. The box's checked state and
        /// its effects stay as they are.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        public bool ShowCheckPanel
        {
            get { return checkPanel.Visible; }
            set { checkPanel.Visible = value; }
        }

        /// <summary>
        /// When useCheck is true, fieldName must name a grid column whose cells hold bool.
        /// Store/restore and select-all cast those cells to bool.
        /// </summary>
        public void ConfigureSelection(bool useCheck = false,
                                       string fieldName = "")
        {
            useCheckColumn = useCheck;
            checkFieldName = fieldName;
        }

        /// <summary>
        /// Once set, rowsCollapsed is never cleared here. From then on SetSelectedIds and
        /// SetRecordsWithoutSync leave the rows collapsed.
        /// </summary>
        public void ResetFilterState()
        {
            rowsCollapsed = true;
            entityCache.CollapseRows();
        }

        /// <summary>
        /// An unticked box returns the ids shown in the grid. A checked or grayed box returns an
        /// empty list instead of the ids. Returns null if Configure was never called.
        /// </summary>
        public IEnumerable<int> SelectedIdsView
        {
            get
            {
                if (selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    return entityCache?.VisibleIds;
                }
                return new List<int>();
            }
        }

        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEnumerable<LISDTO> SelectedRecords
        {
            get
            {
                if (entityCache == null)
                {
                    return Enumerable.Empty<LISDTO>();
                }
                return entityCache.OriginalItems.Cast<LISDTO>();
            }
            // This adds to the grid and never clears it. Null or empty input is ignored, and
            // without Configure nothing is added.
            set
            {
                if (value == null || !value.Any())
                {
                    return;
                }
                foreach (LISDTO record in value)
                {
                    entityCache?.AddItem(record);
                }
            }
        }

        /// <summary>
        /// A fresh list on each read. Before SetSource it is an empty list rather than null.
        /// </summary>
        public IEnumerable<int> ListIds
        {
            get { return relationEngine?.GetIds().ToList() ?? new List<int>(); }
        }

        /// <summary>
        /// Replaces the grid contents with the records found for ids. The event's first list holds
        /// ids shown before but absent from ids, and the second holds ids not shown before.
        /// Example: shown {1,2,3}, ids {2,4} gives first {1,3}, second {4}.
        /// </summary>
        public void SetSelectedIds(IEnumerable<int> ids)
        {
            // IsLoaded gates the RunAsync call so an engine that is already loaded is not started
            // again. Purge then runs before FindByIds resolves the ids.
            if (!relationEngine.IsLoaded)
            {
                relationEngine.RunAsync();
            }
            relationEngine.Purge();
            IEnumerable<LISDTO> foundRecords = relationEngine.FindByIds(ids);
            // The current ids must be captured before the setter below repopulates the grid, or
            // the diff would compare the new contents with themselves.
            List<int> shownIds = SelectedRecords.Select((LISDTO item) => item.Id).ToList();
            List<int> droppedIds = shownIds.Except(ids).ToList();
            List<int> newIds = ids.Except(shownIds).ToList();
            // The SelectedRecords setter only appends, so the grid is cleared here to make the
            // assignment a replacement.
            entityCache.ClearAll();
            SelectedRecords = foundRecords;
            if (!rowsCollapsed)
            {
                entityCache.ExpandRows();
            }
            // Raised on every call, even when both lists are empty. The sender is the panel.
            selectionChanged?.Invoke(this, new CollectionChangedEventArgs(droppedIds, newIds));
        }

        /// <summary>
        /// Adds the records without clearing the grid first, unlike SetSelectedIds, and raises no
        /// SelectionChanged event.
        /// </summary>
        public void SetRecordsWithoutSync(IEnumerable<int> ids)
        {
            // Unlike SetSelectedIds, this neither starts nor purges the engine before FindByIds.
            IEnumerable<LISDTO> foundRecords = relationEngine.FindByIds(ids);
            SelectedRecords = foundRecords;
            if (!rowsCollapsed)
            {
                entityCache.ExpandRows();
            }
        }

        /// <summary>
        /// Only forwards to the engine. The grid is not touched and no SelectionChanged is raised
        /// here.
        /// </summary>
        public void ApplyIds(IEnumerable<int> ids)
        {
            relationEngine.SetRelated(ids);
        }

        /// <summary>
        /// Setting Checked to a new value fires CheckStateChanged, so OnSelectAllCheckStateChanged
        /// runs before the explicit UpdateControlsState call below.
        /// </summary>
        public bool SelectAll
        {
            get { return selectAllCheck.Checked; }
            set
            {
                selectAllCheck.Checked = value;
                UpdateControlsState();
            }
        }

        /// <summary>
        /// Only stores the flag; nothing else in this class reads useSelectable.
        /// </summary>
        public bool UseSelectable
        {
            get { return useSelectable; }
            set { useSelectable = value; }
        }

        /// <summary>
        /// Must run before most other members, because entityCache is used unchecked almost
        /// everywhere. A null configure throws. Calling again replaces the previous configurator.
        /// </summary>
        public LookupPanel Configure<TInfo>(
            Action<GridConfigurator<TInfo>> configure)
            where TInfo : LISDTO
        {
            if (configure == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(359097));
            }
            // The configurator is bound to this panel's grid and view before the caller's callback
            // customises it.
            entityCache =
                new GridConfigurator<TInfo>()
                    .SetControlView(ChargeGrid)
                    .SetControlView(gridView);
            // The callback receives the same instance that entityCache holds, so its settings
            // apply to the grid the panel uses.
            configure(
                (GridConfigurator<TInfo>)entityCache);
            return this;
        }

        /// <summary>
        /// SetSource copies this into relationDialog.AllowCancel, so it must be set before that
        /// call to have an effect.
        /// </summary>
        public bool ShowSelectColumn
        {
            get { return showSelectColumn; }
            set { showSelectColumn = value; }
        }

        /// <summary>
        /// SetSource copies this into relationDialog.IsEditable, so it must be set before that call
        /// to have an effect.
        /// </summary>
        public bool ExcludeInactive
        {
            get { return excludeInactive; }
            set { excludeInactive = value; }
        }

        /// <summary>
        /// Always reports true. Assignments are ignored.
        /// </summary>
        public bool IgnoredOnSearch
        {
            get { return true; }
            set {}
        }

        /// <summary>
        /// Must be called before SetDisplayName and before any browse or add. The dialog options
        /// are copied from ShowSelectColumn and ExcludeInactive now, so those properties must be
        /// set first.
        /// </summary>
        public LookupPanel
            SetSource<TInfo, TForm>(
            IDtoRepository<TInfo> source,
            string caption,
            Action<IDtoQuery2<TInfo>> query)
            where TInfo : LISDTO
            where TForm : Form
        {
            relationDialog.AllowCancel = ShowSelectColumn;
            relationDialog.IsEditable = ExcludeInactive;
            // The dialog builds and returns the engine. From here the panel and the dialog share
            // it, and the browse handlers read the dialog's outcome back through it. The trailing
            // false is passed through as is.
            relationEngine =
                relationDialog.ShowBrowserForSource<TInfo,
                    TForm>(source,
                           caption,
                           query, false);
            return this;
        }

        /// <summary>
        /// Requires a SetSource call first, or it throws. With no displayName, the search label
        /// shows the raw property name.
        /// </summary>
        public LookupPanel
            SetDisplayName<TInfo>(
            Expression<Func<TInfo, object>> property,
            string displayName = null) where TInfo : LISDTO
        {
            if (relationEngine == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(371399));
            }
            // Only the property name is taken from the expression, for example Name from x =>
            // x.Name.
            string propertyName =
                TypeUtils.GetPropertyName(property);
            searchLabel.Text = displayName ?? propertyName;
            // The engine receives the raw property name even when a display name was given for the
            // label.
            relationEngine.ResolveName(propertyName);
            return this;
        }

        public LookupPanel
            SetSource<TInfo, TForm>(
            IDtoRepository<TInfo> source,
            bool includeInactive, string caption,
            Action<IDtoQuery2<TInfo>> query)
            where TInfo : LISDTO
            where TForm : Form
        {
            // Unlike the other overload, this one also sets AllowInactive, which is later passed
            // when rows are added to the grid.
            AllowInactive = includeInactive;
            relationDialog.AllowCancel = ShowSelectColumn;
            relationDialog.IsEditable = ExcludeInactive;
            relationEngine =
                relationDialog.ShowBrowserForSource<TInfo,
                    TForm>(source,
                           caption,
                           query, false);
            return this;
        }

        /// <summary>
        /// This overload takes no repository and calls ShowBrowser. It copies neither
        /// ShowSelectColumn nor ExcludeInactive onto the dialog and leaves AllowInactive unchanged.
        /// </summary>
        public LookupPanel
            SetSource<TInfo, TForm>(
            string caption,
            Action<IDtoQuery2<TInfo>> query)
            where TInfo : LISDTO
            where TForm : Form
        {
            relationEngine =
                relationDialog.ShowBrowser<TInfo,
                    TForm>(caption,
                           query);
            return this;
        }

        /// <summary>
        /// TInfo and TForm must match the types given to SetSource and Configure, or the casts
        /// throw. Example: the engine holds {1,2,3} and ids is {2}. Then 1 and 3 leave the primary
        /// side and go to the grid. Only ids still visible in the grid are re-related.
        /// </summary>
        public void SelectItems<TInfo, TForm>(
            IEnumerable<int> ids) where TInfo : LISDTO
            where TForm : Form
        {
            var relationForm =
                (RelationForm<TInfo, TForm>)
                relationEngine;
            GridConfigurator<TInfo> gridConfigurator =
                (GridConfigurator<TInfo>)entityCache;
            if (!relationForm.IsLoaded)
            {
                relationEngine.RunAsync();
            }
            // Purge runs before AllItems is read, so the id list below reflects the purged state.
            relationForm.Purge();
            IEnumerable<int> relatedIds =
                from item in relationForm.AllItems
                select item.Id;
            var removedIds = relatedIds.Except(ids);
            relationForm.RemoveRowsFromPrimary(removedIds);
            gridConfigurator.AddRange(removedIds);
            // Ids the caller wants but which are not in the grid are left out of SetRelated.
            IEnumerable<int> idsToRestore = ids.Intersect(gridConfigurator.VisibleIds);
            relationForm.SetRelated(idsToRestore);
        }

        /// <summary>
        /// The filter is applied to the dialog. Grid rows of the original items that match it are
        /// kept out of the list passed to AddRange. The same type-matching rule as SelectItems
        /// applies.
        /// </summary>
        public void FilterItems<TInfo, TForm>(
            Expression<Func<TInfo, bool>> filter)
            where TInfo : LISDTO where TForm : Form
        {
            var relationForm =
                (RelationForm<TInfo, TForm>)
                relationEngine;
            GridConfigurator<TInfo> gridConfigurator =
                (GridConfigurator<TInfo>)
                entityCache;
            if (!relationForm.IsLoaded)
            {
                relationEngine.RunAsync();
            }
            // The same filter is given to the dialog's form and, compiled, tested against the
            // grid's original items below.
            relationForm.SetFilter(filter);
            List<int> matchingIds =
                (from item in gridConfigurator.OriginalItems.Cast<TInfo>()
                                              .Where(filter.Compile())
                 select item.Id).ToList<int>();
            gridConfigurator.AddRange(gridConfigurator.VisibleIds.Except(matchingIds));
        }

        /// <summary>
        /// Starts the engine if it has not loaded, then calls Prepare. The grid is not touched and
        /// no event is raised.
        /// </summary>
        public void RefreshRecords()
        {
            if (!relationEngine.IsLoaded)
            {
                relationEngine.RunAsync();
            }
            relationEngine.Prepare();
        }

        /// <summary>
        /// Requires Configure. The filtered-browse button is restored to the layout only in
        /// standalone mode and hidden to customization otherwise.
        /// </summary>
        public void RefreshLayout()
        {
            // Initialize is called on every RefreshLayout, not only the first.
            entityCache.Initialize();
            if (isStandalone)
            {
                filteredBrowseButtonItem.RestoreFromCustomization();
                return;
            }
            filteredBrowseButtonItem.HideToCustomization();
        }

        /// <summary>
        /// Does nothing before Configure. The visible ids are captured before clearing, so
        /// listeners receive them as the second list while the first stays empty.
        /// </summary>
        public void ReloadSelection()
        {
            if (entityCache == null)
            {
                return;
            }
            List<int> visibleIds = entityCache.VisibleIds.ToList();
            // The dialog filters, the engine and the grid are reset in that order, and the tick
            // memory afterwards.
            relationDialog.ClearFilters();
            relationEngine.Refresh();
            entityCache.ClearAll();
            if (useCheckColumn)
            {
                checkedIds.Clear();
                selectAllCheck.Checked = false;
            }
            if (selectionChanged != null)
            {
                selectionChanged(this, new CollectionChangedEventArgs(Enumerable.Empty<int>().ToList<int>(), visibleIds));
            }
        }

        /// <summary>
        /// The meaning of the two lists depends on the raiser. SetSelectedIds passes (dropped,
        /// new), the browse handlers (added, dropped), AddSelectedRecord (added, empty), remove,
        /// reset and ReloadSelection (empty, ids), and UpdateControlsState (empty, empty).
        /// </summary>
        public event EventHandler<CollectionChangedEventArgs> SelectionChanged
        {
            add
            {
                EventHandler<CollectionChangedEventArgs> eventHandler;
                var latestHandler = selectionChanged;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler<CollectionChangedEventArgs>)Delegate.Combine(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref selectionChanged, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
            remove
            {
                EventHandler<CollectionChangedEventArgs> eventHandler;
                var latestHandler = selectionChanged;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler<CollectionChangedEventArgs>)Delegate.Remove(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref selectionChanged, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
        }

        /// <summary>
        /// Raised by the remove click with the grid's Items, and by the reset click with its
        /// OriginalItems.
        /// </summary>
        public event Action<IEnumerable<LISDTO>> RecordsLoaded
        {
            add
            {
                Action<IEnumerable<LISDTO>> current;
                var previous = recordsLoaded;
                do
                {
                    current = previous;
                    var combined = (Action<IEnumerable<LISDTO>>)Delegate.Combine(current, value);
                    previous = Interlocked.CompareExchange(ref recordsLoaded, combined, current);
                } while (previous != current);
            }
            remove
            {
                Action<IEnumerable<LISDTO>> current;
                var previous = recordsLoaded;
                do
                {
                    current = previous;
                    var combined = (Action<IEnumerable<LISDTO>>)Delegate.Remove(current, value);
                    previous = Interlocked.CompareExchange(ref recordsLoaded, combined, current);
                } while (previous != current);
            }
        }

        /// <summary>
        /// The item list is taken before AddRange and Refresh, so the RecordsLoaded and
        /// SelectionChanged events describe the rows as they were on click.
        /// </summary>
        private void OnRemoveClick(object sender,
                                   EventArgs e)
        {
            // Items, not OriginalItems, feeds AddRange and both events here.
            List<LISDTO> cachedItems = entityCache.Items.ToList();
            // AddRange is given the list of grid items captured above, and Refresh follows so the
            // grid redraws.
            entityCache.AddRange(cachedItems);
            entityCache.Refresh();
            if (recordsLoaded != null)
            {
                recordsLoaded(cachedItems);
            }
            if (selectionChanged != null)
            {
                // The sender is the clicked button, not the panel, unlike SetSelectedIds and
                // ReloadSelection.
                selectionChanged(sender, new CollectionChangedEventArgs
                                         (Enumerable.Empty<int>().ToList<int>(),
                                          cachedItems.Select((LISDTO item) => item.Id)
                                              .ToList<int>()));
            }
        }

        /// <summary>
        /// The ids are captured before ClearAll. RecordsLoaded is raised before the clear, so
        /// handlers still see the original items. The checked-id memory is reset along with the
        /// grid.
        /// </summary>
        private void OnResetClick(object sender,
                                  EventArgs e)
        {
            // Items is captured for the id list, while RecordsLoaded receives OriginalItems, so
            // the two can differ.
            List<LISDTO> cachedItems = entityCache.Items.ToList();
            if (recordsLoaded != null)
            {
                recordsLoaded(entityCache.OriginalItems.Cast<LISDTO>());
            }
            relationDialog.ClearFilters();
            relationEngine.Refresh();
            entityCache.ClearAll();
            if (useCheckColumn)
            {
                checkedIds.Clear();
                selectAllCheck.Checked = false;
            }
            // Clearing the text does not disable the add button. That waits for the next key-up or
            // UpdateControlsState.
            NameEdit.Text = string.Empty;
            if (selectionChanged != null)
            {
                selectionChanged(sender, new CollectionChangedEventArgs
                                         (Enumerable.Empty<int>().ToList<int>(),
                                          cachedItems.Select((LISDTO item) => item.Id)
                                              .ToList<int>()));
            }
        }

        /// <summary>
        /// Does nothing for an empty box. The text is trimmed before the lookup and the editor
        /// upper-cases input.
        /// </summary>
        protected void AddSelectedRecord(object sender,
                                         EventArgs e)
        {
            if (string.IsNullOrEmpty(NameEdit.Text))
            {
                return;
            }
            // With no limit (-1) any add is allowed. Otherwise the grid's visible count plus the
            // engine's count must not exceed the limit. Example: limit 5, 3 visible and 2 in the
            // engine gives 5, which is allowed. The matches being added are not part of this
            // count.
            if (rowLimit != -1 && entityCache.VisibleIds.Count() +
                relationEngine.GetAll().Count() <= rowLimit ||
                rowLimit == -1)
            {
                var added = new List<LISDTO>();

                // FindRelations gets the trimmed, upper-cased text, so "  ab " is looked up as
                // "AB".
                IList<LISDTO> found =
                    relationEngine.FindRelations(NameEdit.Text.Trim());
                // A null result means nothing matched. The user is told, and the box is cleared
                // and refocused so a new code can be typed.
                if (found == null)
                {
                    // The caption, or a resource string when CaptionText is null, is passed as the
                    // message's single format argument.
                    MessageDialogs.ShowMessage(() => LIS.Properties.Resources.EntityNotAvailable,
                                               default(ReviewStage),
                                               MessageBoxButtons.OK, "", ParentForm,
                                               new object[]
                                               {
                                                   (CaptionText ?? ResourceStrings.GetString2(358861))
                                               });
                    NameEdit.Text = string.Empty;
                    NameEdit.Select();
                    return;
                }
                // The box is cleared and refocused on success as well, ready for the next code.
                NameEdit.Text = string.Empty;
                NameEdit.Select();
                added.AddRange(found);
                // The matches go into the grid before listeners are told. The event carries their
                // ids as the first list.
                entityCache.RemoveItems(found, AllowInactive);
                if (elementsMoveRequested != null)
                {
                    // The sender is whatever triggered the add: the add button, or the text box
                    // when Enter was pressed.
                    elementsMoveRequested(sender, new MoveElemetsEventArgs(added.Cast<LISDTO>().ToArray<LISDTO>()));
                }
                // The delegate is read into a local once, so the null test and the call use the
                // same invocation list.
                EventHandler<CollectionChangedEventArgs> eventHandler = selectionChanged;
                if (eventHandler == null)
                {
                    return;
                }
                eventHandler(sender, new CollectionChangedEventArgs(found.Select((LISDTO item) => item.Id).ToList<int>(), Enumerable.Empty<int>().ToList<int>()));
                return;
            }
            // The message text is built from the limit placed between two resource strings.
            MessageDialogs.ShowMessage(
                                       ResourceStrings.GetString2(362025) + rowLimit.ToString() +
                                       ResourceStrings.GetString2(362036), ReviewStage.Approved,
                                       MessageBoxButtons.OK, "", ParentForm, new object[0]);
        }

        /// <summary>
        /// Raised only through OnInitialized, at the start of OnBrowseClick and before the engine
        /// is started.
        /// </summary>
        public event EventHandler Initialized
        {
            add
            {
                EventHandler eventHandler;
                var latestHandler = initialized;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler)Delegate.Combine(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref initialized, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
            remove
            {
                EventHandler eventHandler;
                var latestHandler = initialized;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler)Delegate.Remove(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref initialized, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
        }

        /// <summary>
        /// Raised only through OnClosing after the browse dialog closes, whether it returned OK or
        /// not, except for the early return in OnBrowseClick.
        /// </summary>
        public event EventHandler Closing
        {
            add
            {
                EventHandler eventHandler;
                var latestHandler = closing;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler)Delegate.Combine(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref closing, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
            remove
            {
                EventHandler eventHandler;
                var latestHandler = closing;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler)Delegate.Remove(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref closing, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
        }

        /// <summary>
        /// Overrides can add behaviour around the event. The sender passed to listeners is always
        /// the panel.
        /// </summary>
        protected virtual void OnInitialized()
        {
            if (initialized != null)
            {
                initialized(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same pattern as OnInitialized, but for the Closing event.
        /// </summary>
        protected virtual void OnClosing()
        {
            if (closing != null)
            {
                closing(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Initialized is raised before the dialog opens. Closing is raised after it, except when
        /// OK returns with nothing selected and an empty grid, where the early return skips it.
        /// </summary>
        private void OnBrowseClick(object sender,
                                   EventArgs e)
        {
            OnInitialized();
            if (!relationEngine.IsLoaded)
            {
                relationEngine.RunAsync();
            }
            // The ids are captured before the dialog so they can be diffed against its result and
            // passed to SetOrder.
            List<int> previousIds =
                entityCache.VisibleIds.ToList();
            // This plain browse always opens unfiltered, unlike OnFilteredBrowseClick, which may
            // apply the search target.
            relationDialog.ClearFilters();
            // Tick marks are remembered by id before the dialog, because ApplyRecords clears the
            // grid and the ticks would be lost.
            if (useCheckColumn)
            {
                StoreCheckedIds();
            }
            // The engine receives the grid's current ids before the dialog opens, in their visible
            // order.
            relationEngine.SetOrder(previousIds);
            // The dialog is modal. The owner is ownerForm when set and the panel otherwise.
            if (
                (ownerForm == null ? WinFormsHelpers.ShowDialogTracked(relationDialog, this) :
                    WinFormsHelpers.ShowDialogTracked(relationDialog,
                                                      ownerForm)) == DialogResult.OK)
            {
                List<LISDTO> selected =
                    relationEngine.GetAll()
                                  .ToList();
                // Both sides are empty, so there is no change to apply or report.
                if (!selected.Any() && !entityCache.VisibleIds.Any())
                {
                    return;
                }
                // The first list holds ids newly selected and the second holds ids dropped.
                // Example: previous {1,2}, selected {2,3} gives first {3}, second {1}.
                List<int>
                 selectedIds =
                    (from item in selected
                     select item.Id).ToList<int>(), addedIds = selectedIds.Except(previousIds).ToList<int>();
                List<int> droppedIds = previousIds.Except(selectedIds).ToList();
                // SelectionChanged below is raised with these diffs whichever branch ApplyRecords
                // takes.
                ApplyRecords(selected);
                if (selectionChanged != null)
                {
                    selectionChanged(sender, new CollectionChangedEventArgs(addedIds, droppedIds));
                }
                if (useCheckColumn)
                {
                    RestoreCheckedIds();
                    // A ticked select-all also has to reach rows that did not exist before the
                    // dialog.
                    if (selectAllCheck.Checked)
                    {
                        ApplySelectAllToRows();
                    }
                }
            }
            OnClosing();
        }

        /// <summary>
        /// On success the grid is cleared and refilled with exactly these records. Over the limit,
        /// only a message is shown and the grid keeps its old rows.
        /// </summary>
        private void ApplyRecords(IEnumerable<LISDTO> records)
        {
            // Example: with a limit of 3, four records show the message, three records are
            // applied, and with -1 any count is applied.
            if (rowLimit != -1 && records.Count() <= rowLimit ||
                rowLimit == -1)
            {
                // The grid is cleared first, then the records go in with the AllowInactive flag,
                // so the grid ends up holding exactly this set.
                entityCache.ClearAll();
                entityCache.RemoveItems
                    (records, AllowInactive);
                return;
            }
            MessageDialogs.ShowMessage(
                ResourceStrings.GetString2(362025) + rowLimit.ToString() +
                ResourceStrings.GetString2(362036), ReviewStage.Approved,
                MessageBoxButtons.OK, "", ParentForm, new object[0]);
        }

        /// <summary>
        /// Without a check column, the box only toggles whether the controls are enabled. With one,
        /// it writes its state into every row.
        /// </summary>
        private void OnSelectAllCheckStateChanged(object sender,
                                                  EventArgs e)
        {
            if (!useCheckColumn)
            {
                UpdateControlsState();
                return;
            }
            // The skip flag is set by OnCellValueChanged. Unticking one row clears select-all
            // without wiping every other row's tick. The flag is consumed here either way.
            if (!skipSelectAllApply)
            {
                // isApplyingSelectAll keeps the cell writes below from being treated as user edits
                // in OnCellValueChanged.
                isApplyingSelectAll = true;
                ApplySelectAllToRows();
                isApplyingSelectAll = false;
            }
            skipSelectAllApply = false;
        }

        private void ApplySelectAllToRows()
        {
            if (useCheckColumn)
            {
                // The column is looked up by checkFieldName on each call, so ConfigureSelection
                // must name a column that exists in the view.
                GridColumn gridColumn = gridView.Columns.ColumnByFieldName(checkFieldName);
                // DataRowCount counts data rows only, so the indexes match GetRow and
                // SetRowCellValue.
                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    gridView.SetRowCellValue(i, gridColumn, selectAllCheck.Checked);
                }
                // Unticking all also drops the remembered ticks, so a later restore cannot bring
                // them back.
                if (!selectAllCheck.Checked)
                {
                    checkedIds.Clear();
                }
            }
        }

        /// <summary>
        /// Appends and never clears, so ids can repeat. That is harmless because RestoreCheckedIds
        /// only tests membership. Each cell must hold a bool or the cast throws.
        /// </summary>
        private void StoreCheckedIds()
        {
            if (useCheckColumn)
            {
                // Each data row's cell is read, and the id of every ticked row is appended to
                // checkedIds.
                GridColumn gridColumn = gridView.Columns.ColumnByFieldName(checkFieldName);

                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    if ((bool)gridView.GetRowCellValue(i, gridColumn))
                    {
                        // The row object must be an LISDTO for the cast to succeed.
                        int id = ((LISDTO)gridView.GetRow(i)).Id;
                        checkedIds.Add(id);
                    }
                }
            }
        }

        /// <summary>
        /// The memory is cleared only after a restore. An empty list is left as it is.
        /// </summary>
        private void RestoreCheckedIds()
        {
            if (useCheckColumn)
            {
                if (checkedIds.Count > 0)
                {
                    // Restoring only ticks rows; rows whose ids are absent keep their current
                    // value. Example: memory {2,5} and rows 1,2,3 tick only row 2.
                    GridColumn gridColumn = gridView.Columns.ColumnByFieldName(checkFieldName);
                    int id;
                    for (int i = 0; i < gridView.DataRowCount; i++)
                    {
                        id = ((LISDTO)gridView.GetRow(i)).Id;
                        if (checkedIds.Contains(id))
                        {
                            gridView.SetRowCellValue(i, gridColumn, true);
                        }
                    }
                    checkedIds.Clear();
                }
            }
        }

        /// <summary>
        /// Reacts only to a real user change of the check cell while select-all is ticked. Both the
        /// old editor value and the new value must be non-null bools.
        /// </summary>
        public void OnCellValueChanged(object sender,
                                       CellValueChangedEventArgs e)
        {
            // With no active editor, oldEditValue is null and nothing happens, so only edits made
            // through an editor count.
            BaseEdit activeEditor = gridView.ActiveEditor;
            object oldEditValue = activeEditor?.OldEditValue;
            if (oldEditValue != null && e.Value != null)
            {
                if (e.Column.FieldName == checkFieldName && useCheckColumn &&
                    checkFieldName != string.Empty && !isApplyingSelectAll && selectAllCheck.Checked &&
                    (bool)gridView.ActiveEditor.OldEditValue != (bool)e.Value)
                {
                    // The flag must be set before Checked changes, because that assignment runs
                    // OnSelectAllCheckStateChanged synchronously and consumes the flag there.
                    skipSelectAllApply = true;
                    selectAllCheck.Checked = false;
                }
            }
        }

        /// <summary>
        /// Keeps the add button in step with the box. Pressing Enter with text adds directly.
        /// </summary>
        protected void OnSearchKeyUp(object sender,
                                     KeyEventArgs e)
        {
            // Every key-up re-evaluates the add button, so deleting the last character disables it
            // again.
            if (NameEdit.Text != "")
            {
                addButton.Enabled = true;
                if (e.KeyCode == Keys.Return)
                {
                    AddSelectedRecord(sender, e);
                    return;
                }
            }
            else
            {
                addButton.Enabled = false;
            }
        }

        /// <summary>
        /// Any state other than Unchecked, including the grayed search state, disables editing. The
        /// event with two empty lists only prompts listeners to re-read SelectedIdsView.
        /// </summary>
        private void UpdateControlsState()
        {
            // Every editing control depends only on whether the box is Unchecked; the add button
            // also needs text in the box.
            ChargeGrid.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
            addButton.Enabled = selectAllCheck.CheckState == CheckState.Unchecked && !string.IsNullOrEmpty(NameEdit.Text);
            removeButton.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
            resetButton.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
            browseButton.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
            NameEdit.Enabled = selectAllCheck.CheckState == CheckState.Unchecked;
            selectionChanged?.Invoke(this, new CollectionChangedEventArgs(Enumerable.Empty<int>().ToList<int>(), Enumerable.Empty<int>().ToList<int>()));
        }

        /// <summary>
        /// Allows the grayed third state, which SelectedIdsView treats like checked.
        /// </summary>
        public void ToSearchMode()
        {
            selectAllCheck.Properties.AllowGrayed = true;
        }

        /// <summary>
        /// Forces the box back to Unchecked, because the grayed state is no longer allowed.
        /// </summary>
        public void CancelSearchMode()
        {
            selectAllCheck.Properties.AllowGrayed = false;
            selectAllCheck.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// Safe to call before SetSource, where it does nothing.
        /// </summary>
        public void ReloadData()
        {
            // The engine is read once into a local, so the null test and the call use the same
            // reference.
            IRelationEngine engine = relationEngine;
            if (engine == null)
            {
                return;
            }
            engine.Reindex();
        }

        /// <summary>
        /// No validation; a minimum of 0 or less makes OnFilteredBrowseClick open the dialog
        /// unfiltered.
        /// </summary>
        public void SetSearchTarget(int minCount, string fieldName)
        {
            searchMinCount = minCount;
            searchFieldName = fieldName;
        }

        public void SetStandalone(bool standalone)
        {
            isStandalone = standalone;
        }

        /// <summary>
        /// The dialog is filtered only when both a positive minimum and a non-empty field name were
        /// set through SetSearchTarget. Otherwise it opens unfiltered. Unlike OnBrowseClick, this
        /// raises no Initialized or Closing.
        /// </summary>
        private void OnFilteredBrowseClick(object sender, EventArgs e)
        {
            if (!relationEngine.IsLoaded)
            {
                relationEngine.RunAsync();
            }
            // The ids are captured before filtering and before the dialog, for SetOrder and for
            // the diff after OK.
            IEnumerable<int> previousIds = entityCache.VisibleIds.ToList<int>();
            if (searchMinCount > 0 && searchFieldName != string.Empty)
            {
                relationDialog.ApplyFilter(searchFieldName, searchMinCount);
            }
            else
            {
                relationDialog.ClearFilters();
            }
            if (useCheckColumn)
            {
                StoreCheckedIds();
            }
            relationEngine.SetOrder(previousIds);
            if ((ownerForm == null ? WinFormsHelpers.ShowDialogTracked(relationDialog, this) : WinFormsHelpers.ShowDialogTracked(relationDialog, ownerForm)) == DialogResult.OK)
            {
                // The emptiness check uses GetRelations, but the applied records come from GetAll
                // below.
                if (!relationEngine.GetRelations().Any() && !entityCache.VisibleIds.Any())
                {
                    return;
                }
                List<LISDTO> allRecords = relationEngine.GetAll().ToList<LISDTO>();
                IEnumerable<int> selectedIds = (from item in allRecords
                                                select item.Id).ToList<int>();
                // Example: previous {1,2}, engine {2,3} gives added {3} and dropped {1}, reported
                // as (added, dropped) like the plain browse.
                List<int> addedIds = selectedIds.Except(previousIds).ToList<int>();
                List<int> droppedIds = previousIds.Except(selectedIds).ToList<int>();
                ApplyRecords(allRecords);
                if (selectionChanged != null)
                {
                    selectionChanged(sender, new CollectionChangedEventArgs(addedIds, droppedIds));
                }
                if (useCheckColumn)
                {
                    RestoreCheckedIds();
                    if (selectAllCheck.Checked)
                    {
                        ApplySelectAllToRows();
                    }
                }
            }
        }

        /// <summary>
        /// Relays the incoming sender and arguments unchanged to SearchRequestedEvent subscribers.
        /// </summary>
        private void OnSearchRequested(object sender, EventArgs e)
        {
            if (searchRequested != null)
            {
                searchRequested(sender, e);
            }
        }

        /// <summary>
        /// Raised only through OnSearchRequested. Subscription uses the same compare-and-swap loop
        /// as the other events.
        /// </summary>
        public event EventHandler SearchRequestedEvent
        {
            add
            {
                EventHandler eventHandler;
                var latestHandler = searchRequested;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler)Delegate.Combine(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref searchRequested, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
            remove
            {
                EventHandler eventHandler;
                var latestHandler = searchRequested;
                do
                {
                    eventHandler = latestHandler;
                    var updatedHandler = (EventHandler)Delegate.Remove(eventHandler, value);
                    latestHandler = Interlocked.CompareExchange(ref searchRequested, updatedHandler, eventHandler);
                } while (latestHandler != eventHandler);
            }
        }

        /// <summary>
        /// The dialog handler is detached before the dialog is disposed, so a late event cannot
        /// reach a disposed panel. The caches are cleared on both dispose paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Owned objects are disposed only on the disposing path: the container, the
                // configurator, the engine, and then the dialog.
                IContainer container = components;

                container?.Dispose();
                entityCache?.Dispose();
                relationEngine?.Dispose();
                if (relationDialog != null)
                {
                    relationDialog.PrimaryRelationMoved -= OnDialogRelationMoved;
                }
                relationDialog?.Dispose();
            }
            // The two lists are cleared on both paths, before the base class disposes the control.
            cachedRecords?.Clear();
            cachedIds?.Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: an outer panel with a header (title row with caption, required
        /// mark and select-all box, then a toolbar with the code box and five buttons in a layout)
        /// above a grid panel. It wires KeyUp, the button clicks and CheckStateChanged to this
        /// class's handlers. The add button starts disabled and the filtered-browse button starts
        /// invisible.
        /// </summary>
        private void InitializeComponent()
        {
            rootPanel = new PanelControl();
            MainPanel = new PanelControl();
            ChargeGrid = new CustomGridControl();
            gridView = new CustomGridView();
            headerPanel = new PanelControl();
            toolbarPanel = new PanelControl();
            searchPanel = new PanelControl();
            NameEdit = new TextEdit();
            searchLabel = new LabelControl();
            buttonLayout = new DevExpress.XtraLayout.LayoutControl();
            filteredBrowseButton = new SimpleButton();
            browseButton = new SimpleButton();
            resetButton = new SimpleButton();
            removeButton = new SimpleButton();
            addButton = new SimpleButton();
            buttonLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            resetButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            browseButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            filteredBrowseButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            addButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            removeButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            titlePanel = new PanelControl();
            captionPanel = new PanelControl();
            requiredLabel = new LabelControl();
            captionLabel = new LabelControl();
            checkPanel = new PanelControl();
            selectAllCheck = new CheckEdit();
            rootPanel.BeginInit();
            rootPanel.SuspendLayout();
            MainPanel.BeginInit();
            MainPanel.SuspendLayout();
            ChargeGrid.BeginInit();
            gridView.BeginInit();
            headerPanel.BeginInit();
            headerPanel.SuspendLayout();
            toolbarPanel.BeginInit();
            toolbarPanel.SuspendLayout();
            searchPanel.BeginInit();
            searchPanel.SuspendLayout();
            NameEdit.Properties.BeginInit();
            buttonLayout.BeginInit();
            buttonLayout.SuspendLayout();
            buttonLayoutGroup.BeginInit();
            resetButtonItem.BeginInit();
            browseButtonItem.BeginInit();
            filteredBrowseButtonItem.BeginInit();
            addButtonItem.BeginInit();
            removeButtonItem.BeginInit();
            titlePanel.BeginInit();
            titlePanel.SuspendLayout();
            captionPanel.BeginInit();
            captionPanel.SuspendLayout();
            checkPanel.BeginInit();
            checkPanel.SuspendLayout();
            selectAllCheck.Properties.BeginInit();
            SuspendLayout();
            rootPanel.Appearance.BorderColor =
                Color.Transparent;
            rootPanel.Appearance.Options.UseBorderColor = true;
            rootPanel.BorderStyle = BorderStyles.NoBorder;
            rootPanel.Controls.Add(MainPanel);
            rootPanel.Controls.Add(headerPanel);
            rootPanel.Dock = DockStyle.Fill;
            rootPanel.Location = new Point(0, 0);
            rootPanel.Margin = new Padding(0);
            rootPanel.Name = ResourceStrings.GetString2(133505);
            rootPanel.Size = new Size(344, 246);
            rootPanel.TabIndex = 0;
            MainPanel.Appearance.BackColor = Color.Black;
            MainPanel.Appearance.Options.UseBackColor = true;
            MainPanel.BorderStyle = BorderStyles.Simple;
            MainPanel.Controls.Add(ChargeGrid);
            MainPanel.Dock = DockStyle.Fill;
            MainPanel.Location = new Point(0, 45);
            MainPanel.Margin = new Padding(0);
            MainPanel.Name = ResourceStrings.GetString2(160553);
            MainPanel.Size = new Size(344, 201);
            MainPanel.TabIndex = 1;
            ChargeGrid.Dock = DockStyle.Fill;
            ChargeGrid.EmbeddedNavigator.Margin = new Padding(0);
            ChargeGrid.Location = new Point(2, 2);
            ChargeGrid.MainView = gridView;
            ChargeGrid.Margin = new Padding(0);
            ChargeGrid.Name = ResourceStrings.GetString2(326055);
            ChargeGrid.ShowOnlyPredefinedDetails = true;
            ChargeGrid.Size = new Size(340, 197);
            ChargeGrid.TabIndex = 0;
            ChargeGrid.TabStop = false;
            ChargeGrid.ViewCollection.AddRange(new BaseView[]
            {
                gridView
            });
            gridView.Appearance.EvenRow.BackColor = SystemColors.Control;
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.GroupPanel.BackColor = Color.WhiteSmoke;
            gridView.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            gridView.Appearance.GroupPanel.Options.UseBackColor = true;
            gridView.Appearance.HeaderPanel.BackColor = Color.White;
            gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = Color.White;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.GridControl = ChargeGrid;
            gridView.Name = ResourceStrings.GetString2(263636);
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsView.EnableAppearanceEvenRow = true;
            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridView.OptionsView.ShowGroupPanel = false;
            headerPanel.BorderStyle = BorderStyles.NoBorder;
            headerPanel.Controls.Add(toolbarPanel);
            headerPanel.Controls.Add(titlePanel);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Margin = new Padding(0);
            headerPanel.MaximumSize = new Size(0, 48);
            headerPanel.Name = ResourceStrings.GetString2(158335);
            headerPanel.Size = new Size(344, 45);
            headerPanel.TabIndex = 0;
            toolbarPanel.Appearance.BackColor = Color.White;
            toolbarPanel.Appearance.BorderColor = Color.Transparent;
            toolbarPanel.Appearance.Options.UseBackColor = true;
            toolbarPanel.Appearance.Options.UseBorderColor = true;
            toolbarPanel.BorderStyle = BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(searchPanel);
            toolbarPanel.Controls.Add(buttonLayout);
            toolbarPanel.Dock = DockStyle.Fill;
            toolbarPanel.Location = new Point(0, 20);
            toolbarPanel.Margin = new Padding(0);
            toolbarPanel.MaximumSize = new Size(0, 24);
            toolbarPanel.Name = ResourceStrings.GetString2(148385);
            toolbarPanel.Size = new Size(344, 24);
            toolbarPanel.TabIndex = 1;
            searchPanel.BorderStyle = BorderStyles.NoBorder;
            searchPanel.Controls.Add(NameEdit);
            searchPanel.Controls.Add(searchLabel);
            searchPanel.Dock = DockStyle.Fill;
            searchPanel.Location = new Point(0, 0);
            searchPanel.Margin = new Padding(0);
            searchPanel.Name = ResourceStrings.GetString2(371430);
            searchPanel.Padding = new Padding(3, 2, 2, 2);
            searchPanel.Size = new Size(204, 24);
            searchPanel.TabIndex = 0;
            NameEdit.Dock = DockStyle.Fill;
            NameEdit.Location = new Point(34, 2);
            NameEdit.Margin = new Padding(0);
            NameEdit.Name = ResourceStrings.GetString2(183360);
            NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            NameEdit.Properties.Tag = ReportPart.Appendix;
            NameEdit.Size = new Size(168, 20);
            NameEdit.TabIndex = 0;
            NameEdit.KeyUp += OnSearchKeyUp;
            searchLabel.Appearance.FontSizeDelta = 1;
            searchLabel.Appearance.Options.UseFont = true;
            searchLabel.Dock = DockStyle.Left;
            searchLabel.Location = new Point(3, 2);
            searchLabel.Name = ResourceStrings.GetString2(265106);
            searchLabel.Padding = new Padding(0, 2, 3, 0);
            searchLabel.Size = new Size(31, 16);
            searchLabel.TabIndex = 0;
            searchLabel.Text = ResourceStrings.GetString2(160893);
            buttonLayout.AutoScroll = false;
            buttonLayout.AutoSize = true;
            buttonLayout.Controls.Add(filteredBrowseButton);
            buttonLayout.Controls.Add(browseButton);
            buttonLayout.Controls.Add(resetButton);
            buttonLayout.Controls.Add(removeButton);
            buttonLayout.Controls.Add(addButton);
            buttonLayout.Dock = DockStyle.Right;
            buttonLayout.Location = new Point(204, 0);
            buttonLayout.Margin = new Padding(0);
            buttonLayout.Name = ResourceStrings.GetString2(366378);
            buttonLayout.Root = buttonLayoutGroup;
            buttonLayout.Size = new Size(140, 24);
            buttonLayout.TabIndex = 5;
            buttonLayout.Text = ResourceStrings.GetString2(163131);
            filteredBrowseButton.Appearance.BorderColor = Color.Transparent;
            filteredBrowseButton.Appearance.ForeColor = Color.Transparent;
            filteredBrowseButton.Appearance.Options.UseBorderColor = true;
            filteredBrowseButton.Appearance.Options.UseForeColor = true;
            filteredBrowseButton.AppearanceHovered.BackColor = Color.Transparent;
            filteredBrowseButton.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
            filteredBrowseButton.AppearanceHovered.Options.UseBackColor = true;
            filteredBrowseButton.AppearanceHovered.Options.UseBorderColor = true;
            filteredBrowseButton.ImageOptions.Image =
                LIS.Properties.Resources.Patient_img16;
            filteredBrowseButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            filteredBrowseButton.Location = new Point(116, 1);
            filteredBrowseButton.Name = ResourceStrings.GetString2(371449);
            filteredBrowseButton.Size = new Size(24, 22);
            filteredBrowseButton.StyleController = buttonLayout;
            filteredBrowseButton.TabIndex = 4;
            filteredBrowseButton.ToolTip =
                ResourceStrings.GetString2(371470);
            filteredBrowseButton.Visible = false;
            filteredBrowseButton.Click += OnFilteredBrowseClick;
            browseButton.Appearance.BorderColor = Color.Transparent;
            browseButton.Appearance.ForeColor = Color.Transparent;
            browseButton.Appearance.Options.UseBorderColor = true;
            browseButton.Appearance.Options.UseForeColor = true;
            browseButton.AppearanceHovered.BackColor = Color.Transparent;
            browseButton.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
            browseButton.AppearanceHovered.Options.UseBackColor = true;
            browseButton.AppearanceHovered.Options.UseBorderColor = true;
            browseButton.ImageOptions.Image =
                global::LIS.Properties.Resources.search_oclimg16;
            browseButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            browseButton.Location = new Point(88, 1);
            browseButton.Name = ResourceStrings.GetString2(371509);
            browseButton.Size = new Size(24, 22);
            browseButton.StyleController = buttonLayout;
            browseButton.TabIndex = 3;
            browseButton.ToolTip =
                ResourceStrings.GetString2(371546);
            browseButton.Click += OnBrowseClick;
            resetButton.Appearance.BorderColor = Color.Transparent;
            resetButton.Appearance.ForeColor = Color.Transparent;
            resetButton.Appearance.Options.UseBorderColor = true;
            resetButton.Appearance.Options.UseForeColor = true;
            resetButton.AppearanceHovered.BackColor = Color.Transparent;
            resetButton.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
            resetButton.AppearanceHovered.Options.UseBackColor = true;
            resetButton.AppearanceHovered.Options.UseBorderColor = true;
            resetButton.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            resetButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resetButton.Location = new Point(60, 1);
            resetButton.Name = ResourceStrings.GetString2(366463);
            resetButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            resetButton.Size = new Size(24, 22);
            resetButton.StyleController = buttonLayout;
            resetButton.TabIndex = 2;
            resetButton.ToolTip =
                ResourceStrings.GetString2(165043);
            resetButton.Click += OnResetClick;
            removeButton.Appearance.BorderColor = Color.Transparent;
            removeButton.Appearance.ForeColor = Color.Transparent;
            removeButton.Appearance.Options.UseBorderColor = true;
            removeButton.Appearance.Options.UseForeColor = true;
            removeButton.AppearanceHovered.BackColor = Color.Transparent;
            removeButton.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
            removeButton.AppearanceHovered.Options.UseBackColor = true;
            removeButton.AppearanceHovered.Options.UseBorderColor = true;
            removeButton.ImageOptions.Image = LIS.Properties.Resources.Minus;
            removeButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            removeButton.Location = new Point(32, 1);
            removeButton.Name = ResourceStrings.GetString2(366438);
            removeButton.Size = new Size(24, 22);
            removeButton.StyleController = buttonLayout;
            removeButton.TabIndex = 1;
            removeButton.ToolTip =
                ResourceStrings.GetString2(159609);
            removeButton.Click += OnRemoveClick;
            addButton.Appearance.BorderColor = Color.Transparent;
            addButton.Appearance.ForeColor = Color.Transparent;
            addButton.Appearance.Options.UseBorderColor = true;
            addButton.Appearance.Options.UseForeColor = true;
            addButton.AppearanceHovered.BackColor = Color.Transparent;
            addButton.AppearanceHovered.BorderColor = Color.FromArgb(1, 129, 196);
            addButton.AppearanceHovered.Options.UseBackColor = true;
            addButton.AppearanceHovered.Options.UseBorderColor = true;
            addButton.Enabled = false;
            addButton.ImageOptions.Image = LIS.Properties.Resources.Add;
            addButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            addButton.Location = new Point(4, 1);
            addButton.Name = ResourceStrings.GetString2(366419);
            addButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            addButton.Size = new Size(24, 22);
            addButton.StyleController = buttonLayout;
            addButton.TabIndex = 0;
            addButton.ToolTip =
                ResourceStrings.GetString2(24113);
            addButton.Click += AddSelectedRecord;
            buttonLayoutGroup.AllowHide = false;
            buttonLayoutGroup.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            buttonLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            buttonLayoutGroup.GroupBordersVisible = false;
            buttonLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                resetButtonItem,
                browseButtonItem,
                filteredBrowseButtonItem,
                addButtonItem,
                removeButtonItem
            });
            buttonLayoutGroup.Name = ResourceStrings.GetString2(163160);
            buttonLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            buttonLayoutGroup.Size = new Size(140, 25);
            buttonLayoutGroup.TextVisible = false;
            resetButtonItem.Control = resetButton;
            resetButtonItem.Location = new Point(56, 0);
            resetButtonItem.Name = ResourceStrings.GetString2(366567);
            resetButtonItem.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            resetButtonItem.Size = new Size(28, 25);
            resetButtonItem.TextSize = new Size(0, 0);
            resetButtonItem.TextVisible = false;
            browseButtonItem.Control = browseButton;
            browseButtonItem.Location = new Point(84, 0);
            browseButtonItem.Name = ResourceStrings.GetString2(371577);
            browseButtonItem.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            browseButtonItem.Size = new Size(28, 25);
            browseButtonItem.TextSize = new Size(0, 0);
            browseButtonItem.TextVisible = false;
            filteredBrowseButtonItem.Control = filteredBrowseButton;
            filteredBrowseButtonItem.Location = new Point(112, 0);
            filteredBrowseButtonItem.Name = ResourceStrings.GetString2(371622);
            filteredBrowseButtonItem.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            filteredBrowseButtonItem.Size = new Size(28, 25);
            filteredBrowseButtonItem.TextSize = new Size(0, 0);
            filteredBrowseButtonItem.TextVisible = false;
            addButtonItem.Control = addButton;
            addButtonItem.Location = new Point(0, 0);
            addButtonItem.Name = ResourceStrings.GetString2(366507);
            addButtonItem.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            addButtonItem.Size = new Size(28, 25);
            addButtonItem.TextSize = new Size(0, 0);
            addButtonItem.TextVisible = false;
            removeButtonItem.Control = removeButton;
            removeButtonItem.Location = new Point(28, 0);
            removeButtonItem.Name = ResourceStrings.GetString2(366534);
            removeButtonItem.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            removeButtonItem.Size = new Size(28, 25);
            removeButtonItem.TextSize = new Size(0, 0);
            removeButtonItem.TextVisible = false;
            titlePanel.BorderStyle = BorderStyles.NoBorder;
            titlePanel.Controls.Add(captionPanel);
            titlePanel.Controls.Add(checkPanel);
            titlePanel.Dock = DockStyle.Top;
            titlePanel.Location = new Point(0, 0);
            titlePanel.Margin = new Padding(0);
            titlePanel.MaximumSize = new Size(0, 24);
            titlePanel.Name = ResourceStrings.GetString2(371655);
            titlePanel.Size = new Size(344, 20);
            titlePanel.TabIndex = 0;
            captionPanel.BorderStyle = BorderStyles.NoBorder;
            captionPanel.Controls.Add(requiredLabel);
            captionPanel.Controls.Add(captionLabel);
            captionPanel.Dock = DockStyle.Fill;
            captionPanel.Location = new Point(0, 0);
            captionPanel.Name = ResourceStrings.GetString2(371688);
            captionPanel.Padding = new Padding(3);
            captionPanel.Size = new Size(299, 20);
            captionPanel.TabIndex = 0;
            requiredLabel.Appearance.FontSizeDelta = 1;
            requiredLabel.Appearance.ForeColor = Color.Red;
            requiredLabel.Appearance.Options.UseFont = true;
            requiredLabel.Appearance.Options.UseForeColor = true;
            requiredLabel.Appearance.Options.UseTextOptions = true;
            requiredLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            requiredLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            requiredLabel.Dock = DockStyle.Left;
            requiredLabel.Location = new Point(77, 3);
            requiredLabel.Name = ResourceStrings.GetString2(371711);
            requiredLabel.Size = new Size(15, 14);
            requiredLabel.TabIndex = 0;
            requiredLabel.Text =
                ResourceStrings.GetString2(371738);
            captionLabel.Appearance.FontSizeDelta = 1;
            captionLabel.Appearance.Options.UseFont = true;
            captionLabel.Dock = DockStyle.Left;
            captionLabel.Location = new Point(3, 3);
            captionLabel.Margin = new Padding(5);
            captionLabel.Name = ResourceStrings.GetString2(371745);
            captionLabel.Size = new Size(74, 14);
            captionLabel.TabIndex = 1;
            captionLabel.Text =
                ResourceStrings.GetString2(136317);
            checkPanel.BorderStyle = BorderStyles.NoBorder;
            checkPanel.Controls.Add(selectAllCheck);
            checkPanel.Dock = DockStyle.Right;
            checkPanel.Location = new Point(299, 0);
            checkPanel.Name = ResourceStrings.GetString2(371778);
            checkPanel.Padding = new Padding(2);
            checkPanel.Size = new Size(45, 20);
            checkPanel.TabIndex = 0;
            selectAllCheck.Dock = DockStyle.Fill;
            selectAllCheck.Location = new Point(2, 2);
            selectAllCheck.Name = ResourceStrings.GetString2(371795);
            selectAllCheck.Properties.Appearance.FontSizeDelta = 1;
            selectAllCheck.Properties.Appearance.Options.UseFont = true;
            selectAllCheck.Properties.Caption =
                ResourceStrings.GetString2(6093);
            selectAllCheck.Size = new Size(41, 16);
            selectAllCheck.TabIndex = 0;
            selectAllCheck.CheckStateChanged += OnSelectAllCheckStateChanged;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(rootPanel);
            Margin = new Padding(0);
            Name = ResourceStrings.GetString2(371820);
            Size = new Size(344, 246);
            rootPanel.EndInit();
            rootPanel.ResumeLayout(false);
            MainPanel.EndInit();
            MainPanel.ResumeLayout(false);
            ChargeGrid.EndInit();
            gridView.EndInit();
            headerPanel.EndInit();
            headerPanel.ResumeLayout(false);
            toolbarPanel.EndInit();
            toolbarPanel.ResumeLayout(false);
            toolbarPanel.PerformLayout();
            searchPanel.EndInit();
            searchPanel.ResumeLayout(false);
            searchPanel.PerformLayout();
            NameEdit.Properties.EndInit();
            buttonLayout.EndInit();
            buttonLayout.ResumeLayout(false);
            buttonLayoutGroup.EndInit();
            resetButtonItem.EndInit();
            browseButtonItem.EndInit();
            filteredBrowseButtonItem.EndInit();
            addButtonItem.EndInit();
            removeButtonItem.EndInit();
            titlePanel.EndInit();
            titlePanel.ResumeLayout(false);
            captionPanel.EndInit();
            captionPanel.ResumeLayout(false);
            captionPanel.PerformLayout();
            checkPanel.EndInit();
            checkPanel.ResumeLayout(false);
            selectAllCheck.Properties.EndInit();
            ResumeLayout(false);
        }
    }
}
