using System;
using System.Collections.Generic;

namespace App.Billing
{
    partial class BlankRequisitionSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlankRequisitionSettingsForm));
			this._contentPanel = new DevExpress.XtraEditors.PanelControl();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.OrderRepository = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_wTestCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wShowChildren = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wTestName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wLevel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wIsReportable = new DevExpress.XtraGrid.Columns.GridColumn();
			this._wShowBlankRequisitionActiveRepositoryItemButtonEditText = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_wShowActiveDisplay = new DevExpress.XtraGrid.Columns.GridColumn();
			this._wShowActiveDisplayRepositoryItemButtonEditText = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.m_wTestType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wTestOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wTestShortName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_wTestId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.topPanel = new DevExpress.XtraEditors.PanelControl();
			this._wInfoButton = new DevExpress.XtraEditors.SimpleButton();
			this._wAranoTestText = new MaskedTextEditor();
			this._wRefreshButton = new DevExpress.XtraEditors.SimpleButton();
			this._wEditlbutton = new DevExpress.XtraEditors.SimpleButton();
			this._wDeletelbutton = new DevExpress.XtraEditors.SimpleButton();
			this._wControl_info_line1 = new DevExpress.XtraEditors.SeparatorControl();
			this._wUnselectAllButton = new DevExpress.XtraEditors.SimpleButton();
			this._wSelectAllButton = new DevExpress.XtraEditors.SimpleButton();
			this._wPrintButton = new DevExpress.XtraEditors.SimpleButton();
			this._wPrintButton_line1 = new DevExpress.XtraEditors.SeparatorControl();
			this._wControlNavigator = new DevExpress.XtraEditors.ControlNavigator();
			this._wNavigatorResetButton = new DevExpress.XtraEditors.SimpleButton();
			this._wNavigatorResetAllButton = new DevExpress.XtraEditors.SimpleButton();
			this._wNavigatorRefreshButton = new DevExpress.XtraEditors.SimpleButton();
			this._wCarbonCopies_group1 = new LabeledStatusBox();
			this._wCarbonCopiesText = new MaskedTextEditor();
			this._wAddButton = new DevExpress.XtraEditors.SimpleButton();
			this._behaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
			this._dragDropEvents = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
			this._wAddButton_save = new DevExpress.XtraEditors.SimpleButton();
			this._wAddBankRequisitionCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this._toolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._contentPanel)).BeginInit();
			this._contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OrderRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._wShowBlankRequisitionActiveRepositoryItemButtonEditText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._wShowActiveDisplayRepositoryItemButtonEditText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._wControl_info_line1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._wPrintButton_line1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._behaviorManager)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this._toolTipController.SetAllowHtmlText(this.HeaderPanel, DevExpress.Utils.DefaultBoolean.Default);
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(954, 4);
			// 
			// _contentPanel
			// 
			this._toolTipController.SetAllowHtmlText(this._contentPanel, DevExpress.Utils.DefaultBoolean.Default);
			this._contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._contentPanel.Controls.Add(this.gridControl);
			this._contentPanel.Controls.Add(this.topPanel);
			this._contentPanel.Location = new System.Drawing.Point(0, 37);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(954, 439);
			this._contentPanel.TabIndex = 2;
			// 
			// gridControl
			// 
			this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridControl.Location = new System.Drawing.Point(2, 32);
			this.gridControl.MainView = this.OrderRepository;
			this.gridControl.Name = "_gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._wShowActiveDisplayRepositoryItemButtonEditText,
            this._wShowBlankRequisitionActiveRepositoryItemButtonEditText});
			this.gridControl.Size = new System.Drawing.Size(950, 405);
			this.gridControl.TabIndex = 7;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.OrderRepository});
			//
			// _behaviorManager
			//
			this._behaviorManager.SetBehaviors(this.OrderRepository, new DevExpress.Utils.Behaviors.Behavior[] {
            DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource), true, true, true, true, this._dragDropEvents)});
			// 
			// OrderRepository
			// 
			this.OrderRepository.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_wTestCode,
            this.m_wShowChildren,
            this.m_wTestName,
            this.m_wLevel,
            this.m_wIsReportable,
            this.m_wShowActiveDisplay,
            this.m_wTestType,
            this.m_wTestOrder,
            this.m_wTestShortName,
            this.m_wTestId});
			this.OrderRepository.GridControl = this.gridControl;
			this.OrderRepository.Name = "RenlaviaBlankRequisitionTestdGrid";
			// 
			// m_wTestCode
			// 
			this.m_wTestCode.Caption = "Test Code";
			this.m_wTestCode.FieldName = "TestCode";
			this.m_wTestCode.Name = "m_wTestCode";
			this.m_wTestCode.Visible = true;
			this.m_wTestCode.VisibleIndex = 0;
			// 
			// m_wShowChildren
			// 
			this.m_wShowChildren.Caption = "Show Children";
			this.m_wShowChildren.FieldName = "ShowChildren";
			this.m_wShowChildren.Name = "m_wShowChildren";
			this.m_wShowChildren.Visible = true;
			this.m_wShowChildren.VisibleIndex = 1;
			// 
			// m_wTestName
			// 
			this.m_wTestName.Caption = "Test Name";
			this.m_wTestName.FieldName = "TestName";
			this.m_wTestName.Name = "m_wTestName";
			this.m_wTestName.Visible = true;
			this.m_wTestName.VisibleIndex = 2;
			// 
			// m_wLevel
			// 
			this.m_wLevel.Caption = "Level";
			this.m_wLevel.FieldName = "Level";
			this.m_wLevel.Name = "m_wLevel";
			this.m_wLevel.Visible = true;
			this.m_wLevel.VisibleIndex = 3;
			// 
			// m_wIsReportable
			// 
			this.m_wIsReportable.Caption = "Is Reportable";
			this.m_wIsReportable.ColumnEdit = this._wShowBlankRequisitionActiveRepositoryItemButtonEditText;
			this.m_wIsReportable.FieldName = "IsReportable";
			this.m_wIsReportable.Name = "m_wIsReportable";
			this.m_wIsReportable.Visible = true;
			this.m_wIsReportable.VisibleIndex = 4;
			// 
			// _wShowBlankRequisitionActiveRepositoryItemButtonEditText
			// 
			this._wShowBlankRequisitionActiveRepositoryItemButtonEditText.AutoHeight = false;
			this._wShowBlankRequisitionActiveRepositoryItemButtonEditText.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._wShowBlankRequisitionActiveRepositoryItemButtonEditText.Items.AddRange(new object[] {
			"NO",
			"YES"});
			this._wShowBlankRequisitionActiveRepositoryItemButtonEditText.Name = "_wShowBlankRequisitionActiveRepositoryItemButtonEditText";
			this._wShowBlankRequisitionActiveRepositoryItemButtonEditText.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// m_wShowActiveDisplay
			// 
			this.m_wShowActiveDisplay.Caption = "ShowActiveDisplay";
			this.m_wShowActiveDisplay.ColumnEdit = this._wShowActiveDisplayRepositoryItemButtonEditText;
			this.m_wShowActiveDisplay.FieldName = "ShowActiveDisplay";
			this.m_wShowActiveDisplay.Name = "m_wShowActiveDisplay";
			this.m_wShowActiveDisplay.Visible = true;
			this.m_wShowActiveDisplay.VisibleIndex = 5;
			// 
			// _wShowActiveDisplayRepositoryItemButtonEditText
			// 
			this._wShowActiveDisplayRepositoryItemButtonEditText.AutoHeight = false;
			this._wShowActiveDisplayRepositoryItemButtonEditText.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._wShowActiveDisplayRepositoryItemButtonEditText.Items.AddRange(new object[] {
			"NO",
			"YES"});
			this._wShowActiveDisplayRepositoryItemButtonEditText.Name = "_wShowActiveDisplayRepositoryItemButtonEditText";
			this._wShowActiveDisplayRepositoryItemButtonEditText.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// m_wTestType
			// 
			this.m_wTestType.Caption = "Test Type";
			this.m_wTestType.FieldName = "TestType";
			this.m_wTestType.Name = "m_wTestType";
			this.m_wTestType.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// m_wTestOrder
			// 
			this.m_wTestOrder.Caption = "Test Order";
			this.m_wTestOrder.FieldName = "TestOrder";
			this.m_wTestOrder.Name = "m_wTestOrder";
			this.m_wTestOrder.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// m_wTestShortName
			// 
			this.m_wTestShortName.Caption = "TestShortName";
			this.m_wTestShortName.FieldName = "TestShortName";
			this.m_wTestShortName.Name = "m_wTestShortName";
			this.m_wTestShortName.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// m_wTestId
			// 
			this.m_wTestId.Caption = "TestId";
			this.m_wTestId.FieldName = "TestId";
			this.m_wTestId.Name = "m_wTestId";
			this.m_wTestId.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// topPanel
			// 
			this._toolTipController.SetAllowHtmlText(this.topPanel, DevExpress.Utils.DefaultBoolean.Default);
			this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.topPanel.Controls.Add(this._wInfoButton);
			this.topPanel.Controls.Add(this._wAranoTestText);
			this.topPanel.Controls.Add(this._wRefreshButton);
			this.topPanel.Controls.Add(this._wEditlbutton);
			this.topPanel.Controls.Add(this._wDeletelbutton);
			this.topPanel.Controls.Add(this._wControl_info_line1);
			this.topPanel.Controls.Add(this._wUnselectAllButton);
			this.topPanel.Controls.Add(this._wSelectAllButton);
			this.topPanel.Controls.Add(this._wPrintButton);
			this.topPanel.Controls.Add(this._wPrintButton_line1);
			this.topPanel.Controls.Add(this._wControlNavigator);
			this.topPanel.Controls.Add(this._wNavigatorResetButton);
			this.topPanel.Controls.Add(this._wNavigatorResetAllButton);
			this.topPanel.Controls.Add(this._wNavigatorRefreshButton);
			this.topPanel.Location = new System.Drawing.Point(2, 2);
			this.topPanel.Name = "_wControl_info";
			this.topPanel.Size = new System.Drawing.Size(950, 29);
			this.topPanel.TabIndex = 8;
			// 
			// _wInfoButton
			// 
			this._wInfoButton.AllowFocus = false;
			this._wInfoButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wInfoButton.Dock = System.Windows.Forms.DockStyle.Right;
			this._wInfoButton.ImageOptions.Image = global::LIS.Properties.Resources.Information;
			this._wInfoButton.Location = new System.Drawing.Point(928, 0);
			this._wInfoButton.Name = "_wInfoButton";
			this._wInfoButton.Size = new System.Drawing.Size(22, 29);
			this._wInfoButton.TabIndex = 40;
			// 
			// _wAranoTestText
			// 
			this._toolTipController.SetAllowHtmlText(this._wAranoTestText, DevExpress.Utils.DefaultBoolean.Default);
			this._wAranoTestText.DisabledForeColor = System.Drawing.Color.Empty;
			this._wAranoTestText.Dock = System.Windows.Forms.DockStyle.Left;
			this._wAranoTestText.EditMask = "";
			this._wAranoTestText.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
			this._wAranoTestText.Location = new System.Drawing.Point(408, 0);
			this._wAranoTestText.Name = "_wAranoTestText";
			this._wAranoTestText.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this._wAranoTestText.ShowPlaceHolderChars = true;
			this._wAranoTestText.Size = new System.Drawing.Size(92, 29);
			this._wAranoTestText.TabIndex = 0;
			this._wAranoTestText.Tag = "test_testname_filter";
			this._toolTipController.SetTitle(this._wAranoTestText, "Add Test (type name)");
			this._wAranoTestText.EditorKeyUp += new System.Windows.Forms.KeyEventHandler(this._gridControl_PreviewKeyDown);
			// 
			// _wRefreshButton
			// 
			this._wRefreshButton.AllowFocus = false;
			this._wRefreshButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wRefreshButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wRefreshButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
			this._wRefreshButton.Location = new System.Drawing.Point(386, 0);
			this._wRefreshButton.Name = "_wRefreshButton";
			this._wRefreshButton.Size = new System.Drawing.Size(22, 29);
			this._wRefreshButton.TabIndex = 36;
			this._wRefreshButton.Click += new System.EventHandler(this._wAddButton_Click);
			// 
			// _wEditlbutton
			// 
			this._wEditlbutton.AllowFocus = false;
			this._wEditlbutton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wEditlbutton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wEditlbutton.ImageOptions.Image = global::LIS.Properties.Resources.edit_oclimg16;
			this._wEditlbutton.Location = new System.Drawing.Point(364, 0);
			this._wEditlbutton.Name = "_wEditlbutton";
			this._wEditlbutton.Size = new System.Drawing.Size(22, 29);
			this._wEditlbutton.TabIndex = 35;
			this._wEditlbutton.Click += new System.EventHandler(this._wEditlbutton_Click);
			// 
			// _wDeletelbutton
			// 
			this._wDeletelbutton.AllowFocus = false;
			this._wDeletelbutton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wDeletelbutton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wDeletelbutton.ImageOptions.Image = global::LIS.Properties.Resources.Minus;
			this._wDeletelbutton.Location = new System.Drawing.Point(342, 0);
			this._wDeletelbutton.Name = "_wDeletelbutton";
			this._wDeletelbutton.Size = new System.Drawing.Size(22, 29);
			this._wDeletelbutton.TabIndex = 34;
			this._wDeletelbutton.Click += new System.EventHandler(this._wDeletelbutton_Click);
			// 
			// _wControl_info_line1
			// 
			this._toolTipController.SetAllowHtmlText(this._wControl_info_line1, DevExpress.Utils.DefaultBoolean.Default);
			this._wControl_info_line1.Dock = System.Windows.Forms.DockStyle.Left;
			this._wControl_info_line1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this._wControl_info_line1.Location = new System.Drawing.Point(321, 0);
			this._wControl_info_line1.Name = "_wControl_info_line1";
			this._wControl_info_line1.Size = new System.Drawing.Size(21, 29);
			this._wControl_info_line1.TabIndex = 33;
			// 
			// _wUnselectAllButton
			// 
			this._wUnselectAllButton.AllowFocus = false;
			this._wUnselectAllButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wUnselectAllButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wUnselectAllButton.ImageOptions.Image = global::LIS.Properties.Resources.Unselect_16;
			this._wUnselectAllButton.Location = new System.Drawing.Point(299, 0);
			this._wUnselectAllButton.Name = "_wUnselectAllButton";
			this._wUnselectAllButton.Size = new System.Drawing.Size(22, 29);
			this._wUnselectAllButton.TabIndex = 39;
			this._wUnselectAllButton.Click += new System.EventHandler(this._wUnselectAllButton_Click);
			// 
			// _wSelectAllButton
			// 
			this._wSelectAllButton.AllowFocus = false;
			this._wSelectAllButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wSelectAllButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wSelectAllButton.ImageOptions.Image = global::LIS.Properties.Resources.select_all_16;
			this._wSelectAllButton.Location = new System.Drawing.Point(277, 0);
			this._wSelectAllButton.Name = "_wSelectAllButton";
			this._wSelectAllButton.Size = new System.Drawing.Size(22, 29);
			this._wSelectAllButton.TabIndex = 38;
			this._wSelectAllButton.Click += new System.EventHandler(this._wSelectAllButton_Click);
			// 
			// _wPrintButton
			// 
			this._wPrintButton.AllowFocus = false;
			this._wPrintButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wPrintButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wPrintButton.ImageOptions.Image = global::LIS.Properties.Resources.print_interface_symbol_of_a_printer_machine;
			this._wPrintButton.Location = new System.Drawing.Point(255, 0);
			this._wPrintButton.Name = "_wPrintButton";
			this._wPrintButton.Size = new System.Drawing.Size(22, 29);
			this._wPrintButton.TabIndex = 32;
			this._wPrintButton.Click += new System.EventHandler(this._bndResGrpRefreshButton_Click);
			// 
			// _wPrintButton_line1
			// 
			this._toolTipController.SetAllowHtmlText(this._wPrintButton_line1, DevExpress.Utils.DefaultBoolean.Default);
			this._wPrintButton_line1.Dock = System.Windows.Forms.DockStyle.Left;
			this._wPrintButton_line1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this._wPrintButton_line1.Location = new System.Drawing.Point(234, 0);
			this._wPrintButton_line1.Name = "_wPrintButton_line1";
			this._wPrintButton_line1.Size = new System.Drawing.Size(21, 29);
			this._wPrintButton_line1.TabIndex = 27;
			// 
			// _wControlNavigator
			// 
			this._wControlNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wControlNavigator.Buttons.Append.Visible = false;
			this._wControlNavigator.Buttons.CancelEdit.Visible = false;
			this._wControlNavigator.Buttons.Edit.Visible = false;
			this._wControlNavigator.Buttons.EndEdit.Visible = false;
			this._wControlNavigator.Buttons.Remove.Visible = false;
			this._wControlNavigator.Dock = System.Windows.Forms.DockStyle.Left;
			this._wControlNavigator.Location = new System.Drawing.Point(67, 0);
			this._wControlNavigator.Name = "_wControlNavigator";
			this._wControlNavigator.Size = new System.Drawing.Size(167, 29);
			this._wControlNavigator.TabIndex = 31;
			this._wControlNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
			// 
			// _wNavigatorResetButton
			// 
			this._wNavigatorResetButton.AllowFocus = false;
			this._wNavigatorResetButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wNavigatorResetButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wNavigatorResetButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_16_v5;
			this._wNavigatorResetButton.Location = new System.Drawing.Point(43, 0);
			this._wNavigatorResetButton.Name = "_wNavigatorResetButton";
			this._wNavigatorResetButton.Size = new System.Drawing.Size(24, 29);
			this._wNavigatorResetButton.TabIndex = 30;
			this._wNavigatorResetButton.Click += new System.EventHandler(this._wNavigatorResetButton_Click);
			// 
			// _wNavigatorResetAllButton
			// 
			this._wNavigatorResetAllButton.AllowFocus = false;
			this._wNavigatorResetAllButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wNavigatorResetAllButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wNavigatorResetAllButton.ImageOptions.Image = global::LIS.Properties.Resources.two_arrows_pointing_right_and_left;
			this._wNavigatorResetAllButton.Location = new System.Drawing.Point(22, 0);
			this._wNavigatorResetAllButton.Name = "_wNavigatorResetAllButton";
			this._wNavigatorResetAllButton.Size = new System.Drawing.Size(21, 29);
			this._wNavigatorResetAllButton.TabIndex = 29;
			this._wNavigatorResetAllButton.Click += new System.EventHandler(this._wNavigatorRefreshButton_Click);
			// 
			// _wNavigatorRefreshButton
			// 
			this._wNavigatorRefreshButton.AllowFocus = false;
			this._wNavigatorRefreshButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._wNavigatorRefreshButton.Dock = System.Windows.Forms.DockStyle.Left;
			this._wNavigatorRefreshButton.ImageOptions.Image = global::LIS.Properties.Resources.refresh_page_option;
			this._wNavigatorRefreshButton.Location = new System.Drawing.Point(0, 0);
			this._wNavigatorRefreshButton.Name = "_wNavigatorRefreshButton";
			this._wNavigatorRefreshButton.Size = new System.Drawing.Size(22, 29);
			this._wNavigatorRefreshButton.TabIndex = 28;
			this._wNavigatorRefreshButton.Click += new System.EventHandler(this._wNavigatorReloadButton_Click);
			// 
			// _wCarbonCopies_group1
			// 
			this._toolTipController.SetAllowHtmlText(this._wCarbonCopies_group1, DevExpress.Utils.DefaultBoolean.Default);
			this._wCarbonCopies_group1.LabelText = "Carbon Copies";
			this._wCarbonCopies_group1.Location = new System.Drawing.Point(2, 12);
			this._wCarbonCopies_group1.Name = "_wCarbonCopies_group1";
			this._wCarbonCopies_group1.BadgeVisible = false;
			this._wCarbonCopies_group1.Size = new System.Drawing.Size(97, 19);
			this._wCarbonCopies_group1.TabIndex = 3;
			this._wCarbonCopies_group1.TabStop = false;
			this._wCarbonCopies_group1.LabelUseMnemonic = false;
			// 
			// _wCarbonCopiesText
			// 
			this._toolTipController.SetAllowHtmlText(this._wCarbonCopiesText, DevExpress.Utils.DefaultBoolean.Default);
			this._wCarbonCopiesText.DisabledForeColor = System.Drawing.Color.Empty;
			this._wCarbonCopiesText.EditMask = "";
			this._wCarbonCopiesText.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
			this._wCarbonCopiesText.Location = new System.Drawing.Point(96, 10);
			this._wCarbonCopiesText.Name = "_wCarbonCopiesText";
			this._wCarbonCopiesText.ShowPlaceHolderChars = true;
			this._wCarbonCopiesText.Size = new System.Drawing.Size(97, 20);
			this._wCarbonCopiesText.TabIndex = 3;
			// 
			// _wAddButton
			// 
			this._wAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._wAddButton.ImageOptions.Image = global::LIS.Properties.Resources.Import;
			this._wAddButton.Location = new System.Drawing.Point(864, 8);
			this._wAddButton.Name = "_wAddButton";
			this._wAddButton.Size = new System.Drawing.Size(90, 23);
			this._wAddButton.TabIndex = 2;
			this._wAddButton.Text = "Add";
			this._wAddButton.Click += new System.EventHandler(this._wNavigatorRefreshButton_Click_1);
			// 
			// _wAddButton_save
			// 
			this._wAddButton_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._wAddButton_save.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
			this._wAddButton_save.Location = new System.Drawing.Point(798, 485);
			this._wAddButton_save.Name = "_wAddButton_save";
			this._wAddButton_save.Size = new System.Drawing.Size(75, 23);
			this._wAddButton_save.TabIndex = 0;
			this._wAddButton_save.Text = "OK";
			this._wAddButton_save.Click += new System.EventHandler(this._addBankRequisitionSaveButton_Click);
			// 
			// _wAddBankRequisitionCancelButton
			// 
			this._wAddBankRequisitionCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._wAddBankRequisitionCancelButton.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
			this._wAddBankRequisitionCancelButton.Location = new System.Drawing.Point(879, 485);
			this._wAddBankRequisitionCancelButton.Name = "_wAddBankRequisitionCancelButton";
			this._wAddBankRequisitionCancelButton.Size = new System.Drawing.Size(75, 23);
			this._wAddBankRequisitionCancelButton.TabIndex = 1;
			this._wAddBankRequisitionCancelButton.Text = "Close";
			this._wAddBankRequisitionCancelButton.Click += new System.EventHandler(this._addBankRequisitionCancelButton_Click);
			// 
			// BlankRequisitionSettingsForm
			// 
			this._toolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(954, 512);
			this.Controls.Add(this._wAddBankRequisitionCancelButton);
			this.Controls.Add(this._wAddButton_save);
			this.Controls.Add(this._wAddButton);
			this.Controls.Add(this._wCarbonCopiesText);
			this.Controls.Add(this._wCarbonCopies_group1);
			this.Controls.Add(this._contentPanel);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("RenlaviaBlankRequisitionSettingsForm.IconOptions.Icon")));
			this.IconOptions.ShowIcon = false;
			this.MinimumSize = new System.Drawing.Size(988, 574);
			this.Name = "RenlaviaBlankRequisitionSettingsForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Blank Requisition Creator";
			this.Controls.SetChildIndex(this._contentPanel, 0);
			this.Controls.SetChildIndex(this._wCarbonCopies_group1, 0);
			this.Controls.SetChildIndex(this._wCarbonCopiesText, 0);
			this.Controls.SetChildIndex(this._wAddButton, 0);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this._wAddButton_save, 0);
			this.Controls.SetChildIndex(this._wAddBankRequisitionCancelButton, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._contentPanel)).EndInit();
			this._contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OrderRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._wShowBlankRequisitionActiveRepositoryItemButtonEditText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._wShowActiveDisplayRepositoryItemButtonEditText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
			this.topPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._wControl_info_line1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._wPrintButton_line1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._behaviorManager)).EndInit();
			this.ResumeLayout(false);

		}
		
        #endregion

		private DevExpress.XtraEditors.PanelControl _contentPanel;
		private LabeledStatusBox _wCarbonCopies_group1;
		private MaskedTextEditor _wCarbonCopiesText;
		private DevExpress.XtraEditors.SimpleButton _wAddButton;
		private MaskedTextEditor _wAranoTestText;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView OrderRepository;
		private DevExpress.XtraEditors.PanelControl topPanel;
		private DevExpress.XtraEditors.SimpleButton _wRefreshButton;
		private DevExpress.XtraEditors.SimpleButton _wEditlbutton;
		private DevExpress.XtraEditors.SimpleButton _wDeletelbutton;
		private DevExpress.XtraEditors.SeparatorControl _wControl_info_line1;
		private DevExpress.XtraEditors.SimpleButton _wPrintButton;
		private DevExpress.XtraEditors.SeparatorControl _wPrintButton_line1;
		private DevExpress.XtraEditors.ControlNavigator _wControlNavigator;
		private DevExpress.XtraEditors.SimpleButton _wNavigatorResetButton;
		private DevExpress.XtraEditors.SimpleButton _wNavigatorResetAllButton;
		private DevExpress.XtraEditors.SimpleButton _wNavigatorRefreshButton;
		private DevExpress.XtraGrid.Columns.GridColumn m_wTestCode;
		private DevExpress.XtraGrid.Columns.GridColumn m_wShowChildren;
		private DevExpress.XtraGrid.Columns.GridColumn m_wTestName;
		private DevExpress.XtraGrid.Columns.GridColumn m_wLevel;
		private DevExpress.XtraGrid.Columns.GridColumn m_wIsReportable;
		private DevExpress.XtraGrid.Columns.GridColumn m_wShowActiveDisplay;
		private DevExpress.XtraGrid.Columns.GridColumn m_wTestType;
		private DevExpress.XtraGrid.Columns.GridColumn m_wTestOrder;
		private DevExpress.XtraGrid.Columns.GridColumn m_wTestShortName;
		private DevExpress.XtraGrid.Columns.GridColumn m_wTestId;
		private DevExpress.Utils.Behaviors.BehaviorManager _behaviorManager;
		private DevExpress.Utils.DragDrop.DragDropEvents _dragDropEvents;
		private DevExpress.XtraEditors.SimpleButton _wAddButton_save;
		private DevExpress.XtraEditors.SimpleButton _wAddBankRequisitionCancelButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox _wShowActiveDisplayRepositoryItemButtonEditText;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox _wShowBlankRequisitionActiveRepositoryItemButtonEditText;
		private DevExpress.XtraEditors.SimpleButton _wUnselectAllButton;
		private DevExpress.XtraEditors.SimpleButton _wSelectAllButton;
		private DevExpress.Utils.DefaultToolTipController _toolTipController;
		private DevExpress.XtraEditors.SimpleButton _wInfoButton;
	}
}
