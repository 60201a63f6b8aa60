/*
 * Builds two tabs, each holding a draggable tile list grouped and sorted by position above a row
 * of buttons wired to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraTab;

namespace App.Billing {
    internal partial class ReportCenterForm : ScannerForm {
        /// <summary>
        /// Layout and initialization are suspended first so that the property settings apply
        /// together when they resume at the end.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition1 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition2 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition1 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement1 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition3 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition4 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition2 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement4 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCenterForm));
            this.categoryColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.haveFaxColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.secondaryNameColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.secondaryDisplayNameColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.historyTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.defaultReportGrid = new DevExpress.XtraGrid.GridControl();
            this.defaultReportView = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.positionColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.columnColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.bottomButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.hintLabel = new DevExpress.XtraEditors.LabelControl();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveDownButton = new DevExpress.XtraEditors.SimpleButton();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.mainTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.topButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.customReportGrid = new DevExpress.XtraGrid.GridControl();
            this.customReportView = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.secondaryPositionColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.secondaryCategoryColumn = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.secondaryToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.dropPanel = new DevExpress.XtraEditors.PanelControl();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveUpButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.warningLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.historyTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomButtonPanel)).BeginInit();
            this.bottomButtonPanel.SuspendLayout();
            this.mainTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topButtonPanel)).BeginInit();
            this.topButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customReportGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dropPanel)).BeginInit();
            this.dropPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1529, 4);
            // 
            // categoryColumn
            // 
            this.categoryColumn.Caption = ResourceStrings.GetString2(160931);
            this.categoryColumn.FieldName = ResourceStrings.GetString2(175535);
            this.categoryColumn.Name = ResourceStrings.GetString2(176054);
            this.categoryColumn.Visible = true;
            this.categoryColumn.VisibleIndex = 0;
            // 
            // haveFaxColumn
            // 
            this.haveFaxColumn.FieldName = ResourceStrings.GetString2(175520);
            this.haveFaxColumn.Name = ResourceStrings.GetString2(176105);
            this.haveFaxColumn.Visible = true;
            this.haveFaxColumn.VisibleIndex = 3;
            // 
            // secondaryNameColumn
            // 
            this.secondaryNameColumn.Caption = ResourceStrings.GetString2(160931);
            this.secondaryNameColumn.FieldName = ResourceStrings.GetString2(175535);
            this.secondaryNameColumn.Name = ResourceStrings.GetString2(176148);
            this.secondaryNameColumn.Visible = true;
            this.secondaryNameColumn.VisibleIndex = 0;
            // 
            // secondaryDisplayNameColumn
            // 
            this.secondaryDisplayNameColumn.FieldName = ResourceStrings.GetString2(175520);
            this.secondaryDisplayNameColumn.Name = ResourceStrings.GetString2(176185);
            this.secondaryDisplayNameColumn.Visible = true;
            this.secondaryDisplayNameColumn.VisibleIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 4);
            this.tabControl.Name = ResourceStrings.GetString2(176240);
            this.tabControl.SelectedTabPage = this.historyTabPage;
            this.tabControl.Size = new System.Drawing.Size(1529, 434);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.historyTabPage,
            this.mainTabPage});
            // 
            // historyTabPage
            // 
            this.historyTabPage.Controls.Add(this.bottomPanel);
            this.historyTabPage.Controls.Add(this.bottomButtonPanel);
            this.historyTabPage.Name = ResourceStrings.GetString2(176269);
            this.historyTabPage.Size = new System.Drawing.Size(1527, 409);
            this.historyTabPage.Text = ResourceStrings.GetString2(16471);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.defaultReportGrid);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = ResourceStrings.GetString2(105724);
            this.bottomPanel.Size = new System.Drawing.Size(1527, 371);
            this.bottomPanel.TabIndex = 3;
            // 
            // defaultReportGrid
            // 
            this.defaultReportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultReportGrid.Location = new System.Drawing.Point(0, 0);
            this.defaultReportGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.defaultReportGrid.MainView = this.defaultReportView;
            this.defaultReportGrid.Name = ResourceStrings.GetString2(176294);
            this.defaultReportGrid.Size = new System.Drawing.Size(1527, 371);
            this.defaultReportGrid.TabIndex = 2;
            this.defaultReportGrid.ToolTipController = this.toolTipController;
            this.defaultReportGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.defaultReportView});
            // 
            // defaultReportView
            // 
            this.defaultReportView.Appearance.EmptySpace.BackColor = System.Drawing.Color.White;
            this.defaultReportView.Appearance.EmptySpace.Options.UseBackColor = true;
            this.defaultReportView.Appearance.GroupText.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.defaultReportView.Appearance.GroupText.Options.UseFont = true;
            this.defaultReportView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.defaultReportView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.categoryColumn,
            this.positionColumn,
            this.columnColumn,
            this.haveFaxColumn});
            this.defaultReportView.ColumnSet.GroupColumn = this.positionColumn;
            this.defaultReportView.GridControl = this.defaultReportGrid;
            this.defaultReportView.Name = ResourceStrings.GetString2(176331);
            this.defaultReportView.OptionsDragDrop.AllowDrag = true;
            this.defaultReportView.OptionsTiles.AllowItemHover = true;
            this.defaultReportView.OptionsTiles.ItemBorderVisibility = DevExpress.XtraEditors.TileItemBorderVisibility.Always;
            this.defaultReportView.OptionsTiles.ItemSize = new System.Drawing.Size(248, 32);
            this.defaultReportView.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.List;
            this.defaultReportView.OptionsTiles.RowCount = 0;
            this.defaultReportView.OptionsTiles.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
            this.defaultReportView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.positionColumn, DevExpress.Data.ColumnSortOrder.Ascending)});

            tableColumnDefinition1.Length.Value = 206D;
            tableColumnDefinition2.Length.Value = 18D;
            this.defaultReportView.TileColumns.Add(tableColumnDefinition1);
            this.defaultReportView.TileColumns.Add(tableColumnDefinition2);
            tableRowDefinition1.Length.Value = 16D;
            this.defaultReportView.TileRows.Add(tableRowDefinition1);
            tileViewItemElement1.Appearance.Normal.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9F, System.Drawing.FontStyle.Bold);
            tileViewItemElement1.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
            tileViewItemElement1.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement1.Column = this.categoryColumn;
            tileViewItemElement1.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement1.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileViewItemElement1.Name = ResourceStrings.GetString2(160931);
            tileViewItemElement1.Text = ResourceStrings.GetString2(176054);
            tileViewItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            tileViewItemElement2.Column = this.haveFaxColumn;
            tileViewItemElement2.ColumnIndex = 1;
            tileViewItemElement2.ImageOptions.Image = global::LIS.Properties.Resources.Fax_Icon1;
            tileViewItemElement2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
            tileViewItemElement2.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
            tileViewItemElement2.Name = ResourceStrings.GetString2(148619);
            tileViewItemElement2.Text = ResourceStrings.GetString2(176105);
            tileViewItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement2.TextVisible = false;
            this.defaultReportView.TileTemplate.Add(tileViewItemElement1);
            this.defaultReportView.TileTemplate.Add(tileViewItemElement2);
            this.defaultReportView.BeforeItemDrag += new DevExpress.XtraGrid.Views.Tile.TileViewBeforeItemDragEventHandler(this.HandleBeforeItemDrag);
            this.defaultReportView.ItemDrop += new DevExpress.XtraGrid.Views.Tile.TileViewItemDropEventHandler(this.HandleItemDrop);
            this.defaultReportView.ItemDoubleClick += new DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventHandler(this.HandleTileItemClick);
            this.defaultReportView.ItemCustomize += new DevExpress.XtraGrid.Views.Tile.TileViewItemCustomizeEventHandler(this.HandleTileItemCustomize);
            this.defaultReportView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.HandleCustomColumnDisplayText);
            this.defaultReportView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleTileMouseClick);
            // 
            // positionColumn
            // 
            this.positionColumn.Caption = ResourceStrings.GetString2(147018);
            this.positionColumn.FieldName = ResourceStrings.GetString2(147018);
            this.positionColumn.Name = ResourceStrings.GetString2(176360);
            this.positionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.positionColumn.Visible = true;
            this.positionColumn.VisibleIndex = 1;
            // 
            // columnColumn
            // 
            this.columnColumn.Caption = ResourceStrings.GetString2(175591);
            this.columnColumn.FieldName = ResourceStrings.GetString2(175591);
            this.columnColumn.Name = ResourceStrings.GetString2(176405);
            this.columnColumn.Visible = true;
            this.columnColumn.VisibleIndex = 2;
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnDefaultViewToolTip);
            // 
            // bottomButtonPanel
            // 
            this.bottomButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomButtonPanel.Controls.Add(this.hintLabel);
            this.bottomButtonPanel.Controls.Add(this.addButton);
            this.bottomButtonPanel.Controls.Add(this.moveDownButton);
            this.bottomButtonPanel.Controls.Add(this.refreshButton);
            this.bottomButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomButtonPanel.Location = new System.Drawing.Point(0, 371);
            this.bottomButtonPanel.Name = ResourceStrings.GetString2(169448);
            this.bottomButtonPanel.Size = new System.Drawing.Size(1527, 38);
            this.bottomButtonPanel.TabIndex = 4;
            // 
            // hintLabel
            // 
            this.hintLabel.Location = new System.Drawing.Point(11, 11);
            this.hintLabel.Name = ResourceStrings.GetString2(160096);
            this.hintLabel.Size = new System.Drawing.Size(128, 13);
            this.hintLabel.TabIndex = 3;
            this.hintLabel.Text = ResourceStrings.GetString2(176450);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(1441, 6);
            this.addButton.Name = ResourceStrings.GetString2(106276);
            this.addButton.Size = new System.Drawing.Size(75, LongNameThreshold);
            this.addButton.TabIndex = 2;
            this.addButton.Text = ResourceStrings.GetString2(105709);
            this.addButton.Click += new System.EventHandler(this.OnCloseClicked);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Location = new System.Drawing.Point(1360, 6);
            this.moveDownButton.Name = ResourceStrings.GetString2(106261);
            this.moveDownButton.Size = new System.Drawing.Size(75, LongNameThreshold);
            this.moveDownButton.TabIndex = 1;
            this.moveDownButton.Text = ResourceStrings.GetString2(83204);
            this.moveDownButton.Click += new System.EventHandler(this.OnRefreshRequested);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(1279, 6);
            this.refreshButton.Name = ResourceStrings.GetString2(176507);
            this.refreshButton.Size = new System.Drawing.Size(75, LongNameThreshold);
            this.refreshButton.TabIndex = 0;
            this.refreshButton.Text = ResourceStrings.GetString2(176524);
            this.refreshButton.Click += new System.EventHandler(this.OnDefaultReportsChanged);
            // 
            // mainTabPage
            // 
            this.mainTabPage.Controls.Add(this.topButtonPanel);
            this.mainTabPage.Controls.Add(this.topPanel);
            this.mainTabPage.Name = ResourceStrings.GetString2(176537);
            this.mainTabPage.Size = new System.Drawing.Size(1527, 409);
            this.mainTabPage.Text = ResourceStrings.GetString2(174543);
            // 
            // topButtonPanel
            // 
            this.topButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topButtonPanel.Controls.Add(this.customReportGrid);
            this.topButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.topButtonPanel.Name = ResourceStrings.GetString2(176578);
            this.topButtonPanel.Size = new System.Drawing.Size(1527, 369);
            this.topButtonPanel.TabIndex = 0;
            // 
            // customReportGrid
            // 
            this.customReportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customReportGrid.Location = new System.Drawing.Point(0, 0);
            this.customReportGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.customReportGrid.MainView = this.customReportView;
            this.customReportGrid.Name = ResourceStrings.GetString2(176625);
            this.customReportGrid.Size = new System.Drawing.Size(1527, 369);
            this.customReportGrid.TabIndex = 3;
            this.customReportGrid.ToolTipController = this.secondaryToolTipController;
            this.customReportGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.customReportView});
            // 
            // customReportView
            // 
            this.customReportView.Appearance.EmptySpace.BackColor = System.Drawing.Color.White;
            this.customReportView.Appearance.EmptySpace.Options.UseBackColor = true;
            this.customReportView.Appearance.GroupText.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.customReportView.Appearance.GroupText.Options.UseFont = true;
            this.customReportView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customReportView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.secondaryNameColumn,
            this.secondaryPositionColumn,
            this.secondaryCategoryColumn,
            this.secondaryDisplayNameColumn});
            this.customReportView.ColumnSet.GroupColumn = this.secondaryPositionColumn;
            this.customReportView.GridControl = this.customReportGrid;
            this.customReportView.Name = ResourceStrings.GetString2(176672);
            this.customReportView.OptionsDragDrop.AllowDrag = true;
            this.customReportView.OptionsTiles.AllowItemHover = true;
            this.customReportView.OptionsTiles.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.customReportView.OptionsTiles.ItemBorderVisibility = DevExpress.XtraEditors.TileItemBorderVisibility.Always;
            this.customReportView.OptionsTiles.ItemSize = new System.Drawing.Size(248, 32);
            this.customReportView.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.List;
            this.customReportView.OptionsTiles.RowCount = 0;
            this.customReportView.OptionsTiles.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
            this.customReportView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.secondaryPositionColumn, DevExpress.Data.ColumnSortOrder.Ascending)});

            tableColumnDefinition3.Length.Value = 206D;
            tableColumnDefinition4.Length.Value = 18D;
            int num0 = this.customReportView.TileColumns.Add(tableColumnDefinition3);
            int num1 = this.customReportView.TileColumns.Add(tableColumnDefinition4);
            tableRowDefinition2.Length.Value = 16D;
            int num2 = this.customReportView.TileRows.Add(tableRowDefinition2);
            tileViewItemElement3.Appearance.Normal.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9F, System.Drawing.FontStyle.Bold);
            tileViewItemElement3.Appearance.Normal.FontStyleDelta = System.Drawing.FontStyle.Bold;
            tileViewItemElement3.Appearance.Normal.ForeColor = System.Drawing.Color.SteelBlue;
            tileViewItemElement3.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement3.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement3.Column = this.secondaryNameColumn;
            tileViewItemElement3.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement3.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileViewItemElement3.Name = ResourceStrings.GetString2(160931);
            tileViewItemElement3.Text = ResourceStrings.GetString2(176148);
            tileViewItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            tileViewItemElement4.Column = this.secondaryDisplayNameColumn;
            tileViewItemElement4.ColumnIndex = 1;
            tileViewItemElement4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(176713))));
            tileViewItemElement4.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
            tileViewItemElement4.Name = ResourceStrings.GetString2(148619);
            tileViewItemElement4.Text = ResourceStrings.GetString2(176185);
            tileViewItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement4.TextVisible = false;
            int sum0 = this.customReportView.TileTemplate.Add(tileViewItemElement3);
            int sum1 = this.customReportView.TileTemplate.Add(tileViewItemElement4);
            this.customReportView.BeforeItemDrag += new DevExpress.XtraGrid.Views.Tile.TileViewBeforeItemDragEventHandler(this.OnDefaultItemBeforeDrag);
            this.customReportView.ItemDrop += new DevExpress.XtraGrid.Views.Tile.TileViewItemDropEventHandler(this.OnCustomItemDrop);
            this.customReportView.ItemCustomize += new DevExpress.XtraGrid.Views.Tile.TileViewItemCustomizeEventHandler(this.OnCustomItemCustomize);
            this.customReportView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            this.customReportView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDefaultGridMouse);
            this.customReportView.DoubleClick += new System.EventHandler(this.OnRunSelectedReport);
            // 
            // secondaryPositionColumn
            // 
            this.secondaryPositionColumn.Caption = ResourceStrings.GetString2(147018);
            this.secondaryPositionColumn.FieldName = ResourceStrings.GetString2(147018);
            this.secondaryPositionColumn.Name = ResourceStrings.GetString2(176742);
            this.secondaryPositionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.secondaryPositionColumn.Visible = true;
            this.secondaryPositionColumn.VisibleIndex = 1;
            // 
            // secondaryCategoryColumn
            // 
            this.secondaryCategoryColumn.Caption = ResourceStrings.GetString2(175591);
            this.secondaryCategoryColumn.FieldName = ResourceStrings.GetString2(175591);
            this.secondaryCategoryColumn.Name = ResourceStrings.GetString2(176797);
            this.secondaryCategoryColumn.Visible = true;
            this.secondaryCategoryColumn.VisibleIndex = 2;
            // 
            // secondaryToolTipController
            // 
            this.secondaryToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnCustomViewToolTip);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.dropPanel);
            this.topPanel.Controls.Add(this.warningLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topPanel.Location = new System.Drawing.Point(0, 369);
            this.topPanel.Name = ResourceStrings.GetString2(176854);
            this.topPanel.Size = new System.Drawing.Size(1527, 40);
            this.topPanel.TabIndex = 1;
            // 
            // dropPanel
            // 
            this.dropPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dropPanel.Controls.Add(this.saveButton);
            this.dropPanel.Controls.Add(this.moveUpButton);
            this.dropPanel.Controls.Add(this.cancelButton);
            this.dropPanel.Controls.Add(this.resetButton);
            this.dropPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropPanel.Location = new System.Drawing.Point(998, 0);
            this.dropPanel.Name = ResourceStrings.GetString2(176901);
            this.dropPanel.Size = new System.Drawing.Size(529, 40);
            this.dropPanel.TabIndex = 8;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(450, 9);
            this.saveButton.Name = ResourceStrings.GetString2(176928);
            this.saveButton.Size = new System.Drawing.Size(75, LongNameThreshold);
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = ResourceStrings.GetString2(105709);
            this.saveButton.Click += new System.EventHandler(this.OnEmptyClick);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Location = new System.Drawing.Point(142, 9);
            this.moveUpButton.Name = ResourceStrings.GetString2(176959);
            this.moveUpButton.Size = new System.Drawing.Size(103, LongNameThreshold);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.Text = ResourceStrings.GetString2(176996);
            this.moveUpButton.Click += new System.EventHandler(this.OnEditCategoriesClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(369, 9);
            this.cancelButton.Name = ResourceStrings.GetString2(177027);
            this.cancelButton.Size = new System.Drawing.Size(75, LongNameThreshold);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = ResourceStrings.GetString2(83204);
            this.cancelButton.Click += new System.EventHandler(this.OnRefreshCategoriesClick);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(288, 9);
            this.resetButton.Name = ResourceStrings.GetString2(177054);
            this.resetButton.Size = new System.Drawing.Size(75, LongNameThreshold);
            this.resetButton.TabIndex = 5;
            this.resetButton.Text = ResourceStrings.GetString2(176524);
            this.resetButton.Click += new System.EventHandler(this.OnResetCategoriesClick);
            // 
            // warningLabel
            // 
            this.warningLabel.Location = new System.Drawing.Point(7, 13);
            this.warningLabel.Name = ResourceStrings.GetString2(160634);
            this.warningLabel.Size = new System.Drawing.Size(128, 13);
            this.warningLabel.TabIndex = 4;
            this.warningLabel.Text = ResourceStrings.GetString2(176450);
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1529, 438);
            this.Controls.Add(this.tabControl);
            this.MinimumSize = new System.Drawing.Size(1370, 500);
            this.Name = ResourceStrings.GetString2(177083);
            this.Text = ResourceStrings.GetString2(177108);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.historyTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomButtonPanel)).EndInit();
            this.bottomButtonPanel.ResumeLayout(false);
            this.bottomButtonPanel.PerformLayout();
            this.mainTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topButtonPanel)).EndInit();
            this.topButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customReportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customReportView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dropPanel)).EndInit();
            this.dropPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
