/*
 * Sets up an editor for one entity type that ties an edit form, a content control, a grid export
 * panel, a search panel and a status switcher together. The constructor resolves the provider
 * service, checks its arguments, creates the control and filter lists, and subscribes its own
 * handlers to the search panel and grid panel events. Chained configuration methods record control
 * groups, the filter field, the sort direction, grid callbacks and drag-reorder views. BindGrid
 * then builds the grid controller, hooks its events, attaches any Default view tracker and starts
 * the first data load, so AddView has to run before BindGrid for its tracker to be attached.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using LIS.Express.Controls;

using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.BusinessLogic.Interfaces;

namespace App.Billing
{
    internal partial class EntityEditor2<TEntity, TModel, TListItem> : IBillingPanel, IDisposable
        where TEntity : LISDTO
        where TModel : LISDTO, new()
        where TListItem : LISDTO
    {
        private EntityEditForm context;
        private IProviderService providerService;
        private readonly List<Control> buttonControls;
        private readonly List<Control> boundControls;
        private List<Expression<Func<TEntity, bool>>> activeFilters;
        private Action<TModel> bindingHandler;
        private Action<TModel, bool> creatingHandler;
        private Action<ValidationState> validator;
        private Action<ValidationState> extendedValidator;
        private Action loadedHandlers;
        private Action<object, EventArgs> formLoadedHandler;
        private Action cancelHandler;
        private Action onClosing;
        private Action<EntityCancelEventData<TModel>> addingCallback;
        private Action<TModel> addedHandler;
        private Action<EntityCancelRequestData<TModel>> updatingCallback;
        private Action<TModel> updatedHandler;
        private Action closedHandler;
        private Action onApplied;
        private Action<TModel> removedHandler;
        private Func<List<int>, Task<EntityEditForm>> loadItems;
        private string searchText;
        private bool isDirty;
        private bool isSecondary;
        private bool allowEdit;
        private string filterFieldName;
        private SortingDirection sortDirection;
        private bool ignoreChanges;
        private Point anchorLocation;
        private bool hasAnchor;
        private bool isClosing;
        /// <summary>
        /// Only counts as active together with monitoredType; HasChangesMonitor is false unless
        /// both are non-null.
        /// </summary>
        private ObjectChangesMonitor<TEntity> changesMonitor;
        private Type monitoredType;
        private LocationType location;
        private const string NewLabel = "- New";
        private const string SearchLabel = "- Search";
        private const string ViewEditLabel = "- View/Edit";
        /// <summary>
        /// Keyed by grid mode, but AddView only ever stores a Default entry, and BindGrid relies on
        /// that when it casts the value to GridRowDragTracker.
        /// </summary>
        private Dictionary<GridMode, ChangeTrackerBase<TEntity, TListItem>> views;
        private MIVITIX.Core.BusinessLogic.Archive.Helpers.ClosingHelper<TModel> closingHelper;
        private bool showStatus;
        private string checkSumClean;
        private bool load;
        private bool isLikeSecondary;
        private Control advancedPanel;
        private Dictionary<string, object> reportParams;
        private bool isEnabled = true;
        private TModel currentEntity;

        /// <summary>
        /// A null form, content, gridPanel, searchPanel or switcher throws ArgumentNullException;
        /// the checks run in argument order, except that the basic operation service is created
        /// before the search panel check.
        /// </summary>
        public EntityEditor2(
            EntityEditForm form,
            Control content,
            GridExportPanel gridPanel,
            SearchPanel searchPanel,
            ExpressStatusSwitcher switcher,
            IEnumerable<Expression<Func<TModel, bool>>> filters = null)
        {
            // Has to be resolved first, because CreateBasicOperationService below is called on it.
            providerService = MIVITIX.LIS.Environment.
                GlobalConfiguration.
                Current.
                Services.
                Get<IProviderService>();

            // Starting state: changes are not ignored, loading is on, the editor counts as dirty,
            // and it is neither secondary nor like-secondary.
            ignoreChanges = false;
            Load = true;
            isDirty = true;
            isSecondary = false;
            IsLikeSecondary = false;

            context = form ??
                      throw new ArgumentNullException(
                          ResourceStrings.GetString2(359003));
            contentControl = content ??
                             throw new ArgumentNullException(
                                 ResourceStrings.GetString2(359012));
            defaultSelection = gridPanel ??
                               throw new ArgumentNullException(
                                   ResourceStrings.GetString2(8803));
            basicOperationService = providerService.CreateBasicOperationService<TEntity>();
            editorState = searchPanel ??
                          throw new ArgumentNullException(
                              ResourceStrings.GetString2(359064));
            statusSwitcher = switcher ??
                             throw new ArgumentNullException(
                                 ResourceStrings.GetString2(82501));

            // The capacities are only starting sizes; each list grows as the Add methods append
            // controls.
            lockedControls = new List<Control>(10);
            clearedControls = new List<Control>(10);
            trackedControls = new List<Control>(10);
            buttonControls = new List<Control>(5);
            boundControls = new List<Control>(10);
            editControls = new List<Control>(10);
            actionControls = new List<Control>(10);
            filterExpressions = new List<Expression<Func<TEntity, bool>>>(10);
            filterFactories = new List<Func<Expression<Func<TModel, bool>>>>();
            labelGetters = new List<Func<Func<string>>>();
            views = new Dictionary<GridMode, ChangeTrackerBase<TEntity, TListItem>>();
            closingHelper = new MIVITIX.Core.BusinessLogic.Archive.Helpers.ClosingHelper<TModel>();

            ShowStatus = true;

            // From here on the search panel and grid panel hold references to this editor through
            // these subscriptions, so their events call back into it.
            editorState.
                Executing += ConfirmCancelAsync;

            editorState.
                Searching +=
                ProcessAsync;

            editorState.
                Saved +=
                HandleEvent;

            editorState.
                CancelRequested +=
                OnStatusChanged;

            editorState.
                StateChanged +=
                OnModeChanged;

            editorState.
                Modified +=
                OnEnterSearch;

            editorState.
                Reset +=
                OnExitSearch;

            defaultSelection.
                PageRequest += 
                OnSelectionChanged;

            defaultSelection.
                ValidatingPage +=
                IsChangeFilterVisible;

            defaultSelection.
                PageSizeValidating +=
                IsConfirmChangeVisible;

            defaultSelection.
                PageLoaded +=
                OnRefresh;

            // Runs after every handler is subscribed, so the message matches the state the search
            // panel reports at construction time.
            ShowModeMessage(
                editorState.State);
        }

        public bool ShowStatus
        {
            get
            {
                return showStatus;
            }
            // Only the constructor sets this, to true, so outside code can read it but not turn it
            // off.
            private set
            {
                showStatus = value;
            }
        }

        public FormChangeGuard Presenter
        {
            get
            {
                // Comes straight from the form; BindGrid calls MarkChanged on it with a
                // null-conditional, so a missing guard is tolerated there.
                return context.CloseGuard;
            }
        }

        public List<Control> VisibleControls
        {
            get
            {
                // Hands out the live list that AddButtonControls fills, not a copy, so changes
                // made through it affect this editor.
                return boundControls;
            }
        }

        public string CheckSumClean
        {
            get
            {
                return checkSumClean;
            }
            set
            {
                checkSumClean = value;
            }
        }

        public bool Load
        {
            get
            {
                return load;
            }
            set
            {
                load = value;
            }
        }

        public bool IsLikeSecondary
        {
            get
            {
                return isLikeSecondary;
            }
            private set
            {
                isLikeSecondary = value;
            }
        }
        public Control AdvancedPanel
        {
            get
            {
                return advancedPanel;
            }
            set
            {
                advancedPanel = value;
            }
        }
        public Dictionary<string, object> otherReportparams
        {
            get
            {
                return reportParams;
            }
            set
            {
                reportParams = value;
            }
        }
        /// <summary>
        /// anchorLocation is a Point field, so setting Y changes the stored value in place; the
        /// left coordinate is set separately through PanelLeft.
        /// </summary>
        public int PanelTop
        {
            set
            {
                anchorLocation.Y = value;
            }
        }

        public int PanelLeft
        {
            set
            {
                anchorLocation.X = value;
            }
        }

        public bool AllowEdit
        {
            get
            {
                return allowEdit;
            }
            set
            {
                allowEdit = value;
            }
        }

        private bool HasChangesMonitor
        {
            get
            {
                return changesMonitor != null && monitoredType != null;
            }
        }

        /// <summary>
        /// Each call builds a grid controller and subscribes to its events; views must already be
        /// registered through AddView before this runs.
        /// </summary>
        public void BindGrid(
            bool reload = false,
            bool notify = true)
        {
            // Initialize the grid and load data first time
            EntityGridController<TEntity, TListItem> 
                gridController;

            // ConfigureGrid is passed as the setup callback, so grid configuration happens inside
            // ProcessSelection, before the event hooks below.
            gridController = defaultSelection.
                ProcessSelection<TEntity, TListItem>(
                    ConfigureGrid);

            // Stores the controller for use after this method returns.
            filter = gridController;

            gridController.
                RowActivationCheck +=
                GetSearchState;

            gridController.
                ReadOnlyChanged +=
                ClearSearch;

            gridController.
                AfterLoad +=
                ReloadFiltersOnSave;

            // Setting any sort orders if any.
            foreach (var view in views)
            {
                // Only Default entries are cast to GridRowDragTracker, which holds because AddView
                // stores nothing else under that key. The tracker is attached to the grid view and
                // panel behaviors created in this call, so it must run after ProcessSelection.
                if (view.Key == GridMode.Default)
                {
                    ((GridRowDragTracker<TEntity, TListItem>)
                        view.Value).Attach(
                            gridController.GridView,
                            defaultSelection.Behaviors);
                }
            }

            // OK Load data now!
            Presenter?.MarkChanged();

            // When the controller does not load its data the first time by itself,
            // ReloadFiltersOnSave is called directly so the grid still gets its first load.
            if(!gridController.LoadGridDataFirstTime)
            {
                ReloadFiltersOnSave();
            }
        }

     
        public EntityEditor2<TEntity, TModel, TListItem>
            AddGridLoaded(
                Action<EntityGridController<TEntity, TListItem>> configure)
        {
            // Callbacks are combined into one multicast delegate, so each registered action runs
            // in the order it was added; a null argument throws before anything is combined.
            gridConfigurator += configure ??
                                throw new ArgumentNullException(
                                    ResourceStrings.GetString2(82724));
            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            SetFilterField
                <TProperty>(Expression<Func<TListItem, TProperty>> field)
        {
            // Stores the member path of the expression; a later AddView call overwrites it, so the
            // last of the two calls wins.
            filterFieldName =
                ExpressionHelper.GetExpressionPath<TListItem, TProperty>(field);

            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            SetSortDirection(
                SortingDirection direction)
        {
            sortDirection = direction;

            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            AddSearchControls(
                params Control[] controls)
        {
            // Search controls go into lockedControls; duplicates are not filtered, so passing the
            // same control twice stores it twice.
            lockedControls.AddRange(controls);

            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            AddButtonControls(
                params Control[] controls)
        {
            // These are the controls that VisibleControls exposes.
            buttonControls.AddRange(controls);

            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            AddNewControls(
                params Control[] controls)
        {
            clearedControls.AddRange(controls);

            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            AddViewControls(
                params Control[] controls)
        {
            trackedControls.AddRange(controls);

            return this;
        }

        public EntityEditor2<TEntity, TModel, TListItem>
            AddView<TProperty>(
                GridMode mode,
                Expression<Func<TListItem, TProperty>> selector,
                Action<IList<TListItem>> onReordered)
        {
            // Removes the lambda parameter name and the dot from the body text; for x => x.Amount
            // the body is "x.Amount", the name length plus one is 2, and Substring(2) gives
            // "Amount", while x => x.Customer.Name gives "Customer.Name".
            var fieldName = selector.Body.ToString().Substring(
                selector.Parameters[0].Name.Length + 1);

            // Set for every mode, not just Default, and it replaces any value from SetFilterField.
            filterFieldName = fieldName;

            // Only Default mode registers a tracker; other modes still set the filter field but add
            // nothing to views. Dictionary.Add throws if Default is added twice, so AddView with
            // Default must run at most once per editor.
            if (mode == GridMode.Default)
            {
                views.
                    Add(
                        mode,
                        new GridRowDragTracker
                            <TEntity, TListItem>(onReordered));
            }

            return this;
        }
    }
}
