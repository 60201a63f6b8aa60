namespace App.Billing
{
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using LIS.Express.Controls;
    using LIS.Express.Controls.Button;
    
 
    partial class AgeSelectionForm
    {
        private ExpressSelectAge ageFromSelector;
        private ExpressSelectAge ageToSelector;
        private LookupPanel billTypeFilter;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private RelationSelector clientFilter;
        private CommentButton commentButtons;
        private SearchLookUpEditor cptCodeLookup;
        private LabeledStatusBox diagnosisTypeFilterBox;
        private DevExpress.XtraEditors.ComboBoxEdit genderComboBox;
        private MaskedTextEditor gridDataSource;
        private DevExpress.XtraEditors.SimpleButton noEditedFieldAlertButton;
        private LookupPanel payerFilter;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryStatusComboBox;
        private LabeledStatusBox ruleTypeFilterBox;
        private LabeledStatusBox statusFilterBox;
        /// <summary>
        /// nachalo na InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            MIVITIX.Core.Domain.Data.ComplexTypes.Age ageFromValue = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            MIVITIX.Core.Domain.Data.ComplexTypes.Age ageToValue = new MIVITIX.Core.Domain.Data.ComplexTypes.Age();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AgeSelectionForm));
            this.diagnosisTypeFilterBox = new LabeledStatusBox();
            this.ruleTypeFilterBox = new LabeledStatusBox();
            this.statusFilterBox = new LabeledStatusBox();
            this.gridDataSource = new MaskedTextEditor();
            this.cptCodeLookup = new SearchLookUpEditor();
            this.genderComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.repositoryStatusComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ageFromSelector = new ExpressSelectAge();
            this.ageToSelector = new ExpressSelectAge();
            this.clientFilter = new RelationSelector();
            this.billTypeFilter = new LookupPanel();
            this.payerFilter = new LookupPanel();
            this.commentButtons = new CommentButton();
            this.noEditedFieldAlertButton = new DevExpress.XtraEditors.SimpleButton();
            this.quantityButton = new ExpressQuantityButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.genderComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryStatusComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.clearButton);
            this.topPanel.Controls.Add(this.quantityButton);
            this.topPanel.Controls.Add(this.noEditedFieldAlertButton);
            this.topPanel.Controls.Add(this.commentButtons);
            this.topPanel.Controls.Add(this.payerFilter);
            this.topPanel.Controls.Add(this.billTypeFilter);
            this.topPanel.Controls.Add(this.clientFilter);
            this.topPanel.Controls.Add(this.genderComboBox);
            this.topPanel.Controls.Add(this.cptCodeLookup);
            this.topPanel.Controls.Add(this.gridDataSource);
            this.topPanel.Controls.Add(this.statusFilterBox);
            this.topPanel.Controls.Add(this.ruleTypeFilterBox);
            this.topPanel.Controls.Add(this.diagnosisTypeFilterBox);
            this.topPanel.MaximumSize = new System.Drawing.Size(1120, 374);
            this.topPanel.MinimumSize = new System.Drawing.Size(1120, 374);
            this.topPanel.Size = new System.Drawing.Size(1120, 374);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.diagnosisTypeFilterBox, 0);
            this.topPanel.Controls.SetChildIndex(this.ruleTypeFilterBox, 0);
            this.topPanel.Controls.SetChildIndex(this.statusFilterBox, 0);
            this.topPanel.Controls.SetChildIndex(this.gridDataSource, 0);
            this.topPanel.Controls.SetChildIndex(this.cptCodeLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.genderComboBox, 0);
            this.topPanel.Controls.SetChildIndex(this.clientFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.billTypeFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.payerFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.commentButtons, 0);
            this.topPanel.Controls.SetChildIndex(this.noEditedFieldAlertButton, 0);
            this.topPanel.Controls.SetChildIndex(this.quantityButton, 0);
            this.topPanel.Controls.SetChildIndex(this.clearButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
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
            // headerPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1120, 4);
            // 
            // diagnosisTypeFilterBox
            // 
            this.diagnosisTypeFilterBox.LabelText = global::App.Billing.ResourceStrings.GetString2(187014);
            this.diagnosisTypeFilterBox.Location = new System.Drawing.Point(8, 17);
            this.diagnosisTypeFilterBox.Name = global::App.Billing.ResourceStrings.GetString2(183044);
            this.diagnosisTypeFilterBox.BadgeVisible = true;
            this.diagnosisTypeFilterBox.ShowLabelToolTips = true;
            this.diagnosisTypeFilterBox.Size = new System.Drawing.Size(52, 20);
            this.diagnosisTypeFilterBox.TabIndex = 25;
            this.diagnosisTypeFilterBox.TabStop = false;
            this.diagnosisTypeFilterBox.LabelToolTip = "";
            this.diagnosisTypeFilterBox.LabelUseMnemonic = false;
            // 
            // ruleTypeFilterBox
            // 
            this.ruleTypeFilterBox.LabelText = global::App.Billing.ResourceStrings.GetString2(354175);
            this.ruleTypeFilterBox.Location = new System.Drawing.Point(8, 48);
            this.ruleTypeFilterBox.Name = global::App.Billing.ResourceStrings.GetString2(354196);
            this.ruleTypeFilterBox.BadgeVisible = true;
            this.ruleTypeFilterBox.ShowLabelToolTips = true;
            this.ruleTypeFilterBox.Size = new System.Drawing.Size(72, 20);
            this.ruleTypeFilterBox.TabIndex = 26;
            this.ruleTypeFilterBox.TabStop = false;
            this.ruleTypeFilterBox.LabelToolTip = "";
            this.ruleTypeFilterBox.LabelUseMnemonic = false;
            // 
            // statusFilterBox
            // 
            this.statusFilterBox.LabelText = global::App.Billing.ResourceStrings.GetString2(354221);
            this.statusFilterBox.Location = new System.Drawing.Point(8, 76);
            this.statusFilterBox.Name = global::App.Billing.ResourceStrings.GetString2(354236);
            this.statusFilterBox.BadgeVisible = false;
            this.statusFilterBox.ShowLabelToolTips = true;
            this.statusFilterBox.Size = new System.Drawing.Size(64, 20);
            this.statusFilterBox.TabIndex = 27;
            this.statusFilterBox.TabStop = false;
            this.statusFilterBox.LabelToolTip = "";
            this.statusFilterBox.LabelUseMnemonic = false;
            // 
            // gridDataSource
            // 
            this.gridDataSource.DisabledForeColor = System.Drawing.Color.Empty;
            this.gridDataSource.EditMask = "";
            this.gridDataSource.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.gridDataSource.Location = new System.Drawing.Point(86, 16);
            this.gridDataSource.Name = global::App.Billing.ResourceStrings.GetString2(349886);
            this.gridDataSource.ShowPlaceHolderChars = true;
            this.gridDataSource.Size = new System.Drawing.Size(483, 20);
            this.gridDataSource.TabIndex = 0;
            // 
            // cptCodeLookup
            // 
            this.cptCodeLookup.DesignTimeElementType = null;
            this.cptCodeLookup.SelectedRowId = null;
            this.cptCodeLookup.IgnoredOnSearch = false;
            this.cptCodeLookup.Location = new System.Drawing.Point(86, 47);
            this.cptCodeLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cptCodeLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.cptCodeLookup.Name = global::App.Billing.ResourceStrings.GetString2(322839);
            this.cptCodeLookup.Size = new System.Drawing.Size(483, 24);
            this.cptCodeLookup.TabIndex = 1;
            this.cptCodeLookup.ToolTipText = "";
            // 
            // genderComboBox
            // 
            this.genderComboBox.Location = new System.Drawing.Point(86, 79);
            this.genderComboBox.Name = global::App.Billing.ResourceStrings.GetString2(307170);
            this.genderComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.genderComboBox.Properties.DropDownRows = 4;
            this.genderComboBox.Size = new System.Drawing.Size(194, 20);
            this.genderComboBox.TabIndex = 2;
            this.repositoryStatusComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryStatusComboBox.DropDownRows = 4;
            this.repositoryStatusComboBox.Name = global::App.Billing.ResourceStrings.GetString2(354259);
            // 
            // ageFromSelector
            // 
            ageFromValue.Days = 0;
            ageFromValue.Months = 0;
            ageFromValue.Years = 0;
            this.ageFromSelector.Age = ageFromValue;
            this.ageFromSelector.Days = 0;
            this.ageFromSelector.Location = new System.Drawing.Point(56, 23);
            this.ageFromSelector.Months = 0;
            this.ageFromSelector.Name = global::App.Billing.ResourceStrings.GetString2(354286);
            this.ageFromSelector.Size = new System.Drawing.Size(193, 49);
            this.ageFromSelector.TabIndex = 0;
            this.ageFromSelector.Years = 0;
            // 
            // ageToSelector
            // 
            ageToValue.Days = 0;
            ageToValue.Months = 0;
            ageToValue.Years = 0;
            this.ageToSelector.Age = ageToValue;
            this.ageToSelector.Days = 0;
            this.ageToSelector.Location = new System.Drawing.Point(56, 78);
            this.ageToSelector.Months = 0;
            this.ageToSelector.Name = global::App.Billing.ResourceStrings.GetString2(354321);
            this.ageToSelector.Size = new System.Drawing.Size(193, 49);
            this.ageToSelector.TabIndex = 1;
            this.ageToSelector.Years = 0;
            // 
            // clientFilter
            // 
            this.clientFilter.CheckText = global::App.Billing.ResourceStrings.GetString2(17756);
            this.clientFilter.IsChecked = false;
            this.clientFilter.IgnoredOnSearch = true;
            this.clientFilter.Location = new System.Drawing.Point(298, 122);
            this.clientFilter.Margin = new System.Windows.Forms.Padding(0);
            this.clientFilter.Name = global::App.Billing.ResourceStrings.GetString2(354356);
            this.clientFilter.CheckPanelVisible = true;
            this.clientFilter.ShowLoadingForm = true;
            this.clientFilter.WarningVisible = true;
            this.clientFilter.Size = new System.Drawing.Size(271, 218);
            this.clientFilter.TabIndex = 6;
            this.clientFilter.UseSelectable = false;
            // 
            // billTypeFilter
            // 
            this.billTypeFilter.CaptionText = global::App.Billing.ResourceStrings.GetString2(17694);
            this.billTypeFilter.SelectAll = false;
            this.billTypeFilter.IgnoredOnSearch = true;
            this.billTypeFilter.Location = new System.Drawing.Point(9, 122);
            this.billTypeFilter.Margin = new System.Windows.Forms.Padding(0);
            this.billTypeFilter.Name = global::App.Billing.ResourceStrings.GetString2(354409);
            this.billTypeFilter.ShowCheckPanel = true;
            this.billTypeFilter.ShowSelectColumn = true;
            this.billTypeFilter.ShowRequiredMark = true;
            this.billTypeFilter.Size = new System.Drawing.Size(271, 218);
            this.billTypeFilter.TabIndex = 3;
            this.billTypeFilter.ExcludeInactive = false;
            this.billTypeFilter.UseSelectable = false;
            this.billTypeFilter.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.OnFilterChanged);
            // 
            // payerFilter
            // 
            this.payerFilter.CaptionText = global::App.Billing.ResourceStrings.GetString2(18067);
            this.payerFilter.SelectAll = false;
            this.payerFilter.IgnoredOnSearch = true;
            this.payerFilter.Location = new System.Drawing.Point(587, 122);
            this.payerFilter.Margin = new System.Windows.Forms.Padding(0);
            this.payerFilter.Name = global::App.Billing.ResourceStrings.GetString2(354466);
            this.payerFilter.ShowCheckPanel = true;
            this.payerFilter.ShowSelectColumn = true;
            this.payerFilter.ShowRequiredMark = true;
            this.payerFilter.Size = new System.Drawing.Size(271, 218);
            this.payerFilter.TabIndex = 4;
            this.payerFilter.ExcludeInactive = false;
            this.payerFilter.UseSelectable = false;
            // 
            // commentButtons
            // 
            this.commentButtons.ButtonText = global::App.Billing.ResourceStrings.GetString2(17804);
            this.commentButtons.Enabled = false;
            this.commentButtons.Location = new System.Drawing.Point(870, 52);
            this.commentButtons.Name = global::App.Billing.ResourceStrings.GetString2(163857);
            this.commentButtons.Size = new System.Drawing.Size(145, 23);
            this.commentButtons.TabIndex = 8;
            this.commentButtons.UseAsyncLoad = false;
            // 
            // noEditedFieldAlertButton
            // 
            this.noEditedFieldAlertButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.noEditedFieldAlertButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.noEditedFieldAlertButton.ImageOptions.Image = global::LIS.Properties.Resources.info_icon_16;
            this.noEditedFieldAlertButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.noEditedFieldAlertButton.Location = new System.Drawing.Point(587, 48);
            this.noEditedFieldAlertButton.Name = global::App.Billing.ResourceStrings.GetString2(14471);
            this.noEditedFieldAlertButton.Size = new System.Drawing.Size(20, 20);
            this.noEditedFieldAlertButton.TabIndex = 91;
            this.noEditedFieldAlertButton.ToolTip = global::App.Billing.ResourceStrings.GetString2(200571);
            // 
            // quantityButton
            // 
            this.quantityButton.ButtonText = global::App.Billing.ResourceStrings.GetString2(151221);
            this.quantityButton.Location = new System.Drawing.Point(870, 16);
            this.quantityButton.Name = global::App.Billing.ResourceStrings.GetString2(354755);
            this.quantityButton.SelectedAmount = 0;
            this.quantityButton.Size = new System.Drawing.Size(145, 28);
            this.quantityButton.TabIndex = 92;
            this.quantityButton.TotalAmount = 0;
            this.quantityButton._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent((sender, e) => this.ConfigurationAsync());
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(870, 86);
            this.clearButton.Name = global::App.Billing.ResourceStrings.GetString2(351712);
            this.clearButton.Size = new System.Drawing.Size(131, 23);
            this.clearButton.TabIndex = 93;
            this.clearButton.Text = global::App.Billing.ResourceStrings.GetString2(351729);
            this.clearButton.Click += new System.EventHandler(this.OnClearClick);
            // 
            // this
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
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(global::App.Billing.ResourceStrings.GetString2(354788))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1154, 3000);
            this.MinimumSize = new System.Drawing.Size(1154, 707);
            this.Name = global::App.Billing.ResourceStrings.GetString2(354875);
            this.Text = global::App.Billing.ResourceStrings.GetString2(117816);
            this.Activated += new System.EventHandler(this.OnEditBegin);
            this.Deactivate += new System.EventHandler(this.OnEditEnd);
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
            ((System.ComponentModel.ISupportInitialize)(this.genderComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryStatusComboBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
