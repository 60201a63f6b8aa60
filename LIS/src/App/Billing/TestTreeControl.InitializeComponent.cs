using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.Win;
using System;
using System.Windows.Forms;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTreeControl));
            this.AddTestButton = new DevExpress.XtraEditors.SimpleButton();
            this.ConfirmButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.MoveUpButton = new DevExpress.XtraEditors.SimpleButton();
            this.MoveDownButton = new DevExpress.XtraEditors.SimpleButton();
            this.ShowAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.TopPanel = new DevExpress.XtraEditors.PanelControl();
            this.LeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.FooterPanel = new DevExpress.XtraEditors.PanelControl();
            this.InfoFlyout = new DevExpress.Utils.FlyoutPanel();
            this.InfoFlyoutControl = new DevExpress.Utils.FlyoutPanelControl();
            this.PhysicianGrid = new DevExpress.XtraGrid.GridControl();
            this.physiciansSource = new System.Windows.Forms.BindingSource(this.components);
            this.PhysicianGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PhysicianNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PhysicianIdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AssignButton = new DevExpress.XtraEditors.SimpleButton();
            this.testTree = new DevExpress.XtraTreeList.TreeList();
            this.CodeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.OrderColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PhysicianColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PhysicianLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ActionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.StatusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CheckColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.testsSource = new System.Windows.Forms.BindingSource(this.components);
            this.secondaryToolTips = new DevExpress.Utils.ToolTipController(this.components);
            this.ToolbarPanel = new DevExpress.XtraEditors.PanelControl();
            this.HintLabel = new DevExpress.XtraEditors.LabelControl();
            this.RightPanel = new DevExpress.XtraEditors.PanelControl();
            this.RefreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.PrintButton = new DevExpress.XtraEditors.SimpleButton();
            this.ExportButton = new DevExpress.XtraEditors.SimpleButton();
            this.ConfirmButton = new DevExpress.XtraEditors.SimpleButton();
            this.HelpButton = new DevExpress.XtraEditors.SimpleButton();
            this.SelectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.ClearButton = new DevExpress.XtraEditors.SimpleButton();
            this.toolTips = new DevExpress.Utils.ToolTipController(this.components);
            this.behaviors = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TopPanel)).BeginInit();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftPanel)).BeginInit();
            this.LeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
            this.FooterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InfoFlyout)).BeginInit();
            this.InfoFlyout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InfoFlyoutControl)).BeginInit();
            this.InfoFlyoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PhysicianGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.physiciansSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhysicianGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhysicianLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testsSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarPanel)).BeginInit();
            this.ToolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RightPanel)).BeginInit();
            this.RightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.behaviors)).BeginInit();
            this.SuspendLayout();
            // 
            // AddTestButton
            // 
            this.AddTestButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.AddTestButton.ImageOptions.Image = LIS.Properties.Resources.Collapse;
            this.AddTestButton.Location = new global::System.Drawing.Point(5, 29);
            this.AddTestButton.Margin = new global::System.Windows.Forms.Padding(2);
            this.AddTestButton.Name = "butExpand";
            this.AddTestButton.Size = new global::System.Drawing.Size(24, 25);
            this.AddTestButton.TabIndex = 4;
            this.AddTestButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // ConfirmButton2
            // 
            this.ConfirmButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ConfirmButton2.ImageOptions.Image = LIS.Properties.Resources.Minus;
            this.ConfirmButton2.Location = new global::System.Drawing.Point(5, 119);
            this.ConfirmButton2.Name = "butCollapse";
            this.ConfirmButton2.Size = new global::System.Drawing.Size(24, 24);
            this.ConfirmButton2.TabIndex = 10;
            this.ConfirmButton2.Click += new System.EventHandler(this.OnResetClick);
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.MoveUpButton.ImageOptions.Image = LIS.Properties.Resources.select_all_16;
            this.MoveUpButton.Location = new global::System.Drawing.Point(5, 59);
            this.MoveUpButton.Name = "butSelectAll";
            this.MoveUpButton.Size = new global::System.Drawing.Size(24, 24);
            this.MoveUpButton.TabIndex = 11;
            this.MoveUpButton.Click += new System.EventHandler(this.OnDetailsClick);
            // 
            // MoveDownButton
            // 
            this.MoveDownButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.MoveDownButton.ImageOptions.Image = LIS.Properties.Resources.Unselect_16;
            this.MoveDownButton.Location = new global::System.Drawing.Point(5, 89);
            this.MoveDownButton.Name = "butUnselectAll";
            this.MoveDownButton.Size = new global::System.Drawing.Size(24, 24);
            this.MoveDownButton.TabIndex = 12;
            this.MoveDownButton.Click += new System.EventHandler(this.OnFlyoutClick);
            // 
            // ShowAllButton
            // 
            this.ShowAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ShowAllButton.Enabled = false;
            this.ShowAllButton.ImageOptions.Image = LIS.Properties.Resources.Barcode_img16;
            this.ShowAllButton.Location = new global::System.Drawing.Point(5, 239);
            this.ShowAllButton.Name = "butPrintBarcodes";
            this.ShowAllButton.Size = new global::System.Drawing.Size(24, 24);
            this.ShowAllButton.TabIndex = 16;
            this.ShowAllButton.Click += new System.EventHandler(this.OnExpandAsyncClick);
            // 
            // TopPanel
            // 
            this.TopPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.TopPanel.Appearance.Options.UseBackColor = true;
            this.TopPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.TopPanel.Controls.Add(this.LeftPanel);
            this.TopPanel.Controls.Add(this.RightPanel);
            this.TopPanel.Dock = DockStyle.Fill;
            this.TopPanel.Location = new global::System.Drawing.Point(0, 0);
            this.TopPanel.Name = "panelControl1";
            this.TopPanel.Size = new global::System.Drawing.Size(868, 406);
            this.TopPanel.TabIndex = 17;
            // 
            // LeftPanel
            // 
            this.LeftPanel.Controls.Add(this.FooterPanel);
            this.LeftPanel.Dock = DockStyle.Fill;
            this.LeftPanel.Location = new global::System.Drawing.Point(0, 0);
            this.LeftPanel.Name = "panelControl2";
            this.LeftPanel.Size = new global::System.Drawing.Size(833, 406);
            this.LeftPanel.TabIndex = 24;
            // 
            // FooterPanel
            // 
            this.FooterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.FooterPanel.Controls.Add(this.InfoFlyout);
            this.FooterPanel.Controls.Add(this.testTree);
            this.FooterPanel.Controls.Add(this.ToolbarPanel);
            this.FooterPanel.Dock = DockStyle.Fill;
            this.FooterPanel.Location = new global::System.Drawing.Point(2, 2);
            this.FooterPanel.Name = "panelControl3";
            this.FooterPanel.Size = new global::System.Drawing.Size(829, 402);
            this.FooterPanel.TabIndex = 25;
            // 
            // InfoFlyout
            // 
            this.InfoFlyout.Controls.Add(this.InfoFlyoutControl);
            this.InfoFlyout.Location = new global::System.Drawing.Point(458, 34);
            this.InfoFlyout.Name = "pnlPhysicianSelector";
            this.InfoFlyout.OptionsBeakPanel.AnimationType = PopupToolWindowAnimation.Fade;
            this.InfoFlyout.OptionsButtonPanel.ButtonPanelLocation = FlyoutPanelButtonPanelLocation.Bottom;
            this.InfoFlyout.OptionsButtonPanel.Buttons.AddRange(new IBaseButton[] {
            new PeekFormButton("Excel47", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, "Excel47", -1, false)});
            this.InfoFlyout.OptionsButtonPanel.ShowButtonPanel = true;
            this.InfoFlyout.OwnerControl = this.AssignButton;
            this.InfoFlyout.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            this.InfoFlyout.Size = new global::System.Drawing.Size(366, 245);
            this.InfoFlyout.TabIndex = 25;
            this.InfoFlyout.ButtonClick += new DevExpress.Utils.FlyoutPanelButtonClickEventHandler(this.HandleFlyoutButtonClick);
            // 
            // InfoFlyoutControl
            // 
            this.InfoFlyoutControl.Controls.Add(this.PhysicianGrid);
            this.InfoFlyoutControl.Dock = DockStyle.Fill;
            this.InfoFlyoutControl.FlyoutPanel = this.InfoFlyout;
            this.InfoFlyoutControl.Location = new global::System.Drawing.Point(0, 0);
            this.InfoFlyoutControl.Name = "flyoutPanel2";
            this.InfoFlyoutControl.Size = new global::System.Drawing.Size(366, 215);
            this.InfoFlyoutControl.TabIndex = 0;
            // 
            // PhysicianGrid
            // 
            this.PhysicianGrid.DataSource = this.physiciansSource;
            this.PhysicianGrid.Dock = DockStyle.Fill;
            this.PhysicianGrid.Location = new global::System.Drawing.Point(2, 2);
            this.PhysicianGrid.MainView = this.PhysicianGridView;
            this.PhysicianGrid.Name = "gcPhysicians";
            this.PhysicianGrid.Size = new global::System.Drawing.Size(362, 211);
            this.PhysicianGrid.TabIndex = 0;
            this.PhysicianGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PhysicianGridView});
            // 
            // physiciansSource
            // 
            this.physiciansSource.DataSource = typeof(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeOrderingPhysicianInfo);
            // 
            // PhysicianGridView
            // 
            this.PhysicianGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PhysicianNameColumn,
            this.PhysicianIdColumn});
            this.PhysicianGridView.GridControl = this.PhysicianGrid;
            this.PhysicianGridView.Name = "gvPhysicians";
            this.PhysicianGridView.OptionsBehavior.Editable = false;
            this.PhysicianGridView.OptionsBehavior.ReadOnly = true;
            this.PhysicianGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.PhysicianGridView.OptionsView.ShowGroupPanel = false;
            // 
            // PhysicianNameColumn
            // 
            this.PhysicianNameColumn.FieldName = "InformationOID";
            this.PhysicianNameColumn.Name = "colInformationOID";
            this.PhysicianNameColumn.Visible = true;
            this.PhysicianNameColumn.VisibleIndex = 0;
            // 
            // PhysicianIdColumn
            // 
            this.PhysicianIdColumn.FieldName = "InformationDescription";
            this.PhysicianIdColumn.Name = "colInformationDescription";
            this.PhysicianIdColumn.Visible = true;
            this.PhysicianIdColumn.VisibleIndex = 1;
            // 
            // AssignButton
            // 
            this.AssignButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.AssignButton.ImageOptions.Image = LIS.Properties.Resources.Physician_img16;
            this.AssignButton.Location = new global::System.Drawing.Point(5, 179);
            this.AssignButton.Name = "butSelectPhysician";
            this.AssignButton.Size = new global::System.Drawing.Size(24, 24);
            this.AssignButton.TabIndex = 23;
            this.AssignButton.Click += new System.EventHandler(this.OnBeakClick);
            // 
            // testTree
            // 
            this.testTree.AutoFillColumn = this.CodeColumn;
            this.testTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameColumn,
            this.CodeColumn,
            this.OrderColumn,
            this.PhysicianColumn,
            this.ActionColumn,
            this.StatusColumn,
            this.CheckColumn,
            this.DateColumn});
            this.testTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.testTree.CustomizationFormBounds = new global::System.Drawing.Rectangle(871, 245, 284, 268);
            this.testTree.DataSource = this.testsSource;
            this.testTree.Dock = DockStyle.Fill;
            this.testTree.KeyFieldName = "TestCatalogID";
            this.testTree.Location = new global::System.Drawing.Point(0, 0);
            this.testTree.Name = "tlTests";
            this.testTree.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.testTree.OptionsBehavior.ResizeNodes = false;
            this.testTree.OptionsPrint.AutoRowHeight = false;
            this.testTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.testTree.OptionsSelection.MultiSelect = true;
            this.testTree.OptionsSelection.UseIndicatorForSelection = true;
            this.testTree.OptionsView.AutoWidth = false;
            this.testTree.OptionsView.RowImagesShowMode = RowImagesShowMode.InCell;
            this.testTree.OptionsView.ShowHorzLines = false;
            this.testTree.OptionsView.ShowTreeLines = DefaultBoolean.True;
            this.testTree.OptionsView.ShowVertLines = false;
            this.testTree.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Indicator;
            this.testTree.ParentFieldName = "ParentTestCatalogID";
            this.testTree.RepositoryItems.AddRange(new RepositoryItem[] {
            this.PhysicianLookUp});
            this.testTree.Size = new global::System.Drawing.Size(829, 377);
            this.testTree.TabIndex = 23;
            this.testTree.ToolTipController = this.secondaryToolTips;
            this.testTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.HandleCustomDrawNodeCell);
            // 
            // CodeColumn
            // 
            this.CodeColumn.FieldName = "DisplayTestCatalogID";
            this.CodeColumn.Name = "colOrderItemID";
            this.CodeColumn.OptionsColumn.AllowEdit = false;
            this.CodeColumn.OptionsColumn.ReadOnly = true;
            this.CodeColumn.Visible = true;
            this.CodeColumn.VisibleIndex = 1;
            this.CodeColumn.Width = 441;
            // 
            // NameColumn
            // 
            this.NameColumn.FieldName = "OrderOrTestCatalogDescription";
            this.NameColumn.Name = "colOrderOrTestCatalogDescription";
            this.NameColumn.OptionsColumn.AllowEdit = false;
            this.NameColumn.OptionsColumn.ReadOnly = true;
            this.NameColumn.SummaryFooterStrFormat = "";
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            this.NameColumn.Width = 81;
            // 
            // OrderColumn
            // 
            this.OrderColumn.FieldName = "EditorType";
            this.OrderColumn.Name = "colEditorType";
            this.OrderColumn.OptionsColumn.AllowEdit = false;
            this.OrderColumn.OptionsColumn.ReadOnly = true;
            this.OrderColumn.Visible = true;
            this.OrderColumn.VisibleIndex = 2;
            // 
            // PhysicianColumn
            // 
            this.PhysicianColumn.Caption = "ResultAction";
            this.PhysicianColumn.ColumnEdit = this.PhysicianLookUp;
            this.PhysicianColumn.FieldName = "ResultActionID";
            this.PhysicianColumn.Name = "colResultAction";
            this.PhysicianColumn.Visible = true;
            this.PhysicianColumn.VisibleIndex = 3;
            this.PhysicianColumn.Width = 113;
            // 
            // PhysicianLookUp
            // 
            this.PhysicianLookUp.AutoHeight = false;
            this.PhysicianLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PhysicianLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("InformationOID", "ID", 60, FormatType.None, "", true, HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("InformationDescription", "Description", 74, FormatType.None, "", true, HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.PhysicianLookUp.DataSource = this.physiciansSource;
            this.PhysicianLookUp.DisplayMember = "ResultActionID";
            this.PhysicianLookUp.Name = "ricbResultActions";
            this.PhysicianLookUp.NullText = "";
            this.PhysicianLookUp.ShowFooter = false;
            this.PhysicianLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.HandleFlyoutClosing);
            this.PhysicianLookUp.EditValueChanged += new System.EventHandler(this.HandlePhysicianChanged);
            // 
            // ActionColumn
            // 
            this.ActionColumn.Caption = "ResultActionDesc";
            this.ActionColumn.FieldName = "ResultActionDescription";
            this.ActionColumn.Name = "colResultActionDescription";
            this.ActionColumn.OptionsColumn.AllowEdit = false;
            this.ActionColumn.OptionsColumn.ReadOnly = true;
            this.ActionColumn.OptionsFilter.FilterPopupMode = DevExpress.XtraTreeList.FilterPopupMode.CheckedList;
            // 
            // StatusColumn
            // 
            this.StatusColumn.Caption = "Has Res";
            this.StatusColumn.FieldName = "HasResults";
            this.StatusColumn.Name = "colHasResults";
            this.StatusColumn.OptionsColumn.AllowEdit = false;
            this.StatusColumn.OptionsColumn.FixedWidth = true;
            this.StatusColumn.OptionsColumn.ReadOnly = true;
            this.StatusColumn.Visible = true;
            this.StatusColumn.VisibleIndex = 4;
            this.StatusColumn.Width = 45;
            // 
            // CheckColumn
            // 
            this.CheckColumn.Caption = "Print";
            this.CheckColumn.FieldName = "IsPrintGroup";
            this.CheckColumn.Name = "colIsPrintGroup";
            this.CheckColumn.OptionsColumn.AllowEdit = false;
            this.CheckColumn.OptionsColumn.FixedWidth = true;
            this.CheckColumn.Visible = true;
            this.CheckColumn.VisibleIndex = 5;
            this.CheckColumn.Width = 45;
            // 
            // DateColumn
            // 
            this.DateColumn.Caption = "#Cmt";
            this.DateColumn.FieldName = "CommentCount";
            this.DateColumn.Name = "colCommentCount";
            this.DateColumn.OptionsColumn.AllowEdit = false;
            this.DateColumn.OptionsColumn.FixedWidth = true;
            this.DateColumn.OptionsColumn.ReadOnly = true;
            this.DateColumn.Width = 45;
            // 
            // testsSource
            // 
            this.testsSource.DataSource = typeof(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo);
            // 
            // secondaryToolTips
            // 
            this.secondaryToolTips.AllowHtmlText = true;
            this.secondaryToolTips.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ShowOrderEntryAlertTooltip);
            this.secondaryToolTips.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.OnHyperlinkClick);
            // 
            // ToolbarPanel
            // 
            this.ToolbarPanel.Controls.Add(this.HintLabel);
            this.ToolbarPanel.Dock = DockStyle.Bottom;
            this.ToolbarPanel.Location = new global::System.Drawing.Point(0, 377);
            this.ToolbarPanel.Name = "testsActionsPanel";
            this.ToolbarPanel.Size = new global::System.Drawing.Size(829, 25);
            this.ToolbarPanel.TabIndex = 24;
            // 
            // HintLabel
            // 
            this.HintLabel.Dock = DockStyle.Left;
            this.HintLabel.Location = new global::System.Drawing.Point(2, 2);
            this.HintLabel.Name = "lblOrderDescription";
            this.HintLabel.Padding = new System.Windows.Forms.Padding(10, 4, 0, 0);
            this.HintLabel.Size = new global::System.Drawing.Size(10, 17);
            this.HintLabel.TabIndex = 0;
            // 
            // RightPanel
            // 
            this.RightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RightPanel.Controls.Add(this.RefreshButton);
            this.RightPanel.Controls.Add(this.ConfirmButton2);
            this.RightPanel.Controls.Add(this.PrintButton);
            this.RightPanel.Controls.Add(this.ExportButton);
            this.RightPanel.Controls.Add(this.ConfirmButton);
            this.RightPanel.Controls.Add(this.AssignButton);
            this.RightPanel.Controls.Add(this.MoveUpButton);
            this.RightPanel.Controls.Add(this.AddTestButton);
            this.RightPanel.Controls.Add(this.MoveDownButton);
            this.RightPanel.Controls.Add(this.HelpButton);
            this.RightPanel.Controls.Add(this.ShowAllButton);
            this.RightPanel.Controls.Add(this.SelectAllButton);
            this.RightPanel.Controls.Add(this.ClearButton);
            this.RightPanel.Dock = DockStyle.Right;
            this.RightPanel.Location = new global::System.Drawing.Point(833, 0);
            this.RightPanel.Name = "panelControl4";
            this.RightPanel.Size = new global::System.Drawing.Size(35, 406);
            this.RightPanel.TabIndex = 25;
            // 
            // RefreshButton
            // 
            this.RefreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RefreshButton.ImageOptions.Image = LIS.Properties.Resources.Edit_Black;
            this.RefreshButton.Location = new global::System.Drawing.Point(5, 149);
            this.RefreshButton.Name = "btnOrderComment";
            this.RefreshButton.Size = new global::System.Drawing.Size(24, 24);
            this.RefreshButton.TabIndex = 26;
            this.RefreshButton.Click += new System.EventHandler(this.OrderSelectedTests);
            // 
            // PrintButton
            // 
            this.PrintButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.PrintButton.ImageOptions.Image = (global::System.Drawing.Image)resources.GetObject("btnSaveTestsPanelLayout.ImageOptions.Image");
            this.PrintButton.Location = new global::System.Drawing.Point(5, 329);
            this.PrintButton.Name = "btnSaveTestsPanelLayout";
            this.PrintButton.Size = new global::System.Drawing.Size(24, 24);
            this.PrintButton.TabIndex = 25;
            // 
            // ExportButton
            // 
            this.ExportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ExportButton.ImageOptions.Image = LIS.Properties.Resources.Attachment;
            this.ExportButton.Location = new global::System.Drawing.Point(5, 209);
            this.ExportButton.Name = "butAttachmentDocument";
            this.ExportButton.Size = new global::System.Drawing.Size(24, 24);
            this.ExportButton.TabIndex = 24;
            this.ExportButton.Click += new System.EventHandler(this.LoadTestsAsync);
            // 
            // ConfirmButton
            // 
            this.ConfirmButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ConfirmButton.ImageOptions.Image = LIS.Properties.Resources.CancellationReason_img21;
            this.ConfirmButton.Location = new global::System.Drawing.Point(5, 269);
            this.ConfirmButton.Name = "btnOrderProfile";
            this.ConfirmButton.Size = new global::System.Drawing.Size(24, 24);
            this.ConfirmButton.TabIndex = 19;
            this.ConfirmButton.Click += new System.EventHandler(this.OnCancelTestsClick);
            // 
            // HelpButton
            // 
            this.HelpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.HelpButton.ImageOptions.Image = LIS.Properties.Resources.Expand;
            this.HelpButton.Location = new global::System.Drawing.Point(5, 0);
            this.HelpButton.Margin = new global::System.Windows.Forms.Padding(2);
            this.HelpButton.Name = "btnLoadLayout";
            this.HelpButton.Size = new global::System.Drawing.Size(24, 25);
            this.HelpButton.TabIndex = 22;
            this.HelpButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SelectAllButton.ImageOptions.Image = LIS.Properties.Resources.Jeringa_img124;
            this.SelectAllButton.Location = new global::System.Drawing.Point(5, 379);
            this.SelectAllButton.Name = "btnPrintBarcodes";
            this.SelectAllButton.Size = new global::System.Drawing.Size(24, 24);
            this.SelectAllButton.TabIndex = 17;
            this.SelectAllButton.Click += new System.EventHandler(this.OnOrderClick);
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ClearButton.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.ClearButton.Location = new global::System.Drawing.Point(5, 299);
            this.ClearButton.Name = "btnResetGrid";
            this.ClearButton.Size = new global::System.Drawing.Size(24, 24);
            this.ClearButton.TabIndex = 20;
            this.ClearButton.Click += new System.EventHandler(this.OnUncancelTestsClick);
            // 
            // TestTreeControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TopPanel);
            this.Name = "ExpressTestsTreeControl";
            this.Size = new global::System.Drawing.Size(868, 406);
            ((System.ComponentModel.ISupportInitialize)(this.TopPanel)).EndInit();
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LeftPanel)).EndInit();
            this.LeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
            this.FooterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InfoFlyout)).EndInit();
            this.InfoFlyout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InfoFlyoutControl)).EndInit();
            this.InfoFlyoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PhysicianGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.physiciansSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhysicianGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhysicianLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testsSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarPanel)).EndInit();
            this.ToolbarPanel.ResumeLayout(false);
            this.ToolbarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RightPanel)).EndInit();
            this.RightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.behaviors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
