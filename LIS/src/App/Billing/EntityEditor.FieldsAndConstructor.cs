/*
 * Connects an editor to its host grid form, a billing summary panel, a search/save controller, a
 * status switcher and an entity repository. The constructor checks that the required collaborators
 * are present, stores them, creates the collections of controls and filters, and subscribes the
 * class's handlers to the controller's and the panel's events. From then on, user actions arrive
 * through those events. Mode setup runs last, from the controller's permissions. ValidateState
 * decides whether a search may go ahead, and SetCount narrows the grid to one Id and selects its
 * first row.
 */
#region Reference

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls;

#endregion

namespace App.Billing
{
	/// <summary>
	/// Classe generica per associare ad un controllo su designer un controllo logico di funzionamento.
	/// </summary>
	/// <typeparam name="TEntity">Tipo dell'entità da accedere a record singolo</typeparam>
	/// <typeparam name="TDto">Tipo del DTO che rappresenta il TEntity</typeparam>
	internal partial class EntityEditor<TEntity, TDto> : IReportPreview, IDisposable where TEntity : LISEntity where TDto : LISDTO
	{
		#region Fields


		// Campi diversi da passare ai behaviours utilizzati nella basic form.
		private bool isReady;
		private bool isRefreshPending;
		private BillingSummaryPanel model;
		private IRepository<TEntity> repository;
		private Func<IQueryable<TEntity>, IQueryable<TEntity>> queryFilter;
		private GridForm context;
		private Control ownerControl;
		private EditorState2 searchController;
		private ExpressStatusSwitcher statusSwitcher;
		/// <summary>
		/// Each control list starts with a small initial capacity set in the constructor. Capacity
		/// is only a sizing hint, so any number of controls can still be added.
		/// </summary>
		private readonly List<Control> primaryControls;
		private readonly List<Control> secondaryControls;
		private readonly List<Control> panelControls;
		private readonly List<Control> toolbarControls;
		private readonly List<Control> boundControls;
		private readonly List<Control> sortControls;
		private readonly List<Control> resetControls;
		private readonly List<Expression<Func<TEntity, bool>>> pendingFilters;
		/// <summary>
		/// Both dictionaries are keyed by control, so each control maps to at most one rule in each
		/// of them.
		/// </summary>
		private readonly Dictionary<Control, FieldRule<TEntity>> controlFilters;
		private readonly Dictionary<Control, FieldRule<TEntity>> defaultControlFilters;
		private int groupIndex;
		/// <summary>
		/// Outer keys are integer group indexes, and groupIndex starts at 0 in the constructor.
		/// Each group maps its controls to factories that produce a predicate when called, rather
		/// than to ready-built expressions.
		/// </summary>
		private readonly Dictionary<int, Dictionary<Control, Func<Expression<Func<TEntity, bool>>>>> pageFilters;
		private readonly Dictionary<int, Dictionary<Control, string>> fieldNameGroups;
		private readonly List<QueryBuilder<TEntity>> entityBuilders;
		private bool isRefreshing;
		private Action<EntityGrid<TEntity, TDto>> onQueryChanged;
		private Action<TDto> onItemSelected;
		private bool isEditing;
		private Action<TEntity> onItemAdded;
		private Action<TEntity, bool> onItemSaved;
		private Action<bool> onLoadingChanged;
		private Action onClosed;
		private Action<object, EventArgs> onControlEvent;
		private Action<ValidationState> onRecordOpened;
		private Action<ValidationState> onRecordSaved;
		private Action onCancelled;
		private Action onRefreshed;
		private Action<EntityCancelRequestEventArgs<TEntity>> onPageLoaded;
		private Action<TEntity> onEntityDeleted;
		private Func<TEntity, bool> canDelete;
		private Action<TEntity> changeHandlers;
		private Func<TEntity, bool> canEdit;
		private Action onStarted;
		private Action onCompleted;
		private Action<EntityVetoEventArgs<TEntity>> onSelectionChanged;
		private readonly List<Func<Expression<Func<TEntity, bool>>>> predicates;
		private EntityGrid<TEntity, TDto> queryBuilder;
		private string currentSearchText;
		private SortingDirection sortDirection;
		private bool isInitializing;
		private List<Expression<Func<TEntity, bool>>> activeFilters;
		private readonly List<Func<Func<string>>> labelProviders;
		private Point panelLocation;
		private bool isLocked;
		private Action<TEntity> onEntityLoaded;
		private bool isDirty;
		private bool isReadOnly;
		private ObjectChangesMonitor<TEntity> changesMonitor;
		private Type entityType;
		private LocationType locationType;

		private const string newItemLabel = "- New";
		private const string searchItemLabel = "- Search";
		private const string viewEditItemLabel = "- View/Edit";

		/// <summary>
		/// Created at its declaration rather than in the constructor, so it exists before any
		/// constructor code runs.
		/// </summary>
		private readonly Dictionary<int, object[]> argumentCache = new Dictionary<int, object[]>();
		private Dictionary<GridMode, UpdateNotifierBase<TEntity, TDto>> viewStates;
		private Action<CommentPermissions> onStatusFlagsChanged;
		private bool showStatus;
		private string checkSumClean;
		private bool load;
		private bool isLikeSecondary;
		private Control advancedPanel;
		private Dictionary<string, object> contextValues;
		private List<Expression<Func<TEntity, bool>>> filterOverrides;
		/// <summary>
		/// Defaults to true at its declaration, and the constructor leaves it unchanged.
		/// </summary>
		private bool isEnabled = true;
		private ClosingHelper<TEntity> closingHelper = new ClosingHelper<TEntity>();

		#endregion

		#region Constructors

		/// <summary>
		/// Six arguments are required, while addQuery and temporaryLogicalFilters may be null.
		/// </summary>
		public EntityEditor(GridForm csToWorkOn, Control cFormPanel, BillingSummaryPanel csOperation, EditorState2 wsExDataProvider, ExpressStatusSwitcher wsExStatusSwitcher, IRepository<TEntity> csRepository, Func<IQueryable<TEntity>, IQueryable<TEntity>> addQuery, IEnumerable<Expression<Func<TEntity, bool>>> temporaryLogicalFilters = null)
		{
			// All null checks run before any field is assigned or any event is subscribed. A
			// failed construction therefore leaves no handler attached to the controller or the
			// panel.
			if (csToWorkOn == null)
			{
				throw new ArgumentNullException("csToWorkOn");
			}
			if (cFormPanel == null)
			{
				throw new ArgumentNullException("cFormPanel");
			}
			if (csOperation == null)
			{
				throw new ArgumentNullException("csOperation");
			}
			if (csRepository == null)
			{
				throw new ArgumentNullException("csRepository");
			}
			if (wsExDataProvider == null)
			{
				throw new ArgumentNullException("wsExDataProvider");
			}
			if (wsExStatusSwitcher == null)
			{
				throw new ArgumentNullException("wsExStatusSwitcher");
			}

			this.isInitializing = false;
			this.Load = true;
			this.isReady = true;
			this.isRefreshPending = false;
			this.IsLikeSecondary = false;
			this.context = csToWorkOn;
			this.ownerControl = cFormPanel;
			this.model = csOperation;
			this.repository = csRepository;
			// A null addQuery becomes the identity function, so queryFilter can always be applied
			// without a null check. A null argument returns the query unchanged.
			this.queryFilter = addQuery ?? (query => query);
			this.searchController = wsExDataProvider;
			this.statusSwitcher = wsExStatusSwitcher;

			this.primaryControls = new List<Control>(10);
			this.secondaryControls = new List<Control>(10);
			this.panelControls = new List<Control>(10);
			this.toolbarControls = new List<Control>(5);
			this.boundControls = new List<Control>(10);
			this.sortControls = new List<Control>(10);
			this.resetControls = new List<Control>(10);
			this.pendingFilters = new List<Expression<Func<TEntity, bool>>>(10);
			this.predicates = new List<Func<Expression<Func<TEntity, bool>>>>();
			this.labelProviders = new List<Func<Func<string>>>();
			this.viewStates = new Dictionary<GridMode, UpdateNotifierBase<TEntity, TDto>>();

			this.ShowStatus = true;

			// Each subscription makes the controller or panel hold a delegate that references this
			// editor. The editor stays reachable for as long as those publishers live, unless the
			// handlers are removed.
			this.searchController.SearchClicked += this.OnClosingCheck;
			this.searchController.SaveClicked += this.OnValidatingForm;
			this.searchController.SaveClicking += this.HandleChange;
			this.searchController.SearchClickCompleted += this.OnActivatedSearch;
			this.searchController.ModeChanged += this.OnModeChanged;
			this.searchController.PartialStarted += this.OnLoadSearch;
			this.searchController.ResetClicked += this.OnResetClick;
			// The lambda forwards to OnSearchClick with null event arguments and discards the
			// panel's own arguments. Because it is anonymous, it cannot be removed with -= by
			// writing the lambda again.
			this.model.SelectionChanged2 += (sender, e) => this.OnSearchClick(sender, null);
			this.model.ActionRequested += this.ShouldWarnChangeFilter;
			this.model.RowDataChanged += this.ShouldConfirmChangeOrder;
			this.model.DataRefreshed += this.OnReloadClick;

			this.controlFilters = new Dictionary<Control, FieldRule<TEntity>>();
			this.defaultControlFilters = new Dictionary<Control, FieldRule<TEntity>>();

			this.groupIndex = 0;
			this.pageFilters = new Dictionary<int, Dictionary<Control, Func<Expression<Func<TEntity, bool>>>>>();
			this.fieldNameGroups = new Dictionary<int, Dictionary<Control, string>>();

			this.entityBuilders = new List<QueryBuilder<TEntity>>();

			// Runs after every collection and subscription is in place, using the controller's
			// current permissions, so code it reaches finds the lists and dictionaries already
			// created.
			this.ApplyMode(this.searchController.Permissions);
		}
		#endregion

		#region Properties

		public bool ShowStatus
		{
			get { return showStatus; }
			private set { showStatus = value; }
		}

		/// <summary>
		/// Reads the form's CloseGuard on every access, so it reflects whatever guard the form
		/// holds at that moment.
		/// </summary>
		public FormChangeGuard Viewer
		{
			get { return this.context.CloseGuard; }
		}

		/// <summary>
		/// Returns boundControls itself rather than a copy. Callers that add or remove items change
		/// the editor's own list.
		/// </summary>
		public List<Control> FilterControls
		{
			get { return this.boundControls; }
		}

		public string CheckSumClean
		{
			get { return this.checkSumClean; }
			set { this.checkSumClean = value; }
		}

		/// <summary>
		/// Set to true by the constructor and back to false by EndLoad.
		/// </summary>
		public bool Load
		{
			get { return this.load; }
			set { this.load = value; }
		}

		/// <summary>
		/// False after construction. In the shown code, only SetCount sets it to true, and only for
		/// a positive id.
		/// </summary>
		public bool IsLikeSecondary
		{
			get { return isLikeSecondary; }
			private set { isLikeSecondary = value; }
		}

		public Control AdvancedPanel
		{
			get { return this.advancedPanel; }
			set { this.advancedPanel = value; }
		}

		public ReportTypeEnum ReportType
		{
			set { }
		}

		public ReportFormat Format
		{
			set { }
		}

		public int Width
		{
			set { this.panelLocation.Y = value; }
		}

		public int Height
		{
			set { this.panelLocation.X = value; }
		}

		public bool IsReadOnly
		{
			get { return this.isReadOnly; }
			set { this.isReadOnly = value; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// Only resets the flag and triggers no refresh.
		/// </summary>
		public void ClearRefreshPending()
		{
			this.isRefreshPending = false;
		}

		public void EndLoad()
		{
			this.Load = false;
		}

		/// <summary>
		/// Prova a recuperare i dati secondo i parametri selezionati
		/// </summary>
		/// <returns>false se non è stato possibile perché mancano dati obbligatori</returns>
		public bool ValidateState(Expression<Func<string>> errorMessage)
		{
			// A read-only editor counts as valid at once. IsReady and PrepareEmptyState are
			// skipped, and the editing mode is left as it is.
			if (this.isReadOnly)
			{
				return true;
			}

			// When IsReady fails, the method returns false and changes nothing, so the caller can
			// stop the search.
			if (IsReady())
			{
				// PrepareEmptyState runs before the editing mode is adjusted, on every successful
				// check.
				this.PrepareEmptyState();

				// The editing mode follows the status filter only when the permissions lack Delete
				// and a status filter is set. Active turns editing on, and any other
				// status turns it off.
				if (!this.searchController.Permissions.HasFlag(CommentPermissions.Delete))
				{
					if (this.model.StatusFilter != 0)
					{
						SetEditingMode(this.model.StatusFilter == EntityStatus.Active);
					}
				}
				return true;
			}

			return false;
		}

		public void SetCount(int id)
		{
			// Zero and negative ids are ignored. SetCount(0) returns without touching the grid,
			// the controller or IsLikeSecondary.
			if (id <= 0)
			{
				return;
			}

			// The secondary flag is set and the controller is told that results are ready before
			// the grid is filtered.
			this.IsLikeSecondary = true;
			this.searchController.SetUISearchResultsReady();

			var csPrxMgr = this.queryBuilder;
			// The lambda captures id, so the filter keeps only rows whose Id equals the value
			// passed in. For example, SetCount(42) leaves just the entity with Id 42, if it
			// exists.
			csPrxMgr.Filter(x => x.Id == id);

			// Clearing the selection first means the first-row request selects the filtered row.
			// Without it, a selection left over from the previous result set could remain.
			this.queryBuilder.ClearSelection6();
			this.queryBuilder.RequestFirstRowSelect();
		}
		#endregion
	}
}
