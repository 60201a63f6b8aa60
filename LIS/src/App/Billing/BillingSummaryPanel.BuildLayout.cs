/*
 * Builds the full control tree of BillingSummaryPanel in one pass. BuildLayout creates the panels,
 * grid, bar managers and editors, then holds off their initialization and layout. It then sets
 * docking, sizes, appearance and event handlers, and finally resumes everything in the same order
 * it was suspended. topPanel fills the control. Inside it, a 30-pixel top strip (leftPanel) holds
 * two standalone toolbars, a record navigator, a hidden layout picker, a radio group and a status
 * icon. Below that strip is a read-only grid with a hidden search box beneath it and a hidden
 * column of two arrow buttons on its left.
 */
namespace App.Billing
{
    internal partial class BillingSummaryPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Each section below configures one field. Docked siblings are resolved from the
        /// last-added control to the first, so the order of Controls.Add calls decides which panel
        /// claims an edge first and which one fills the remaining space.
        /// </summary>
        private void BuildLayout()
        {
            // The container is created first because toolTipController, both bar managers and
            // behaviorManager take it in their constructors and are registered in it as non-visual
            // components.
            this.components = new System.ComponentModel.Container();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.middlePanel = new DevExpress.XtraEditors.PanelControl();
            this.statusPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.noteRepository = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.timeRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.searchEdit = new DevExpress.XtraEditors.TextEdit();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.moveUpButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.leftPanel = new DevExpress.XtraEditors.PanelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.topDock = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.statusItem = new DevExpress.XtraBars.BarStaticItem();
            this.searchItem = new DevExpress.XtraBars.BarEditItem();
            this.searchRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.addItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.barDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryDock = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.secondaryBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.secondaryBar = new DevExpress.XtraBars.Bar();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.columnItem = new DevExpress.XtraBars.BarButtonItem();
            this.secondaryLeftDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryRightDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryTopDock = new DevExpress.XtraBars.BarDockControl();
            this.secondaryBottomDock = new DevExpress.XtraBars.BarDockControl();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            // The navigator is later bound to gridControl, so it must exist before that binding is
            // made further down.
            this.navigator = new DevExpress.XtraEditors.ControlNavigator();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutComboBox = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.choiceGroup = new DevExpress.XtraEditors.RadioGroup();
            this.footerPanel = new DevExpress.XtraEditors.PanelControl();
            // ScannerStatusIcon is a custom control, placed later as the only child of
            // footerPanel.
            this.searchState = new ScannerStatusIcon();
            this.behaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            // Every BeginInit in this block is paired with an EndInit near the end of the method,
            // in the same order. In between, property changes are batched instead of each one
            // triggering an update. SuspendLayout likewise defers docking calculations for each
            // container until its whole subtree is configured.
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.middlePanel)).BeginInit();
            this.middlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).BeginInit();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutPanel)).BeginInit();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.choiceGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).BeginInit();
            // The control itself is suspended last, so no layout pass runs while its children and
            // dock controls are still being added.
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Added first means docked last: leftPanel (Top, 30 high) takes the top edge of the
            // 449-high area, then middlePanel (Fill) gets the remaining 449 - 30 = 419 pixels.
            // That is why middlePanel sits at y = 30 with height 419.
            this.topPanel.Controls.Add(this.middlePanel);
            this.topPanel.Controls.Add(this.leftPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            // Control names, captions and tags are looked up at runtime through
            // ResourceStrings.GetString2 with numeric keys, rather than written here as literals.
            this.topPanel.Name = ResourceStrings.GetString2(14564);
            // Fill docking recomputes this size at runtime. The 1413 x 449 value matches the
            // control's own design size set near the end of the method.
            this.topPanel.Size = new System.Drawing.Size(1413, 449);
            this.topPanel.TabIndex = 0;
            // 
            // middlePanel
            // 
            this.middlePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // bottomPanel (Left, 28 wide) is docked before statusPanel, which is why statusPanel
            // starts at x = 28 with width 1413 - 28 = 1385. Because bottomPanel starts hidden,
            // statusPanel actually spans the full width until bottomPanel is shown.
            this.middlePanel.Controls.Add(this.statusPanel);
            this.middlePanel.Controls.Add(this.bottomPanel);
            this.middlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middlePanel.Location = new System.Drawing.Point(0, 30);
            this.middlePanel.Name = ResourceStrings.GetString2(359156);
            this.middlePanel.Size = new System.Drawing.Size(1413, 419);
            this.middlePanel.TabIndex = 1;
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // searchEdit (Bottom, 20 high) docks before gridControl, which leaves 419 - 20 = 399
            // for the grid. While searchEdit stays hidden, the grid takes all 419 pixels.
            this.statusPanel.Controls.Add(this.gridControl);
            this.statusPanel.Controls.Add(this.searchEdit);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(28, 0);
            this.statusPanel.Name = ResourceStrings.GetString2(339766);
            this.statusPanel.Size = new System.Drawing.Size(1385, 419);
            this.statusPanel.TabIndex = 4;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            // gridView is both the MainView and the only entry in ViewCollection, so every row
            // shown in the grid is drawn by this one view.
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = ResourceStrings.GetString2(326055);
            // Registering the rich-text and time editors with the grid lets its columns use them
            // as in-place editors.
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.noteRepository,
            this.timeRepository});
            this.gridControl.Size = new System.Drawing.Size(1385, 399);
            this.gridControl.TabIndex = 3;
            // Sharing toolTipController lets hints for grid cells be driven through that single
            // controller.
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            // White separators combined with hidden horizontal and vertical lines give the rows no
            // drawn borders. Even/odd row appearances, enabled below, are left to separate rows
            // visually.
            this.gridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.White;
            this.gridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.GetString2(326078);
            // With Editable false, cells cannot be edited in place. The grid acts as a read-only
            // list whose rows are styled, sorted, navigated and printed.
            this.gridView.OptionsBehavior.Editable = false;
            // Master-detail expansion is switched off in the view, while the print options below
            // still ask for details to be expanded and printed.
            this.gridView.OptionsDetail.EnableMasterViewMode = false;
            this.gridView.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView.OptionsPrint.ExpandAllDetails = true;
            this.gridView.OptionsPrint.PrintDetails = true;
            this.gridView.OptionsPrint.PrintFilterInfo = true;
            // Printing or exporting through the view outputs only the selected rows, so an empty
            // selection produces no data rows.
            this.gridView.OptionsPrint.PrintSelectedRowsOnly = true;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            // The filter panel under the grid is never shown, so filters applied to the view give
            // no visible indication in this control.
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // StyleRows is raised for each row as it is painted, letting it change that row's
            // appearance. It runs on every repaint, so work inside it should stay cheap.
            this.gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.StyleRows);
            // EnsureFocusedRow runs after each sort completes, when the row order of the view has
            // just changed.
            this.gridView.EndSorting += new System.EventHandler(this.EnsureFocusedRow);
            // 
            // noteRepository
            // 
            this.noteRepository.Name = ResourceStrings.GetString2(221169);
            // The rich-text editor hides its caret when read-only, which fits a grid whose cells
            // are not editable.
            this.noteRepository.ShowCaretInReadOnly = false;
            // 
            // timeRepository
            // 
            this.timeRepository.AutoHeight = false;
            // The time editor gets a single drop-down (Combo) button. AutoHeight false lets the
            // row height, not the editor, decide its height.
            this.timeRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeRepository.Name = ResourceStrings.GetString2(359175);
            // 
            // searchEdit
            // 
            this.searchEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.searchEdit.Location = new System.Drawing.Point(0, 399);
            this.searchEdit.Name = ResourceStrings.GetString2(359222);
            this.searchEdit.Size = new System.Drawing.Size(1385, 20);
            this.searchEdit.TabIndex = 2;
            // searchEdit is docked at the bottom of statusPanel but starts hidden, so it takes no
            // space until its Visible flag is set.
            this.searchEdit.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.bottomPanel.Appearance.Options.UseBackColor = true;
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.moveUpButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            // This 28-pixel strip to the left of the grid holds the two arrow buttons and also
            // starts hidden.
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = ResourceStrings.GetString2(359245);
            this.bottomPanel.Size = new System.Drawing.Size(28, 419);
            this.bottomPanel.TabIndex = 0;
            // bottomPanel and leftPanel carry the same Tag value, so code that checks Tag treats
            // them alike.
            this.bottomPanel.Tag = ResourceStrings.GetString2(105522);
            this.bottomPanel.Visible = false;
            // CenterNavigationButtons runs whenever the strip's height changes. The design
            // positions already centre the pair in 419 pixels: moveUpButton spans 186 to 208 and
            // cancelButton spans 211 to 233, so (186 + 233) / 2 = 209.5 = 419 / 2.
            this.bottomPanel.Resize += new System.EventHandler(this.CenterNavigationButtons);
            // 
            // moveUpButton
            // 
            this.moveUpButton.ImageOptions.Image = global::LIS.Properties.Resources.ArrowUp_img16;
            // The 22 x 22 button at x = 1 fits inside the 28-pixel strip, leaving room for its
            // 2-pixel margin.
            this.moveUpButton.Location = new System.Drawing.Point(1, 186);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(2);
            this.moveUpButton.Name = ResourceStrings.GetString2(359264);
            this.moveUpButton.Size = new System.Drawing.Size(22, 22);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.Tag = ResourceStrings.GetString2(359283);
            // Clicking the up-arrow button raises RaiseSelectionChanged.
            this.moveUpButton.Click += new System.EventHandler(this.RaiseSelectionChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.ArrowDown_img16;
            this.cancelButton.Location = new System.Drawing.Point(1, 211);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.cancelButton.Name = ResourceStrings.GetString2(359288);
            this.cancelButton.Size = new System.Drawing.Size(22, 22);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Tag = ResourceStrings.GetString2(359311);
            // The button shows a down-arrow image, and its Click is handled by
            // RaiseLastRowSelected.
            this.cancelButton.Click += new System.EventHandler(this.RaiseLastRowSelected);
            // 
            // leftPanel
            // 
            this.leftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The docking order across the 1413-pixel strip works as follows. footerPanel (Right,
            // 27) is docked first at x = 1386. rightPanel (193) follows at 1386 - 193 = 1193, and
            // layoutPanel (288) at 1193 - 288 = 905. headerPanel (Fill) keeps the first 905
            // pixels.
            this.leftPanel.Controls.Add(this.headerPanel);
            this.leftPanel.Controls.Add(this.layoutPanel);
            this.leftPanel.Controls.Add(this.rightPanel);
            this.leftPanel.Controls.Add(this.footerPanel);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = ResourceStrings.GetString2(359320);
            this.leftPanel.Size = new System.Drawing.Size(1413, 30);
            this.leftPanel.TabIndex = 2;
            // TabStop on these panels lets keyboard focus move into the strip as a unit in tab
            // order.
            this.leftPanel.TabStop = true;
            this.leftPanel.Tag = ResourceStrings.GetString2(105522);
            // 
            // headerPanel
            // 
            this.headerPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            // headerPanel is transparent so its parent's background shows through. Because
            // layoutPanel starts hidden, headerPanel actually spans 1193 pixels at runtime.
            this.headerPanel.Appearance.Options.UseBackColor = true;
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.filterPanel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = ResourceStrings.GetString2(359337);
            this.headerPanel.Size = new System.Drawing.Size(905, 30);
            this.headerPanel.TabIndex = 0;
            this.headerPanel.TabStop = true;
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // buttonPanel (Left, 83) docks first at x = 0 and gridPanel (Left, 178) next at x =
            // 83. mainPanel (Fill) takes the rest, from x = 261 with width 905 - 261 = 644.
            this.filterPanel.Controls.Add(this.mainPanel);
            this.filterPanel.Controls.Add(this.gridPanel);
            this.filterPanel.Controls.Add(this.buttonPanel);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.filterPanel.Name = ResourceStrings.GetString2(359354);
            this.filterPanel.Size = new System.Drawing.Size(905, 30);
            this.filterPanel.TabIndex = 5;
            // OnPaintSurface draws on filterPanel each time it repaints, underneath its three
            // child panels.
            this.filterPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintSurface);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // mainPanel exists only to host topDock, the standalone dock that holds mainBar.
            this.mainPanel.Controls.Add(this.topDock);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(261, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.mainPanel.Name = ResourceStrings.GetString2(359379);
            this.mainPanel.Size = new System.Drawing.Size(644, 30);
            this.mainPanel.TabIndex = 5;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            // topDock belongs to barManager, and mainBar is placed in it through
            // StandaloneBarDockControl further down.
            this.topDock.Manager = this.barManager;
            this.topDock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.topDock.Name = ResourceStrings.GetString2(209232);
            this.topDock.Size = new System.Drawing.Size(644, 30);
            this.topDock.Text = ResourceStrings.GetString2(209232);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            // These dock controls are registered with barManager. The four edge docks have zero
            // thickness in the design, and the two standalone docks sit inside the top strip.
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.barDock);
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.secondaryDock);
            // Form = this attaches the manager to this user control, which it uses as the host for
            // its edge dock controls.
            this.barManager.Form = this;
            // The Items collection only registers the items. Their display order on the bar is set
            // by mainBar.LinksPersistInfo, which puts statusItem and searchItem before the
            // buttons.
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addItem,
            this.deleteItem,
            this.refreshItem,
            this.exportItem,
            this.printItem,
            this.statusItem,
            this.searchItem});
            // MaxItemId 58 is above every Id used in this manager (51 to 57), so an item added
            // later gets an Id that does not collide with them.
            this.barManager.MaxItemId = 58;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.searchRepository});
            // 
            // mainBar
            // 
            this.mainBar.BarName = ResourceStrings.GetString2(94233);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            // A standalone bar is not docked to a form edge. It appears inside the
            // StandaloneBarDockControl assigned to it, here topDock within mainPanel.
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.mainBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.searchItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem)});
            // With quick customization and the drag border both disabled, users cannot add, remove
            // or drag items on this bar.
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.StandaloneBarDockControl = this.topDock;
            this.mainBar.Text = ResourceStrings.GetString2(94233);
            // 
            // statusItem
            // 
            this.statusItem.Caption = ResourceStrings.GetString2(359404);
            // Ids are unique within barManager. Here 51 to 55 go to the buttons, 56 to statusItem
            // and 57 to searchItem.
            this.statusItem.Id = 56;
            this.statusItem.Name = ResourceStrings.GetString2(104114);
            // 
            // searchItem
            // 
            this.searchItem.Edit = this.searchRepository;
            // searchItem uses searchRepository as its in-bar editor but starts disabled, so it
            // cannot take input until enabled.
            this.searchItem.Enabled = false;
            this.searchItem.Id = 57;
            this.searchItem.Name = ResourceStrings.GetString2(359431);
            // 
            // searchRepository
            // 
            this.searchRepository.AutoHeight = false;
            this.searchRepository.Name = ResourceStrings.GetString2(235284);
            // 
            // addItem
            // 
            this.addItem.Caption = ResourceStrings.GetString2(94435);
            this.addItem.Id = 51;
            // addItem shows the printer image, and its ItemClick is handled by OnPrintButtonClick.
            this.addItem.ImageOptions.Image = global::LIS.Properties.Resources.print_interface_symbol_of_a_printer_machine;
            this.addItem.Name = ResourceStrings.GetString2(359456);
            this.addItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrintButtonClick);
            // 
            // deleteItem
            // 
            this.deleteItem.Caption = ResourceStrings.GetString2(359481);
            this.deleteItem.Id = 52;
            this.deleteItem.ImageOptions.Image = global::LIS.Properties.Resources.excel_16_v5;
            this.deleteItem.Name = ResourceStrings.GetString2(172827);
            // deleteItem shows the spreadsheet image and is handled by OnExportClick.
            this.deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportClick);
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = ResourceStrings.GetString2(359512);
            this.refreshItem.Id = 53;
            this.refreshItem.ImageOptions.Image = global::LIS.Properties.Resources.maximize_16;
            this.refreshItem.Name = ResourceStrings.GetString2(359533);
            // refreshItem shows the maximize image and is handled by OnResetClick.
            this.refreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetClick);
            // 
            // printItem
            // 
            this.printItem.Caption = ResourceStrings.GetString2(152543);
            // printItem has Id 55 and exportItem has Id 54, yet printItem's link comes before
            // exportItem's on the bar. Display order follows the links, not the Ids.
            this.printItem.Id = 55;
            this.printItem.ImageOptions.Image = global::LIS.Properties.Resources.select_all_16;
            this.printItem.Name = ResourceStrings.GetString2(152518);
            // printItem shows the select-all image and is handled by OnMoveDownClick.
            this.printItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveDownClick);
            // 
            // exportItem
            // 
            this.exportItem.Caption = ResourceStrings.GetString2(152593);
            this.exportItem.Id = 54;
            this.exportItem.ImageOptions.Image = global::LIS.Properties.Resources.Unselect_16;
            this.exportItem.Name = ResourceStrings.GetString2(359556);
            // exportItem shows the unselect image and is handled by OnMoveUpClick.
            this.exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveUpClick);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            // leftDock is docked to the top edge with zero height, so it takes no space unless a
            // bar is docked into it.
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(1413, 0);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rightDock.Location = new System.Drawing.Point(0, 449);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(1413, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            // bottomDock is docked to the left edge with zero width, and barDock to the right
            // edge. Like leftDock and rightDock, they reserve no space while empty.
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.bottomDock.Location = new System.Drawing.Point(0, 0);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(0, 449);
            // 
            // barDock
            // 
            this.barDock.CausesValidation = false;
            this.barDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDock.Location = new System.Drawing.Point(1413, 0);
            this.barDock.Manager = this.barManager;
            this.barDock.Size = new System.Drawing.Size(0, 449);
            // 
            // secondaryDock
            // 
            this.secondaryDock.CausesValidation = false;
            // secondaryDock's Manager is barManager, and it is registered in both managers'
            // DockControls. secondaryBar is placed in it through StandaloneBarDockControl. It
            // fills buttonPanel, 83 x 30.
            this.secondaryDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondaryDock.Location = new System.Drawing.Point(0, 0);
            this.secondaryDock.Manager = this.barManager;
            this.secondaryDock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.secondaryDock.Name = ResourceStrings.GetString2(359585);
            this.secondaryDock.Size = new System.Drawing.Size(83, 30);
            this.secondaryDock.Text = ResourceStrings.GetString2(359585);
            // 
            // secondaryBarManager
            // 
            this.secondaryBarManager.AllowMoveBarOnToolbar = false;
            this.secondaryBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.secondaryBar});
            this.secondaryBarManager.DockControls.Add(this.secondaryLeftDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryRightDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryTopDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryBottomDock);
            this.secondaryBarManager.DockControls.Add(this.secondaryDock);
            this.secondaryBarManager.Form = this;
            this.secondaryBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.copyItem,
            this.pasteItem,
            this.columnItem});
            // The three items use Ids 51 to 53, so MaxItemId 54 sits just above them. These Ids
            // repeat values from barManager, but each manager keeps its own set.
            this.secondaryBarManager.MaxItemId = 54;
            // 
            // secondaryBar
            // 
            this.secondaryBar.BarName = ResourceStrings.GetString2(359636);
            // CanDockStyle Standalone restricts secondaryBar to standalone docking, so it cannot
            // be dragged to a form edge or floated.
            this.secondaryBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.secondaryBar.DockCol = 0;
            this.secondaryBar.DockRow = 0;
            this.secondaryBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.secondaryBar.FloatLocation = new System.Drawing.Point(797, 260);
            // The links show copyItem, pasteItem and columnItem in that order.
            this.secondaryBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.columnItem)});
            this.secondaryBar.OptionsBar.AllowQuickCustomization = false;
            this.secondaryBar.OptionsBar.DrawDragBorder = false;
            this.secondaryBar.StandaloneBarDockControl = this.secondaryDock;
            this.secondaryBar.Text = ResourceStrings.GetString2(359636);
            // 
            // copyItem
            // 
            this.copyItem.Caption = ResourceStrings.GetString2(316406);
            this.copyItem.Id = 51;
            this.copyItem.ImageOptions.Image = global::LIS.Properties.Resources.refresh_page_option;
            this.copyItem.Name = ResourceStrings.GetString2(359645);
            // copyItem shows the refresh image and is handled by OnSelectAllClick.
            this.copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllClick);
            // 
            // pasteItem
            // 
            this.pasteItem.Caption = ResourceStrings.GetString2(359672);
            this.pasteItem.Id = 52;
            this.pasteItem.ImageOptions.Image = global::LIS.Properties.Resources.two_arrows_pointing_right_and_left;
            this.pasteItem.Name = ResourceStrings.GetString2(359697);
            // pasteItem shows the two-arrows image and is handled by HandleClearSortingClick.
            this.pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleClearSortingClick);
            // 
            // columnItem
            // 
            this.columnItem.Caption = ResourceStrings.GetString2(316419);
            this.columnItem.Id = 53;
            this.columnItem.ImageOptions.Image = global::LIS.Properties.Resources.reset_16_v5;
            this.columnItem.Name = ResourceStrings.GetString2(359720);
            // columnItem shows the reset image and is handled by HandleResetClick.
            this.columnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleResetClick);
            // 
            // secondaryLeftDock
            // 
            this.secondaryLeftDock.CausesValidation = false;
            // These four zero-size edge docks mirror barManager's edge docks but belong to
            // secondaryBarManager.
            this.secondaryLeftDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.secondaryLeftDock.Location = new System.Drawing.Point(0, 0);
            this.secondaryLeftDock.Manager = this.secondaryBarManager;
            this.secondaryLeftDock.Size = new System.Drawing.Size(1413, 0);
            // 
            // secondaryRightDock
            // 
            this.secondaryRightDock.CausesValidation = false;
            this.secondaryRightDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.secondaryRightDock.Location = new System.Drawing.Point(0, 449);
            this.secondaryRightDock.Manager = this.secondaryBarManager;
            this.secondaryRightDock.Size = new System.Drawing.Size(1413, 0);
            // 
            // secondaryTopDock
            // 
            this.secondaryTopDock.CausesValidation = false;
            this.secondaryTopDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.secondaryTopDock.Location = new System.Drawing.Point(0, 0);
            this.secondaryTopDock.Manager = this.secondaryBarManager;
            this.secondaryTopDock.Size = new System.Drawing.Size(0, 449);
            // 
            // secondaryBottomDock
            // 
            this.secondaryBottomDock.CausesValidation = false;
            this.secondaryBottomDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.secondaryBottomDock.Location = new System.Drawing.Point(1413, 0);
            this.secondaryBottomDock.Manager = this.secondaryBarManager;
            this.secondaryBottomDock.Size = new System.Drawing.Size(0, 449);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.gridPanel.Appearance.Options.UseBackColor = true;
            // With AutoSize, gridPanel's width follows its child navigator: 5 + 170 plus border
            // gives the 178-pixel design width.
            this.gridPanel.AutoSize = true;
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.navigator);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.gridPanel.Location = new System.Drawing.Point(83, 0);
            this.gridPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridPanel.Name = ResourceStrings.GetString2(359739);
            this.gridPanel.Size = new System.Drawing.Size(178, 30);
            this.gridPanel.TabIndex = 4;
            // 
            // navigator
            // 
            this.navigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The append, edit, end-edit, cancel-edit and remove buttons are hidden, leaving only
            // the record-navigation buttons. Append is also disabled.
            this.navigator.Buttons.Append.Enabled = false;
            this.navigator.Buttons.Append.Visible = false;
            this.navigator.Buttons.CancelEdit.Visible = false;
            this.navigator.Buttons.Edit.Visible = false;
            this.navigator.Buttons.EndEdit.Visible = false;
            this.navigator.Buttons.Remove.Visible = false;
            this.navigator.Location = new System.Drawing.Point(5, 2);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.navigator.Name = ResourceStrings.GetString2(359756);
            // Binding the navigator to gridControl makes its buttons move the focused row of
            // gridView and its text report the current record position.
            this.navigator.NavigatableControl = this.gridControl;
            this.navigator.Size = new System.Drawing.Size(170, 20);
            this.navigator.TabIndex = 4;
            this.navigator.Text = ResourceStrings.GetString2(359789);
            // The record position text is drawn after the buttons.
            this.navigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // buttonPanel exists only to host secondaryDock and its bar at the left of the filter
            // strip.
            this.buttonPanel.Controls.Add(this.secondaryDock);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonPanel.Name = ResourceStrings.GetString2(359824);
            this.buttonPanel.Size = new System.Drawing.Size(83, 30);
            this.buttonPanel.TabIndex = 6;
            // 
            // layoutPanel
            // 
            this.layoutPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.layoutPanel.Appearance.Options.UseBackColor = true;
            this.layoutPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.layoutPanel.Controls.Add(this.layoutComboBox);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.layoutPanel.Location = new System.Drawing.Point(905, 0);
            this.layoutPanel.Name = ResourceStrings.GetString2(359843);
            this.layoutPanel.Size = new System.Drawing.Size(288, 30);
            this.layoutPanel.TabIndex = 4;
            // layoutPanel holds the custom layout combo box but starts hidden, so headerPanel
            // absorbs its 288 pixels at runtime.
            this.layoutPanel.Visible = false;
            // 
            // layoutComboBox
            // 
            this.layoutComboBox.Location = new System.Drawing.Point(8, 3);
            this.layoutComboBox.Name = ResourceStrings.GetString2(169258);
            this.layoutComboBox.Size = new System.Drawing.Size(276, 22);
            this.layoutComboBox.TabIndex = 0;
            // 
            // rightPanel
            // 
            this.rightPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.rightPanel.Appearance.Options.UseBackColor = true;
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.choiceGroup);
            // rightPanel is docked right, inside footerPanel's 27 pixels, and holds choiceGroup.
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(1193, 0);
            this.rightPanel.Name = ResourceStrings.GetString2(359866);
            this.rightPanel.Size = new System.Drawing.Size(193, 30);
            this.rightPanel.TabIndex = 1;
            this.rightPanel.TabStop = true;
            // 
            // choiceGroup
            // 
            this.choiceGroup.EditValue = true;
            this.choiceGroup.Location = new System.Drawing.Point(6, 2);
            this.choiceGroup.Name = ResourceStrings.GetString2(185728);
            this.choiceGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Columns = 3 lays the three items out in a single row, so the group fits the
            // 30-pixel-high strip at 26 pixels tall.
            this.choiceGroup.Properties.Columns = 3;
            this.choiceGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(8854)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(8837)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, ResourceStrings.GetString2(6093))});
            this.choiceGroup.Size = new System.Drawing.Size(189, 26);
            this.choiceGroup.TabIndex = 3;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // The 18 x 18 status icon at y = 6 leaves 6 pixels above and below it: 6 + 18 + 6 =
            // 30, the strip height.
            this.footerPanel.Controls.Add(this.searchState);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.footerPanel.Location = new System.Drawing.Point(1386, 0);
            this.footerPanel.Name = ResourceStrings.GetString2(359901);
            this.footerPanel.Size = new System.Drawing.Size(27, 30);
            this.footerPanel.TabIndex = 3;
            // 
            // searchState
            // 
            this.searchState.BackColor = System.Drawing.Color.Transparent;
            this.searchState.Location = new System.Drawing.Point(7, 6);
            this.searchState.Margin = new System.Windows.Forms.Padding(4);
            this.searchState.Name = ResourceStrings.GetString2(359940);
            this.searchState.Size = new System.Drawing.Size(18, 18);
            this.searchState.TabIndex = 0;
            // 
            // BillingSummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // topPanel is added first so it docks last and fills whatever the eight zero-size edge
            // docks leave, which is the whole 1413 x 449 area while they are empty.
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.secondaryTopDock);
            this.Controls.Add(this.secondaryBottomDock);
            this.Controls.Add(this.secondaryRightDock);
            this.Controls.Add(this.secondaryLeftDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.barDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.leftDock);
            this.Name = ResourceStrings.GetString2(359971);
            this.Size = new System.Drawing.Size(1413, 449);
            // AdjustSidePanelWidth runs on each resize of the whole control, after docking has
            // recomputed the child sizes.
            this.Resize += new System.EventHandler(this.AdjustSidePanelWidth);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            // ResumeLayout(false) re-enables layout without forcing an immediate pass for each
            // panel. The outer PerformLayout at the end lays out the tree once.
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.middlePanel)).EndInit();
            this.middlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).EndInit();
            this.leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            // filterPanel is laid out explicitly, which settles the width of its AutoSize child
            // gridPanel before mainPanel's Fill area is computed.
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutPanel)).EndInit();
            this.layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.choiceGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
            this.footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).EndInit();
            this.ResumeLayout(false);
            // This single layout pass applies all the docking rules above. Only after it do the
            // hidden-panel cases take effect, such as the grid spanning the full 1413 x 419.
            this.PerformLayout();
        }
    }
}
