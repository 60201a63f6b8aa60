namespace App.Billing
{
    internal partial class BillingRuleEditForm : GridForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingRuleEditForm));
            ruleCodeLabel = new LabeledStatusBox();
            ruleBindingSource = new MaskedTextEditor();
            editGroup = new DevExpress.XtraEditors.GroupControl();
            payerModeGroup = new DevExpress.XtraEditors.RadioGroup();
            patientBinding = new SearchLookUpControl();
            cancelButton = new SearchLookUpControl();
            deleteButton = new SearchLookUpControl();
            billTypeInput = new SearchLookUpControl();
            billingSection = new LabeledStatusBox();
            descriptionLabel = new LabeledStatusBox();
            feeLabel = new LabeledStatusBox();
            effectiveDateLabel = new LabeledStatusBox();
            testLabel = new LabeledStatusBox();
            relationEditor = new LookupPanel();
            cptCodeQuery = new MultiSelectLookUp();
            detailsCheck = new DevExpress.XtraEditors.CheckEdit();
            priorityLabel = new LabeledStatusBox();
            descriptionTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            codeTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            typeLabel = new LabeledStatusBox();
            statusLabel = new LabeledStatusBox();
            manualEntryPanel = new DevExpress.XtraEditors.PanelControl();
            detailsPanel = new DevExpress.XtraEditors.PanelControl();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            payerGroup = new DevExpress.XtraEditors.GroupControl();
            billingTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            diagnosisLabel = new LabeledStatusBox();
            payerCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ageLabel = new LabeledStatusBox();
            genderLabel = new LabeledStatusBox();
            amountTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            modifierLabel = new LabeledStatusBox();
            maxUnitsTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            addButton = new SearchLookUpControl();
            removeButton = new SearchLookUpControl();
            ruleModeGroup = new DevExpress.XtraEditors.RadioGroup();
            payersCheckedCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            codesCheckedCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ruleNameTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            noteTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FooterPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editGroup).BeginInit();
            editGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)payerModeGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)detailsCheck.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)codeTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)manualEntryPanel).BeginInit();
            manualEntryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)detailsPanel).BeginInit();
            detailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)payerGroup).BeginInit();
            payerGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)billingTypeComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payerCombo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)amountTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)maxUnitsTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ruleModeGroup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payersCheckedCombo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)codesCheckedCombo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ruleNameTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)noteTextEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(ruleModeGroup);
            topPanel.Controls.Add(bottomPanel);
            topPanel.Controls.Add(cptCodeQuery);
            topPanel.Controls.Add(editGroup);
            topPanel.Controls.Add(ruleBindingSource);
            topPanel.Controls.Add(ruleCodeLabel);
            topPanel.Controls.Add(manualEntryPanel);
            topPanel.Size = new System.Drawing.Size(1100, 282);
            topPanel.Controls.SetChildIndex(manualEntryPanel, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(ruleCodeLabel, 0);
            topPanel.Controls.SetChildIndex(ruleBindingSource, 0);
            topPanel.Controls.SetChildIndex(editGroup, 0);
            topPanel.Controls.SetChildIndex(cptCodeQuery, 0);
            topPanel.Controls.SetChildIndex(bottomPanel, 0);
            topPanel.Controls.SetChildIndex(ruleModeGroup, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 286);
            gridPanel.Size = new System.Drawing.Size(1100, 302);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(1011, 0);
            rightPanel.Size = new System.Drawing.Size(89, 282);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            statusPanel.Location = new System.Drawing.Point(0, 171);
            statusPanel.Size = new System.Drawing.Size(89, 111);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(1100, 298);
            reportGrid.ShowFooter = true;
            // 
            // FooterPanel
            // 
            FooterPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            FooterPanel.Appearance.Options.UseBackColor = true;
            FooterPanel.Size = new System.Drawing.Size(1100, 4);
            // 
            // ruleCodeLabel
            // 
            ruleCodeLabel.LabelText = ResourceStrings.GetString2(160931);
            ruleCodeLabel.Location = new System.Drawing.Point(29, 14);
            ruleCodeLabel.Name = ResourceStrings.GetString2(158894);
            ruleCodeLabel.BadgeVisible = true;
            ruleCodeLabel.ShowLabelToolTips = true;
            ruleCodeLabel.Size = new System.Drawing.Size(51, 21);
            ruleCodeLabel.TabIndex = 51;
            ruleCodeLabel.TabStop = false;
            ruleCodeLabel.LabelToolTip = "";
            ruleCodeLabel.LabelUseMnemonic = false;
            // 
            // ruleBindingSource
            // 
            ruleBindingSource.DisabledForeColor = System.Drawing.Color.Empty;
            ruleBindingSource.EditMask = "";
            ruleBindingSource.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            ruleBindingSource.Location = new System.Drawing.Point(113, 11);
            ruleBindingSource.Name = ResourceStrings.GetString2(322979);
            ruleBindingSource.ShowPlaceHolderChars = true;
            ruleBindingSource.Size = new System.Drawing.Size(204, 20);
            ruleBindingSource.TabIndex = 0;
            // 
            // editGroup
            // 
            editGroup.AppearanceCaption.FontSizeDelta = 1;
            editGroup.AppearanceCaption.Options.UseFont = true;
            editGroup.Controls.Add(payerModeGroup);
            editGroup.Controls.Add(patientBinding);
            editGroup.Controls.Add(cancelButton);
            editGroup.Controls.Add(deleteButton);
            editGroup.Controls.Add(billTypeInput);
            editGroup.Controls.Add(billingSection);
            editGroup.Controls.Add(descriptionLabel);
            editGroup.Controls.Add(feeLabel);
            editGroup.Controls.Add(effectiveDateLabel);
            editGroup.Controls.Add(testLabel);
            editGroup.Location = new System.Drawing.Point(16, 35);
            editGroup.Name = ResourceStrings.GetString2(348689);
            editGroup.Size = new System.Drawing.Size(329, 172);
            editGroup.TabIndex = 1;
            editGroup.Text = ResourceStrings.GetString2(268947);
            // 
            // payerModeGroup
            // 
            payerModeGroup.Location = new System.Drawing.Point(97, 19);
            payerModeGroup.Name = ResourceStrings.GetString2(348736);
            payerModeGroup.Properties.Appearance.FontSizeDelta = 1;
            payerModeGroup.Properties.Appearance.Options.UseFont = true;
            payerModeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            payerModeGroup.Properties.Columns = 3;
            payerModeGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            payerModeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(ResourceStrings.GetString2(258426), ResourceStrings.GetString2(258426)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(ResourceStrings.GetString2(147337), ResourceStrings.GetString2(147337)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(ResourceStrings.GetString2(152077), ResourceStrings.GetString2(152077))});
            payerModeGroup.Size = new System.Drawing.Size(204, 28);
            payerModeGroup.TabIndex = 0;
            payerModeGroup.SelectedIndexChanged += new System.EventHandler(ApplyPayerMode);
            // 
            // patientBinding
            // 
            patientBinding.DesignTimeElementType = null;
            patientBinding.SelectedId = null;
            patientBinding.Enabled = false;
            patientBinding.IgnoredOnSearch = false;
            patientBinding.Location = new System.Drawing.Point(97, 133);
            patientBinding.MaximumSize = new System.Drawing.Size(1000, 24);
            patientBinding.MinimumSize = new System.Drawing.Size(100, 24);
            patientBinding.Name = ResourceStrings.GetString2(309927);
            patientBinding.Size = new System.Drawing.Size(204, 24);
            patientBinding.TabIndex = 4;
            patientBinding.ToolTipText = "";
            // 
            // cancelButton
            // 
            cancelButton.DesignTimeElementType = null;
            cancelButton.SelectedId = null;
            cancelButton.Enabled = false;
            cancelButton.IgnoredOnSearch = false;
            cancelButton.Location = new System.Drawing.Point(97, 105);
            cancelButton.MaximumSize = new System.Drawing.Size(1000, 24);
            cancelButton.MinimumSize = new System.Drawing.Size(100, 24);
            cancelButton.Name = ResourceStrings.GetString2(146570);
            cancelButton.Size = new System.Drawing.Size(204, 24);
            cancelButton.TabIndex = 3;
            cancelButton.ToolTipText = "";
            // 
            // deleteButton
            // 
            deleteButton.DesignTimeElementType = null;
            deleteButton.SelectedId = null;
            deleteButton.Enabled = false;
            deleteButton.IgnoredOnSearch = false;
            deleteButton.Location = new System.Drawing.Point(97, 77);
            deleteButton.MaximumSize = new System.Drawing.Size(1000, 24);
            deleteButton.MinimumSize = new System.Drawing.Size(100, 24);
            deleteButton.Name = ResourceStrings.GetString2(323406);
            deleteButton.Size = new System.Drawing.Size(204, 24);
            deleteButton.TabIndex = 2;
            deleteButton.ToolTipText = "";
            // 
            // billTypeInput
            // 
            billTypeInput.DesignTimeElementType = null;
            billTypeInput.SelectedId = null;
            billTypeInput.Enabled = false;
            billTypeInput.IgnoredOnSearch = false;
            billTypeInput.Location = new System.Drawing.Point(97, 49);
            billTypeInput.MaximumSize = new System.Drawing.Size(1000, 24);
            billTypeInput.MinimumSize = new System.Drawing.Size(100, 24);
            billTypeInput.Name = ResourceStrings.GetString2(323429);
            billTypeInput.Size = new System.Drawing.Size(204, 24);
            billTypeInput.TabIndex = 1;
            billTypeInput.ToolTipText = "";
            billTypeInput.ValueChanged += new SearchLookUpControl.ValueChangedEventHandler(RefreshPayers);
            // 
            // billingSection
            // 
            billingSection.LabelText = ResourceStrings.GetString2(152077);
            billingSection.Location = new System.Drawing.Point(13, 136);
            billingSection.Name = ResourceStrings.GetString2(348769);
            billingSection.BadgeVisible = false;
            billingSection.ShowLabelToolTips = true;
            billingSection.Size = new System.Drawing.Size(64, 21);
            billingSection.TabIndex = 59;
            billingSection.TabStop = false;
            billingSection.LabelToolTip = "";
            billingSection.LabelUseMnemonic = false;
            // 
            // descriptionLabel
            // 
            descriptionLabel.LabelText = ResourceStrings.GetString2(147337);
            descriptionLabel.Location = new System.Drawing.Point(13, 108);
            descriptionLabel.Name = ResourceStrings.GetString2(348794);
            descriptionLabel.BadgeVisible = false;
            descriptionLabel.ShowLabelToolTips = true;
            descriptionLabel.Size = new System.Drawing.Size(51, 21);
            descriptionLabel.TabIndex = 58;
            descriptionLabel.TabStop = false;
            descriptionLabel.LabelToolTip = "";
            descriptionLabel.LabelUseMnemonic = false;
            // 
            // feeLabel
            // 
            feeLabel.LabelText = ResourceStrings.GetString2(168884);
            feeLabel.Location = new System.Drawing.Point(13, 80);
            feeLabel.Name = ResourceStrings.GetString2(348817);
            feeLabel.BadgeVisible = false;
            feeLabel.ShowLabelToolTips = true;
            feeLabel.Size = new System.Drawing.Size(51, 21);
            feeLabel.TabIndex = 57;
            feeLabel.TabStop = false;
            feeLabel.LabelToolTip = "";
            feeLabel.LabelUseMnemonic = false;
            // 
            // effectiveDateLabel
            // 
            effectiveDateLabel.LabelText = ResourceStrings.GetString2(151146);
            effectiveDateLabel.Location = new System.Drawing.Point(13, 52);
            effectiveDateLabel.Name = ResourceStrings.GetString2(348838);
            effectiveDateLabel.BadgeVisible = false;
            effectiveDateLabel.ShowLabelToolTips = true;
            effectiveDateLabel.Size = new System.Drawing.Size(64, 21);
            effectiveDateLabel.TabIndex = 56;
            effectiveDateLabel.TabStop = false;
            effectiveDateLabel.LabelToolTip = "";
            effectiveDateLabel.LabelUseMnemonic = false;
            // 
            // testLabel
            // 
            testLabel.LabelText = ResourceStrings.GetString2(151131);
            testLabel.Location = new System.Drawing.Point(13, 25);
            testLabel.Name = ResourceStrings.GetString2(158997);
            testLabel.BadgeVisible = true;
            testLabel.ShowLabelToolTips = true;
            testLabel.Size = new System.Drawing.Size(51, 21);
            testLabel.TabIndex = 52;
            testLabel.TabStop = false;
            testLabel.LabelToolTip = "";
            testLabel.LabelUseMnemonic = false;
            // 
            // relationEditor
            // 
            relationEditor.CaptionText = ResourceStrings.GetString2(18281);
            relationEditor.SelectAll = false;
            relationEditor.IgnoredOnSearch = true;
            relationEditor.Location = new System.Drawing.Point(6, 8);
            relationEditor.Margin = new System.Windows.Forms.Padding(0);
            relationEditor.Name = ResourceStrings.GetString2(323570);
            relationEditor.ShowCheckPanel = true;
            relationEditor.ShowSelectColumn = true;
            relationEditor.ShowRequiredMark = true;
            relationEditor.Size = new System.Drawing.Size(279, 161);
            relationEditor.TabIndex = 0;
            relationEditor.ExcludeInactive = false;
            relationEditor.UseSelectable = false;
            // 
            // cptCodeQuery
            // 
            cptCodeQuery.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            cptCodeQuery.Caption = ResourceStrings.GetString2(17838);
            cptCodeQuery.DesignTimeElementType = null;
            cptCodeQuery.Location = new System.Drawing.Point(652, 46);
            cptCodeQuery.Name = ResourceStrings.GetString2(348865);
            cptCodeQuery.RequiredVisible = true;
            cptCodeQuery.Size = new System.Drawing.Size(278, 161);
            cptCodeQuery.TabIndex = 5;
            // 
            // detailsCheck
            // 
            detailsCheck.Location = new System.Drawing.Point(6, 182);
            detailsCheck.Name = ResourceStrings.GetString2(348890);
            detailsCheck.Properties.Appearance.FontSizeDelta = 1;
            detailsCheck.Properties.Appearance.Options.UseFont = true;
            detailsCheck.Properties.Caption = ResourceStrings.GetString2(150887);
            detailsCheck.Size = new System.Drawing.Size(81, 19);
            detailsCheck.TabIndex = 1;
            detailsCheck.CheckedChanged += new System.EventHandler(ToggleDetailsVisibility);
            // 
            // priorityLabel
            // 
            priorityLabel.LabelText = ResourceStrings.GetString2(153370);
            priorityLabel.Location = new System.Drawing.Point(7, 9);
            priorityLabel.Name = ResourceStrings.GetString2(348919);
            priorityLabel.BadgeVisible = true;
            priorityLabel.ShowLabelToolTips = true;
            priorityLabel.Size = new System.Drawing.Size(47, 21);
            priorityLabel.TabIndex = 60;
            priorityLabel.TabStop = false;
            priorityLabel.LabelToolTip = "";
            priorityLabel.LabelUseMnemonic = false;
            // 
            // descriptionTextEdit
            // 
            descriptionTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            descriptionTextEdit.Location = new System.Drawing.Point(56, 7);
            descriptionTextEdit.Name = ResourceStrings.GetString2(348948);
            descriptionTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            descriptionTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            descriptionTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            descriptionTextEdit.SaveLiteral = true;
            descriptionTextEdit.Size = new System.Drawing.Size(32, 20);
            descriptionTextEdit.TabIndex = 0;
            // 
            // codeTextEdit
            // 
            codeTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            codeTextEdit.Location = new System.Drawing.Point(142, 7);
            codeTextEdit.Name = ResourceStrings.GetString2(348975);
            codeTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            codeTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            codeTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            codeTextEdit.SaveLiteral = true;
            codeTextEdit.Size = new System.Drawing.Size(32, 20);
            codeTextEdit.TabIndex = 1;
            // 
            // typeLabel
            // 
            typeLabel.LabelText = ResourceStrings.GetString2(153334);
            typeLabel.Location = new System.Drawing.Point(109, 8);
            typeLabel.Name = ResourceStrings.GetString2(348998);
            typeLabel.BadgeVisible = true;
            typeLabel.ShowLabelToolTips = true;
            typeLabel.Size = new System.Drawing.Size(31, 21);
            typeLabel.TabIndex = 62;
            typeLabel.TabStop = false;
            typeLabel.LabelToolTip = "";
            typeLabel.LabelUseMnemonic = false;
            // 
            // statusLabel
            // 
            statusLabel.LabelText = ResourceStrings.GetString2(153334);
            statusLabel.Location = new System.Drawing.Point(571, 221);
            statusLabel.Name = ResourceStrings.GetString2(201848);
            statusLabel.BadgeVisible = true;
            statusLabel.ShowLabelToolTips = true;
            statusLabel.Size = new System.Drawing.Size(31, 21);
            statusLabel.TabIndex = 62;
            statusLabel.TabStop = false;
            statusLabel.LabelToolTip = "";
            statusLabel.LabelUseMnemonic = false;
            // 
            // manualEntryPanel
            // 
            manualEntryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            manualEntryPanel.Controls.Add(relationEditor);
            manualEntryPanel.Controls.Add(detailsCheck);
            manualEntryPanel.Controls.Add(detailsPanel);
            manualEntryPanel.Location = new System.Drawing.Point(351, 38);
            manualEntryPanel.Name = ResourceStrings.GetString2(349023);
            manualEntryPanel.Size = new System.Drawing.Size(298, 214);
            manualEntryPanel.TabIndex = 3;
            // 
            // detailsPanel
            // 
            detailsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detailsPanel.Controls.Add(typeLabel);
            detailsPanel.Controls.Add(descriptionTextEdit);
            detailsPanel.Controls.Add(priorityLabel);
            detailsPanel.Controls.Add(codeTextEdit);
            detailsPanel.Location = new System.Drawing.Point(98, 175);
            detailsPanel.Name = ResourceStrings.GetString2(349058);
            detailsPanel.Size = new System.Drawing.Size(200, 38);
            detailsPanel.TabIndex = 2;
            detailsPanel.Visible = false;
            // 
            // bottomPanel
            // 
            bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bottomPanel.Controls.Add(payerGroup);
            bottomPanel.Location = new System.Drawing.Point(352, 32);
            bottomPanel.Name = ResourceStrings.GetString2(349079);
            bottomPanel.Size = new System.Drawing.Size(293, 180);
            bottomPanel.TabIndex = 4;
            bottomPanel.Visible = false;
            // 
            // payerGroup
            // 
            payerGroup.AppearanceCaption.FontSizeDelta = 1;
            payerGroup.AppearanceCaption.Options.UseFont = true;
            payerGroup.Controls.Add(billingTypeComboBox);
            payerGroup.Controls.Add(diagnosisLabel);
            payerGroup.Controls.Add(payerCombo);
            payerGroup.Controls.Add(ageLabel);
            payerGroup.Controls.Add(genderLabel);
            payerGroup.Controls.Add(amountTextEdit);
            payerGroup.Controls.Add(modifierLabel);
            payerGroup.Controls.Add(maxUnitsTextEdit);
            payerGroup.Location = new System.Drawing.Point(6, 3);
            payerGroup.Name = ResourceStrings.GetString2(349108);
            payerGroup.Size = new System.Drawing.Size(284, 172);
            payerGroup.TabIndex = 0;
            payerGroup.Text = ResourceStrings.GetString2(18281);
            // 
            // billingTypeComboBox
            // 
            billingTypeComboBox.Location = new System.Drawing.Point(126, 77);
            billingTypeComboBox.Name = ResourceStrings.GetString2(349137);
            billingTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            billingTypeComboBox.Size = new System.Drawing.Size(131, 20);
            billingTypeComboBox.TabIndex = 3;
            // 
            // diagnosisLabel
            // 
            diagnosisLabel.LabelText = ResourceStrings.GetString2(349180);
            diagnosisLabel.Location = new System.Drawing.Point(12, 80);
            diagnosisLabel.Name = ResourceStrings.GetString2(205202);
            diagnosisLabel.BadgeVisible = true;
            diagnosisLabel.ShowLabelToolTips = true;
            diagnosisLabel.Size = new System.Drawing.Size(108, 21);
            diagnosisLabel.TabIndex = 70;
            diagnosisLabel.TabStop = false;
            diagnosisLabel.LabelToolTip = "";
            diagnosisLabel.LabelUseMnemonic = false;
            // 
            // payerCombo
            // 
            payerCombo.EditValue = "";
            payerCombo.Location = new System.Drawing.Point(126, 49);
            payerCombo.Name = ResourceStrings.GetString2(349211);
            payerCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            payerCombo.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(348521), ResourceStrings.GetString2(349258)),
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(17059), ResourceStrings.GetString2(17059)),
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(302604), ResourceStrings.GetString2(302604)),
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(348538), ResourceStrings.GetString2(349277)),
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(16960), ResourceStrings.GetString2(16960)),
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(16057), ResourceStrings.GetString2(16057)),
                new DevExpress.XtraEditors.Controls.CheckedListBoxItem(ResourceStrings.GetString2(348561), ResourceStrings.GetString2(349302))});
            payerCombo.Size = new System.Drawing.Size(131, 20);
            payerCombo.TabIndex = 2;
            // 
            // ageLabel
            // 
            ageLabel.LabelText = ResourceStrings.GetString2(349335);
            ageLabel.Location = new System.Drawing.Point(11, 53);
            ageLabel.Name = ResourceStrings.GetString2(159183);
            ageLabel.BadgeVisible = true;
            ageLabel.ShowLabelToolTips = true;
            ageLabel.Size = new System.Drawing.Size(80, 21);
            ageLabel.TabIndex = 68;
            ageLabel.TabStop = false;
            ageLabel.LabelToolTip = "";
            ageLabel.LabelUseMnemonic = false;
            // 
            // genderLabel
            // 
            genderLabel.LabelText = ResourceStrings.GetString2(153334);
            genderLabel.Location = new System.Drawing.Point(188, 25);
            genderLabel.Name = ResourceStrings.GetString2(180448);
            genderLabel.BadgeVisible = true;
            genderLabel.ShowLabelToolTips = true;
            genderLabel.Size = new System.Drawing.Size(31, 21);
            genderLabel.TabIndex = 66;
            genderLabel.TabStop = false;
            genderLabel.LabelToolTip = "";
            genderLabel.LabelUseMnemonic = false;
            // 
            // amountTextEdit
            // 
            amountTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            amountTextEdit.Location = new System.Drawing.Point(126, 23);
            amountTextEdit.Name = ResourceStrings.GetString2(349356);
            amountTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            amountTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            amountTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            amountTextEdit.SaveLiteral = true;
            amountTextEdit.Size = new System.Drawing.Size(35, 20);
            amountTextEdit.TabIndex = 0;
            // 
            // modifierLabel
            // 
            modifierLabel.LabelText = ResourceStrings.GetString2(153370);
            modifierLabel.Location = new System.Drawing.Point(12, 26);
            modifierLabel.Name = ResourceStrings.GetString2(282109);
            modifierLabel.BadgeVisible = true;
            modifierLabel.ShowLabelToolTips = true;
            modifierLabel.Size = new System.Drawing.Size(47, 21);
            modifierLabel.TabIndex = 64;
            modifierLabel.TabStop = false;
            modifierLabel.LabelToolTip = "";
            modifierLabel.LabelUseMnemonic = false;
            // 
            // maxUnitsTextEdit
            // 
            maxUnitsTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            maxUnitsTextEdit.Location = new System.Drawing.Point(222, 23);
            maxUnitsTextEdit.Name = ResourceStrings.GetString2(349391);
            maxUnitsTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            maxUnitsTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            maxUnitsTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            maxUnitsTextEdit.SaveLiteral = true;
            maxUnitsTextEdit.Size = new System.Drawing.Size(35, 20);
            maxUnitsTextEdit.TabIndex = 1;
            // 
            // addButton
            // 
            addButton.DesignTimeElementType = null;
            addButton.SelectedId = null;
            addButton.IgnoredOnSearch = false;
            addButton.Location = new System.Drawing.Point(97, 105);
            addButton.MaximumSize = new System.Drawing.Size(1000, 24);
            addButton.MinimumSize = new System.Drawing.Size(100, 24);
            addButton.Name = ResourceStrings.GetString2(349422);
            addButton.Size = new System.Drawing.Size(204, 24);
            addButton.TabIndex = 62;
            addButton.ToolTipText = "";
            // 
            // removeButton
            // 
            removeButton.DesignTimeElementType = null;
            removeButton.SelectedId = null;
            removeButton.IgnoredOnSearch = false;
            removeButton.Location = new System.Drawing.Point(97, 133);
            removeButton.MaximumSize = new System.Drawing.Size(1000, 24);
            removeButton.MinimumSize = new System.Drawing.Size(100, 24);
            removeButton.Name = ResourceStrings.GetString2(349475);
            removeButton.Size = new System.Drawing.Size(204, 24);
            removeButton.TabIndex = 63;
            removeButton.ToolTipText = "";
            // 
            // ruleModeGroup
            // 
            ruleModeGroup.Location = new System.Drawing.Point(394, 8);
            ruleModeGroup.Name = ResourceStrings.GetString2(349528);
            ruleModeGroup.Properties.Appearance.FontSizeDelta = 1;
            ruleModeGroup.Properties.Appearance.Options.UseFont = true;
            ruleModeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ruleModeGroup.Properties.Columns = 2;
            ruleModeGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            ruleModeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(ResourceStrings.GetString2(348359), ResourceStrings.GetString2(349557)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(ResourceStrings.GetString2(348502), ResourceStrings.GetString2(349594)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(ResourceStrings.GetString2(348592), ResourceStrings.GetString2(349625))});
            ruleModeGroup.Properties.ItemVertAlignment = DevExpress.XtraEditors.RadioItemVertAlignment.Top;
            ruleModeGroup.Size = new System.Drawing.Size(331, 24);
            ruleModeGroup.TabIndex = 2;
            ruleModeGroup.SelectedIndexChanged += new System.EventHandler(ApplyRuleMode);
            // 
            // payersCheckedCombo
            // 
            payersCheckedCombo.Location = new System.Drawing.Point(126, 49);
            payersCheckedCombo.Name = ResourceStrings.GetString2(349648);
            payersCheckedCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            payersCheckedCombo.Size = new System.Drawing.Size(131, 20);
            payersCheckedCombo.TabIndex = 69;
            // 
            // codesCheckedCombo
            // 
            codesCheckedCombo.Location = new System.Drawing.Point(126, 49);
            codesCheckedCombo.Name = ResourceStrings.GetString2(349689);
            codesCheckedCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            codesCheckedCombo.Size = new System.Drawing.Size(131, 20);
            codesCheckedCombo.TabIndex = 69;
            // 
            // ruleNameTextEdit
            // 
            ruleNameTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            ruleNameTextEdit.Location = new System.Drawing.Point(126, 23);
            ruleNameTextEdit.Name = ResourceStrings.GetString2(349728);
            ruleNameTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ruleNameTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            ruleNameTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            ruleNameTextEdit.SaveLiteral = true;
            ruleNameTextEdit.Size = new System.Drawing.Size(35, 20);
            ruleNameTextEdit.TabIndex = 65;
            // 
            // noteTextEdit
            // 
            noteTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            noteTextEdit.Location = new System.Drawing.Point(126, 23);
            noteTextEdit.Name = ResourceStrings.GetString2(349763);
            noteTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            noteTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            noteTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            noteTextEdit.SaveLiteral = true;
            noteTextEdit.Size = new System.Drawing.Size(35, 20);
            noteTextEdit.TabIndex = 65;
            // 
            // BillingRuleEditForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 588);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString2(349790));
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(1134, 3000);
            MinimumSize = new System.Drawing.Size(1134, 650);
            Name = ResourceStrings.GetString2(349855);
            Text = ResourceStrings.GetString2(118142);
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)FooterPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)editGroup).EndInit();
            editGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)payerModeGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)detailsCheck.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)codeTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)manualEntryPanel).EndInit();
            manualEntryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)detailsPanel).EndInit();
            detailsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)payerGroup).EndInit();
            payerGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)billingTypeComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)payerCombo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)amountTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)maxUnitsTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ruleModeGroup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)payersCheckedCombo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)codesCheckedCombo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ruleNameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)noteTextEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
