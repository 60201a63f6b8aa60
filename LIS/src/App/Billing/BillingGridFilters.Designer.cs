namespace App.Billing
{
    partial class BillingGridFilters
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(BillingGridFilters));
			this.descriptionEdit = new LabeledStatusBox();
			this.nameTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
			this.ruleCodeEdit = new LabeledStatusBox();
			this.allPayersCheck = new DevExpress.XtraEditors.CheckEdit();
			this.billToPatientCheck = new DevExpress.XtraEditors.CheckEdit();
			this.billToClientCheck = new DevExpress.XtraEditors.CheckEdit();
			this.ruleGroup = new DevExpress.XtraEditors.GroupControl();
			this.organismLookup = new RelationSelector();
			this.clientSelector = new RelationSelector();
			this.billTypeGroup = new LookupPanel();
			this.billTypeSelector = new LookupPanel();
			this.priorityEdit = new LabeledStatusBox();
			this.ruleNameEdit = new LabeledStatusBox();
			this.chargeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chargeTarget = new SearchLookUpEditor();
			this.effectiveDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.commentsSection = new SearchLookUpControl();
			this.notesTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
			this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
			this.priceEdit = new LabeledStatusBox();
			this.commentButton = new CommentButton();
			this.unsavedChangesButton = new DevExpress.XtraEditors.SimpleButton();
			this.editedFieldButton = new DevExpress.XtraEditors.SimpleButton();
			this.cptCodeGrid = new MultiSelectLookUp();
			this.cloneRuleButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
			((System.Windows.Forms.Control)this.topPanel).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
			((System.Windows.Forms.Control)this.gridPanel).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
			((System.Windows.Forms.Control)this.rightPanel).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
			((System.Windows.Forms.Control)this.toolbarPanel).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
			((System.Windows.Forms.Control)this.statusPanel).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.allPayersCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.billToPatientCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.billToClientCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ruleGroup)).BeginInit();
			((System.Windows.Forms.Control)this.ruleGroup).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chargeComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.notesTextEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.cloneRuleButton);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.cptCodeGrid);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.editedFieldButton);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.unsavedChangesButton);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.commentButton);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.priceEdit);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.effectiveDateEdit);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.chargeTarget);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.chargeComboBox);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.ruleNameEdit);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.priorityEdit);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.ruleGroup);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.nameTextEdit);
			((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.descriptionEdit);
			((System.Windows.Forms.Control)this.topPanel).Size = new System.Drawing.Size(1221, 384);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.rightPanel, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.descriptionEdit, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.nameTextEdit, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.ruleGroup, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.priorityEdit, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.ruleNameEdit, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.chargeComboBox, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.chargeTarget, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.effectiveDateEdit, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.priceEdit, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.commentButton, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.unsavedChangesButton, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.editedFieldButton, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.cptCodeGrid, 0);
			((System.Windows.Forms.Control)this.topPanel).Controls.SetChildIndex((System.Windows.Forms.Control)this.cloneRuleButton, 0);
			// 
			// gridPanel
			// 
			((DevExpress.XtraEditors.XtraScrollableControl)this.gridPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			((DevExpress.XtraEditors.XtraScrollableControl)this.gridPanel).Appearance.Options.UseBackColor = true;
			((DevExpress.XtraEditors.XtraScrollableControl)this.gridPanel).Appearance.Options.UseBorderColor = true;
			((System.Windows.Forms.Control)this.gridPanel).Location = new System.Drawing.Point(0, 388);
			((System.Windows.Forms.Control)this.gridPanel).Size = new System.Drawing.Size(1221, 400);
			// 
			// rightPanel
			// 
			((System.Windows.Forms.Control)this.rightPanel).Location = new System.Drawing.Point(1132, 0);
			((System.Windows.Forms.Control)this.rightPanel).Size = new System.Drawing.Size(89, 384);
			// 
			// toolbarPanel
			// 
			((System.Windows.Forms.Control)this.toolbarPanel).Size = new System.Drawing.Size(89, 171);
			// 
			// statusPanel
			// 
			((System.Windows.Forms.Control)this.statusPanel).Location = new System.Drawing.Point(0, 171);
			((System.Windows.Forms.Control)this.statusPanel).Size = new System.Drawing.Size(89, 213);
			// 
			// toolbar
			// 
			this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.toolbar.Appearance.Options.UseBackColor = true;
			// 
			// grid
			// 
			this.grid.AutoSizeColumns = true;
			((System.Windows.Forms.Control)this.grid).Size = new System.Drawing.Size(1221, 396);
			this.grid.ShowFooter = true;
			// 
			// HeaderPanel
			// 
			((DevExpress.XtraEditors.XtraScrollableControl)this.HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			((DevExpress.XtraEditors.XtraScrollableControl)this.HeaderPanel).Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(1221, 4);
			// 
			// descriptionEdit
			// 
			this.descriptionEdit.LabelText = ResourceStrings.GetString2(160931);
			this.descriptionEdit.Location = new System.Drawing.Point(24, 18);
			this.descriptionEdit.Name = ResourceStrings.GetString2(158894);
			this.descriptionEdit.BadgeVisible = true;
			this.descriptionEdit.ShowLabelToolTips = true;
			this.descriptionEdit.Size = new System.Drawing.Size(51, 21);
			this.descriptionEdit.TabIndex = 51;
			this.descriptionEdit.TabStop = false;
			this.descriptionEdit.LabelToolTip = "";
			this.descriptionEdit.LabelUseMnemonic = false;
			// 
			// nameTextEdit
			// 
			this.nameTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
			this.nameTextEdit.Location = new System.Drawing.Point(138, 15);
			this.nameTextEdit.Name = ResourceStrings.GetString2(322979);
			this.nameTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.nameTextEdit.SaveLiteral = true;
			this.nameTextEdit.Size = new System.Drawing.Size(247, 20);
			this.nameTextEdit.TabIndex = 0;
			// 
			// ruleCodeEdit
			// 
			this.ruleCodeEdit.LabelText = ResourceStrings.GetString2(151131);
			this.ruleCodeEdit.Location = new System.Drawing.Point(12, 23);
			this.ruleCodeEdit.Name = ResourceStrings.GetString2(158997);
			this.ruleCodeEdit.BadgeVisible = true;
			this.ruleCodeEdit.ShowLabelToolTips = true;
			this.ruleCodeEdit.Size = new System.Drawing.Size(51, 21);
			this.ruleCodeEdit.TabIndex = 52;
			this.ruleCodeEdit.TabStop = false;
			this.ruleCodeEdit.LabelToolTip = "";
			this.ruleCodeEdit.LabelUseMnemonic = false;
			// 
			// allPayersCheck
			// 
			this.allPayersCheck.Location = new System.Drawing.Point(113, 21);
			this.allPayersCheck.Name = ResourceStrings.GetString2(349903);
			this.allPayersCheck.Properties.Appearance.FontSizeDelta = 1;
			this.allPayersCheck.Properties.Appearance.Options.UseFont = true;
			this.allPayersCheck.Properties.Caption = ResourceStrings.GetString2(258426);
			this.allPayersCheck.Size = new System.Drawing.Size(76, 19);
			this.allPayersCheck.TabIndex = 0;
			this.allPayersCheck.CheckStateChanged += new System.EventHandler(this.RefreshRuleGrid);
			// 
			// billToPatientCheck
			// 
			this.billToPatientCheck.Location = new System.Drawing.Point(297, 21);
			this.billToPatientCheck.Name = ResourceStrings.GetString2(349971);
			this.billToPatientCheck.Properties.Appearance.FontSizeDelta = 1;
			this.billToPatientCheck.Properties.Appearance.Options.UseFont = true;
			this.billToPatientCheck.Properties.Caption = ResourceStrings.GetString2(152077);
			this.billToPatientCheck.Size = new System.Drawing.Size(60, 19);
			this.billToPatientCheck.TabIndex = 2;
			this.billToPatientCheck.CheckStateChanged += new System.EventHandler(this.RefreshRuleGridOnClick);
			// 
			// billToClientCheck
			// 
			this.billToClientCheck.Location = new System.Drawing.Point(215, 21);
			this.billToClientCheck.Name = ResourceStrings.GetString2(349940);
			this.billToClientCheck.Properties.Appearance.FontSizeDelta = 1;
			this.billToClientCheck.Properties.Appearance.Options.UseFont = true;
			this.billToClientCheck.Properties.Caption = ResourceStrings.GetString2(147337);
			this.billToClientCheck.Size = new System.Drawing.Size(54, 19);
			this.billToClientCheck.TabIndex = 1;
			this.billToClientCheck.CheckStateChanged += new System.EventHandler(this.RefreshRuleGridOnChange);
			// 
			// ruleGroup
			// 
			this.ruleGroup.AppearanceCaption.FontSizeDelta = 1;
			this.ruleGroup.AppearanceCaption.Options.UseFont = true;
			this.ruleGroup.Controls.Add(this.organismLookup);
			this.ruleGroup.Controls.Add(this.clientSelector);
			this.ruleGroup.Controls.Add(this.billTypeGroup);
			this.ruleGroup.Controls.Add(this.billTypeSelector);
			this.ruleGroup.Controls.Add(this.allPayersCheck);
			this.ruleGroup.Controls.Add(this.billToClientCheck);
			this.ruleGroup.Controls.Add(this.ruleCodeEdit);
			this.ruleGroup.Controls.Add(this.billToPatientCheck);
			this.ruleGroup.Location = new System.Drawing.Point(414, 4);
			this.ruleGroup.Name = ResourceStrings.GetString2(186628);
			this.ruleGroup.Size = new System.Drawing.Size(581, 364);
			this.ruleGroup.TabIndex = 5;
			this.ruleGroup.Text = ResourceStrings.GetString2(268947);
			// 
			// organismLookup
			// 
			this.organismLookup.CheckText = ResourceStrings.GetString2(18050);
			this.organismLookup.IsChecked = false;
			this.organismLookup.Enabled = false;
			this.organismLookup.IgnoredOnSearch = true;
			this.organismLookup.Location = new System.Drawing.Point(294, 204);
			this.organismLookup.Margin = new System.Windows.Forms.Padding(0);
			this.organismLookup.Name = ResourceStrings.GetString2(108988);
			this.organismLookup.CheckPanelVisible = true;
			this.organismLookup.ShowLoadingForm = true;
			this.organismLookup.WarningVisible = true;
			this.organismLookup.Size = new System.Drawing.Size(276, 150);
			this.organismLookup.TabIndex = 6;
			this.organismLookup.UseSelectable = false;
			// 
			// clientSelector
			// 
			this.clientSelector.CheckText = ResourceStrings.GetString2(17756);
			this.clientSelector.IsChecked = false;
			this.clientSelector.Enabled = false;
			this.clientSelector.IgnoredOnSearch = true;
			this.clientSelector.Location = new System.Drawing.Point(12, 204);
			this.clientSelector.Margin = new System.Windows.Forms.Padding(0);
			this.clientSelector.Name = ResourceStrings.GetString2(108914);
			this.clientSelector.CheckPanelVisible = true;
			this.clientSelector.ShowLoadingForm = true;
			this.clientSelector.WarningVisible = true;
			this.clientSelector.Size = new System.Drawing.Size(276, 150);
			this.clientSelector.TabIndex = 5;
			this.clientSelector.UseSelectable = false;
			// 
			// billTypeGroup
			// 
			this.billTypeGroup.CaptionText = ResourceStrings.GetString2(18067);
			this.billTypeGroup.SelectAll = false;
			this.billTypeGroup.Enabled = false;
			this.billTypeGroup.IgnoredOnSearch = true;
			this.billTypeGroup.Location = new System.Drawing.Point(294, 47);
			this.billTypeGroup.Margin = new System.Windows.Forms.Padding(0);
			this.billTypeGroup.Name = ResourceStrings.GetString2(332581);
			this.billTypeGroup.ShowCheckPanel = true;
			this.billTypeGroup.ShowSelectColumn = true;
			this.billTypeGroup.ShowRequiredMark = true;
			this.billTypeGroup.Size = new System.Drawing.Size(276, 150);
			this.billTypeGroup.TabIndex = 4;
			this.billTypeGroup.ExcludeInactive = false;
			this.billTypeGroup.UseSelectable = false;
			// 
			// billTypeSelector
			// 
			this.billTypeSelector.CaptionText = ResourceStrings.GetString2(17694);
			this.billTypeSelector.SelectAll = false;
			this.billTypeSelector.Enabled = false;
			this.billTypeSelector.IgnoredOnSearch = true;
			this.billTypeSelector.Location = new System.Drawing.Point(12, 47);
			this.billTypeSelector.Margin = new System.Windows.Forms.Padding(0);
			this.billTypeSelector.Name = ResourceStrings.GetString2(332618);
			this.billTypeSelector.ShowCheckPanel = true;
			this.billTypeSelector.ShowSelectColumn = true;
			this.billTypeSelector.ShowRequiredMark = true;
			this.billTypeSelector.Size = new System.Drawing.Size(276, 150);
			this.billTypeSelector.TabIndex = 3;
			this.billTypeSelector.ExcludeInactive = false;
			this.billTypeSelector.UseSelectable = false;
			this.billTypeSelector.SelectionChanged += new System.EventHandler<CollectionChangedEventArgs>(this.ReloadRules);
			// 
			// priorityEdit
			// 
			this.priorityEdit.LabelText = ResourceStrings.GetString2(350069);
			this.priorityEdit.Location = new System.Drawing.Point(24, 44);
			this.priorityEdit.Name = ResourceStrings.GetString2(180448);
			this.priorityEdit.BadgeVisible = true;
			this.priorityEdit.ShowLabelToolTips = true;
			this.priorityEdit.Size = new System.Drawing.Size(61, 21);
			this.priorityEdit.TabIndex = 59;
			this.priorityEdit.TabStop = false;
			this.priorityEdit.LabelToolTip = "";
			this.priorityEdit.LabelUseMnemonic = false;
			// 
			// ruleNameEdit
			// 
			this.ruleNameEdit.LabelText = ResourceStrings.GetString2(350060);
			this.ruleNameEdit.Location = new System.Drawing.Point(24, 70);
			this.ruleNameEdit.Name = ResourceStrings.GetString2(201848);
			this.ruleNameEdit.BadgeVisible = true;
			this.ruleNameEdit.ShowLabelToolTips = true;
			this.ruleNameEdit.Size = new System.Drawing.Size(51, 21);
			this.ruleNameEdit.TabIndex = 60;
			this.ruleNameEdit.TabStop = false;
			this.ruleNameEdit.LabelToolTip = "";
			this.ruleNameEdit.LabelUseMnemonic = false;
			// 
			// chargeComboBox
			// 
			this.chargeComboBox.Location = new System.Drawing.Point(138, 41);
			this.chargeComboBox.Name = ResourceStrings.GetString2(350031);
			this.chargeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.chargeComboBox.Size = new System.Drawing.Size(248, 20);
			this.chargeComboBox.TabIndex = 1;
			this.chargeComboBox.SelectedIndexChanged += (sender, e) => this.ApplyChargeSelection();
			// 
			// chargeTarget
			// 
			this.chargeTarget.DesignTimeElementType = null;
			this.chargeTarget.SelectedRowId = default(System.Nullable<int>);
			this.chargeTarget.Enabled = false;
			this.chargeTarget.IgnoredOnSearch = false;
			this.chargeTarget.Location = new System.Drawing.Point(138, 67);
			this.chargeTarget.MaximumSize = new System.Drawing.Size(1000, 24);
			this.chargeTarget.MinimumSize = new System.Drawing.Size(100, 24);
			this.chargeTarget.Name = ResourceStrings.GetString2(350082);
			this.chargeTarget.Size = new System.Drawing.Size(248, 24);
			this.chargeTarget.TabIndex = 2;
			this.chargeTarget.ToolTipText = "";
			this.chargeTarget.ActionPerformed += (sender, e) => this.LoadCptCodes();
			// 
			// effectiveDateEdit
			// 
			this.effectiveDateEdit.EditValue = null;
			this.effectiveDateEdit.Location = new System.Drawing.Point(138, 97);
			this.effectiveDateEdit.Name = ResourceStrings.GetString2(350004);
			this.effectiveDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.effectiveDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
			this.effectiveDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.effectiveDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = ResourceStrings.GetString2(5935);
			this.effectiveDateEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(13975);
			this.effectiveDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.effectiveDateEdit.Size = new System.Drawing.Size(248, 20);
			this.effectiveDateEdit.TabIndex = 3;
			// 
			// commentsSection
			// 
			this.commentsSection.DesignTimeElementType = null;
			this.commentsSection.SelectedId = default(System.Nullable<int>);
			this.commentsSection.IgnoredOnSearch = false;
			this.commentsSection.Location = new System.Drawing.Point(124, 304);
			this.commentsSection.MaximumSize = new System.Drawing.Size(1000, 24);
			this.commentsSection.MinimumSize = new System.Drawing.Size(100, 24);
			this.commentsSection.Name = ResourceStrings.GetString2(350568);
			this.commentsSection.Size = new System.Drawing.Size(248, 24);
			this.commentsSection.TabIndex = 62;
			this.commentsSection.ToolTipText = "";
			// 
			// notesTextEdit
			// 
			this.notesTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
			this.notesTextEdit.Location = new System.Drawing.Point(124, 368);
			this.notesTextEdit.Name = ResourceStrings.GetString2(283255);
			this.notesTextEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.notesTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.notesTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.notesTextEdit.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(283272);
			this.notesTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.notesTextEdit.Properties.EditFormat.FormatString = ResourceStrings.GetString2(283272);
			this.notesTextEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.notesTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(283272);
			this.notesTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.notesTextEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.notesTextEdit.SaveLiteral = true;
			this.notesTextEdit.Size = new System.Drawing.Size(248, 20);
			this.notesTextEdit.TabIndex = 64;
			// 
			// commentPanel
			// 
			this.commentPanel.CommentsText = b.GetString(ResourceStrings.GetString2(350621));
			this.commentPanel.FormattedText = b.GetString(ResourceStrings.GetString2(350688));
			this.commentPanel.IgnoredOnSearch = false;
			this.commentPanel.Location = new System.Drawing.Point(518, 274);
			this.commentPanel.Name = ResourceStrings.GetString2(350757);
			this.commentPanel.PlaneText = b.GetString(ResourceStrings.GetString2(350798));
			this.commentPanel.ShowCommentButton = true;
			this.commentPanel.Size = new System.Drawing.Size(630, 114);
			this.commentPanel.TabIndex = 66;
			// 
			// priceEdit
			// 
			this.priceEdit.LabelText = ResourceStrings.GetString2(264758);
			this.priceEdit.Location = new System.Drawing.Point(24, 97);
			this.priceEdit.Name = ResourceStrings.GetString2(282109);
			this.priceEdit.BadgeVisible = true;
			this.priceEdit.ShowLabelToolTips = true;
			this.priceEdit.Size = new System.Drawing.Size(97, 17);
			this.priceEdit.TabIndex = 67;
			this.priceEdit.TabStop = false;
			this.priceEdit.LabelToolTip = "";
			this.priceEdit.LabelUseMnemonic = false;
			// 
			// commentButton
			// 
			this.commentButton.ButtonText = ResourceStrings.GetString2(17804);
			this.commentButton.Location = new System.Drawing.Point(1018, 16);
			this.commentButton.Name = ResourceStrings.GetString2(293465);
			this.commentButton.Size = new System.Drawing.Size(104, 23);
			this.commentButton.TabIndex = 5;
			// 
			// unsavedChangesButton
			// 
			this.unsavedChangesButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.unsavedChangesButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.unsavedChangesButton.ImageOptions.Image = ((System.Drawing.Image)(LIS.Properties.Resources.info_icon_16));
			this.unsavedChangesButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.unsavedChangesButton.Location = new System.Drawing.Point(386, 41);
			this.unsavedChangesButton.Name = ResourceStrings.GetString2(14471);
			this.unsavedChangesButton.Size = new System.Drawing.Size(20, 20);
			this.unsavedChangesButton.TabIndex = 91;
			this.unsavedChangesButton.ToolTip = ResourceStrings.GetString2(200571);
			// 
			// editedFieldButton
			// 
			this.editedFieldButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.editedFieldButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.editedFieldButton.ImageOptions.Image = ((System.Drawing.Image)(LIS.Properties.Resources.info_icon_16));
			this.editedFieldButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.editedFieldButton.Location = new System.Drawing.Point(386, 68);
			this.editedFieldButton.Name = ResourceStrings.GetString2(202486);
			this.editedFieldButton.Size = new System.Drawing.Size(20, 20);
			this.editedFieldButton.TabIndex = 92;
			this.editedFieldButton.ToolTip = ResourceStrings.GetString2(200571);
			// 
			// cptCodeGrid
			// 
			this.cptCodeGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cptCodeGrid.Caption = ResourceStrings.GetString2(297778);
			this.cptCodeGrid.DesignTimeElementType = null;
			this.cptCodeGrid.Location = new System.Drawing.Point(23, 123);
			this.cptCodeGrid.Name = ResourceStrings.GetString2(251747);
			this.cptCodeGrid.RequiredVisible = true;
			this.cptCodeGrid.Size = new System.Drawing.Size(363, 235);
			this.cptCodeGrid.TabIndex = 93;
			// 
			// cloneRuleButton
			// 
			this.cloneRuleButton.Location = new System.Drawing.Point(1018, 51);
			this.cloneRuleButton.Name = ResourceStrings.GetString2(351712);
			this.cloneRuleButton.Size = new System.Drawing.Size(90, 23);
			this.cloneRuleButton.TabIndex = 94;
			this.cloneRuleButton.Text = ResourceStrings.GetString2(351729);
			this.cloneRuleButton.Click += new System.EventHandler(this.CopyRuleToSelection);
			// 
			// BillingGridFilters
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
			this.ClientSize = new System.Drawing.Size(1221, 788);
			this.MaximumSize = new System.Drawing.Size(1255, 3000);
			this.MinimumSize = new System.Drawing.Size(1255, 850);
			this.Name = ResourceStrings.GetString2(351740);
			this.Text = ResourceStrings.GetString2(118056);
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
			((System.Windows.Forms.Control)this.topPanel).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
			((System.Windows.Forms.Control)this.gridPanel).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
			((System.Windows.Forms.Control)this.rightPanel).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
			((System.Windows.Forms.Control)this.toolbarPanel).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
			((System.Windows.Forms.Control)this.statusPanel).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.allPayersCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.billToPatientCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.billToClientCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ruleGroup)).EndInit();
			((System.Windows.Forms.Control)this.ruleGroup).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chargeComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.effectiveDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.notesTextEdit.Properties)).EndInit();
			this.ResumeLayout(false);

        }
    }
}
