/*
 * A DevExpress user control that shows microbiology result details on tabs for collection sites,
 * preliminary findings, final results and the workflow. It keeps the details in six BindingList
 * fields, lookup dictionaries by id, and lists of changed ids. Each public event is routed through
 * explicit add/remove accessors into a private delegate field. The constructor sets up these
 * collections only at run time and leaves the grids disabled until EnableGrids(true) is called.
 * ClearDetails empties the lists, and GetCurrentDetailsTabPage maps the stored active page name to
 * a DetailsTabSelectedPage value.
 */
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;
using CultureQuantityDTO = LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO;
using LIS.Express.Forms.Results.Microbiology.InterfaceResults;

namespace LIS.Express.Forms.Results.Microbiology
{
	public partial class MicrobiologyResultDetails : ExpressControlBase
	{
		#region Constants
		private const string EmptyTabName = "Empty";
		#endregion

		#region Events
		/// <summary>
		/// Each private delegate backs one public event below; the event accessors only combine or
		/// remove handlers here, so raising an event means invoking the field, which stays null
		/// while there are no subscribers.
		/// </summary>
		private Action detailsGridSelectionHandlers;
		private Action detailsTabPageHandlers;

		private EventHandler collectionSiteListHandlers;
		private EventHandler findingListHandlers;
		private EventHandler findingHandlers;
		private EventHandler sourceListHandlers;
		/// <summary>
		/// Holds the handlers subscribed through ProcedureListChanged.
		/// </summary>
		private EventHandler procedureEntriesChanged;
		/// <summary>
		/// Holds the handlers subscribed through ProcedureChanged, so invoking this field notifies
		/// ProcedureChanged subscribers.
		/// </summary>
		private EventHandler antibioticOrganismChanged;
		private EventHandler organismListHandlers;
		/// <summary>
		/// Holds the handlers subscribed through OrganismChanged.
		/// </summary>
		private EventHandler organismFinalResultChanged;
		private EventHandler<AntibioticOrganismChangeEventArgs> sensitivityHandlers;
		private EventHandler organismSlowGrowthHandlers;

		public event Action DetailsGridSelectionChanged
		{
			add { detailsGridSelectionHandlers += value; }
			remove { detailsGridSelectionHandlers -= value; }
		}

		public event Action DetailsTabPageChanged
		{
			add { detailsTabPageHandlers += value; }
			remove { detailsTabPageHandlers -= value; }
		}

		public event EventHandler CollectionSiteListChanged
		{
			add { collectionSiteListHandlers += value; }
			remove { collectionSiteListHandlers -= value; }
		}

		public event EventHandler FindingListChanged
		{
			add { findingListHandlers += value; }
			remove { findingListHandlers -= value; }
		}

		public event EventHandler FindingChanged
		{
			add { findingHandlers += value; }
			remove { findingHandlers -= value; }
		}

		public event EventHandler SourceListChanged
		{
			add { sourceListHandlers += value; }
			remove { sourceListHandlers -= value; }
		}

		public event EventHandler ProcedureListChanged
		{
			add { procedureEntriesChanged += value; }
			remove { procedureEntriesChanged -= value; }
		}

		/// <summary>
		/// Handlers added here are stored in antibioticOrganismChanged rather than a field named
		/// after procedures.
		/// </summary>
		public event EventHandler ProcedureChanged
		{
			add { antibioticOrganismChanged += value; }
			remove { antibioticOrganismChanged -= value; }
		}

		public event EventHandler OrganismListChanged
		{
			add { organismListHandlers += value; }
			remove { organismListHandlers -= value; }
		}

		/// <summary>
		/// Handlers added here are stored in organismFinalResultChanged.
		/// </summary>
		public event EventHandler OrganismChanged
		{
			add { organismFinalResultChanged += value; }
			remove { organismFinalResultChanged -= value; }
		}

		/// <summary>
		/// Unlike the other events, its handlers receive AntibioticOrganismChangeEventArgs rather
		/// than plain EventArgs.
		/// </summary>
		public event EventHandler<AntibioticOrganismChangeEventArgs> SensitivityChanged
		{
			add { sensitivityHandlers += value; }
			remove { sensitivityHandlers -= value; }
		}

		public event EventHandler OrganismSlowGrowthChanged
		{
			add { organismSlowGrowthHandlers += value; }
			remove { organismSlowGrowthHandlers -= value; }
		}
		#endregion

		#region Members
		/// <summary>
		/// These lists are created once in the constructor and only emptied by ClearDetails, never
		/// replaced, so anything bound to these instances keeps the same objects; in design mode
		/// they stay null.
		/// </summary>
		private readonly BindingList<CollectionSiteDTO> collectionSites;
		private readonly BindingList<FindingPreliminaryResultDetails> findingPreliminaryResults;
		private readonly BindingList<SourceDTO> sources;
		private readonly BindingList<ProcedureAction> microbiologyResults;
		private readonly BindingList<OrganismFinalResultDetails> organismFinalResults;
		private readonly BindingList<AntibioticOrganismFinalResultDetails> antibioticFinalResults;
		private readonly IProviderService providerService;
		/// <summary>
		/// Lookup tables keyed by integer id (by organism id for the antibiotic lists), left
		/// untouched by ClearDetails.
		/// </summary>
		private readonly Dictionary<int, EmployeeDto> employeesById;
		private readonly Dictionary<int, OrganismDTO> organismsById;
		private readonly Dictionary<int, List<AntibioticDTO>> antibioticsByOrganism;

		/// <summary>
		/// Ids collected as changed; ClearDetails does not empty these lists.
		/// </summary>
		private readonly List<int> changedSiteIds;
		private readonly List<int> changedOrganismIds;
		private readonly List<int> changedSourceIds;

		/// <summary>
		/// RepositoryItem instances keyed by a string, created empty in the constructor.
		/// </summary>
		private readonly Dictionary<string, RepositoryItem> repositoryItemCache;

		/// <summary>
		/// Name of the active tab page; GetCurrentDetailsTabPage compares it against the tab pages'
		/// Name values, so it must be set before that call.
		/// </summary>
		private string activePageName;
		private int selectedIndex;
		private List<CultureQuantityDTO> cultureQuantities;
		private int focusedIndex;

		/// <summary>
		/// Field initializers run before the constructor body, so these resource lookups happen
		/// even in design mode, where the rest of the setup is skipped.
		/// </summary>
		private readonly string LocalizedText01 = ResourceStrings.GetString2(248092);
		private readonly string LocalizedText02 = ResourceStrings.GetString2(248135);
		private readonly string LocalizedText03 = ResourceStrings.GetString2(248178);
		private readonly string LocalizedText04 = ResourceStrings.GetString2(250292);
		private readonly string LocalizedText05 = ResourceStrings.GetString2(250341);
		private readonly string LocalizedText06 = ResourceStrings.GetString2(250390);
		private readonly string LocalizedText07 = ResourceStrings.GetString2(250439);
		private readonly string LocalizedText08 = ResourceStrings.GetString2(250498);
		private readonly string LocalizedText09 = ResourceStrings.GetString2(250557);
		private readonly string LocalizedText10 = ResourceStrings.GetString2(248221);
		private readonly string LocalizedText11 = ResourceStrings.GetString2(248266);
		private readonly string LocalizedText12 = ResourceStrings.GetString2(248311);
		private readonly string LocalizedText13 = ResourceStrings.GetString2(248356);
		private readonly string LocalizedText14 = ResourceStrings.GetString2(248403);
		private readonly string LocalizedText15 = ResourceStrings.GetString2(248450);
		private readonly string LocalizedText16 = ResourceStrings.GetString2(248497);
		private readonly string LocalizedText17 = ResourceStrings.GetString2(250616);

		/// <summary>
		/// Starts true for each new instance.
		/// </summary>
		private bool actionsEnabled = true;
		#endregion

		#region Controls
		private IContainer components;
		private PanelControl mainPanel;
		private XtraTabControl detailsTabControl;
		private XtraTabPage detailsTab;
		private XtraTabPage collectionSiteTabPage;
		private XtraTabPage preliminaryResultTabPage;
		private XtraTabPage finalResultTabPage;
		private PanelControl collectionSitePanel;
		private PanelControl preliminaryPanel;
		private PanelControl finalPanel;
		private PanelControl workflowPanel;
		private BillingReportControl collectionSiteGrid;
		private BillingReportControl preliminaryFindingGrid;
		private GroupControl antibioticGroup;
		private BillingReportControl antibioticGrid;
		private GroupControl cultureGroup;
		private BillingReportControl cultureGrid;
		private PanelControl actionPanel;
		private GroupControl collectionSiteGroup;
		private BillingReportControl antibioticOrganismGrid;
		private GroupControl sourceGroup;
		private BillingReportControl detailGrid;
		private LayoutControl layoutControl;
		private LayoutControlGroup rootLayoutGroup;
		private LayoutControlItem checkLayoutItem;
		private LayoutControlItem gridLayoutItem;
		private LayoutControl detailsLayoutControl;
		private LayoutControlGroup detailsLayoutGroup;
		private LayoutControlItem tabsLayoutItem;
		private LayoutControlItem panelLayoutItem;
		private PanelControl footerPanel;
		private CheckEdit allowEditCheck;
		#endregion

		#region Constructor
		/// <summary>
		/// Builds the designer controls first, then the run-time collections, so the controls exist
		/// before EnableGrids touches them.
		/// </summary>
		public MicrobiologyResultDetails()
		{
			InitializeComponent();

			// In the designer the method returns here, so the service lookup never runs, the
			// readonly collections stay null and the grids keep their designer state.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			// Resolves the provider service from the global service registry at construction time.
			providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

			collectionSites = new BindingList<CollectionSiteDTO>();
			findingPreliminaryResults = new BindingList<FindingPreliminaryResultDetails>();
			sources = new BindingList<SourceDTO>();
			microbiologyResults = new BindingList<ProcedureAction>();
			organismFinalResults = new BindingList<OrganismFinalResultDetails>();
			antibioticFinalResults = new BindingList<AntibioticOrganismFinalResultDetails>();

			employeesById = new Dictionary<int, EmployeeDto>();
			organismsById = new Dictionary<int, OrganismDTO>();
			antibioticsByOrganism = new Dictionary<int, List<AntibioticDTO>>();

			repositoryItemCache = new Dictionary<string, RepositoryItem>();

			changedSiteIds = new List<int>();
			changedOrganismIds = new List<int>();
			changedSourceIds = new List<int>();

			// A new control starts with every grid and the edit checkbox disabled until a caller
			// enables them.
			EnableGrids(false);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Empties the six detail lists in place and unchecks allowEditCheck; the id dictionaries,
		/// changed-id lists and repository cache keep their contents.
		/// </summary>
		public void ClearDetails()
		{
			collectionSites.Clear();
			findingPreliminaryResults.Clear();
			sources.Clear();
			microbiologyResults.Clear();
			organismFinalResults.Clear();
			antibioticFinalResults.Clear();
			allowEditCheck.Checked = false;
		}

		/// <summary>
		/// The chained assignment gives all six grids the same Enabled value, and the edit checkbox
		/// follows it.
		/// </summary>
		public void EnableGrids(bool enable)
		{
			cultureGrid.Enabled =
			antibioticGrid.Enabled =
			collectionSiteGrid.Enabled =
			preliminaryFindingGrid.Enabled =
			detailGrid.Enabled =
			antibioticOrganismGrid.Enabled = enable;

			allowEditCheck.Enabled = enable;
		}

		/// <summary>
		/// Returns null when activePageName matches none of the four tab page names, for example a
		/// tab added without a branch here.
		/// </summary>
		public DetailsTabSelectedPage? GetCurrentDetailsTabPage()
		{
			// String.Equals is an ordinal, case-sensitive comparison, and calling it on a null
			// activePageName throws NullReferenceException instead of returning null.
			if (activePageName.Equals(detailsTab.Name))
			{
				return (DetailsTabSelectedPage.MicrobiologyWorkflow);
			}
			if (activePageName.Equals(collectionSiteTabPage.Name))
			{
				return (DetailsTabSelectedPage.CollectionSite);
			}
			if (activePageName.Equals(preliminaryResultTabPage.Name))
			{
				return (DetailsTabSelectedPage.PreliminaryResult);
			}
			if (activePageName.Equals(finalResultTabPage.Name))
			{
				return (DetailsTabSelectedPage.FinalResult);
			}
			return null;
		}
		#endregion
	}
}
