namespace App.Billing
{
    internal partial class TransactionDocumentsForm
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
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnView = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.separatorActions = new DevExpress.XtraEditors.SeparatorControl();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.separatorNavigator = new DevExpress.XtraEditors.SeparatorControl();
            this.navigatorGrid = new DevExpress.XtraEditors.ControlNavigator();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnSort = new DevExpress.XtraEditors.SimpleButton();
            this.btnReload = new DevExpress.XtraEditors.SimpleButton();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController = new DevExpress.Utils.DefaultToolTipController();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorNavigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(697, 4);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.btnView);
            this.buttonPanel.Controls.Add(this.btnSearch);
            this.buttonPanel.Controls.Add(this.btnEdit);
            this.buttonPanel.Controls.Add(this.btnDelete);
            this.buttonPanel.Controls.Add(this.separatorActions);
            this.buttonPanel.Controls.Add(this.btnPrint);
            this.buttonPanel.Controls.Add(this.separatorNavigator);
            this.buttonPanel.Controls.Add(this.navigatorGrid);
            this.buttonPanel.Controls.Add(this.btnReset);
            this.buttonPanel.Controls.Add(this.btnSort);
            this.buttonPanel.Controls.Add(this.btnReload);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Location = new System.Drawing.Point(0, 4);
            this.buttonPanel.Name = ResourceStrings.GetString2(166349);
            this.buttonPanel.Size = new System.Drawing.Size(697, 26);
            this.buttonPanel.TabIndex = 2;
            // 
            // btnView
            // 
            this.btnView.AllowFocus = false;
            this.btnView.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnView.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnView.ImageOptions.Image = LIS.Properties.Resources.Media_Play;
            this.btnView.Location = new System.Drawing.Point(370, 0);
            this.btnView.Name = ResourceStrings.GetString2(330757);
            this.btnView.Size = new System.Drawing.Size(22, 26);
            this.btnView.TabIndex = 23;
            // 
            // btnSearch
            // 
            this.btnSearch.AllowFocus = false;
            this.btnSearch.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSearch.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.btnSearch.Location = new System.Drawing.Point(348, 0);
            this.btnSearch.Name = ResourceStrings.GetString2(330068);
            this.btnSearch.Size = new System.Drawing.Size(22, 26);
            this.btnSearch.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.AllowFocus = false;
            this.btnEdit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.ImageOptions.Image = LIS.Properties.Resources.edit_oclimg16;
            this.btnEdit.Location = new System.Drawing.Point(326, 0);
            this.btnEdit.Name = ResourceStrings.GetString2(330110);
            this.btnEdit.Size = new System.Drawing.Size(22, 26);
            this.btnEdit.TabIndex = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.AllowFocus = false;
            this.btnDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.ImageOptions.Image = LIS.Properties.Resources.Minus;
            this.btnDelete.Location = new System.Drawing.Point(304, 0);
            this.btnDelete.Name = ResourceStrings.GetString2(330089);
            this.btnDelete.Size = new System.Drawing.Size(22, 26);
            this.btnDelete.TabIndex = 2;
            // 
            // separatorActions
            // 
            this.separatorActions.Dock = System.Windows.Forms.DockStyle.Left;
            this.separatorActions.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorActions.Location = new System.Drawing.Point(283, 0);
            this.separatorActions.Name = ResourceStrings.GetString2(133524);
            this.separatorActions.Size = new System.Drawing.Size(21, 26);
            this.separatorActions.TabIndex = 19;
            // 
            // btnPrint
            // 
            this.btnPrint.AllowFocus = false;
            this.btnPrint.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrint.ImageOptions.Image = LIS.Properties.Resources.print_oclimg16;
            this.btnPrint.Location = new System.Drawing.Point(261, 0);
            this.btnPrint.Name = ResourceStrings.GetString2(317203);
            this.btnPrint.Size = new System.Drawing.Size(22, 26);
            this.btnPrint.TabIndex = 18;
            // 
            // separatorNavigator
            // 
            this.separatorNavigator.Dock = System.Windows.Forms.DockStyle.Left;
            this.separatorNavigator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorNavigator.Location = new System.Drawing.Point(240, 0);
            this.separatorNavigator.Name = ResourceStrings.GetString2(278429);
            this.separatorNavigator.Size = new System.Drawing.Size(21, 26);
            this.separatorNavigator.TabIndex = 3;
            // 
            // navigatorGrid
            // 
            this.navigatorGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navigatorGrid.Buttons.Append.Visible = false;
            this.navigatorGrid.Buttons.CancelEdit.Visible = false;
            this.navigatorGrid.Buttons.Edit.Visible = false;
            this.navigatorGrid.Buttons.EndEdit.Visible = false;
            this.navigatorGrid.Buttons.Remove.Visible = false;
            this.navigatorGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigatorGrid.Location = new System.Drawing.Point(73, 0);
            this.navigatorGrid.Name = ResourceStrings.GetString2(317222);
            this.navigatorGrid.Size = new System.Drawing.Size(167, 26);
            this.navigatorGrid.TabIndex = 14;
            this.navigatorGrid.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // btnReset
            // 
            this.btnReset.AllowFocus = false;
            this.btnReset.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnReset.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReset.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.btnReset.Location = new System.Drawing.Point(49, 0);
            this.btnReset.Name = ResourceStrings.GetString2(317243);
            this.btnReset.Size = new System.Drawing.Size(24, 26);
            this.btnReset.TabIndex = 13;
            // 
            // btnSort
            // 
            this.btnSort.AllowFocus = false;
            this.btnSort.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSort.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSort.ImageOptions.Image = LIS.Properties.Resources.sort_oclimg16;
            this.btnSort.Location = new System.Drawing.Point(22, 0);
            this.btnSort.Name = ResourceStrings.GetString2(317262);
            this.btnSort.Size = new System.Drawing.Size(27, 26);
            this.btnSort.TabIndex = 12;
            // 
            // btnReload
            // 
            this.btnReload.AllowFocus = false;
            this.btnReload.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnReload.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReload.ImageOptions.Image = LIS.Properties.Resources.reload_oclimg16;
            this.btnReload.Location = new System.Drawing.Point(0, 0);
            this.btnReload.Name = ResourceStrings.GetString2(317279);
            this.btnReload.Size = new System.Drawing.Size(22, 26);
            this.btnReload.TabIndex = 7;
            this.btnReload.Visible = false;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.gridControl);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 30);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new System.Drawing.Size(697, 314);
            this.topPanel.TabIndex = 3;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = ResourceStrings.GetString2(316698);
            this.gridControl.Size = new System.Drawing.Size(693, 310);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colDisplayName,
            this.colCategory,
            this.colCreationDate,
            this.colSize,
            this.colCreatedBy,
            this.colActive});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.GetString2(330229);
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = ResourceStrings.GetString2(330300);
            // 
            // colDisplayName
            // 
            this.colDisplayName.Caption = ResourceStrings.GetString2(160931);
            this.colDisplayName.FieldName = ResourceStrings.GetString2(160931);
            this.colDisplayName.Name = ResourceStrings.GetString2(330774);
            this.colDisplayName.Visible = true;
            this.colDisplayName.VisibleIndex = 0;
            this.colDisplayName.Width = 1078;
            // 
            // colCategory
            // 
            this.colCategory.Caption = ResourceStrings.GetString2(99058);
            this.colCategory.FieldName = ResourceStrings.GetString2(99058);
            this.colCategory.Name = ResourceStrings.GetString2(330791);
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 1;
            // 
            // colCreationDate
            // 
            this.colCreationDate.Caption = ResourceStrings.GetString2(330449);
            this.colCreationDate.FieldName = ResourceStrings.GetString2(330476);
            this.colCreationDate.Name = ResourceStrings.GetString2(330501);
            this.colCreationDate.Visible = true;
            this.colCreationDate.VisibleIndex = 2;
            this.colCreationDate.Width = 165;
            // 
            // colSize
            // 
            this.colSize.Caption = ResourceStrings.GetString2(330808);
            this.colSize.FieldName = ResourceStrings.GetString2(330825);
            this.colSize.Name = ResourceStrings.GetString2(330840);
            // 
            // colCreatedBy
            // 
            this.colCreatedBy.Caption = ResourceStrings.GetString2(330863);
            this.colCreatedBy.FieldName = ResourceStrings.GetString2(330892);
            this.colCreatedBy.Name = ResourceStrings.GetString2(330919);
            // 
            // colActive
            // 
            this.colActive.Caption = ResourceStrings.GetString2(330954);
            this.colActive.FieldName = ResourceStrings.GetString2(330975);
            this.colActive.Name = ResourceStrings.GetString2(330994);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.btnCancel);
            this.bottomPanel.Controls.Add(this.btnSave);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 344);
            this.bottomPanel.Name = ResourceStrings.GetString2(330599);
            this.bottomPanel.Size = new System.Drawing.Size(697, 35);
            this.bottomPanel.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.FontSizeDelta = 1;
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Location = new System.Drawing.Point(588, 6);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(83, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Appearance.FontSizeDelta = 1;
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.Location = new System.Drawing.Point(488, 6);
            this.btnSave.Name = ResourceStrings.GetString2(106261);
            this.btnSave.Size = new System.Drawing.Size(83, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = ResourceStrings.GetString2(69289);
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // TransactionDocumentsForm
            // 
            this.toolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 379);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = ResourceStrings.GetString2(331021);
            this.Text = ResourceStrings.GetString2(331052);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separatorActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorNavigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.SimpleButton btnView;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SeparatorControl separatorActions;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SeparatorControl separatorNavigator;
        private DevExpress.XtraEditors.ControlNavigator navigatorGrid;
        private DevExpress.XtraEditors.SimpleButton btnReset;
        private DevExpress.XtraEditors.SimpleButton btnSort;
        private DevExpress.XtraEditors.SimpleButton btnReload;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colCreationDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.Utils.DefaultToolTipController toolTipController;
    }
}
