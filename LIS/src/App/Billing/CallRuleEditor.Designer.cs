namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private DevExpress.XtraEditors.LabelControl accessionLabel;
        private DevExpress.XtraEditors.GroupControl commentsGroup;
        private DevExpress.XtraEditors.LabelControl criteriaLabel;
        private DevExpress.XtraEditors.PanelControl fillPanel;
        private DevExpress.XtraEditors.LabelControl flagCriteriaLabel;
        private DevExpress.XtraEditors.GroupControl formControlsGroup;
        private DevExpress.XtraEditors.LabelControl formLabel;
        private DevExpress.XtraEditors.LabelControl formResultDateLabel;
        private DevExpress.XtraEditors.LabelControl formUnitsLabel;
        private LabeledStatusBox idLabel;
        private DevExpress.XtraEditors.PanelControl identityPanel;
        private DevExpress.XtraEditors.LabelControl locationLabel;
        private LabeledStatusBox nameLabel;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.LabelControl resultDateLabel;
        private DevExpress.XtraEditors.GroupControl resultSelectionGroup;
        private DevExpress.XtraEditors.LabelControl resultValuesLabel;
        private DevExpress.XtraEditors.PanelControl rightButtonPanel;
        private DevExpress.XtraEditors.GroupControl settingsGroup;
        private DevExpress.XtraEditors.LabelControl showLabel;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator;
        private DevExpress.XtraLayout.SplitterItem splitterItem;
        private DevExpress.XtraEditors.LabelControl unitsLabel;
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallRuleEditor));
            this.rightButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.commentHelper = new CommentButton();
            this.patientsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.physiciansButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.quantityButtonSecond = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButtonFirst = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.testTypeLabel = new LabeledStatusBox();
            this.modeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.showLabel = new DevExpress.XtraEditors.LabelControl();
            this.testTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.diagnosisCheckedEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.diagnosisLabel = new DevExpress.XtraEditors.LabelControl();
            this.settingsGroup = new DevExpress.XtraEditors.GroupControl();
            this.secondPanel = new DevExpress.XtraEditors.PanelControl();
            this.microAlphaResultEdit = new DevExpress.XtraEditors.TextEdit();
            this.unitsLabel = new DevExpress.XtraEditors.LabelControl();
            this.alphaMicroFlagsCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.flagCriteriaLabel = new DevExpress.XtraEditors.LabelControl();
            this.criteriaLabel = new DevExpress.XtraEditors.LabelControl();
            this.microFlagsCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.ProviderEdit = new LookupPanel();
            this.commentsGroup = new DevExpress.XtraEditors.GroupControl();
            this.advancedPanel = new DevExpress.XtraEditors.PanelControl();
            this.commentLabel = new DevExpress.XtraEditors.LabelControl();
            this.notesMemo = new DevExpress.XtraEditors.MemoEdit();
            this.resultSelectionGroup = new DevExpress.XtraEditors.GroupControl();
            this.sequencingPanel = new DevExpress.XtraEditors.PanelControl();
            this.firstValueCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cutOffFlagTwoCheck = new DevExpress.XtraEditors.CheckEdit();
            this.cutOffFlagOneCheck = new DevExpress.XtraEditors.CheckEdit();
            this.calculatedConcentrationEdit = new DevExpress.XtraEditors.TextEdit();
            this.frequencyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.comparisonTextCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.resultValuesLabel = new DevExpress.XtraEditors.LabelControl();
            this.locationLabel = new DevExpress.XtraEditors.LabelControl();
            this.accessionLabel = new DevExpress.XtraEditors.LabelControl();
            this.resultDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.formControlsGroup = new DevExpress.XtraEditors.GroupControl();
            this.fourthPanel = new DevExpress.XtraEditors.PanelControl();
            this.comparisonOperatorCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.formResultDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.formLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.formUnitsLabel = new DevExpress.XtraEditors.LabelControl();
            this.normalFlagsCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.identityPanel = new DevExpress.XtraEditors.PanelControl();
            this.codeEdit = new DevExpress.XtraEditors.TextEdit();
            this.barcodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.nameLabel = new LabeledStatusBox();
            this.idLabel = new LabeledStatusBox();
            this.simpleSeparator = new DevExpress.XtraLayout.SimpleSeparator();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.fillPanel = new DevExpress.XtraEditors.PanelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.rightButtonPanel)).BeginInit();
            this.rightButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosisCheckedEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).BeginInit();
            this.settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondPanel)).BeginInit();
            this.secondPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.microAlphaResultEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicroFlagsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.microFlagsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsGroup)).BeginInit();
            this.commentsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedPanel)).BeginInit();
            this.advancedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultSelectionGroup)).BeginInit();
            this.resultSelectionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sequencingPanel)).BeginInit();
            this.sequencingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstValueCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutOffFlagTwoCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutOffFlagOneCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculatedConcentrationEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frequencyTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comparisonTextCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formControlsGroup)).BeginInit();
            this.formControlsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fourthPanel)).BeginInit();
            this.fourthPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comparisonOperatorCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalFlagsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identityPanel)).BeginInit();
            this.identityPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.mainPanel);
            this.topPanel.Controls.Add(this.rightButtonPanel);
            this.topPanel.Size = new System.Drawing.Size(900, 464);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.rightButtonPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.mainPanel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 468);
            this.gridPanel.Size = new System.Drawing.Size(900, 288);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(810, 0);
            this.rightPanel.Size = new System.Drawing.Size(90, 464);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(90, 150);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 150);
            this.statusPanel.Size = new System.Drawing.Size(90, 314);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(14, 6);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new System.Drawing.Point(14, 10);
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(900, 284);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(900, 4);
            // 
            // rightButtonPanel
            // 
            this.rightButtonPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rightButtonPanel.Appearance.Options.UseBackColor = true;
            this.rightButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightButtonPanel.Controls.Add(this.cancelButton);
            this.rightButtonPanel.Controls.Add(this.commentHelper);
            this.rightButtonPanel.Controls.Add(this.patientsButton);
            this.rightButtonPanel.Controls.Add(this.physiciansButton);
            this.rightButtonPanel.Controls.Add(this.okButton);
            this.rightButtonPanel.Controls.Add(this.quantityButtonSecond);
            this.rightButtonPanel.Controls.Add(this.quantityButtonFirst);
            this.rightButtonPanel.Controls.Add(this.actionButton);
            this.rightButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightButtonPanel.Location = new System.Drawing.Point(705, 0);
            this.rightButtonPanel.Name = "RightButtonPanel";
            this.rightButtonPanel.Size = new System.Drawing.Size(105, 464);
            this.rightButtonPanel.TabIndex = 2;
            this.rightButtonPanel.Tag = "NOI18N";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(0, 213);
            this.cancelButton.Name = "EditButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 26;
            this.cancelButton.Text = "Last 5 Results";
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // commentHelper
            // 
            this.commentHelper.ButtonText = "Add Comment";
            this.commentHelper.Location = new System.Drawing.Point(0, 184);
            this.commentHelper.Name = "HistoricalResultsTextBox";
            this.commentHelper.Size = new System.Drawing.Size(103, 23);
            this.commentHelper.TabIndex = 25;
            this.commentHelper.UseAsyncLoad = false;
            // 
            // patientsButton
            // 
            this.patientsButton.ButtonText = "Convert";
            this.patientsButton.Location = new System.Drawing.Point(0, 95);
            this.patientsButton.Name = "NextButton";
            this.patientsButton.SelectedAmount = 0;
            this.patientsButton.Size = new System.Drawing.Size(103, 28);
            this.patientsButton.TabIndex = 7;
            this.patientsButton.TotalAmount = 0;
            this.patientsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnToxicologyChanged);
            // 
            // physiciansButton
            // 
            this.physiciansButton.ButtonText = "Next";
            this.physiciansButton.Location = new System.Drawing.Point(0, 66);
            this.physiciansButton.Name = "QuickAddButton";
            this.physiciansButton.SelectedAmount = 0;
            this.physiciansButton.Size = new System.Drawing.Size(103, 28);
            this.physiciansButton.TabIndex = 6;
            this.physiciansButton.TotalAmount = 0;
            this.physiciansButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnCallRuleChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(0, 155);
            this.okButton.Name = "OKButton";
            this.okButton.Size = new System.Drawing.Size(88, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.OnRefreshClicked);
            // 
            // quantityButtonSecond
            // 
            this.quantityButtonSecond.ButtonText = "Custom";
            this.quantityButtonSecond.Location = new System.Drawing.Point(0, 37);
            this.quantityButtonSecond.Name = "CustomButton";
            this.quantityButtonSecond.SelectedAmount = 0;
            this.quantityButtonSecond.Size = new System.Drawing.Size(103, 28);
            this.quantityButtonSecond.TabIndex = 1;
            this.quantityButtonSecond.TotalAmount = 0;
            this.quantityButtonSecond._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnSaveRulesClicked);
            // 
            // quantityButtonFirst
            // 
            this.quantityButtonFirst.ButtonText = "Previous";
            this.quantityButtonFirst.Location = new System.Drawing.Point(0, 8);
            this.quantityButtonFirst.Name = "PreviousButton";
            this.quantityButtonFirst.SelectedAmount = 0;
            this.quantityButtonFirst.Size = new System.Drawing.Size(103, 28);
            this.quantityButtonFirst.TabIndex = 0;
            this.quantityButtonFirst.TotalAmount = 0;
            this.quantityButtonFirst._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.OnLoadRulesClicked);
            // 
            // actionButton
            // 
            this.actionButton.Location = new System.Drawing.Point(0, 126);
            this.actionButton.Name = "CancelButton";
            this.actionButton.Size = new System.Drawing.Size(88, 23);
            this.actionButton.TabIndex = 2;
            this.actionButton.Text = "Cancel";
            this.actionButton.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // mainPanel
            // 
            this.mainPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mainPanel.Appearance.Options.UseBackColor = true;
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.testTypeLabel);
            this.mainPanel.Controls.Add(this.modeRadioGroup);
            this.mainPanel.Controls.Add(this.showLabel);
            this.mainPanel.Controls.Add(this.testTypeCombo);
            this.mainPanel.Controls.Add(this.diagnosisCheckedEdit);
            this.mainPanel.Controls.Add(this.diagnosisLabel);
            this.mainPanel.Controls.Add(this.settingsGroup);
            this.mainPanel.Controls.Add(this.commentsGroup);
            this.mainPanel.Controls.Add(this.resultSelectionGroup);
            this.mainPanel.Controls.Add(this.formControlsGroup);
            this.mainPanel.Controls.Add(this.identityPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "MainPanel";
            this.mainPanel.Size = new System.Drawing.Size(705, 464);
            this.mainPanel.TabIndex = 1;
            // 
            // testTypeLabel
            // 
            this.testTypeLabel.AutoSize = true;
            this.testTypeLabel.LabelText = "Historical Doctor";
            this.testTypeLabel.Location = new System.Drawing.Point(236, 38);
            this.testTypeLabel.Name = "HistoricalDoctorLabel";
            this.testTypeLabel.BadgeVisible = true;
            this.testTypeLabel.Size = new System.Drawing.Size(74, 20);
            this.testTypeLabel.TabIndex = 179;
            this.testTypeLabel.TabStop = false;
            this.testTypeLabel.Tag = "NOI18N";
            this.testTypeLabel.LabelUseMnemonic = false;
            // 
            // modeRadioGroup
            // 
            this.modeRadioGroup.EditValue = "Abnormal";
            this.modeRadioGroup.Location = new System.Drawing.Point(558, 37);
            this.modeRadioGroup.Name = "RadioGroup";
            this.modeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.modeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.modeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.modeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Abnormal", "Abnormal"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Result", "Result")});
            this.modeRadioGroup.Size = new System.Drawing.Size(144, 22);
            this.modeRadioGroup.TabIndex = 178;
            this.modeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.UpdateTestTypeControls);
            // 
            // showLabel
            // 
            this.showLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.showLabel.Appearance.Options.UseFont = true;
            this.showLabel.Location = new System.Drawing.Point(487, 40);
            this.showLabel.Name = "ShowLabel";
            this.showLabel.Size = new System.Drawing.Size(65, 14);
            this.showLabel.TabIndex = 176;
            this.showLabel.Tag = "NOI18N";
            this.showLabel.Text = "Show???";
            // 
            // testTypeCombo
            // 
            this.testTypeCombo.Location = new System.Drawing.Point(316, 38);
            this.testTypeCombo.Name = "HistoricalDoctorComboBox";
            this.testTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.testTypeCombo.Size = new System.Drawing.Size(140, 20);
            this.testTypeCombo.TabIndex = 172;
            this.testTypeCombo.SelectedValueChanged += new System.EventHandler(this.OnTestTypeChanged);
            // 
            // diagnosisCheckedEdit
            // 
            this.diagnosisCheckedEdit.Location = new System.Drawing.Point(68, 38);
            this.diagnosisCheckedEdit.Name = "AnalyzerComboBox";
            this.diagnosisCheckedEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.diagnosisCheckedEdit.Size = new System.Drawing.Size(150, 20);
            this.diagnosisCheckedEdit.TabIndex = 171;
            // 
            // diagnosisLabel
            // 
            this.diagnosisLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.diagnosisLabel.Appearance.Options.UseFont = true;
            this.diagnosisLabel.Location = new System.Drawing.Point(7, 40);
            this.diagnosisLabel.Name = "AnalyzerLabel";
            this.diagnosisLabel.Size = new System.Drawing.Size(37, 14);
            this.diagnosisLabel.TabIndex = 173;
            this.diagnosisLabel.Tag = "NOI18N";
            this.diagnosisLabel.Text = "Tests";
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.secondPanel);
            this.settingsGroup.Location = new System.Drawing.Point(348, 65);
            this.settingsGroup.Name = "TestSettings";
            this.settingsGroup.Size = new System.Drawing.Size(335, 253);
            this.settingsGroup.TabIndex = 169;
            this.settingsGroup.Text = "Settings";
            // 
            // secondPanel
            // 
            this.secondPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.secondPanel.Appearance.Options.UseBackColor = true;
            this.secondPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.secondPanel.Controls.Add(this.microAlphaResultEdit);
            this.secondPanel.Controls.Add(this.unitsLabel);
            this.secondPanel.Controls.Add(this.alphaMicroFlagsCombo);
            this.secondPanel.Controls.Add(this.flagCriteriaLabel);
            this.secondPanel.Controls.Add(this.criteriaLabel);
            this.secondPanel.Controls.Add(this.microFlagsCombo);
            this.secondPanel.Controls.Add(this.ProviderEdit);
            this.secondPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondPanel.Location = new System.Drawing.Point(2, 22);
            this.secondPanel.Name = "panelControl2";
            this.secondPanel.Size = new System.Drawing.Size(331, 229);
            this.secondPanel.TabIndex = 153;
            // 
            // microAlphaResultEdit
            // 
            this.microAlphaResultEdit.Location = new System.Drawing.Point(89, 178);
            this.microAlphaResultEdit.Name = "textEdit5";
            this.microAlphaResultEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.microAlphaResultEdit.Size = new System.Drawing.Size(223, 20);
            this.microAlphaResultEdit.TabIndex = 195;
            // 
            // unitsLabel
            // 
            this.unitsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.unitsLabel.Appearance.Options.UseFont = true;
            this.unitsLabel.Location = new System.Drawing.Point(3, 207);
            this.unitsLabel.Name = "labelControl4";
            this.unitsLabel.Size = new System.Drawing.Size(26, 14);
            this.unitsLabel.TabIndex = 193;
            this.unitsLabel.Tag = "NOI18N";
            this.unitsLabel.Text = "Units";
            // 
            // alphaMicroFlagsCombo
            // 
            this.alphaMicroFlagsCombo.Location = new System.Drawing.Point(89, 204);
            this.alphaMicroFlagsCombo.Name = "CheckedUnits";
            this.alphaMicroFlagsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.alphaMicroFlagsCombo.Size = new System.Drawing.Size(223, 20);
            this.alphaMicroFlagsCombo.TabIndex = 194;
            // 
            // flagCriteriaLabel
            // 
            this.flagCriteriaLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.flagCriteriaLabel.Appearance.Options.UseFont = true;
            this.flagCriteriaLabel.Location = new System.Drawing.Point(3, 179);
            this.flagCriteriaLabel.Name = "labelControl3";
            this.flagCriteriaLabel.Size = new System.Drawing.Size(80, 14);
            this.flagCriteriaLabel.TabIndex = 192;
            this.flagCriteriaLabel.Tag = "NOI18N";
            this.flagCriteriaLabel.Text = "Flag Criteria =";
            // 
            // criteriaLabel
            // 
            this.criteriaLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.criteriaLabel.Appearance.Options.UseFont = true;
            this.criteriaLabel.Location = new System.Drawing.Point(3, 153);
            this.criteriaLabel.Name = "labelControl2";
            this.criteriaLabel.Size = new System.Drawing.Size(53, 14);
            this.criteriaLabel.TabIndex = 190;
            this.criteriaLabel.Tag = "NOI18N";
            this.criteriaLabel.Text = "Criteria =";
            // 
            // microFlagsCombo
            // 
            this.microFlagsCombo.Location = new System.Drawing.Point(89, 152);
            this.microFlagsCombo.Name = "CheckedCriteria";
            this.microFlagsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.microFlagsCombo.Size = new System.Drawing.Size(223, 20);
            this.microFlagsCombo.TabIndex = 191;
            // 
            // ProviderEdit
            // 
            this.ProviderEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ProviderEdit.Appearance.Options.UseBackColor = true;
            this.ProviderEdit.CaptionText = "Result";
            this.ProviderEdit.SelectAll = false;
            this.ProviderEdit.IgnoredOnSearch = true;
            this.ProviderEdit.Location = new System.Drawing.Point(3, 6);
            this.ProviderEdit.Margin = new System.Windows.Forms.Padding(0);
            this.ProviderEdit.Name = "VaryingResultDataSetsTestCodeOrganismRulesGrid";
            this.ProviderEdit.ShowCheckPanel = true;
            this.ProviderEdit.ShowSelectColumn = true;
            this.ProviderEdit.ShowRequiredMark = true;
            this.ProviderEdit.Size = new System.Drawing.Size(309, 139);
            this.ProviderEdit.TabIndex = 183;
            this.ProviderEdit.ExcludeInactive = false;
            this.ProviderEdit.UseSelectable = false;
            // 
            // commentsGroup
            // 
            this.commentsGroup.Controls.Add(this.advancedPanel);
            this.commentsGroup.Location = new System.Drawing.Point(0, 324);
            this.commentsGroup.Name = "Comments";
            this.commentsGroup.Size = new System.Drawing.Size(338, 128);
            this.commentsGroup.TabIndex = 168;
            this.commentsGroup.Text = "Comments";
            // 
            // advancedPanel
            // 
            this.advancedPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.advancedPanel.Appearance.Options.UseBackColor = true;
            this.advancedPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.advancedPanel.Controls.Add(this.commentLabel);
            this.advancedPanel.Controls.Add(this.notesMemo);
            this.advancedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanel.Location = new System.Drawing.Point(2, 22);
            this.advancedPanel.Name = "panelControl3";
            this.advancedPanel.Size = new System.Drawing.Size(334, 104);
            this.advancedPanel.TabIndex = 157;
            // 
            // commentLabel
            // 
            this.commentLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.commentLabel.Appearance.Options.UseFont = true;
            this.commentLabel.Location = new System.Drawing.Point(3, 8);
            this.commentLabel.Name = "labelControl13";
            this.commentLabel.Size = new System.Drawing.Size(50, 14);
            this.commentLabel.TabIndex = 153;
            this.commentLabel.Tag = "NOI18N";
            this.commentLabel.Text = "Comment";
            // 
            // notesMemo
            // 
            this.notesMemo.EditValue = "";
            this.notesMemo.Location = new System.Drawing.Point(3, 27);
            this.notesMemo.Name = "memoEdit4";
            this.notesMemo.Size = new System.Drawing.Size(315, 76);
            this.notesMemo.TabIndex = 2;
            // 
            // resultSelectionGroup
            // 
            this.resultSelectionGroup.Controls.Add(this.sequencingPanel);
            this.resultSelectionGroup.Location = new System.Drawing.Point(0, 159);
            this.resultSelectionGroup.Name = "ResultSelection";
            this.resultSelectionGroup.Size = new System.Drawing.Size(338, 159);
            this.resultSelectionGroup.TabIndex = 167;
            this.resultSelectionGroup.Text = "Result Selection";
            // 
            // sequencingPanel
            // 
            this.sequencingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sequencingPanel.Appearance.Options.UseBackColor = true;
            this.sequencingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sequencingPanel.Controls.Add(this.firstValueCombo);
            this.sequencingPanel.Controls.Add(this.cutOffFlagTwoCheck);
            this.sequencingPanel.Controls.Add(this.cutOffFlagOneCheck);
            this.sequencingPanel.Controls.Add(this.calculatedConcentrationEdit);
            this.sequencingPanel.Controls.Add(this.frequencyTextEdit);
            this.sequencingPanel.Controls.Add(this.comparisonTextCombo);
            this.sequencingPanel.Controls.Add(this.resultValuesLabel);
            this.sequencingPanel.Controls.Add(this.locationLabel);
            this.sequencingPanel.Controls.Add(this.accessionLabel);
            this.sequencingPanel.Controls.Add(this.resultDateLabel);
            this.sequencingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sequencingPanel.Location = new System.Drawing.Point(2, 22);
            this.sequencingPanel.Name = "panelControl9";
            this.sequencingPanel.Size = new System.Drawing.Size(334, 135);
            this.sequencingPanel.TabIndex = 157;
            // 
            // firstValueCombo
            // 
            this.firstValueCombo.Location = new System.Drawing.Point(66, 58);
            this.firstValueCombo.Name = "checkedComboBoxEdit5";
            this.firstValueCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.firstValueCombo.Size = new System.Drawing.Size(252, 20);
            this.firstValueCombo.TabIndex = 157;
            // 
            // cutOffFlagTwoCheck
            // 
            this.cutOffFlagTwoCheck.Location = new System.Drawing.Point(65, 109);
            this.cutOffFlagTwoCheck.Name = "checkAll";
            this.cutOffFlagTwoCheck.Properties.Caption = "Select All";
            this.cutOffFlagTwoCheck.Size = new System.Drawing.Size(205, 19);
            this.cutOffFlagTwoCheck.TabIndex = 165;
            // 
            // cutOffFlagOneCheck
            // 
            this.cutOffFlagOneCheck.Location = new System.Drawing.Point(65, 84);
            this.cutOffFlagOneCheck.Name = "showAbnormalFlags";
            this.cutOffFlagOneCheck.Properties.Caption = "Show Abnormal Flags Only";
            this.cutOffFlagOneCheck.Size = new System.Drawing.Size(224, 19);
            this.cutOffFlagOneCheck.TabIndex = 164;
            // 
            // calculatedConcentrationEdit
            // 
            this.calculatedConcentrationEdit.Location = new System.Drawing.Point(242, 5);
            this.calculatedConcentrationEdit.Name = "textBox14";
            this.calculatedConcentrationEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.calculatedConcentrationEdit.Size = new System.Drawing.Size(76, 20);
            this.calculatedConcentrationEdit.TabIndex = 17;
            // 
            // frequencyTextEdit
            // 
            this.frequencyTextEdit.Location = new System.Drawing.Point(66, 31);
            this.frequencyTextEdit.Name = "accessionSite";
            this.frequencyTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.frequencyTextEdit.Size = new System.Drawing.Size(252, 20);
            this.frequencyTextEdit.TabIndex = 163;
            // 
            // comparisonTextCombo
            // 
            this.comparisonTextCombo.Location = new System.Drawing.Point(66, 5);
            this.comparisonTextCombo.Name = "resultDateFilter";
            this.comparisonTextCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comparisonTextCombo.Size = new System.Drawing.Size(76, 20);
            this.comparisonTextCombo.TabIndex = 161;
            // 
            // resultValuesLabel
            // 
            this.resultValuesLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.resultValuesLabel.Appearance.Options.UseFont = true;
            this.resultValuesLabel.Location = new System.Drawing.Point(159, 7);
            this.resultValuesLabel.Name = "labelControl5";
            this.resultValuesLabel.Size = new System.Drawing.Size(77, 14);
            this.resultValuesLabel.TabIndex = 160;
            this.resultValuesLabel.Tag = "NOI18N";
            this.resultValuesLabel.Text = "Result Values";
            // 
            // locationLabel
            // 
            this.locationLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.locationLabel.Appearance.Options.UseFont = true;
            this.locationLabel.Location = new System.Drawing.Point(3, 59);
            this.locationLabel.Name = "Label254";
            this.locationLabel.Size = new System.Drawing.Size(54, 14);
            this.locationLabel.TabIndex = 156;
            this.locationLabel.Tag = "NOI18N";
            this.locationLabel.Text = "Location";
            // 
            // accessionLabel
            // 
            this.accessionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.accessionLabel.Appearance.Options.UseFont = true;
            this.accessionLabel.Location = new System.Drawing.Point(3, 34);
            this.accessionLabel.Name = "lbl3";
            this.accessionLabel.Size = new System.Drawing.Size(33, 14);
            this.accessionLabel.TabIndex = 155;
            this.accessionLabel.Tag = "NOI18N";
            this.accessionLabel.Text = "Accn Id";
            // 
            // resultDateLabel
            // 
            this.resultDateLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.resultDateLabel.Appearance.Options.UseFont = true;
            this.resultDateLabel.Location = new System.Drawing.Point(3, 6);
            this.resultDateLabel.Name = "lbl1";
            this.resultDateLabel.Size = new System.Drawing.Size(57, 14);
            this.resultDateLabel.TabIndex = 154;
            this.resultDateLabel.Tag = "NOI18N";
            this.resultDateLabel.Text = "Result Date";
            // 
            // formControlsGroup
            // 
            this.formControlsGroup.Controls.Add(this.fourthPanel);
            this.formControlsGroup.Location = new System.Drawing.Point(0, 65);
            this.formControlsGroup.Name = "FormControls";
            this.formControlsGroup.Size = new System.Drawing.Size(338, 85);
            this.formControlsGroup.TabIndex = 166;
            this.formControlsGroup.Text = "Abnormal";
            // 
            // fourthPanel
            // 
            this.fourthPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fourthPanel.Appearance.Options.UseBackColor = true;
            this.fourthPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fourthPanel.Controls.Add(this.comparisonOperatorCombo);
            this.fourthPanel.Controls.Add(this.formResultDateLabel);
            this.fourthPanel.Controls.Add(this.formLabel);
            this.fourthPanel.Controls.Add(this.commentTextEdit);
            this.fourthPanel.Controls.Add(this.formUnitsLabel);
            this.fourthPanel.Controls.Add(this.normalFlagsCombo);
            this.fourthPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fourthPanel.Location = new System.Drawing.Point(2, 22);
            this.fourthPanel.Name = "panelControl14";
            this.fourthPanel.Size = new System.Drawing.Size(334, 61);
            this.fourthPanel.TabIndex = 153;
            // 
            // comparisonOperatorCombo
            // 
            this.comparisonOperatorCombo.Location = new System.Drawing.Point(66, 5);
            this.comparisonOperatorCombo.Name = "ExpressFormComboBox";
            this.comparisonOperatorCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comparisonOperatorCombo.Size = new System.Drawing.Size(76, 20);
            this.comparisonOperatorCombo.TabIndex = 174;
            // 
            // formResultDateLabel
            // 
            this.formResultDateLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.formResultDateLabel.Appearance.Options.UseFont = true;
            this.formResultDateLabel.Location = new System.Drawing.Point(3, 6);
            this.formResultDateLabel.Name = "labelControl3";
            this.formResultDateLabel.Size = new System.Drawing.Size(57, 14);
            this.formResultDateLabel.TabIndex = 169;
            this.formResultDateLabel.Text = "Result Date";
            // 
            // formLabel
            // 
            this.formLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.formLabel.Appearance.Options.UseFont = true;
            this.formLabel.Location = new System.Drawing.Point(159, 7);
            this.formLabel.Name = "labelControl19";
            this.formLabel.Size = new System.Drawing.Size(30, 14);
            this.formLabel.TabIndex = 170;
            this.formLabel.Text = "Form";
            // 
            // commentTextEdit
            // 
            this.commentTextEdit.Location = new System.Drawing.Point(195, 5);
            this.commentTextEdit.Name = "textBox89";
            this.commentTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.commentTextEdit.Size = new System.Drawing.Size(123, 20);
            this.commentTextEdit.TabIndex = 171;
            // 
            // formUnitsLabel
            // 
            this.formUnitsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.formUnitsLabel.Appearance.Options.UseFont = true;
            this.formUnitsLabel.Location = new System.Drawing.Point(3, 32);
            this.formUnitsLabel.Name = "labelControl24";
            this.formUnitsLabel.Size = new System.Drawing.Size(26, 14);
            this.formUnitsLabel.TabIndex = 172;
            this.formUnitsLabel.Text = "Units";
            // 
            // normalFlagsCombo
            // 
            this.normalFlagsCombo.Location = new System.Drawing.Point(66, 31);
            this.normalFlagsCombo.Name = "checkedComboBoxEdit25";
            this.normalFlagsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.normalFlagsCombo.Size = new System.Drawing.Size(252, 20);
            this.normalFlagsCombo.TabIndex = 173;
            // 
            // identityPanel
            // 
            this.identityPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.identityPanel.Controls.Add(this.codeEdit);
            this.identityPanel.Controls.Add(this.barcodeTextEdit);
            this.identityPanel.Controls.Add(this.nameLabel);
            this.identityPanel.Controls.Add(this.idLabel);
            this.identityPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.identityPanel.Location = new System.Drawing.Point(0, 0);
            this.identityPanel.Name = "panelControl15";
            this.identityPanel.Size = new System.Drawing.Size(705, 32);
            this.identityPanel.TabIndex = 164;
            // 
            // codeEdit
            // 
            this.codeEdit.Location = new System.Drawing.Point(68, 7);
            this.codeEdit.Name = "textPatientName";
            this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.Size = new System.Drawing.Size(252, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // barcodeTextEdit
            // 
            this.barcodeTextEdit.Location = new System.Drawing.Point(443, 7);
            this.barcodeTextEdit.Name = "textPatientId";
            this.barcodeTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.barcodeTextEdit.Size = new System.Drawing.Size(240, 20);
            this.barcodeTextEdit.TabIndex = 1;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.LabelText = "Name";
            this.nameLabel.Location = new System.Drawing.Point(5, 7);
            this.nameLabel.Name = "CaptionControler2";
            this.nameLabel.BadgeVisible = true;
            this.nameLabel.Size = new System.Drawing.Size(51, 20);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.TabStop = false;
            this.nameLabel.Tag = "NOI18N";
            this.nameLabel.LabelUseMnemonic = false;
            // 
            // idLabel
            // 
            this.idLabel.AutoSize = true;
            this.idLabel.LabelText = "Id#";
            this.idLabel.Location = new System.Drawing.Point(353, 7);
            this.idLabel.Name = "CaptionControler1";
            this.idLabel.BadgeVisible = true;
            this.idLabel.Size = new System.Drawing.Size(84, 20);
            this.idLabel.TabIndex = 2;
            this.idLabel.TabStop = false;
            this.idLabel.Tag = "NOI18N";
            this.idLabel.LabelUseMnemonic = false;
            // 
            // simpleSeparator
            // 
            this.simpleSeparator.AllowHotTrack = false;
            this.simpleSeparator.Location = new System.Drawing.Point(0, 24);
            this.simpleSeparator.Name = "simpleSeparator1";
            this.simpleSeparator.Size = new System.Drawing.Size(816, 1);
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.Location = new System.Drawing.Point(384, 24);
            this.splitterItem.Name = "splitterItem1";
            this.splitterItem.Size = new System.Drawing.Size(432, 12);
            // 
            // fillPanel
            // 
            this.fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillPanel.Location = new System.Drawing.Point(0, 0);
            this.fillPanel.Name = "panelControl1";
            this.fillPanel.Size = new System.Drawing.Size(430, 125);
            this.fillPanel.TabIndex = 1;
            // 
            // CallRuleEditor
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
            this.ClientSize = new System.Drawing.Size(900, 756);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(934, 3000);
            this.MinimumSize = new System.Drawing.Size(934, 818);
            this.Name = "HistoricalDoctorsNotificationEntryForm";
            this.Text = "Historical Doctor Notification";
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
            ((System.ComponentModel.ISupportInitialize)(this.rightButtonPanel)).EndInit();
            this.rightButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagnosisCheckedEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).EndInit();
            this.settingsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.secondPanel)).EndInit();
            this.secondPanel.ResumeLayout(false);
            this.secondPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.microAlphaResultEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaMicroFlagsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.microFlagsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentsGroup)).EndInit();
            this.commentsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedPanel)).EndInit();
            this.advancedPanel.ResumeLayout(false);
            this.advancedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.notesMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultSelectionGroup)).EndInit();
            this.resultSelectionGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sequencingPanel)).EndInit();
            this.sequencingPanel.ResumeLayout(false);
            this.sequencingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firstValueCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutOffFlagTwoCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutOffFlagOneCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calculatedConcentrationEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frequencyTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comparisonTextCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formControlsGroup)).EndInit();
            this.formControlsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fourthPanel)).EndInit();
            this.fourthPanel.ResumeLayout(false);
            this.fourthPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comparisonOperatorCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalFlagsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identityPanel)).EndInit();
            this.identityPanel.ResumeLayout(false);
            this.identityPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
