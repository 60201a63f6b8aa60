namespace App.Billing
{
    partial class ActionLogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.PanelControl gridPanel;

        private DevExpress.XtraEditors.SimpleButton btnReset;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DateRangeSelector period;
        protected GridExportPanel actionLogGrid;
        private SearchLookUpControl cboEmployee;
        private DevExpress.XtraEditors.LabelControl label6;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtUser;
        private LabeledStatusBox label4;
        private DevExpress.XtraEditors.ComboBoxEdit cboLocation;
        private LabeledStatusBox label1;
        private DevExpress.XtraEditors.ComboBoxEdit cboAction;
        private LabeledStatusBox label2;
        private DevExpress.XtraEditors.ComboBoxEdit cboType;
        private LabeledStatusBox label3;
        protected RelationSelector patientLookup;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    employeeService.Dispose();
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionLogForm));
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.period = new DateRangeSelector();
            this.cboLocation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new LabeledStatusBox();
            this.cboAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new LabeledStatusBox();
            this.cboType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new LabeledStatusBox();
            this.txtUser = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.label4 = new LabeledStatusBox();
            this.cboEmployee = new SearchLookUpControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.actionLogGrid = new GridExportPanel();
            this.patientLookup = new RelationSelector();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(833, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.bottomPanel);
            this.topPanel.Controls.Add(this.buttonPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(833, 266);
            this.topPanel.TabIndex = 1;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.patientLookup);
            this.bottomPanel.Controls.Add(this.period);
            this.bottomPanel.Controls.Add(this.cboLocation);
            this.bottomPanel.Controls.Add(this.label1);
            this.bottomPanel.Controls.Add(this.cboAction);
            this.bottomPanel.Controls.Add(this.label2);
            this.bottomPanel.Controls.Add(this.cboType);
            this.bottomPanel.Controls.Add(this.label3);
            this.bottomPanel.Controls.Add(this.txtUser);
            this.bottomPanel.Controls.Add(this.label4);
            this.bottomPanel.Controls.Add(this.cboEmployee);
            this.bottomPanel.Controls.Add(this.label6);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(743, 266);
            this.bottomPanel.TabIndex = 0;
            // 
            // period
            // 
            this.period.LabelWidth = 90;
            this.period.EndDate = null;
            this.period.Location = new System.Drawing.Point(33, 17);
            this.period.Margin = new System.Windows.Forms.Padding(0);
            this.period.Name = "period";
            this.period.Size = new System.Drawing.Size(321, 70);
            this.period.StartDate = null;
            this.period.TabIndex = 0;
            // 
            // cboLocation
            // 
            this.cboLocation.Location = new System.Drawing.Point(125, 164);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboLocation.Size = new System.Drawing.Size(229, 20);
            this.cboLocation.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.LabelText = "Location";
            this.label1.Location = new System.Drawing.Point(33, 167);
            this.label1.Name = "label1";
            this.label1.BadgeVisible = false;
            this.label1.ShowLabelToolTips = true;
            this.label1.Size = new System.Drawing.Size(62, 17);
            this.label1.TabIndex = 42;
            this.label1.TabStop = false;
            this.label1.LabelToolTip = "";
            this.label1.LabelUseMnemonic = false;
            // 
            // cboAction
            // 
            this.cboAction.Location = new System.Drawing.Point(125, 138);
            this.cboAction.Name = "cboAction";
            this.cboAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboAction.Size = new System.Drawing.Size(229, 20);
            this.cboAction.TabIndex = 39;
            // 
            // label2
            // 
            this.label2.LabelText = "Action";
            this.label2.Location = new System.Drawing.Point(33, 141);
            this.label2.Name = "label2";
            this.label2.BadgeVisible = false;
            this.label2.ShowLabelToolTips = true;
            this.label2.Size = new System.Drawing.Size(83, 20);
            this.label2.TabIndex = 40;
            this.label2.TabStop = false;
            this.label2.LabelToolTip = "";
            this.label2.LabelUseMnemonic = false;
            // 
            // cboType
            // 
            this.cboType.Location = new System.Drawing.Point(125, 112);
            this.cboType.Name = "cboType";
            this.cboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboType.Size = new System.Drawing.Size(229, 20);
            this.cboType.TabIndex = 37;
            // 
            // label3
            // 
            this.label3.LabelText = "Log Type";
            this.label3.Location = new System.Drawing.Point(33, 115);
            this.label3.Name = "label3";
            this.label3.BadgeVisible = false;
            this.label3.ShowLabelToolTips = true;
            this.label3.Size = new System.Drawing.Size(64, 17);
            this.label3.TabIndex = 38;
            this.label3.TabStop = false;
            this.label3.LabelToolTip = "";
            this.label3.LabelUseMnemonic = false;
            // 
            // txtUser
            // 
            this.txtUser.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtUser.Location = new System.Drawing.Point(125, 220);
            this.txtUser.Name = "txtUser";
            this.txtUser.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUser.SaveLiteral = true;
            this.txtUser.Size = new System.Drawing.Size(229, 20);
            this.txtUser.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.LabelText = "Created By";
            this.label4.Location = new System.Drawing.Point(33, 221);
            this.label4.Name = "label4";
            this.label4.BadgeVisible = false;
            this.label4.ShowLabelToolTips = true;
            this.label4.Size = new System.Drawing.Size(86, 22);
            this.label4.TabIndex = 36;
            this.label4.TabStop = false;
            this.label4.LabelToolTip = "";
            this.label4.LabelUseMnemonic = false;
            // 
            // cboEmployee
            // 
            this.cboEmployee.DesignTimeElementType = null;
            this.cboEmployee.SelectedId = null;
            this.cboEmployee.IgnoredOnSearch = false;
            this.cboEmployee.Location = new System.Drawing.Point(125, 190);
            this.cboEmployee.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cboEmployee.MinimumSize = new System.Drawing.Size(100, 24);
            this.cboEmployee.Name = ResourceStrings.GetString2(159226);
            this.cboEmployee.Size = new System.Drawing.Size(229, 24);
            this.cboEmployee.TabIndex = 33;
            this.cboEmployee.ToolTipText = "";
            // 
            // label6
            // 
            this.label6.Appearance.FontSizeDelta = 1;
            this.label6.Appearance.Options.UseFont = true;
            this.label6.Location = new System.Drawing.Point(33, 193);
            this.label6.Name = ResourceStrings.GetString2(159249);
            this.label6.Size = new System.Drawing.Size(45, 14);
            this.label6.TabIndex = 34;
            this.label6.Text = ResourceStrings.GetString2(159276);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.btnReset);
            this.buttonPanel.Controls.Add(this.btnSearch);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new System.Drawing.Point(743, 0);
            this.buttonPanel.Name = ResourceStrings.GetString2(159293);
            this.buttonPanel.Size = new System.Drawing.Size(90, 266);
            this.buttonPanel.TabIndex = 1;
            // 
            // btnReset
            // 
            this.btnReset.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.btnReset.Location = new System.Drawing.Point(6, 46);
            this.btnReset.Name = ResourceStrings.GetString2(108433);
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = ResourceStrings.GetString2(158215);
            this.btnReset.ToolTip = ResourceStrings.GetString2(159328);
            this.btnReset.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnReset.ToolTipTitle = ResourceStrings.GetString2(159349);
            this.btnReset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.Image = LIS.Properties.Resources.Search_Dark;
            this.btnSearch.Location = new System.Drawing.Point(6, 17);
            this.btnSearch.Name = ResourceStrings.GetString2(159378);
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = ResourceStrings.GetString2(159397);
            this.btnSearch.ToolTip = ResourceStrings.GetString2(159408);
            this.btnSearch.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.btnSearch.ToolTipTitle = ResourceStrings.GetString2(159349);
            this.btnSearch.Click += new System.EventHandler(this.Search_Click);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.actionLogGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 270);
            this.gridPanel.Name = ResourceStrings.GetString2(159425);
            this.gridPanel.Size = new System.Drawing.Size(833, 311);
            this.gridPanel.TabIndex = 2;
            // 
            // actionLogGrid
            // 
            this.actionLogGrid.BeforeColumnHeaderMouseClick = null;
            this.actionLogGrid.BeforeResetOrderMouseClick = null;
            this.actionLogGrid.FirstTextBox = null;
            this.actionLogGrid.SecondTextBox = null;
            this.actionLogGrid.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Ascending;
            this.actionLogGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionLogGrid.FilterPanelEnabled = true;
            this.actionLogGrid.SelectedEntityId = null;
            this.actionLogGrid.EntityStatusSelection = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
            this.actionLogGrid.GridStatus = null;
            this.actionLogGrid.SelectionLocked = false;
            this.actionLogGrid.IsReady = false;
            this.actionLogGrid.Location = new System.Drawing.Point(0, 0);
            this.actionLogGrid.MultiSelect = false;
            this.actionLogGrid.Name = ResourceStrings.GetString2(8803);
            this.actionLogGrid.OtherReportParams = null;
            this.actionLogGrid.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.PDF;
            this.actionLogGrid.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.actionLogGrid.ColumnLayout = SortOrder2.None;
            this.actionLogGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.actionLogGrid.ShowRowIndicator = false;
            this.actionLogGrid.Size = new System.Drawing.Size(833, 311);
            this.actionLogGrid.TabIndex = 0;
            this.actionLogGrid.ReportItemVisible = true;
            // 
            // patientLookup
            // 
            this.patientLookup.CheckText = ResourceStrings.GetString2(18050);
            this.patientLookup.IsChecked = false;
            this.patientLookup.IgnoredOnSearch = true;
            this.patientLookup.Location = new System.Drawing.Point(396, 15);
            this.patientLookup.Margin = new System.Windows.Forms.Padding(0);
            this.patientLookup.Name = ResourceStrings.GetString2(108988);
            this.patientLookup.CheckPanelVisible = true;
            this.patientLookup.ShowLoadingForm = true;
            this.patientLookup.WarningVisible = true;
            this.patientLookup.Size = new System.Drawing.Size(308, 223);
            this.patientLookup.TabIndex = 43;
            this.patientLookup.UseSelectable = false;
            // 
            // ExpressActionLogFilterForm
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
            this.ClientSize = new System.Drawing.Size(833, 581);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ExpressActionLogFilterForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "ExpressActionLogFilterForm";
            this.Text = "Action Log Filters";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
