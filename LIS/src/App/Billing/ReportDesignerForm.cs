/*
 * Opens one stored report layout in the DevExpress end-user report designer, shown as a modal
 * dialog. ShowReport turns the layout bytes into an XtraReport and opens it in the MDI controller.
 * It then closes the splash screen and waits on the tracked dialog. When the dialog returns, it
 * closes whatever report the active design panel still holds. When a design panel loads, a
 * ReportSaveHandler built from the stored report name and page id is attached to it. That is why
 * those fields must be set before the report is opened.
 */
namespace App.Billing
{
	/// <summary>
	/// HeaderPanel, RequiredErrorProvider and RecommendedErrorProvider come from the ScannerForm
	/// base; InitializeComponent restyles the header panel and brackets both providers with
	/// BeginInit and EndInit.
	/// </summary>
	internal class ReportDesignerForm: ScannerForm
	{
		public ReportDesignerForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Blocks until the dialog closes. The layout must be non-null, because MemoryStream
		/// rejects a null buffer. The owner is passed through to WinFormsHelpers.ShowDialogTracked
		/// as the dialog's parent.
		/// </summary>
		public void ShowReport(int pageId, byte[] layout, string reportName, System.Windows.Forms.Form owner)
		{
			// Both fields are assigned before OpenReport, because mdiController_DesignPanelLoaded
			// reads them when it builds the save handler for the panel that shows this report.
			this.reportName = reportName;
			this.pageId = pageId;
			using (System.IO.Stream stream = new System.IO.MemoryStream(layout))
			{
				// The whole report is read from the stream here, inside the using block, since the
				// stream is disposed as soon as OpenReport returns.
				DevExpress.XtraReports.UI.XtraReport report = DevExpress.XtraReports.UI.XtraReport.FromStream(stream, true);
				mdiController.OpenReport(report);
			}
			// The splash stays up through deserialization and is closed only once the report is
			// ready and the modal window is about to appear.
			SplashHelper.CloseSplash(true);
			// Control stays here while the user works in the designer; every following line runs
			// after the form has closed.
			System.Windows.Forms.DialogResult result = WinFormsHelpers.ShowDialogTracked(this, owner);
			// ActiveDesignPanel can be null when no design panel is active, so the close is
			// guarded rather than assumed.
			DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel = mdiController.ActiveDesignPanel;
			if(designPanel != null)
			{
				designPanel.CloseReport();
			}
		}
		/// <summary>
		/// Runs once per design panel that the controller loads. Each panel gets its own handler,
		/// built from whatever reportName and pageId hold at that moment. The sender is cast
		/// straight to XRDesignPanel, so any other sender type would throw InvalidCastException.
		/// </summary>
		private void mdiController_DesignPanelLoaded(object sender, DevExpress.XtraReports.UserDesigner.DesignerLoadedEventArgs e)
		{
			DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel = (DevExpress.XtraReports.UserDesigner.XRDesignPanel)sender;
			ReportSaveHandler saveHandler = new ReportSaveHandler(designPanel, reportName, pageId);
			designPanel.AddCommandHandler(saveHandler);
		}
		/// <summary>
		/// Returns the page id from the most recent ShowReport call, or 0 if ShowReport has never
		/// run.
		/// </summary>
		public int PageId
		{
			get
			{
				return pageId;
			}
		}
		private void ReportDesignerForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}
		/// <summary>
		/// The bar manager, dock manager and MDI controller are all created with this.components as
		/// their container, so disposing the container here releases them before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the designer chrome: the menus, toolbars, zoom bar, dock panels and design-panel
		/// listeners. Eight listeners tie barManager, dockManager and six dock panels to the
		/// mdiController, and DesignPanelLoaded is subscribed there too. Every command item starts
		/// disabled. MaxItemId is 76, one above the highest item Id in use (75, zoomInItem); a new
		/// bar item needs an Id of at least 76, and MaxItemId must be raised above it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraReports.UserDesigner.BarInfo barInfo = new DevExpress.XtraReports.UserDesigner.BarInfo();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener barManagerListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener dockManagerListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener fieldListListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener propertyGridListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener reportExplorerListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener reportGalleryListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener groupAndSortListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			DevExpress.XtraReports.UserDesigner.XRDesignPanelListener errorListListener = new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportDesignerForm));
			this.designToolbar = new DevExpress.XtraBars.Bar();
			this.barManager = new DevExpress.XtraReports.UserDesigner.XRDesignBarManager(this.components);
			this.mainMenuBar = new DevExpress.XtraReports.UserDesigner.DesignBar();
			this.miFile = new DevExpress.XtraBars.BarSubItem();
			this.biNew = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biNewWizard = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biOpen = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSave = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSaveAll = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSaveAs = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biClose = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biExit = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miEdit = new DevExpress.XtraBars.BarSubItem();
			this.biUndo = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biRedo = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biCut = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biCopy = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biPaste = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biDelete = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSelectAll = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miView = new DevExpress.XtraBars.BarSubItem();
			this.reportTabsListItem = new DevExpress.XtraReports.UserDesigner.BarReportTabButtonsListItem();
			this.miToolbars = new DevExpress.XtraBars.BarSubItem();
			this.toolbarsListItem = new DevExpress.XtraReports.UserDesigner.XRBarToolbarsListItem();
			this.miDockPanels = new DevExpress.XtraBars.BarSubItem();
			this.dockPanelsListItem = new DevExpress.XtraReports.UserDesigner.BarDockPanelsListItem();
			this.miFormat = new DevExpress.XtraBars.BarSubItem();
			this.biForeColor = new DevExpress.XtraReports.UserDesigner.CommandColorBarItem();
			this.biBackColor = new DevExpress.XtraReports.UserDesigner.CommandColorBarItem();
			this.miFont = new DevExpress.XtraBars.BarSubItem();
			this.biBold = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biItalic = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biUnderline = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miJustify = new DevExpress.XtraBars.BarSubItem();
			this.biJustifyLeft = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biJustifyCenter = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biJustifyRight = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biJustifyJustify = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miAlign = new DevExpress.XtraBars.BarSubItem();
			this.biAlignLeft = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biAlignVerticalCenters = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biAlignRight = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biAlignTop = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biAlignHorizontalCenters = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biAlignBottom = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biAlignToGrid = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miSameSize = new DevExpress.XtraBars.BarSubItem();
			this.biSizeToControlWidth = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSizeToGrid = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSizeToControlHeight = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSizeToControl = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miHorizontalSpacing = new DevExpress.XtraBars.BarSubItem();
			this.biHorizSpaceMakeEqual = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biHorizSpaceIncrease = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biHorizSpaceDecrease = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biHorizSpaceConcatenate = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miVerticalSpacing = new DevExpress.XtraBars.BarSubItem();
			this.biVertSpaceMakeEqual = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biVertSpaceIncrease = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biVertSpaceDecrease = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biVertSpaceConcatenate = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miCenter = new DevExpress.XtraBars.BarSubItem();
			this.biCenterHorizontally = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biCenterVertically = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miOrder = new DevExpress.XtraBars.BarSubItem();
			this.biBringToFront = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biSendToBack = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.miWindow = new DevExpress.XtraBars.BarSubItem();
			this.biTabbedInterface = new DevExpress.XtraReports.UserDesigner.CommandBarCheckItem();
			this.biCascade = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biTileHorizontal = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.biTileVertical = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.windowsListItem = new DevExpress.XtraBars.BarMdiChildrenListItem();
			this.standardToolbar = new DevExpress.XtraReports.UserDesigner.DesignBar();
			this.formattingToolbar = new DevExpress.XtraReports.UserDesigner.DesignBar();
			this.fontNameItem = new DevExpress.XtraBars.BarEditItem();
			this.fontNameRepositoryItem = new DevExpress.XtraReports.UserDesigner.RecentlyUsedItemsComboBox();
			this.fontSizeItem = new DevExpress.XtraBars.BarEditItem();
			this.fontSizeRepositoryItem = new DevExpress.XtraReports.UserDesigner.DesignRepositoryItemComboBox();
			this.layoutToolbar = new DevExpress.XtraReports.UserDesigner.DesignBar();
			this.statusBar = new DevExpress.XtraReports.UserDesigner.DesignBar();
			this.hintStaticItem = new DevExpress.XtraBars.BarStaticItem();
			this.zoomBar = new DevExpress.XtraBars.Bar();
			this.zoomOutItem = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.zoomItem = new DevExpress.XtraReports.UserDesigner.XRZoomBarEditItem();
			this.zoomRepositoryItem = new DevExpress.XtraReports.UserDesigner.DesignRepositoryItemComboBox();
			this.zoomInItem = new DevExpress.XtraReports.UserDesigner.CommandBarItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.dockManager = new DevExpress.XtraReports.UserDesigner.XRDesignDockManager(this.components);
			this.rightDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
			this.upperTabbedPanel = new DevExpress.XtraBars.Docking.DockPanel();
			this.fieldListDockPanel = new DevExpress.XtraReports.UserDesigner.FieldListDockPanel();
			this.fieldListContainer = new DevExpress.XtraReports.UserDesigner.DesignControlContainer();
			this.reportExplorerDockPanel = new DevExpress.XtraReports.UserDesigner.ReportExplorerDockPanel();
			this.reportExplorerContainer = new DevExpress.XtraReports.UserDesigner.DesignControlContainer();
			this.lowerTabbedPanel = new DevExpress.XtraBars.Docking.DockPanel();
			this.reportGalleryDockPanel = new DevExpress.XtraReports.UserDesigner.ReportGalleryDockPanel();
			this.reportGalleryContainer = new DevExpress.XtraReports.UserDesigner.DesignControlContainer();
			this.propertyGridDockPanel = new DevExpress.XtraReports.UserDesigner.PropertyGridDockPanel();
			this.propertyGridContainer = new DevExpress.XtraReports.UserDesigner.DesignControlContainer();
			this.bottomDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
			this.errorListDockPanel = new DevExpress.XtraReports.UserDesigner.ErrorListDockPanel();
			this.errorListContainer = new DevExpress.XtraReports.UserDesigner.DesignControlContainer();
			this.groupAndSortDockPanel = new DevExpress.XtraReports.UserDesigner.GroupAndSortDockPanel();
			this.groupAndSortContainer = new DevExpress.XtraReports.UserDesigner.DesignControlContainer();
			this.mdiController = new DevExpress.XtraReports.UserDesigner.XRDesignMdiController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontNameRepositoryItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeRepositoryItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zoomRepositoryItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
			this.rightDockPanel.SuspendLayout();
			this.upperTabbedPanel.SuspendLayout();
			this.fieldListDockPanel.SuspendLayout();
			this.reportExplorerDockPanel.SuspendLayout();
			this.lowerTabbedPanel.SuspendLayout();
			this.reportGalleryDockPanel.SuspendLayout();
			this.propertyGridDockPanel.SuspendLayout();
			this.bottomDockPanel.SuspendLayout();
			this.errorListDockPanel.SuspendLayout();
			this.groupAndSortDockPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mdiController)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Location = new System.Drawing.Point(29, 88);
			this.HeaderPanel.Size = new System.Drawing.Size(688, 4);
			// 
			// designToolbar
			// 
			this.designToolbar.BarName = "Design Toolbar";
			this.designToolbar.DockCol = 0;
			this.designToolbar.DockRow = 0;
			this.designToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
			this.designToolbar.OptionsBar.AllowQuickCustomization = false;
			this.designToolbar.Text = "Design Toolbar";
			barInfo.Bar = this.designToolbar;
			barInfo.ToolboxType = DevExpress.XtraReports.UserDesigner.ToolboxType.Standard;
			// 
			// barManager
			// 
			this.barManager.BarInfos.AddRange(new DevExpress.XtraReports.UserDesigner.BarInfo[] {
																				 barInfo});
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																		   this.mainMenuBar,
																		   this.standardToolbar,
																		   this.formattingToolbar,
																		   this.layoutToolbar,
																		   this.statusBar,
																		   this.zoomBar,
																		   this.designToolbar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.DockManager = this.dockManager;
			this.barManager.FontNameBox = this.fontNameRepositoryItem;
			this.barManager.FontNameEdit = this.fontNameItem;
			this.barManager.FontSizeBox = this.fontSizeRepositoryItem;
			this.barManager.FontSizeEdit = this.fontSizeItem;
			this.barManager.Form = this;
			this.barManager.FormattingToolbar = this.formattingToolbar;
			this.barManager.HintStaticItem = this.hintStaticItem;
			this.barManager.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.GetString2(82797))));
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																		  this.fontNameItem,
																		  this.fontSizeItem,
																		  this.biBold,
																		  this.biItalic,
																		  this.biUnderline,
																		  this.biForeColor,
																		  this.biBackColor,
																		  this.biJustifyLeft,
																		  this.biJustifyCenter,
																		  this.biJustifyRight,
																		  this.biJustifyJustify,
																		  this.biAlignToGrid,
																		  this.biAlignLeft,
																		  this.biAlignVerticalCenters,
																		  this.biAlignRight,
																		  this.biAlignTop,
																		  this.biAlignHorizontalCenters,
																		  this.biAlignBottom,
																		  this.biSizeToControlWidth,
																		  this.biSizeToGrid,
																		  this.biSizeToControlHeight,
																		  this.biSizeToControl,
																		  this.biHorizSpaceMakeEqual,
																		  this.biHorizSpaceIncrease,
																		  this.biHorizSpaceDecrease,
																		  this.biHorizSpaceConcatenate,
																		  this.biVertSpaceMakeEqual,
																		  this.biVertSpaceIncrease,
																		  this.biVertSpaceDecrease,
																		  this.biVertSpaceConcatenate,
																		  this.biCenterHorizontally,
																		  this.biCenterVertically,
																		  this.biBringToFront,
																		  this.biSendToBack,
																		  this.biNew,
																		  this.biOpen,
																		  this.biSave,
																		  this.biCut,
																		  this.biCopy,
																		  this.biPaste,
																		  this.biUndo,
																		  this.biRedo,
																		  this.hintStaticItem,
																		  this.miFile,
																		  this.miEdit,
																		  this.miView,
																		  this.reportTabsListItem,
																		  this.miToolbars,
																		  this.toolbarsListItem,
																		  this.miDockPanels,
																		  this.dockPanelsListItem,
																		  this.miFormat,
																		  this.miFont,
																		  this.miJustify,
																		  this.miAlign,
																		  this.miSameSize,
																		  this.miHorizontalSpacing,
																		  this.miVerticalSpacing,
																		  this.miCenter,
																		  this.miOrder,
																		  this.biNewWizard,
																		  this.biSaveAll,
																		  this.biExit,
																		  this.biDelete,
																		  this.biSelectAll,
																		  this.biSaveAs,
																		  this.miWindow,
																		  this.biTabbedInterface,
																		  this.biCascade,
																		  this.biTileHorizontal,
																		  this.biTileVertical,
																		  this.windowsListItem,
																		  this.biClose,
																		  this.zoomOutItem,
																		  this.zoomItem,
																		  this.zoomInItem});
			this.barManager.LayoutToolbar = this.layoutToolbar;
			this.barManager.MainMenu = this.mainMenuBar;
			this.barManager.MaxItemId = 76;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																									 this.fontNameRepositoryItem,
																									 this.fontSizeRepositoryItem,
																									 this.zoomRepositoryItem});
			this.barManager.StatusBar = this.statusBar;
			this.barManager.Toolbar = this.standardToolbar;
			this.barManager.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
			this.barManager.Updates.AddRange(new string[] {
																	   "Design Toolbar"});
			this.barManager.ZoomItem = this.zoomItem;
			// 
			// mainMenuBar
			// 
			this.mainMenuBar.BarName = "MainMenu";
			this.mainMenuBar.DockCol = 0;
			this.mainMenuBar.DockRow = 0;
			this.mainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.mainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.miFile),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.miEdit),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.miView),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.miFormat),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.miWindow)});
			this.mainMenuBar.OptionsBar.MultiLine = true;
			this.mainMenuBar.OptionsBar.UseWholeRow = true;
			this.mainMenuBar.Text = "MainMenu";
			// 
			// miFile
			// 
			this.miFile.Caption = "&File";
			this.miFile.Id = 43;
			this.miFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biNew),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biNewWizard),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biOpen),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biSave, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biSaveAll),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biSaveAs),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biClose),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biExit, true)});
			this.miFile.Name = "miFile";
			// 
			// biNew
			// 
			this.biNew.Caption = "&New";
			this.biNew.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.NewReport;
			this.biNew.Enabled = false;
			this.biNew.Hint = "Create a New Report|Creates a new report.";
			this.biNew.Id = 34;
			this.biNew.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
			this.biNew.Name = "biNew";
			// 
			// biNewWizard
			// 
			this.biNewWizard.Caption = ResourceStrings.GetString2(82996);
			this.biNewWizard.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.NewReportWizard;
			this.biNewWizard.Enabled = false;
			this.biNewWizard.Hint = ResourceStrings.GetString2(83033);
			this.biNewWizard.Id = 60;
			this.biNewWizard.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W));
			this.biNewWizard.Name = ResourceStrings.GetString2(83106);
			// 
			// biOpen
			// 
			this.biOpen.Caption = "&Open";
			this.biOpen.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.OpenFile;
			this.biOpen.Enabled = false;
			this.biOpen.Hint = "Open...|Opens an existing report.";
			this.biOpen.Id = 35;
			this.biOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
			this.biOpen.Name = "biOpen";
			// 
			// biSave
			// 
			this.biSave.Caption = "&Save";
			this.biSave.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SaveFile;
			this.biSave.Enabled = false;
			this.biSave.Hint = "Save|Saves the active document.";
			this.biSave.Id = 36;
			this.biSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
			this.biSave.Name = "biSave";
			// 
			// biSaveAll
			// 
			this.biSaveAll.Caption = "Save &All";
			this.biSaveAll.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SaveAll;
			this.biSaveAll.Enabled = false;
			this.biSaveAll.Hint = "Save All|Saves all the documents.";
			this.biSaveAll.Id = 61;
			this.biSaveAll.Name = "biSaveAll";
			// 
			// biSaveAs
			// 
			this.biSaveAs.Caption = "Sa&ve As...";
			this.biSaveAs.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SaveFileAs;
			this.biSaveAs.Enabled = false;
			this.biSaveAs.Hint = "Save As...|Saves the active document under a new name.";
			this.biSaveAs.Id = 65;
			this.biSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
			this.biSaveAs.Name = "biSaveAs";
			// 
			// biClose
			// 
			this.biClose.Caption = ResourceStrings.GetString2(83469);
			this.biClose.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Close;
			this.biClose.Enabled = false;
			this.biClose.Hint = ResourceStrings.GetString2(83482);
			this.biClose.Id = 72;
			this.biClose.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4));
			this.biClose.Name = ResourceStrings.GetString2(83515);
			// 
			// biExit
			// 
			this.biExit.Caption = "E&xit";
			this.biExit.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Exit;
			this.biExit.Enabled = false;
			this.biExit.Hint = "Exit|Exits the application.";
			this.biExit.Id = 62;
			this.biExit.Name = "biExit";
			// 
			// miEdit
			// 
			this.miEdit.Caption = "&Edit";
			this.miEdit.Id = 44;
			this.miEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biUndo, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biRedo),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biCut, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biCopy),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biPaste),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biDelete),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biSelectAll, true)});
			this.miEdit.Name = "miEdit";
			// 
			// biUndo
			// 
			this.biUndo.Caption = "&Undo";
			this.biUndo.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Undo;
			this.biUndo.Enabled = false;
			this.biUndo.Hint = "Undo|Undoes the last action.";
			this.biUndo.Id = 40;
			this.biUndo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
			this.biUndo.Name = "biUndo";
			// 
			// biRedo
			// 
			this.biRedo.Caption = "&Redo";
			this.biRedo.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Redo;
			this.biRedo.Enabled = false;
			this.biRedo.Hint = "Redo|Redoes the last undone action.";
			this.biRedo.Id = 41;
			this.biRedo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
			this.biRedo.Name = "biRedo";
			// 
			// biCut
			// 
			this.biCut.Caption = "Cu&t";
			this.biCut.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Cut;
			this.biCut.Enabled = false;
			this.biCut.Hint = "Cut|Deletes the selection and puts it on the Clipboard.";
			this.biCut.Id = 37;
			this.biCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
			this.biCut.Name = "biCut";
			// 
			// biCopy
			// 
			this.biCopy.Caption = "&Copy";
			this.biCopy.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Copy;
			this.biCopy.Enabled = false;
			this.biCopy.Hint = "Copy|Copies the selection to the Clipboard.";
			this.biCopy.Id = 38;
			this.biCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
			this.biCopy.Name = "biCopy";
			// 
			// biPaste
			// 
			this.biPaste.Caption = "P&aste";
			this.biPaste.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Paste;
			this.biPaste.Enabled = false;
			this.biPaste.Hint = "Paste|Inserts the Clipboard.";
			this.biPaste.Id = 39;
			this.biPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
			this.biPaste.Name = "biPaste";
			// 
			// biDelete
			// 
			this.biDelete.Caption = "&Delete";
			this.biDelete.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.Delete;
			this.biDelete.Enabled = false;
			this.biDelete.Hint = "Delete|Deletes the selection.";
			this.biDelete.Id = 63;
			this.biDelete.Name = "biDelete";
			// 
			// biSelectAll
			// 
			this.biSelectAll.Caption = "Select &All";
			this.biSelectAll.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SelectAll;
			this.biSelectAll.Enabled = false;
			this.biSelectAll.Hint = "Select All";
			this.biSelectAll.Id = 64;
			this.biSelectAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
			this.biSelectAll.Name = "biSelectAll";
			// 
			// miView
			// 
			this.miView.Caption = "&View";
			this.miView.Id = 45;
			this.miView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																					  new DevExpress.XtraBars.LinkPersistInfo(this.reportTabsListItem),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miToolbars, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miDockPanels, true)});
			this.miView.Name = "miView";
			// 
			// reportTabsListItem
			// 
			this.reportTabsListItem.Caption = "Report Tabs";
			this.reportTabsListItem.Id = 46;
			this.reportTabsListItem.Name = "miReportTabs";
			// 
			// miToolbars
			// 
			this.miToolbars.Caption = "Ot&her Windows";
			this.miToolbars.Id = 47;
			this.miToolbars.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.toolbarsListItem)});
			this.miToolbars.Name = "miOtherWindows";
			// 
			// toolbarsListItem
			// 
			this.toolbarsListItem.Caption = "Ot&her Windows";
			this.toolbarsListItem.Id = 48;
			this.toolbarsListItem.Name = "miReportToolbars";
			// 
			// miDockPanels
			// 
			this.miDockPanels.Caption = "&Panels";
			this.miDockPanels.Id = 49;
			this.miDockPanels.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.dockPanelsListItem)});
			this.miDockPanels.Name = "miPanels";
			// 
			// dockPanelsListItem
			// 
			this.dockPanelsListItem.Caption = "&Panels";
			this.dockPanelsListItem.DockManager = null;
			this.dockPanelsListItem.Id = 50;
			this.dockPanelsListItem.Name = "miDockPanels";
			this.dockPanelsListItem.ShowCustomizationItem = false;
			this.dockPanelsListItem.ShowDockPanels = true;
			this.dockPanelsListItem.ShowToolbars = false;
			// 
			// miFormat
			// 
			this.miFormat.Caption = "F&ormat";
			this.miFormat.Id = 51;
			this.miFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biForeColor),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.biBackColor),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miFont, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miJustify),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miAlign, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miSameSize),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miHorizontalSpacing, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miVerticalSpacing),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miCenter, true),
																					  new DevExpress.XtraBars.LinkPersistInfo(this.miOrder, true)});
			this.miFormat.Name = "miFormat";
			// 
			// biForeColor
			// 
			this.biForeColor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.biForeColor.Caption = ResourceStrings.GetString2(84648);
			this.biForeColor.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.biForeColor.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.ForeColor;
			this.biForeColor.Enabled = false;
			this.biForeColor.Hint = ResourceStrings.GetString2(84683);
			this.biForeColor.Id = 5;
			this.biForeColor.Name = ResourceStrings.GetString2(84762);
			// 
			// biBackColor
			// 
			this.biBackColor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.biBackColor.Caption = ResourceStrings.GetString2(84787);
			this.biBackColor.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.biBackColor.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.BackColor;
			this.biBackColor.Enabled = false;
			this.biBackColor.Hint = ResourceStrings.GetString2(84822);
			this.biBackColor.Id = 6;
			this.biBackColor.Name = ResourceStrings.GetString2(84901);
			// 
			// miFont
			// 
			this.miFont.Caption = ResourceStrings.GetString2(84926);
			this.miFont.Id = 52;
			this.miFont.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biBold, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biItalic),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biUnderline)});
			this.miFont.Name = ResourceStrings.GetString2(84937);
			// 
			// biBold
			// 
			this.biBold.Caption = ResourceStrings.GetString2(84952);
			this.biBold.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.FontBold;
			this.biBold.Enabled = false;
			this.biBold.Hint = ResourceStrings.GetString2(84963);
			this.biBold.Id = 2;
			this.biBold.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B));
			this.biBold.Name = ResourceStrings.GetString2(85000);
			// 
			// biItalic
			// 
			this.biItalic.Caption = ResourceStrings.GetString2(85023);
			this.biItalic.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.FontItalic;
			this.biItalic.Enabled = false;
			this.biItalic.Hint = ResourceStrings.GetString2(85038);
			this.biItalic.Id = 3;
			this.biItalic.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
			this.biItalic.Name = ResourceStrings.GetString2(85079);
			// 
			// biUnderline
			// 
			this.biUnderline.Caption = ResourceStrings.GetString2(85106);
			this.biUnderline.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.FontUnderline;
			this.biUnderline.Enabled = false;
			this.biUnderline.Hint = ResourceStrings.GetString2(85127);
			this.biUnderline.Id = 4;
			this.biUnderline.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U));
			this.biUnderline.Name = ResourceStrings.GetString2(85164);
			// 
			// miJustify
			// 
			this.miJustify.Caption = ResourceStrings.GetString2(85197);
			this.miJustify.Id = 53;
			this.miJustify.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyLeft, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyCenter),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyRight),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyJustify)});
			this.miJustify.Name = ResourceStrings.GetString2(85214);
			// 
			// biJustifyLeft
			// 
			this.biJustifyLeft.Caption = ResourceStrings.GetString2(85235);
			this.biJustifyLeft.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.JustifyLeft;
			this.biJustifyLeft.Enabled = false;
			this.biJustifyLeft.Hint = ResourceStrings.GetString2(85246);
			this.biJustifyLeft.Id = 7;
			this.biJustifyLeft.Name = ResourceStrings.GetString2(85319);
			// 
			// biJustifyCenter
			// 
			this.biJustifyCenter.Caption = ResourceStrings.GetString2(85348);
			this.biJustifyCenter.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.JustifyCenter;
			this.biJustifyCenter.Enabled = false;
			this.biJustifyCenter.Hint = ResourceStrings.GetString2(85363);
			this.biJustifyCenter.Id = 8;
			this.biJustifyCenter.Name = ResourceStrings.GetString2(85440);
			// 
			// biJustifyRight
			// 
			this.biJustifyRight.Caption = ResourceStrings.GetString2(85473);
			this.biJustifyRight.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.JustifyRight;
			this.biJustifyRight.Enabled = false;
			this.biJustifyRight.Hint = ResourceStrings.GetString2(85488);
			this.biJustifyRight.Id = 9;
			this.biJustifyRight.Name = ResourceStrings.GetString2(85563);
			// 
			// biJustifyJustify
			// 
			this.biJustifyJustify.Caption = ResourceStrings.GetString2(85197);
			this.biJustifyJustify.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.JustifyJustify;
			this.biJustifyJustify.Enabled = false;
			this.biJustifyJustify.Hint = ResourceStrings.GetString2(85594);
			this.biJustifyJustify.Id = 10;
			this.biJustifyJustify.Name = ResourceStrings.GetString2(85647);
			// 
			// miAlign
			// 
			this.miAlign.Caption = ResourceStrings.GetString2(85682);
			this.miAlign.Id = 54;
			this.miAlign.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignLeft, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignVerticalCenters),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignRight),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignTop, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignHorizontalCenters),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignBottom),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignToGrid, true)});
			this.miAlign.Name = ResourceStrings.GetString2(85695);
			// 
			// biAlignLeft
			// 
			this.biAlignLeft.Caption = ResourceStrings.GetString2(85712);
			this.biAlignLeft.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignLeft;
			this.biAlignLeft.Enabled = false;
			this.biAlignLeft.Hint = ResourceStrings.GetString2(85725);
			this.biAlignLeft.Id = 12;
			this.biAlignLeft.Name = ResourceStrings.GetString2(85790);
			// 
			// biAlignVerticalCenters
			// 
			this.biAlignVerticalCenters.Caption = ResourceStrings.GetString2(85815);
			this.biAlignVerticalCenters.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignVerticalCenters;
			this.biAlignVerticalCenters.Enabled = false;
			this.biAlignVerticalCenters.Hint = ResourceStrings.GetString2(85832);
			this.biAlignVerticalCenters.Id = 13;
			this.biAlignVerticalCenters.Name = ResourceStrings.GetString2(85939);
			// 
			// biAlignRight
			// 
			this.biAlignRight.Caption = ResourceStrings.GetString2(85473);
			this.biAlignRight.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignRight;
			this.biAlignRight.Enabled = false;
			this.biAlignRight.Hint = ResourceStrings.GetString2(85986);
			this.biAlignRight.Id = 14;
			this.biAlignRight.Name = ResourceStrings.GetString2(86053);
			// 
			// biAlignTop
			// 
			this.biAlignTop.Caption = ResourceStrings.GetString2(86080);
			this.biAlignTop.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignTop;
			this.biAlignTop.Enabled = false;
			this.biAlignTop.Hint = ResourceStrings.GetString2(86091);
			this.biAlignTop.Id = 15;
			this.biAlignTop.Name = ResourceStrings.GetString2(86170);
			// 
			// biAlignHorizontalCenters
			// 
			this.biAlignHorizontalCenters.Caption = ResourceStrings.GetString2(86193);
			this.biAlignHorizontalCenters.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignHorizontalCenters;
			this.biAlignHorizontalCenters.Enabled = false;
			this.biAlignHorizontalCenters.Hint = ResourceStrings.GetString2(86210);
			this.biAlignHorizontalCenters.Id = 16;
			this.biAlignHorizontalCenters.Name = ResourceStrings.GetString2(86321);
			// 
			// biAlignBottom
			// 
			this.biAlignBottom.Caption = ResourceStrings.GetString2(86372);
			this.biAlignBottom.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignBottom;
			this.biAlignBottom.Enabled = false;
			this.biAlignBottom.Hint = ResourceStrings.GetString2(86389);
			this.biAlignBottom.Id = 17;
			this.biAlignBottom.Name = ResourceStrings.GetString2(86474);
			// 
			// biAlignToGrid
			// 
			this.biAlignToGrid.Caption = ResourceStrings.GetString2(86503);
			this.biAlignToGrid.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.AlignToGrid;
			this.biAlignToGrid.Enabled = false;
			this.biAlignToGrid.Hint = ResourceStrings.GetString2(86520);
			this.biAlignToGrid.Id = 11;
			this.biAlignToGrid.Name = ResourceStrings.GetString2(86633);
			// 
			// miSameSize
			// 
			this.miSameSize.Caption = ResourceStrings.GetString2(86662);
			this.miSameSize.Id = 55;
			this.miSameSize.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToControlWidth, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToGrid),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToControlHeight),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToControl)});
			this.miSameSize.Name = ResourceStrings.GetString2(86693);
			// 
			// biSizeToControlWidth
			// 
			this.biSizeToControlWidth.Caption = ResourceStrings.GetString2(86716);
			this.biSizeToControlWidth.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SizeToControlWidth;
			this.biSizeToControlWidth.Enabled = false;
			this.biSizeToControlWidth.Hint = ResourceStrings.GetString2(86729);
			this.biSizeToControlWidth.Id = 18;
			this.biSizeToControlWidth.Name = ResourceStrings.GetString2(86822);
			// 
			// biSizeToGrid
			// 
			this.biSizeToGrid.Caption = ResourceStrings.GetString2(86865);
			this.biSizeToGrid.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SizeToGrid;
			this.biSizeToGrid.Enabled = false;
			this.biSizeToGrid.Hint = ResourceStrings.GetString2(86892);
			this.biSizeToGrid.Id = 19;
			this.biSizeToGrid.Name = ResourceStrings.GetString2(86969);
			// 
			// biSizeToControlHeight
			// 
			this.biSizeToControlHeight.Caption = ResourceStrings.GetString2(86996);
			this.biSizeToControlHeight.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SizeToControlHeight;
			this.biSizeToControlHeight.Enabled = false;
			this.biSizeToControlHeight.Hint = ResourceStrings.GetString2(87011);
			this.biSizeToControlHeight.Id = 20;
			this.biSizeToControlHeight.Name = ResourceStrings.GetString2(87106);
			// 
			// biSizeToControl
			// 
			this.biSizeToControl.Caption = ResourceStrings.GetString2(87151);
			this.biSizeToControl.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SizeToControl;
			this.biSizeToControl.Enabled = false;
			this.biSizeToControl.Hint = ResourceStrings.GetString2(87162);
			this.biSizeToControl.Id = 21;
			this.biSizeToControl.Name = ResourceStrings.GetString2(87243);
			// 
			// miHorizontalSpacing
			// 
			this.miHorizontalSpacing.Caption = ResourceStrings.GetString2(87276);
			this.miHorizontalSpacing.Id = 56;
			this.miHorizontalSpacing.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceMakeEqual, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceIncrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceDecrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceConcatenate)});
			this.miHorizontalSpacing.Name = ResourceStrings.GetString2(87315);
			// 
			// biHorizSpaceMakeEqual
			// 
			this.biHorizSpaceMakeEqual.Caption = ResourceStrings.GetString2(87356);
			this.biHorizSpaceMakeEqual.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.HorizSpaceMakeEqual;
			this.biHorizSpaceMakeEqual.Enabled = false;
			this.biHorizSpaceMakeEqual.Hint = ResourceStrings.GetString2(87379);
			this.biHorizSpaceMakeEqual.Id = 22;
			this.biHorizSpaceMakeEqual.Name = ResourceStrings.GetString2(87484);
			// 
			// biHorizSpaceIncrease
			// 
			this.biHorizSpaceIncrease.Caption = ResourceStrings.GetString2(87529);
			this.biHorizSpaceIncrease.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.HorizSpaceIncrease;
			this.biHorizSpaceIncrease.Enabled = false;
			this.biHorizSpaceIncrease.Hint = ResourceStrings.GetString2(87548);
			this.biHorizSpaceIncrease.Id = 23;
			this.biHorizSpaceIncrease.Name = ResourceStrings.GetString2(87649);
			// 
			// biHorizSpaceDecrease
			// 
			this.biHorizSpaceDecrease.Caption = ResourceStrings.GetString2(87692);
			this.biHorizSpaceDecrease.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.HorizSpaceDecrease;
			this.biHorizSpaceDecrease.Enabled = false;
			this.biHorizSpaceDecrease.Hint = ResourceStrings.GetString2(87711);
			this.biHorizSpaceDecrease.Id = 24;
			this.biHorizSpaceDecrease.Name = ResourceStrings.GetString2(87812);
			// 
			// biHorizSpaceConcatenate
			// 
			this.biHorizSpaceConcatenate.Caption = ResourceStrings.GetString2(87855);
			this.biHorizSpaceConcatenate.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.HorizSpaceConcatenate;
			this.biHorizSpaceConcatenate.Enabled = false;
			this.biHorizSpaceConcatenate.Hint = ResourceStrings.GetString2(87870);
			this.biHorizSpaceConcatenate.Id = 25;
			this.biHorizSpaceConcatenate.Name = ResourceStrings.GetString2(87967);
			// 
			// miVerticalSpacing
			// 
			this.miVerticalSpacing.Caption = ResourceStrings.GetString2(88016);
			this.miVerticalSpacing.Id = 57;
			this.miVerticalSpacing.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceMakeEqual, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceIncrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceDecrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceConcatenate)});
			this.miVerticalSpacing.Name = ResourceStrings.GetString2(88051);
			// 
			// biVertSpaceMakeEqual
			// 
			this.biVertSpaceMakeEqual.Caption = ResourceStrings.GetString2(87356);
			this.biVertSpaceMakeEqual.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.VertSpaceMakeEqual;
			this.biVertSpaceMakeEqual.Enabled = false;
			this.biVertSpaceMakeEqual.Hint = ResourceStrings.GetString2(87379);
			this.biVertSpaceMakeEqual.Id = 26;
			this.biVertSpaceMakeEqual.Name = ResourceStrings.GetString2(88088);
			// 
			// biVertSpaceIncrease
			// 
			this.biVertSpaceIncrease.Caption = ResourceStrings.GetString2(87529);
			this.biVertSpaceIncrease.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.VertSpaceIncrease;
			this.biVertSpaceIncrease.Enabled = false;
			this.biVertSpaceIncrease.Hint = ResourceStrings.GetString2(87548);
			this.biVertSpaceIncrease.Id = 27;
			this.biVertSpaceIncrease.Name = ResourceStrings.GetString2(88131);
			// 
			// biVertSpaceDecrease
			// 
			this.biVertSpaceDecrease.Caption = ResourceStrings.GetString2(87692);
			this.biVertSpaceDecrease.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.VertSpaceDecrease;
			this.biVertSpaceDecrease.Enabled = false;
			this.biVertSpaceDecrease.Hint = ResourceStrings.GetString2(87711);
			this.biVertSpaceDecrease.Id = 28;
			this.biVertSpaceDecrease.Name = ResourceStrings.GetString2(88172);
			// 
			// biVertSpaceConcatenate
			// 
			this.biVertSpaceConcatenate.Caption = ResourceStrings.GetString2(87855);
			this.biVertSpaceConcatenate.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.VertSpaceConcatenate;
			this.biVertSpaceConcatenate.Enabled = false;
			this.biVertSpaceConcatenate.Hint = ResourceStrings.GetString2(87870);
			this.biVertSpaceConcatenate.Id = 29;
			this.biVertSpaceConcatenate.Name = ResourceStrings.GetString2(88213);
			// 
			// miCenter
			// 
			this.miCenter.Caption = ResourceStrings.GetString2(88260);
			this.miCenter.Id = 58;
			this.miCenter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCenterHorizontally, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCenterVertically)});
			this.miCenter.Name = ResourceStrings.GetString2(88291);
			// 
			// biCenterHorizontally
			// 
			this.biCenterHorizontally.Caption = ResourceStrings.GetString2(88310);
			this.biCenterHorizontally.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.CenterHorizontally;
			this.biCenterHorizontally.Enabled = false;
			this.biCenterHorizontally.Hint = ResourceStrings.GetString2(88337);
			this.biCenterHorizontally.Id = 30;
			this.biCenterHorizontally.Name = ResourceStrings.GetString2(88448);
			// 
			// biCenterVertically
			// 
			this.biCenterVertically.Caption = ResourceStrings.GetString2(88491);
			this.biCenterVertically.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.CenterVertically;
			this.biCenterVertically.Enabled = false;
			this.biCenterVertically.Hint = ResourceStrings.GetString2(88514);
			this.biCenterVertically.Id = 31;
			this.biCenterVertically.Name = ResourceStrings.GetString2(88621);
			// 
			// miOrder
			// 
			this.miOrder.Caption = ResourceStrings.GetString2(88660);
			this.miOrder.Id = 59;
			this.miOrder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biBringToFront, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSendToBack)});
			this.miOrder.Name = ResourceStrings.GetString2(88673);
			// 
			// biBringToFront
			// 
			this.biBringToFront.Caption = ResourceStrings.GetString2(88690);
			this.biBringToFront.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.BringToFront;
			this.biBringToFront.Enabled = false;
			this.biBringToFront.Hint = ResourceStrings.GetString2(88721);
			this.biBringToFront.Id = 32;
			this.biBringToFront.Name = ResourceStrings.GetString2(88802);
			// 
			// biSendToBack
			// 
			this.biSendToBack.Caption = ResourceStrings.GetString2(88833);
			this.biSendToBack.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.SendToBack;
			this.biSendToBack.Enabled = false;
			this.biSendToBack.Hint = ResourceStrings.GetString2(88860);
			this.biSendToBack.Id = 33;
			this.biSendToBack.Name = ResourceStrings.GetString2(88937);
			// 
			// miWindow
			// 
			this.miWindow.Caption = ResourceStrings.GetString2(88964);
			this.miWindow.Id = 66;
			this.miWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biTabbedInterface, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCascade),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biTileHorizontal),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biTileVertical),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.windowsListItem, true)});
			this.miWindow.Name = ResourceStrings.GetString2(88979);
			// 
			// biTabbedInterface
			// 
			this.biTabbedInterface.BindableChecked = true;
			this.biTabbedInterface.Caption = ResourceStrings.GetString2(88998);
			this.biTabbedInterface.Checked = true;
			this.biTabbedInterface.CheckedCommand = DevExpress.XtraReports.UserDesigner.ReportCommand.ShowTabbedInterface;
			this.biTabbedInterface.Enabled = false;
			this.biTabbedInterface.Hint = ResourceStrings.GetString2(89033);
			this.biTabbedInterface.Id = 67;
			this.biTabbedInterface.Name = ResourceStrings.GetString2(89132);
			this.biTabbedInterface.UncheckedCommand = DevExpress.XtraReports.UserDesigner.ReportCommand.ShowWindowInterface;
			// 
			// biCascade
			// 
			this.biCascade.Caption = ResourceStrings.GetString2(89169);
			this.biCascade.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.MdiCascade;
			this.biCascade.Enabled = false;
			this.biCascade.Hint = ResourceStrings.GetString2(89186);
			this.biCascade.Id = 68;
			this.biCascade.Name = ResourceStrings.GetString2(89324);
			// 
			// biTileHorizontal
			// 
			this.biTileHorizontal.Caption = ResourceStrings.GetString2(89355);
			this.biTileHorizontal.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.MdiTileHorizontal;
			this.biTileHorizontal.Enabled = false;
			this.biTileHorizontal.Hint = ResourceStrings.GetString2(89388);
			this.biTileHorizontal.Id = 69;
			this.biTileHorizontal.Name = ResourceStrings.GetString2(89479);
			// 
			// biTileVertical
			// 
			this.biTileVertical.Caption = ResourceStrings.GetString2(89510);
			this.biTileVertical.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.MdiTileVertical;
			this.biTileVertical.Enabled = false;
			this.biTileVertical.Hint = ResourceStrings.GetString2(89539);
			this.biTileVertical.Id = 70;
			this.biTileVertical.Name = ResourceStrings.GetString2(89630);
			// 
			// windowsListItem
			// 
			this.windowsListItem.Caption = "&Windows";
			this.windowsListItem.Id = 71;
			this.windowsListItem.Name = "miWindow";
			// 
			// standardToolbar
			// 
			this.standardToolbar.BarName = "Standard Toolbar";
			this.standardToolbar.DockCol = 0;
			this.standardToolbar.DockRow = 1;
			this.standardToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.standardToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biNew),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biOpen),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSave),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSaveAs),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCut, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCopy),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biPaste),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biUndo, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biRedo)});
			this.standardToolbar.Text = "Standard Toolbar";
			// 
			// formattingToolbar
			// 
			this.formattingToolbar.BarName = ResourceStrings.GetString2(89714);
			this.formattingToolbar.DockCol = 1;
			this.formattingToolbar.DockRow = 1;
			this.formattingToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.formattingToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.fontNameItem),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.fontSizeItem),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biBold),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biItalic),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biUnderline),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biForeColor, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biBackColor),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyLeft, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyCenter),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyRight),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biJustifyJustify)});
			this.formattingToolbar.Text = ResourceStrings.GetString2(89714);
			// 
			// fontNameItem
			// 
			this.fontNameItem.Caption = ResourceStrings.GetString2(89751);
			this.fontNameItem.Edit = this.fontNameRepositoryItem;
			this.fontNameItem.EditWidth = 120;
			this.fontNameItem.Hint = ResourceStrings.GetString2(89751);
			this.fontNameItem.Id = 0;
			this.fontNameItem.Name = "miFontName";
			// 
			// fontNameRepositoryItem
			// 
			this.fontNameRepositoryItem.AppearanceDropDown.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.fontNameRepositoryItem.AppearanceDropDown.Options.UseFont = true;
			this.fontNameRepositoryItem.AutoHeight = false;
			this.fontNameRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																					   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fontNameRepositoryItem.DropDownRows = 12;
			this.fontNameRepositoryItem.Name = "RepositoryItemMiFontName";
			// 
			// fontSizeItem
			// 
			this.fontSizeItem.Caption = ResourceStrings.GetString2(89859);
			this.fontSizeItem.Edit = this.fontSizeRepositoryItem;
			this.fontSizeItem.EditWidth = 55;
			this.fontSizeItem.Hint = ResourceStrings.GetString2(89859);
			this.fontSizeItem.Id = 1;
			this.fontSizeItem.Name = "miFontSize";
			// 
			// fontSizeRepositoryItem
			// 
			this.fontSizeRepositoryItem.AutoHeight = false;
			this.fontSizeRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																					   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fontSizeRepositoryItem.Name = "RepositoryItemComboEditfontSize";
			// 
			// layoutToolbar
			// 
			this.layoutToolbar.BarName = "Layout Toolbar";
			this.layoutToolbar.DockCol = 0;
			this.layoutToolbar.DockRow = 2;
			this.layoutToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.layoutToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignToGrid),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignLeft, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignVerticalCenters),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignRight),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignTop, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignHorizontalCenters),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biAlignBottom),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToControlWidth, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToGrid),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToControlHeight),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSizeToControl),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceMakeEqual, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceIncrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceDecrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biHorizSpaceConcatenate),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceMakeEqual, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceIncrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceDecrease),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biVertSpaceConcatenate),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCenterHorizontally, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biCenterVertically),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biBringToFront, true),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.biSendToBack)});
			this.layoutToolbar.Text = "Layout Toolbar";
			// 
			// statusBar
			// 
			this.statusBar.BarName = "Status Bar";
			this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.statusBar.DockCol = 0;
			this.statusBar.DockRow = 0;
			this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.hintStaticItem)});
			this.statusBar.OptionsBar.AllowQuickCustomization = false;
			this.statusBar.OptionsBar.DrawDragBorder = false;
			this.statusBar.OptionsBar.UseWholeRow = true;
			this.statusBar.Text = "Status Bar";
			// 
			// hintStaticItem
			// 
			this.hintStaticItem.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.hintStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hintStaticItem.Id = 42;
			this.hintStaticItem.Name = "barStaticItemHint";
			// 
			// zoomBar
			// 
			this.zoomBar.BarName = "Zoom Bar";
			this.zoomBar.DockCol = 1;
			this.zoomBar.DockRow = 2;
			this.zoomBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.zoomBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						  new DevExpress.XtraBars.LinkPersistInfo(this.zoomOutItem),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.zoomItem),
																						  new DevExpress.XtraBars.LinkPersistInfo(this.zoomInItem)});
			this.zoomBar.Text = "Zoom Bar";
			// 
			// zoomOutItem
			// 
			this.zoomOutItem.Caption = "Zoom O&ut";
			this.zoomOutItem.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.ZoomOut;
			this.zoomOutItem.Enabled = false;
			this.zoomOutItem.Hint = "Zoom Out";
			this.zoomOutItem.Id = 73;
			this.zoomOutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Subtract));
			this.zoomOutItem.Name = "zoomOutItem";
			// 
			// zoomItem
			// 
			this.zoomItem.Caption = "100%";
			this.zoomItem.Edit = this.zoomRepositoryItem;
			this.zoomItem.EditWidth = 70;
			this.zoomItem.Enabled = false;
			this.zoomItem.Hint = "Zoom";
			this.zoomItem.Id = 74;
			this.zoomItem.Name = "zoomItem";
			// 
			// zoomRepositoryItem
			// 
			this.zoomRepositoryItem.AutoComplete = false;
			this.zoomRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																					   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.zoomRepositoryItem.Name = "zoomItemMiniToolbar";
			// 
			// zoomInItem
			// 
			this.zoomInItem.Caption = "Zoom I&n";
			this.zoomInItem.Command = DevExpress.XtraReports.UserDesigner.ReportCommand.ZoomIn;
			this.zoomInItem.Enabled = false;
			this.zoomInItem.Hint = "Zoom In";
			this.zoomInItem.Id = 75;
			this.zoomInItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Add));
			this.zoomInItem.Name = "zoomInItem";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(967, 88);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 448);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(967, 24);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 88);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(29, 360);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(967, 88);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 360);
			// 
			// dockManager
			// 
			this.dockManager.Form = this;
			this.dockManager.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.GetString2(90376))));
			this.dockManager.MenuManager = this.barManager;
			this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
																					  this.rightDockPanel,
																					  this.bottomDockPanel});
			this.dockManager.TopZIndexControls.AddRange(new string[] {
																			  "DevExpress.XtraBars.BarDockControl",
																			  "DevExpress.XtraBars.StandaloneBarDockControl",
																			  "System.Windows.Forms.StatusBar",
																			  "System.Windows.Forms.MenuStrip",
																			  "System.Windows.Forms.StatusStrip",
																			  "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
																			  "DevExpress.XtraBars.Ribbon.RibbonControl",
																			  "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
																			  "DevExpress.XtraBars.Navigation.TileNavPane",
																			  "DevExpress.XtraBars.TabFormControl"});
			// 
			// rightDockPanel
			// 
			this.rightDockPanel.Controls.Add(this.upperTabbedPanel);
			this.rightDockPanel.Controls.Add(this.lowerTabbedPanel);
			this.rightDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.rightDockPanel.ID = new System.Guid("bc829ab0-6a2e-4fee-add6-33cf7af3536b");
			this.rightDockPanel.Location = new System.Drawing.Point(717, 88);
			this.rightDockPanel.Name = "PropertyAndFieldPanel";
			this.rightDockPanel.OriginalSize = new System.Drawing.Size(250, 200);
			this.rightDockPanel.Size = new System.Drawing.Size(250, 360);
			this.rightDockPanel.Text = "PropertyAndFieldPanel";
			// 
			// upperTabbedPanel
			// 
			this.upperTabbedPanel.ActiveChild = this.fieldListDockPanel;
			this.upperTabbedPanel.Controls.Add(this.reportExplorerDockPanel);
			this.upperTabbedPanel.Controls.Add(this.fieldListDockPanel);
			this.upperTabbedPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.upperTabbedPanel.ID = new System.Guid("8f423a2d-7907-4d05-a4c1-c01550a91181");
			this.upperTabbedPanel.Location = new System.Drawing.Point(0, 0);
			this.upperTabbedPanel.Name = "LeftPanel";
			this.upperTabbedPanel.OriginalSize = new System.Drawing.Size(250, 142);
			this.upperTabbedPanel.Size = new System.Drawing.Size(250, 181);
			this.upperTabbedPanel.Tabbed = true;
			this.upperTabbedPanel.Text = "LeftPanel";
			// 
			// fieldListDockPanel
			// 
			this.fieldListDockPanel.Controls.Add(this.fieldListContainer);
			this.fieldListDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.fieldListDockPanel.ID = new System.Guid("6f018b7f-67aa-4278-89b8-83c22057a716");
			this.fieldListDockPanel.Location = new System.Drawing.Point(1, 21);
			this.fieldListDockPanel.Name = "panelContainerFieldList";
			this.fieldListDockPanel.OriginalSize = new System.Drawing.Size(241, 86);
			this.fieldListDockPanel.Size = new System.Drawing.Size(249, 132);
			this.fieldListDockPanel.Text = "Field List";
			// 
			// fieldListContainer
			// 
			this.fieldListContainer.Location = new System.Drawing.Point(0, 0);
			this.fieldListContainer.Name = "dockPanel1_Container";
			this.fieldListContainer.Size = new System.Drawing.Size(249, 132);
			this.fieldListContainer.TabIndex = 0;
			// 
			// reportExplorerDockPanel
			// 
			this.reportExplorerDockPanel.Controls.Add(this.reportExplorerContainer);
			this.reportExplorerDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.reportExplorerDockPanel.ID = new System.Guid("4c7c470e-fb00-43fd-8792-65a7fd8f7c08");
			this.reportExplorerDockPanel.Location = new System.Drawing.Point(1, 21);
			this.reportExplorerDockPanel.Name = "panelContainerExplorer";
			this.reportExplorerDockPanel.OriginalSize = new System.Drawing.Size(241, 86);
			this.reportExplorerDockPanel.Size = new System.Drawing.Size(249, 132);
			this.reportExplorerDockPanel.Text = "Report Explorer";
			// 
			// reportExplorerContainer
			// 
			this.reportExplorerContainer.Location = new System.Drawing.Point(0, 0);
			this.reportExplorerContainer.Name = "dockPanel2_Container";
			this.reportExplorerContainer.Size = new System.Drawing.Size(249, 132);
			this.reportExplorerContainer.TabIndex = 0;
			// 
			// lowerTabbedPanel
			// 
			this.lowerTabbedPanel.ActiveChild = this.reportGalleryDockPanel;
			this.lowerTabbedPanel.Controls.Add(this.propertyGridDockPanel);
			this.lowerTabbedPanel.Controls.Add(this.reportGalleryDockPanel);
			this.lowerTabbedPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.lowerTabbedPanel.ID = new System.Guid("3d25ea43-fa42-4a42-acba-25e7ff385eae");
			this.lowerTabbedPanel.Location = new System.Drawing.Point(0, 181);
			this.lowerTabbedPanel.Name = "ControlIndependentHorzPanel";
			this.lowerTabbedPanel.OriginalSize = new System.Drawing.Size(250, 141);
			this.lowerTabbedPanel.Size = new System.Drawing.Size(250, 179);
			this.lowerTabbedPanel.Tabbed = true;
			this.lowerTabbedPanel.Text = "ControlIndependentHorzPanel";
			// 
			// reportGalleryDockPanel
			// 
			this.reportGalleryDockPanel.Controls.Add(this.reportGalleryContainer);
			this.reportGalleryDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.reportGalleryDockPanel.ID = new System.Guid("389283ba-a932-4329-9496-d4782122cdfb");
			this.reportGalleryDockPanel.Location = new System.Drawing.Point(1, 22);
			this.reportGalleryDockPanel.Name = "dockPanel5";
			this.reportGalleryDockPanel.OriginalSize = new System.Drawing.Size(241, 86);
			this.reportGalleryDockPanel.Size = new System.Drawing.Size(249, 129);
			this.reportGalleryDockPanel.Text = "Report Gallery";
			// 
			// reportGalleryContainer
			// 
			this.reportGalleryContainer.Location = new System.Drawing.Point(0, 0);
			this.reportGalleryContainer.Name = "dockPanel5_Container";
			this.reportGalleryContainer.Size = new System.Drawing.Size(249, 129);
			this.reportGalleryContainer.TabIndex = 0;
			// 
			// propertyGridDockPanel
			// 
			this.propertyGridDockPanel.Controls.Add(this.propertyGridContainer);
			this.propertyGridDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.propertyGridDockPanel.ID = new System.Guid("7d4659ac-0d80-4658-902c-50144bc9ccc3");
			this.propertyGridDockPanel.Location = new System.Drawing.Point(1, 22);
			this.propertyGridDockPanel.Name = "panelContainerProperty";
			this.propertyGridDockPanel.OriginalSize = new System.Drawing.Size(241, 86);
			this.propertyGridDockPanel.Size = new System.Drawing.Size(249, 129);
			this.propertyGridDockPanel.Text = "Property";
			// 
			// propertyGridContainer
			// 
			this.propertyGridContainer.Location = new System.Drawing.Point(0, 0);
			this.propertyGridContainer.Name = "dockPanel3_Container";
			this.propertyGridContainer.Size = new System.Drawing.Size(249, 129);
			this.propertyGridContainer.TabIndex = 0;
			// 
			// bottomDockPanel
			// 
			this.bottomDockPanel.ActiveChild = this.errorListDockPanel;
			this.bottomDockPanel.Controls.Add(this.groupAndSortDockPanel);
			this.bottomDockPanel.Controls.Add(this.errorListDockPanel);
			this.bottomDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.bottomDockPanel.ID = new System.Guid("80ef5698-44a2-4665-95af-71b295184c76");
			this.bottomDockPanel.Location = new System.Drawing.Point(29, 248);
			this.bottomDockPanel.Name = "ControlIndependentVertPanel";
			this.bottomDockPanel.OriginalSize = new System.Drawing.Size(200, 200);
			this.bottomDockPanel.Size = new System.Drawing.Size(688, 200);
			this.bottomDockPanel.Tabbed = true;
			this.bottomDockPanel.Text = "ControlIndependentVertPanel";
			// 
			// errorListDockPanel
			// 
			this.errorListDockPanel.Controls.Add(this.errorListContainer);
			this.errorListDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.errorListDockPanel.ID = new System.Guid("32afba7f-9391-45be-8270-0d5b555801f3");
			this.errorListDockPanel.Location = new System.Drawing.Point(0, 22);
			this.errorListDockPanel.Name = "panelContainer2";
			this.errorListDockPanel.OriginalSize = new System.Drawing.Size(640, 144);
			this.errorListDockPanel.Size = new System.Drawing.Size(688, 150);
			this.errorListDockPanel.Text = "Error List";
			// 
			// errorListContainer
			// 
			this.errorListContainer.Location = new System.Drawing.Point(0, 0);
			this.errorListContainer.Name = "dockPanel7_Container";
			this.errorListContainer.Size = new System.Drawing.Size(688, 150);
			this.errorListContainer.TabIndex = 0;
			// 
			// groupAndSortDockPanel
			// 
			this.groupAndSortDockPanel.Controls.Add(this.groupAndSortContainer);
			this.groupAndSortDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
			this.groupAndSortDockPanel.ID = new System.Guid("2c2e52e3-ce57-43a0-9953-d8cf59e2af2c");
			this.groupAndSortDockPanel.Location = new System.Drawing.Point(0, 22);
			this.groupAndSortDockPanel.Name = "panelContainer1";
			this.groupAndSortDockPanel.OriginalSize = new System.Drawing.Size(640, 144);
			this.groupAndSortDockPanel.Size = new System.Drawing.Size(688, 150);
			this.groupAndSortDockPanel.Text = ResourceStrings.GetString2(92775);
			// 
			// groupAndSortContainer
			// 
			this.groupAndSortContainer.Location = new System.Drawing.Point(0, 0);
			this.groupAndSortContainer.Name = "dockPanel6_Container";
			this.groupAndSortContainer.Size = new System.Drawing.Size(688, 150);
			this.groupAndSortContainer.TabIndex = 0;
			// 
			// mdiController
			// 
			this.mdiController.ContainerControl = null;
			barManagerListener.DesignControl = this.barManager;
			dockManagerListener.DesignControl = this.dockManager;
			fieldListListener.DesignControl = this.fieldListDockPanel;
			propertyGridListener.DesignControl = this.propertyGridDockPanel;
			reportExplorerListener.DesignControl = this.reportExplorerDockPanel;
			reportGalleryListener.DesignControl = this.reportGalleryDockPanel;
			groupAndSortListener.DesignControl = this.groupAndSortDockPanel;
			errorListListener.DesignControl = this.errorListDockPanel;
			this.mdiController.DesignPanelListeners.AddRange(new DevExpress.XtraReports.UserDesigner.XRDesignPanelListener[] {
																					   barManagerListener,
																					   dockManagerListener,
																					   fieldListListener,
																					   propertyGridListener,
																					   reportExplorerListener,
																					   reportGalleryListener,
																					   groupAndSortListener,
																					   errorListListener});
			this.mdiController.Form = this;
			this.mdiController.DesignPanelLoaded += new DevExpress.XtraReports.UserDesigner.DesignerLoadedEventHandler(this.mdiController_DesignPanelLoaded);
			// 
			// UDReportDesignerForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(967, 472);
			this.Controls.Add(this.rightDockPanel);
			this.Controls.Add(this.bottomDockPanel);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("UDReportDesignerForm.IconOptions.Icon")));
			this.IconOptions.ShowIcon = false;
			this.Name = "UDReportDesignerForm";
			this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Report Designer";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportDesignerForm_FormClosing);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this.bottomDockPanel, 0);
			this.Controls.SetChildIndex(this.rightDockPanel, 0);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontNameRepositoryItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeRepositoryItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zoomRepositoryItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
			this.rightDockPanel.ResumeLayout(false);
			this.upperTabbedPanel.ResumeLayout(false);
			this.fieldListDockPanel.ResumeLayout(false);
			this.reportExplorerDockPanel.ResumeLayout(false);
			this.lowerTabbedPanel.ResumeLayout(false);
			this.reportGalleryDockPanel.ResumeLayout(false);
			this.propertyGridDockPanel.ResumeLayout(false);
			this.bottomDockPanel.ResumeLayout(false);
			this.errorListDockPanel.ResumeLayout(false);
			this.groupAndSortDockPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mdiController)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Report name handed to each ReportSaveHandler; set by ShowReport.
		/// </summary>
		private string reportName;
		/// <summary>
		/// Page id handed to each ReportSaveHandler and exposed through PageId.
		/// </summary>
		private int pageId;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Hosts the opened report's design panels, and its DesignPanelLoaded event attaches the
		/// save handler.
		/// </summary>
		private DevExpress.XtraReports.UserDesigner.XRDesignMdiController mdiController;
		/// <summary>
		/// Owns every menu and toolbar item and the four dock controls, and works with dockManager
		/// as its menu manager.
		/// </summary>
		private DevExpress.XtraReports.UserDesigner.XRDesignBarManager barManager;
		private DevExpress.XtraBars.Bar designToolbar;
		private DevExpress.XtraReports.UserDesigner.DesignBar mainMenuBar;
		private DevExpress.XtraBars.BarSubItem miFile;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biNew;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biNewWizard;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biOpen;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSave;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSaveAll;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSaveAs;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biClose;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biExit;
		private DevExpress.XtraBars.BarSubItem miEdit;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biUndo;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biRedo;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biCut;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biCopy;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biPaste;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biDelete;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSelectAll;
		private DevExpress.XtraBars.BarSubItem miView;
		private DevExpress.XtraReports.UserDesigner.BarReportTabButtonsListItem reportTabsListItem;
		private DevExpress.XtraBars.BarSubItem miToolbars;
		private DevExpress.XtraReports.UserDesigner.XRBarToolbarsListItem toolbarsListItem;
		private DevExpress.XtraBars.BarSubItem miDockPanels;
		private DevExpress.XtraReports.UserDesigner.BarDockPanelsListItem dockPanelsListItem;
		private DevExpress.XtraBars.BarSubItem miFormat;
		private DevExpress.XtraReports.UserDesigner.CommandColorBarItem biForeColor;
		private DevExpress.XtraReports.UserDesigner.CommandColorBarItem biBackColor;
		private DevExpress.XtraBars.BarSubItem miFont;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biBold;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biItalic;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biUnderline;
		private DevExpress.XtraBars.BarSubItem miJustify;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biJustifyLeft;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biJustifyCenter;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biJustifyRight;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biJustifyJustify;
		private DevExpress.XtraBars.BarSubItem miAlign;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignLeft;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignVerticalCenters;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignRight;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignTop;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignHorizontalCenters;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignBottom;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biAlignToGrid;
		private DevExpress.XtraBars.BarSubItem miSameSize;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSizeToControlWidth;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSizeToGrid;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSizeToControlHeight;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSizeToControl;
		private DevExpress.XtraBars.BarSubItem miHorizontalSpacing;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biHorizSpaceMakeEqual;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biHorizSpaceIncrease;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biHorizSpaceDecrease;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biHorizSpaceConcatenate;
		private DevExpress.XtraBars.BarSubItem miVerticalSpacing;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biVertSpaceMakeEqual;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biVertSpaceIncrease;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biVertSpaceDecrease;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biVertSpaceConcatenate;
		private DevExpress.XtraBars.BarSubItem miCenter;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biCenterHorizontally;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biCenterVertically;
		private DevExpress.XtraBars.BarSubItem miOrder;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biBringToFront;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biSendToBack;
		private DevExpress.XtraBars.BarSubItem miWindow;
		private DevExpress.XtraReports.UserDesigner.CommandBarCheckItem biTabbedInterface;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biCascade;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biTileHorizontal;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem biTileVertical;
		private DevExpress.XtraBars.BarMdiChildrenListItem windowsListItem;
		private DevExpress.XtraReports.UserDesigner.DesignBar standardToolbar;
		private DevExpress.XtraReports.UserDesigner.DesignBar formattingToolbar;
		private DevExpress.XtraBars.BarEditItem fontNameItem;
		private DevExpress.XtraReports.UserDesigner.RecentlyUsedItemsComboBox fontNameRepositoryItem;
		private DevExpress.XtraBars.BarEditItem fontSizeItem;
		private DevExpress.XtraReports.UserDesigner.DesignRepositoryItemComboBox fontSizeRepositoryItem;
		private DevExpress.XtraReports.UserDesigner.DesignBar layoutToolbar;
		private DevExpress.XtraReports.UserDesigner.DesignBar statusBar;
		private DevExpress.XtraBars.BarStaticItem hintStaticItem;
		private DevExpress.XtraBars.Bar zoomBar;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem zoomOutItem;
		private DevExpress.XtraReports.UserDesigner.XRZoomBarEditItem zoomItem;
		private DevExpress.XtraReports.UserDesigner.DesignRepositoryItemComboBox zoomRepositoryItem;
		private DevExpress.XtraReports.UserDesigner.CommandBarItem zoomInItem;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		/// <summary>
		/// Owns the right and bottom root dock panels; uses barManager for its menus.
		/// </summary>
		private DevExpress.XtraReports.UserDesigner.XRDesignDockManager dockManager;
		/// <summary>
		/// Tabbed bottom panel holding the error list and group-and-sort panes, with the error list
		/// active at start.
		/// </summary>
		private DevExpress.XtraBars.Docking.DockPanel bottomDockPanel;
		private DevExpress.XtraReports.UserDesigner.ErrorListDockPanel errorListDockPanel;
		private DevExpress.XtraReports.UserDesigner.DesignControlContainer errorListContainer;
		private DevExpress.XtraReports.UserDesigner.GroupAndSortDockPanel groupAndSortDockPanel;
		private DevExpress.XtraReports.UserDesigner.DesignControlContainer groupAndSortContainer;
		/// <summary>
		/// Right-docked root panel split into an upper tab group (field list, report explorer) and
		/// a lower one (report gallery, properties).
		/// </summary>
		private DevExpress.XtraBars.Docking.DockPanel rightDockPanel;
		private DevExpress.XtraBars.Docking.DockPanel upperTabbedPanel;
		private DevExpress.XtraReports.UserDesigner.FieldListDockPanel fieldListDockPanel;
		private DevExpress.XtraReports.UserDesigner.DesignControlContainer fieldListContainer;
		private DevExpress.XtraReports.UserDesigner.ReportExplorerDockPanel reportExplorerDockPanel;
		private DevExpress.XtraReports.UserDesigner.DesignControlContainer reportExplorerContainer;
		private DevExpress.XtraBars.Docking.DockPanel lowerTabbedPanel;
		private DevExpress.XtraReports.UserDesigner.ReportGalleryDockPanel reportGalleryDockPanel;
		private DevExpress.XtraReports.UserDesigner.DesignControlContainer reportGalleryContainer;
		private DevExpress.XtraReports.UserDesigner.PropertyGridDockPanel propertyGridDockPanel;
		private DevExpress.XtraReports.UserDesigner.DesignControlContainer propertyGridContainer;
	}
}
