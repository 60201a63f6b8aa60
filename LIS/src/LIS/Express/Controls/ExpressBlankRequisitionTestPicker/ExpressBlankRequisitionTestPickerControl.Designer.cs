using App.Billing;

namespace LIS.Express.Controls.ExpressBlankRequisitionTestPicker
{
    partial class ExpressBlankRequisitionTestPickerControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition1 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition2 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.ColumnDefinition columnDefinition3 = new DevExpress.XtraLayout.ColumnDefinition();
            DevExpress.XtraLayout.RowDefinition rowDefinition1 = new DevExpress.XtraLayout.RowDefinition();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemClear = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.testInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.groupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFirstCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFirst = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecondCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecond = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThirdCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThird = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.layoutControl);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 379);
            this.panelButtons.Name = ResourceStrings.GetString2(184585);
            this.panelButtons.Size = new System.Drawing.Size(900, 36);
            this.panelButtons.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.btnCancel);
            this.layoutControl.Controls.Add(this.btnClear);
            this.layoutControl.Controls.Add(this.btnOk);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.layoutControl.Location = new System.Drawing.Point(599, 2);
            this.layoutControl.Name = ResourceStrings.GetString2(163131);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(299, 32);
            this.layoutControl.TabIndex = 3;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 5);
            this.btnCancel.Name = ResourceStrings.GetString2(109711);
            this.btnCancel.Size = new System.Drawing.Size(94, 22);
            this.btnCancel.StyleController = this.layoutControl;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(102, 5);
            this.btnClear.Name = ResourceStrings.GetString2(364805);
            this.btnClear.Size = new System.Drawing.Size(94, 22);
            this.btnClear.StyleController = this.layoutControl;
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = ResourceStrings.GetString2(158215);
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(5, 5);
            this.btnOk.Name = ResourceStrings.GetString2(364622);
            this.btnOk.Size = new System.Drawing.Size(93, 22);
            this.btnOk.StyleController = this.layoutControl;
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = ResourceStrings.GetString2(24113);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // layoutRoot
            // 
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemOk,
            this.layoutItemClear,
            this.layoutItemCancel});
            this.layoutRoot.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.layoutRoot.Name = ResourceStrings.GetString2(249557);
            columnDefinition1.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition1.Width = 33.333333333333336D;
            columnDefinition2.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition2.Width = 33.333333333333336D;
            columnDefinition3.SizeType = System.Windows.Forms.SizeType.Percent;
            columnDefinition3.Width = 33.333333333333336D;
            this.layoutRoot.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            columnDefinition1,
            columnDefinition2,
            columnDefinition3});
            rowDefinition1.Height = 26D;
            rowDefinition1.SizeType = System.Windows.Forms.SizeType.AutoSize;
            this.layoutRoot.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            rowDefinition1});
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutRoot.Size = new System.Drawing.Size(299, 32);
            this.layoutRoot.TextVisible = false;
            // 
            // layoutItemOk
            // 
            this.layoutItemOk.Control = this.btnOk;
            this.layoutItemOk.Location = new System.Drawing.Point(0, 0);
            this.layoutItemOk.Name = ResourceStrings.GetString2(258779);
            this.layoutItemOk.Size = new System.Drawing.Size(97, 26);
            this.layoutItemOk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemOk.TextVisible = false;
            // 
            // layoutItemClear
            // 
            this.layoutItemClear.Control = this.btnClear;
            this.layoutItemClear.Location = new System.Drawing.Point(97, 0);
            this.layoutItemClear.Name = ResourceStrings.GetString2(258816);
            this.layoutItemClear.OptionsTableLayoutItem.ColumnIndex = 1;
            this.layoutItemClear.Size = new System.Drawing.Size(98, 26);
            this.layoutItemClear.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemClear.TextVisible = false;
            // 
            // layoutItemCancel
            // 
            this.layoutItemCancel.Control = this.btnCancel;
            this.layoutItemCancel.Location = new System.Drawing.Point(195, 0);
            this.layoutItemCancel.Name = ResourceStrings.GetString2(258890);
            this.layoutItemCancel.OptionsTableLayoutItem.ColumnIndex = 2;
            this.layoutItemCancel.Size = new System.Drawing.Size(98, 26);
            this.layoutItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemCancel.TextVisible = false;
            // 
            // testInfoBindingSource
            // 
            this.testInfoBindingSource.DataSource = typeof(LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels.BlankRequisitionTestPickedInfo);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.gridControl);
            this.panelGrid.Controls.Add(this.panelHeader);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = ResourceStrings.GetString2(380410);
            this.panelGrid.Size = new System.Drawing.Size(900, 379);
            this.panelGrid.TabIndex = 1;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.groupBindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 31);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = ResourceStrings.GetString2(275162);
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.gridControl.Size = new System.Drawing.Size(896, 346);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // groupBindingSource
            // 
            this.groupBindingSource.DataSource = typeof(PickedInfoGroup);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFirstCheck,
            this.colFirst,
            this.colSecondCheck,
            this.colSecond,
            this.colThirdCheck,
            this.colThird});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.GetString2(263636);
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowColumnResizing = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowMergedGrouping = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowColumnHeaders = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView_RowCellClick);
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_RowCellStyle);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            // 
            // colFirstCheck
            // 
            this.colFirstCheck.Caption = ResourceStrings.GetString2(326184);
            this.colFirstCheck.ColumnEdit = this.repositoryItemCheckEdit;
            this.colFirstCheck.FieldName = ResourceStrings.GetString2(380445);
            this.colFirstCheck.MaxWidth = 20;
            this.colFirstCheck.Name = ResourceStrings.GetString2(326184);
            this.colFirstCheck.Visible = true;
            this.colFirstCheck.VisibleIndex = 0;
            this.colFirstCheck.Width = 20;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = ResourceStrings.GetString2(208888);
            // 
            // colFirst
            // 
            this.colFirst.Caption = ResourceStrings.GetString2(326207);
            this.colFirst.FieldName = ResourceStrings.GetString2(380478);
            this.colFirst.Name = ResourceStrings.GetString2(326207);
            this.colFirst.OptionsColumn.AllowEdit = false;
            this.colFirst.OptionsColumn.FixedWidth = true;
            this.colFirst.OptionsColumn.ReadOnly = true;
            this.colFirst.Visible = true;
            this.colFirst.VisibleIndex = 1;
            this.colFirst.Width = 275;
            // 
            // colSecondCheck
            // 
            this.colSecondCheck.Caption = ResourceStrings.GetString2(326230);
            this.colSecondCheck.ColumnEdit = this.repositoryItemCheckEdit;
            this.colSecondCheck.FieldName = ResourceStrings.GetString2(380342);
            this.colSecondCheck.MaxWidth = 20;
            this.colSecondCheck.Name = ResourceStrings.GetString2(326230);
            this.colSecondCheck.Visible = true;
            this.colSecondCheck.VisibleIndex = 2;
            this.colSecondCheck.Width = 20;
            // 
            // colSecond
            // 
            this.colSecond.Caption = ResourceStrings.GetString2(326253);
            this.colSecond.FieldName = ResourceStrings.GetString2(380499);
            this.colSecond.Name = ResourceStrings.GetString2(326253);
            this.colSecond.OptionsColumn.AllowEdit = false;
            this.colSecond.OptionsColumn.FixedWidth = true;
            this.colSecond.OptionsColumn.ReadOnly = true;
            this.colSecond.Visible = true;
            this.colSecond.VisibleIndex = 3;
            this.colSecond.Width = 275;
            // 
            // colThirdCheck
            // 
            this.colThirdCheck.Caption = ResourceStrings.GetString2(326276);
            this.colThirdCheck.ColumnEdit = this.repositoryItemCheckEdit;
            this.colThirdCheck.FieldName = ResourceStrings.GetString2(380377);
            this.colThirdCheck.MaxWidth = 20;
            this.colThirdCheck.Name = ResourceStrings.GetString2(326276);
            this.colThirdCheck.Visible = true;
            this.colThirdCheck.VisibleIndex = 4;
            this.colThirdCheck.Width = 20;
            // 
            // colThird
            // 
            this.colThird.Caption = ResourceStrings.GetString2(326299);
            this.colThird.FieldName = ResourceStrings.GetString2(380522);
            this.colThird.Name = ResourceStrings.GetString2(326299);
            this.colThird.OptionsColumn.AllowEdit = false;
            this.colThird.OptionsColumn.FixedWidth = true;
            this.colThird.OptionsColumn.ReadOnly = true;
            this.colThird.Visible = true;
            this.colThird.VisibleIndex = 5;
            this.colThird.Width = 276;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.FirstCaption);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(2, 2);
            this.panelHeader.Name = ResourceStrings.GetString2(105724);
            this.panelHeader.Size = new System.Drawing.Size(896, 29);
            this.panelHeader.TabIndex = 2;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(375, 10);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(134, 13);
            this.FirstCaption.TabIndex = 0;
            this.FirstCaption.Text = ResourceStrings.GetString2(380543);
            // 
            // ExpressBlankRequisitionTestPickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelButtons);
            this.Name = ResourceStrings.GetString2(380590);
            this.Size = new System.Drawing.Size(900, 415);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private System.Windows.Forms.BindingSource testInfoBindingSource;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOk;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemClear;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCancel;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colFirst;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colSecond;
        private DevExpress.XtraGrid.Columns.GridColumn colThirdCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colThird;
        private System.Windows.Forms.BindingSource groupBindingSource;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
    }
}
