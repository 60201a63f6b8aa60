namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm : EntityEditForm
    {
        private LabeledStatusBox btnors;
        private LabeledStatusBox cbPhysician2;
        private LabeledStatusBox cbSearchFromYear;
        private LIS.Express.Controls.ExpressSelectAge deFromDate;
        private LIS.Express.Controls.ExpressSelectAge deToDate;
        private DevExpress.XtraEditors.SimpleButton grdPatientFacilities;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            MIVITIX.Core.Domain.Data.ComplexTypes.Age fromAge = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            MIVITIX.Core.Domain.Data.ComplexTypes.Age toAge = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingPermittedDiagnosisForm));
            this.cbSearchFromYear = new LabeledStatusBox();
            this.btnors = new LabeledStatusBox();
            this.cbPhysician2 = new LabeledStatusBox();
            this.diagnosisFilter = new MaskedTextEditor();
            this.cptCodeEditor = new SearchLookUpEditor();
            this.diagnosisComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.deFromDate = new LIS.Express.Controls.ExpressSelectAge();
            this.deToDate = new LIS.Express.Controls.ExpressSelectAge();
            this.allClientsFilter = new RelationSelector();
            this.allBillTypesFilter = new LookupPanel();
            this.allPayersFilter = new LookupPanel();
            this.codeLookup = new CommentButton();
            this.grdPatientFacilities = new DevExpress.XtraEditors.SimpleButton();
            this.codeList = new RelationSelector();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosisComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.codeList);
            this.topPanel.Controls.Add(this.grdPatientFacilities);
            this.topPanel.Controls.Add(this.codeLookup);
            this.topPanel.Controls.Add(this.allPayersFilter);
            this.topPanel.Controls.Add(this.allBillTypesFilter);
            this.topPanel.Controls.Add(this.allClientsFilter);
            this.topPanel.Controls.Add(this.diagnosisComboBox);
            this.topPanel.Controls.Add(this.cptCodeEditor);
            this.topPanel.Controls.Add(this.diagnosisFilter);
            this.topPanel.Controls.Add(this.cbPhysician2);
            this.topPanel.Controls.Add(this.btnors);
            this.topPanel.Controls.Add(this.cbSearchFromYear);
            this.topPanel.MaximumSize = new System.Drawing.Size(1120, 374);
            this.topPanel.MinimumSize = new System.Drawing.Size(1120, 374);
            this.topPanel.Size = new System.Drawing.Size(1120, 374);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.cbSearchFromYear, 0);
            this.topPanel.Controls.SetChildIndex(this.btnors, 0);
            this.topPanel.Controls.SetChildIndex(this.cbPhysician2, 0);
            this.topPanel.Controls.SetChildIndex(this.diagnosisFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.cptCodeEditor, 0);
            this.topPanel.Controls.SetChildIndex(this.diagnosisComboBox, 0);
            this.topPanel.Controls.SetChildIndex(this.allClientsFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.allBillTypesFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.allPayersFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.codeLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.grdPatientFacilities, 0);
            this.topPanel.Controls.SetChildIndex(this.codeList, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 378);
            this.gridPanel.Size = new System.Drawing.Size(1120, 267);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1031, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 374);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 203);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(1120, 263);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1120, 4);
            // 
            // cbSearchFromYear
            // 
            this.cbSearchFromYear.LabelText = "select_from_year";
            this.cbSearchFromYear.Location = new System.Drawing.Point(8, 12);
            this.cbSearchFromYear.Name = "cbSearchFromYear";
            this.cbSearchFromYear.BadgeVisible = true;
            this.cbSearchFromYear.ShowLabelToolTips = true;
            this.cbSearchFromYear.Size = new System.Drawing.Size(52, 20);
            this.cbSearchFromYear.TabIndex = 25;
            this.cbSearchFromYear.TabStop = false;
            this.cbSearchFromYear.LabelToolTip = "";
            this.cbSearchFromYear.LabelUseMnemonic = false;
            // 
            // btnors
            // 
            this.btnors.LabelText = "select_to_year";
            this.btnors.Location = new System.Drawing.Point(8, 43);
            this.btnors.Name = "btnors";
            this.btnors.BadgeVisible = true;
            this.btnors.ShowLabelToolTips = true;
            this.btnors.Size = new System.Drawing.Size(72, 20);
            this.btnors.TabIndex = 26;
            this.btnors.TabStop = false;
            this.btnors.LabelToolTip = "";
            this.btnors.LabelUseMnemonic = false;
            // 
            // cbPhysician2
            // 
            this.cbPhysician2.LabelText = "SpecimenDescriptor";
            this.cbPhysician2.Location = new System.Drawing.Point(8, 71);
            this.cbPhysician2.Name = "expressSelectPatientVisit1";
            this.cbPhysician2.BadgeVisible = false;
            this.cbPhysician2.ShowLabelToolTips = true;
            this.cbPhysician2.Size = new System.Drawing.Size(64, 20);
            this.cbPhysician2.TabIndex = 27;
            this.cbPhysician2.TabStop = false;
            this.cbPhysician2.LabelToolTip = "";
            this.cbPhysician2.LabelUseMnemonic = false;
            // 
            // diagnosisFilter
            // 
            this.diagnosisFilter.DisabledForeColor = System.Drawing.Color.Empty;
            this.diagnosisFilter.EditMask = "";
            this.diagnosisFilter.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.diagnosisFilter.Location = new System.Drawing.Point(86, 11);
            this.diagnosisFilter.Name = ResourceStrings.GetString2(349886);
            this.diagnosisFilter.ShowPlaceHolderChars = true;
            this.diagnosisFilter.Size = new System.Drawing.Size(275, 20);
            this.diagnosisFilter.TabIndex = 0;
            // 
            // cptCodeEditor
            // 
            this.cptCodeEditor.DesignTimeElementType = null;
            this.cptCodeEditor.SelectedRowId = null;
            this.cptCodeEditor.IgnoredOnSearch = false;
            this.cptCodeEditor.Location = new System.Drawing.Point(86, 42);
            this.cptCodeEditor.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cptCodeEditor.MinimumSize = new System.Drawing.Size(100, 24);
            this.cptCodeEditor.Name = "cbSearchToYear";
            this.cptCodeEditor.Size = new System.Drawing.Size(275, 24);
            this.cptCodeEditor.TabIndex = 1;
            this.cptCodeEditor.ToolTipText = "";
            // 
            // diagnosisComboBox
            // 
            this.diagnosisComboBox.Location = new System.Drawing.Point(86, 74);
            this.diagnosisComboBox.Name = "tbSearchFlowchart";
            this.diagnosisComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.diagnosisComboBox.Properties.DropDownRows = 4;
            this.diagnosisComboBox.Size = new System.Drawing.Size(275, 20);
            this.diagnosisComboBox.TabIndex = 2;
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.DropDownRows = 4;
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // deFromDate
            // 
            fromAge.Days = 0;
            fromAge.Months = 0;
            fromAge.Years = 0;
            this.deFromDate.Age = fromAge;
            this.deFromDate.Days = 0;
            this.deFromDate.Location = new System.Drawing.Point(56, 23);
            this.deFromDate.Months = 0;
            this.deFromDate.Name = "deFromDate";
            this.deFromDate.Size = new System.Drawing.Size(193, 49);
            this.deFromDate.TabIndex = 0;
            this.deFromDate.Years = 0;
            // 
            // deToDate
            // 
            toAge.Days = 0;
            toAge.Months = 0;
            toAge.Years = 0;
            this.deToDate.Age = toAge;
            this.deToDate.Days = 0;
            this.deToDate.Location = new System.Drawing.Point(56, 78);
            this.deToDate.Months = 0;
            this.deToDate.Name = "deToDate";
            this.deToDate.Size = new System.Drawing.Size(193, 49);
            this.deToDate.TabIndex = 1;
            this.deToDate.Years = 0;
            // 
            // allClientsFilter
            // 
            this.allClientsFilter.CheckText = ResourceStrings.GetString2(17756);
            this.allClientsFilter.IsChecked = false;
            this.allClientsFilter.IgnoredOnSearch = true;
            this.allClientsFilter.Location = new System.Drawing.Point(391, 176);
            this.allClientsFilter.Margin = new System.Windows.Forms.Padding(0);
            this.allClientsFilter.Name = "tbSearchLastName";
            this.allClientsFilter.CheckPanelVisible = true;
            this.allClientsFilter.ShowLoadingForm = true;
            this.allClientsFilter.WarningVisible = true;
            this.allClientsFilter.Size = new System.Drawing.Size(240, 180);
            this.allClientsFilter.TabIndex = 6;
            this.allClientsFilter.UseSelectable = false;
            // 
            // allBillTypesFilter
            // 
            this.allBillTypesFilter.CaptionText = ResourceStrings.GetString2(17694);
            this.allBillTypesFilter.SelectAll = false;
            this.allBillTypesFilter.IgnoredOnSearch = true;
            this.allBillTypesFilter.Location = new System.Drawing.Point(391, 11);
            this.allBillTypesFilter.Margin = new System.Windows.Forms.Padding(0);
            this.allBillTypesFilter.Name = "sampleID";
            this.allBillTypesFilter.ShowCheckPanel = true;
            this.allBillTypesFilter.ShowSelectColumn = true;
            this.allBillTypesFilter.ShowRequiredMark = true;
            this.allBillTypesFilter.Size = new System.Drawing.Size(240, 160);
            this.allBillTypesFilter.TabIndex = 3;
            this.allBillTypesFilter.ExcludeInactive = false;
            this.allBillTypesFilter.UseSelectable = false;
            this.allBillTypesFilter.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.OnSelectionRefreshed);
            // 
            // allPayersFilter
            // 
            this.allPayersFilter.CaptionText = ResourceStrings.GetString2(18067);
            this.allPayersFilter.SelectAll = false;
            this.allPayersFilter.IgnoredOnSearch = true;
            this.allPayersFilter.Location = new System.Drawing.Point(650, 12);
            this.allPayersFilter.Margin = new System.Windows.Forms.Padding(0);
            this.allPayersFilter.Name = "cbPhysician";
            this.allPayersFilter.ShowCheckPanel = true;
            this.allPayersFilter.ShowSelectColumn = true;
            this.allPayersFilter.ShowRequiredMark = true;
            this.allPayersFilter.Size = new System.Drawing.Size(240, 159);
            this.allPayersFilter.TabIndex = 4;
            this.allPayersFilter.ExcludeInactive = false;
            this.allPayersFilter.UseSelectable = false;
            // 
            // codeLookup
            // 
            this.codeLookup.ButtonText = "Search";
            this.codeLookup.Enabled = false;
            this.codeLookup.Location = new System.Drawing.Point(913, 23);
            this.codeLookup.Name = "btnSearchPatients";
            this.codeLookup.Size = new System.Drawing.Size(112, 23);
            this.codeLookup.TabIndex = 8;
            this.codeLookup.UseAsyncLoad = false;
            // 
            // grdPatientFacilities
            // 
            this.grdPatientFacilities.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grdPatientFacilities.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.grdPatientFacilities.ImageOptions.Image = LIS.Properties.Resources.info_icon_16;
            this.grdPatientFacilities.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.grdPatientFacilities.Location = new System.Drawing.Point(362, 43);
            this.grdPatientFacilities.Name = "grdPatientFacilities";
            this.grdPatientFacilities.Size = new System.Drawing.Size(20, 20);
            this.grdPatientFacilities.TabIndex = 91;
            this.grdPatientFacilities.ToolTip = "Continue to add Facilities";
            // 
            // codeList
            // 
            this.codeList.CheckText = ResourceStrings.GetString2(151221);
            this.codeList.IsChecked = false;
            this.codeList.IgnoredOnSearch = true;
            this.codeList.Location = new System.Drawing.Point(9, 105);
            this.codeList.Margin = new System.Windows.Forms.Padding(0);
            this.codeList.Name = "grdPatientFlowsheets";
            this.codeList.CheckPanelVisible = false;
            this.codeList.ShowLoadingForm = true;
            this.codeList.WarningVisible = true;
            this.codeList.Size = new System.Drawing.Size(353, 251);
            this.codeList.TabIndex = 92;
            this.codeList.UseSelectable = false;
            // 
            // BillingPermittedDiagnosisForm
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
            this.ClientSize = new System.Drawing.Size(1120, 645);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = "PatientSearch";
            this.Text = "Patient Search";
            this.Activated += new System.EventHandler(this.OnCodeOptionsEnabled);
            this.Deactivate += new System.EventHandler(this.OnCodeOptionsDisabled);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosisComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
