namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseEditForm));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.additionalInfoPage = new DevExpress.XtraTab.XtraTabPage();
            this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            this.clientLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.codeTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.clientLookup2 = new SearchLookUpControl();
            this.valueLabelOne = new LabeledStatusBox();
            this.categoryLookup = new SearchLookUpControl();
            this.valueLabelTwo = new LabeledStatusBox();
            this.assigneeLookup = new SearchLookUpControl();
            this.valueLabelThree = new LabeledStatusBox();
            this.detailEditOne = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.detailLabelOne = new LabeledStatusBox();
            this.priorityCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.priorityLabel = new LabeledStatusBox();
            this.primaryComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.statusLabel = new LabeledStatusBox();
            this.detailEditTwo = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.detailLabelTwo = new LabeledStatusBox();
            this.detailLabelThree = new LabeledStatusBox();
            this.detailEditThree = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.detailLabelFour = new LabeledStatusBox();
            this.detailEditFour = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.holdResultCheck = new DevExpress.XtraEditors.CheckEdit();
            this.holdBillingCheck = new DevExpress.XtraEditors.CheckEdit();
            this.detailLabelFive = new LabeledStatusBox();
            this.detailLabelSix = new LabeledStatusBox();
            this.detailLabelSeven = new LabeledStatusBox();
            this.commentsPage = new DevExpress.XtraTab.XtraTabPage();
            this.additionalInfoPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.lotButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.controlsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.attachmentButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.findEditButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButton06 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButton07 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButton08 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.findEditOrderButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButton10 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.destinationButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.quantityButton12 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.physicianButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.patientButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.filterGroup = new DevExpress.XtraEditors.RadioGroup();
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
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.additionalInfoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditThree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditFour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdResultCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdBillingCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.buttonPanel);
            this.topPanel.Controls.Add(this.tabControl);
            this.topPanel.Size = new System.Drawing.Size(1208, 434);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.tabControl, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonPanel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Controls.Add(this.filterGroup);
            this.gridPanel.Location = new System.Drawing.Point(0, 438);
            this.gridPanel.Size = new System.Drawing.Size(1208, 283);
            this.gridPanel.Controls.SetChildIndex(this.reportGrid, 0);
            this.gridPanel.Controls.SetChildIndex(this.filterGroup, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1129, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 434);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 281);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1208, 279);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1208, 4);
            // 
            // tabControl
            // 
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "containerControl";
            this.tabControl.SelectedTabPage = this.additionalInfoPage;
            this.tabControl.Size = new System.Drawing.Size(818, 420);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.additionalInfoPage,
            this.commentsPage,
            this.additionalInfoPage2});
            // 
            // additionalInfoPage
            // 
            this.additionalInfoPage.Controls.Add(this.commentPanel);
            this.additionalInfoPage.Controls.Add(this.clientLookup);
            this.additionalInfoPage.Controls.Add(this.codeTextEdit);
            this.additionalInfoPage.Controls.Add(this.clientLookup2);
            this.additionalInfoPage.Controls.Add(this.valueLabelOne);
            this.additionalInfoPage.Controls.Add(this.categoryLookup);
            this.additionalInfoPage.Controls.Add(this.valueLabelTwo);
            this.additionalInfoPage.Controls.Add(this.assigneeLookup);
            this.additionalInfoPage.Controls.Add(this.valueLabelThree);
            this.additionalInfoPage.Controls.Add(this.detailEditOne);
            this.additionalInfoPage.Controls.Add(this.detailLabelOne);
            this.additionalInfoPage.Controls.Add(this.priorityCombo);
            this.additionalInfoPage.Controls.Add(this.priorityLabel);
            this.additionalInfoPage.Controls.Add(this.primaryComboBox);
            this.additionalInfoPage.Controls.Add(this.statusLabel);
            this.additionalInfoPage.Controls.Add(this.detailEditTwo);
            this.additionalInfoPage.Controls.Add(this.detailLabelTwo);
            this.additionalInfoPage.Controls.Add(this.detailLabelThree);
            this.additionalInfoPage.Controls.Add(this.detailEditThree);
            this.additionalInfoPage.Controls.Add(this.detailLabelFour);
            this.additionalInfoPage.Controls.Add(this.detailEditFour);
            this.additionalInfoPage.Controls.Add(this.holdResultCheck);
            this.additionalInfoPage.Controls.Add(this.holdBillingCheck);
            this.additionalInfoPage.Controls.Add(this.detailLabelFive);
            this.additionalInfoPage.Controls.Add(this.detailLabelSix);
            this.additionalInfoPage.Controls.Add(this.detailLabelSeven);
            this.additionalInfoPage.Name = "pageOrder";
            this.additionalInfoPage.Size = new System.Drawing.Size(816, 395);
            this.additionalInfoPage.Text = "New Order";
            // 
            // commentPanel
            // 
            this.commentPanel.CommentsText = "";
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new System.Drawing.Point(101, 236);
            this.commentPanel.Name = "ucCommentPanel";
            this.commentPanel.PlaneText = "";
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new System.Drawing.Size(681, 153);
            this.commentPanel.TabIndex = 50;
            // 
            // clientLookup
            // 
            this.clientLookup.EditValue = "";
            this.clientLookup.Location = new System.Drawing.Point(442, 135);
            this.clientLookup.Name = "maskedTextEditSpecialInstructions";
            this.clientLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clientLookup.Properties.NullText = "";
            this.clientLookup.Size = new System.Drawing.Size(340, 20);
            this.clientLookup.TabIndex = 6;
            // 
            // codeTextEdit
            // 
            this.codeTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeTextEdit.Location = new System.Drawing.Point(73, 9);
            this.codeTextEdit.Name = "textBoxFirstName";
            this.codeTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeTextEdit.Properties.ReadOnly = true;
            this.codeTextEdit.SaveLiteral = true;
            this.codeTextEdit.Size = new System.Drawing.Size(250, 20);
            this.codeTextEdit.TabIndex = 42;
            this.codeTextEdit.TabStop = false;
            // 
            // clientLookup2
            // 
            this.clientLookup2.DesignTimeElementType = null;
            this.clientLookup2.SelectedId = null;
            this.clientLookup2.IgnoredOnSearch = false;
            this.clientLookup2.Location = new System.Drawing.Point(101, 170);
            this.clientLookup2.MaximumSize = new System.Drawing.Size(1000, 24);
            this.clientLookup2.MinimumSize = new System.Drawing.Size(100, 24);
            this.clientLookup2.Name = "labelControl1";
            this.clientLookup2.Size = new System.Drawing.Size(681, 24);
            this.clientLookup2.TabIndex = 7;
            this.clientLookup2.ToolTipText = "";
            // 
            // valueLabelOne
            // 
            this.valueLabelOne.LabelText = "PATIENT INFO";
            this.valueLabelOne.Location = new System.Drawing.Point(8, 10);
            this.valueLabelOne.Name = "labelPatientInfo";
            this.valueLabelOne.BadgeVisible = false;
            this.valueLabelOne.ShowLabelToolTips = true;
            this.valueLabelOne.Size = new System.Drawing.Size(31, 26);
            this.valueLabelOne.TabIndex = 28;
            this.valueLabelOne.TabStop = false;
            this.valueLabelOne.LabelToolTip = "";
            this.valueLabelOne.LabelUseMnemonic = false;
            // 
            // categoryLookup
            // 
            this.categoryLookup.DesignTimeElementType = null;
            this.categoryLookup.SelectedId = null;
            this.categoryLookup.IgnoredOnSearch = false;
            this.categoryLookup.Location = new System.Drawing.Point(442, 102);
            this.categoryLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.categoryLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.categoryLookup.Name = "labelControl5";
            this.categoryLookup.Size = new System.Drawing.Size(340, 24);
            this.categoryLookup.TabIndex = 5;
            this.categoryLookup.ToolTipText = "";
            // 
            // valueLabelTwo
            // 
            this.valueLabelTwo.LabelText = "STATE";
            this.valueLabelTwo.Location = new System.Drawing.Point(7, 42);
            this.valueLabelTwo.Name = "labelControl4";
            this.valueLabelTwo.BadgeVisible = true;
            this.valueLabelTwo.ShowLabelToolTips = true;
            this.valueLabelTwo.Size = new System.Drawing.Size(55, 26);
            this.valueLabelTwo.TabIndex = 29;
            this.valueLabelTwo.TabStop = false;
            this.valueLabelTwo.LabelToolTip = "";
            this.valueLabelTwo.LabelUseMnemonic = false;
            // 
            // assigneeLookup
            // 
            this.assigneeLookup.DesignTimeElementType = null;
            this.assigneeLookup.SelectedId = null;
            this.assigneeLookup.IgnoredOnSearch = false;
            this.assigneeLookup.Location = new System.Drawing.Point(442, 70);
            this.assigneeLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.assigneeLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.assigneeLookup.Name = "labelControl3";
            this.assigneeLookup.Size = new System.Drawing.Size(340, 24);
            this.assigneeLookup.TabIndex = 4;
            this.assigneeLookup.ToolTipText = "";
            // 
            // valueLabelThree
            // 
            this.valueLabelThree.LabelText = "PHONE";
            this.valueLabelThree.Location = new System.Drawing.Point(8, 74);
            this.valueLabelThree.Name = "labelControl2";
            this.valueLabelThree.BadgeVisible = true;
            this.valueLabelThree.ShowLabelToolTips = true;
            this.valueLabelThree.Size = new System.Drawing.Size(54, 26);
            this.valueLabelThree.TabIndex = 30;
            this.valueLabelThree.TabStop = false;
            this.valueLabelThree.LabelToolTip = "";
            this.valueLabelThree.LabelUseMnemonic = false;
            // 
            // detailEditOne
            // 
            this.detailEditOne.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.detailEditOne.Location = new System.Drawing.Point(442, 9);
            this.detailEditOne.Name = "textBoxLastName";
            this.detailEditOne.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.detailEditOne.Properties.ReadOnly = true;
            this.detailEditOne.SaveLiteral = true;
            this.detailEditOne.Size = new System.Drawing.Size(340, 20);
            this.detailEditOne.TabIndex = 49;
            this.detailEditOne.TabStop = false;
            // 
            // detailLabelOne
            // 
            this.detailLabelOne.LabelText = "DOB";
            this.detailLabelOne.Location = new System.Drawing.Point(352, 10);
            this.detailLabelOne.Name = "labelControl6";
            this.detailLabelOne.BadgeVisible = false;
            this.detailLabelOne.ShowLabelToolTips = true;
            this.detailLabelOne.Size = new System.Drawing.Size(73, 26);
            this.detailLabelOne.TabIndex = 31;
            this.detailLabelOne.TabStop = false;
            this.detailLabelOne.LabelToolTip = "";
            this.detailLabelOne.LabelUseMnemonic = false;
            // 
            // priorityCombo
            // 
            this.priorityCombo.Location = new System.Drawing.Point(73, 71);
            this.priorityCombo.Name = "maskedTextEditPhone";
            this.priorityCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.priorityCombo.Size = new System.Drawing.Size(250, 20);
            this.priorityCombo.TabIndex = 1;
            // 
            // priorityLabel
            // 
            this.priorityLabel.LabelText = "LAST NAME";
            this.priorityLabel.Location = new System.Drawing.Point(351, 42);
            this.priorityLabel.Name = "labelControl7";
            this.priorityLabel.BadgeVisible = false;
            this.priorityLabel.ShowLabelToolTips = true;
            this.priorityLabel.Size = new System.Drawing.Size(85, 26);
            this.priorityLabel.TabIndex = 32;
            this.priorityLabel.TabStop = false;
            this.priorityLabel.LabelToolTip = "";
            this.priorityLabel.LabelUseMnemonic = false;
            // 
            // primaryComboBox
            // 
            this.primaryComboBox.Location = new System.Drawing.Point(73, 39);
            this.primaryComboBox.Name = "maskedTextEditUsState";
            this.primaryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.primaryComboBox.Size = new System.Drawing.Size(250, 20);
            this.primaryComboBox.TabIndex = 0;
            // 
            // statusLabel
            // 
            this.statusLabel.LabelText = "FIRST NAME";
            this.statusLabel.Location = new System.Drawing.Point(352, 74);
            this.statusLabel.Name = "labelControl8";
            this.statusLabel.BadgeVisible = true;
            this.statusLabel.ShowLabelToolTips = true;
            this.statusLabel.Size = new System.Drawing.Size(84, 26);
            this.statusLabel.TabIndex = 33;
            this.statusLabel.TabStop = false;
            this.statusLabel.LabelToolTip = "";
            this.statusLabel.LabelUseMnemonic = false;
            // 
            // detailEditTwo
            // 
            this.detailEditTwo.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.detailEditTwo.Location = new System.Drawing.Point(663, 39);
            this.detailEditTwo.Name = "textBoxCity";
            this.detailEditTwo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.detailEditTwo.Properties.ReadOnly = true;
            this.detailEditTwo.SaveLiteral = true;
            this.detailEditTwo.Size = new System.Drawing.Size(119, 20);
            this.detailEditTwo.TabIndex = 46;
            this.detailEditTwo.TabStop = false;
            // 
            // detailLabelTwo
            // 
            this.detailLabelTwo.LabelText = "WORK EQUIPMENT";
            this.detailLabelTwo.Location = new System.Drawing.Point(578, 42);
            this.detailLabelTwo.Name = "labelControl9";
            this.detailLabelTwo.BadgeVisible = false;
            this.detailLabelTwo.ShowLabelToolTips = true;
            this.detailLabelTwo.Size = new System.Drawing.Size(79, 26);
            this.detailLabelTwo.TabIndex = 34;
            this.detailLabelTwo.TabStop = false;
            this.detailLabelTwo.LabelToolTip = "";
            this.detailLabelTwo.LabelUseMnemonic = false;
            // 
            // detailLabelThree
            // 
            this.detailLabelThree.LabelText = "SGGUPD";
            this.detailLabelThree.Location = new System.Drawing.Point(352, 106);
            this.detailLabelThree.Name = "labelControl10";
            this.detailLabelThree.BadgeVisible = false;
            this.detailLabelThree.ShowLabelToolTips = true;
            this.detailLabelThree.Size = new System.Drawing.Size(73, 26);
            this.detailLabelThree.TabIndex = 35;
            this.detailLabelThree.TabStop = false;
            this.detailLabelThree.LabelToolTip = "";
            this.detailLabelThree.LabelUseMnemonic = false;
            // 
            // detailEditThree
            // 
            this.detailEditThree.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.detailEditThree.Location = new System.Drawing.Point(101, 203);
            this.detailEditThree.Name = "textBoxAddress";
            this.detailEditThree.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.detailEditThree.SaveLiteral = true;
            this.detailEditThree.Size = new System.Drawing.Size(681, 20);
            this.detailEditThree.TabIndex = 8;
            // 
            // detailLabelFour
            // 
            this.detailLabelFour.LabelText = "LOCATION";
            this.detailLabelFour.Location = new System.Drawing.Point(352, 138);
            this.detailLabelFour.Name = "labelControl11";
            this.detailLabelFour.BadgeVisible = false;
            this.detailLabelFour.ShowLabelToolTips = true;
            this.detailLabelFour.Size = new System.Drawing.Size(84, 26);
            this.detailLabelFour.TabIndex = 36;
            this.detailLabelFour.TabStop = false;
            this.detailLabelFour.LabelToolTip = "";
            this.detailLabelFour.LabelUseMnemonic = false;
            // 
            // detailEditFour
            // 
            this.detailEditFour.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.detailEditFour.Location = new System.Drawing.Point(442, 39);
            this.detailEditFour.Name = "textComparsionBlockText";
            this.detailEditFour.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.detailEditFour.Properties.ReadOnly = true;
            this.detailEditFour.SaveLiteral = true;
            this.detailEditFour.Size = new System.Drawing.Size(119, 20);
            this.detailEditFour.TabIndex = 43;
            this.detailEditFour.TabStop = false;
            // 
            // holdResultCheck
            // 
            this.holdResultCheck.Location = new System.Drawing.Point(8, 107);
            this.holdResultCheck.Name = "chkBoxIsTherapy";
            this.holdResultCheck.Properties.Caption = "Therapy";
            this.holdResultCheck.Size = new System.Drawing.Size(87, 19);
            this.holdResultCheck.TabIndex = 2;
            // 
            // holdBillingCheck
            // 
            this.holdBillingCheck.Location = new System.Drawing.Point(101, 107);
            this.holdBillingCheck.Name = "chkBoxIsIgnoreNotifications";
            this.holdBillingCheck.Properties.Caption = "No Notifications";
            this.holdBillingCheck.Size = new System.Drawing.Size(87, 19);
            this.holdBillingCheck.TabIndex = 3;
            // 
            // detailLabelFive
            // 
            this.detailLabelFive.LabelText = "COMMENT";
            this.detailLabelFive.Location = new System.Drawing.Point(8, 236);
            this.detailLabelFive.Name = "labelControl20";
            this.detailLabelFive.BadgeVisible = true;
            this.detailLabelFive.ShowLabelToolTips = true;
            this.detailLabelFive.Size = new System.Drawing.Size(73, 26);
            this.detailLabelFive.TabIndex = 41;
            this.detailLabelFive.TabStop = false;
            this.detailLabelFive.LabelToolTip = "";
            this.detailLabelFive.LabelUseMnemonic = false;
            // 
            // detailLabelSix
            // 
            this.detailLabelSix.LabelText = "STREET 1";
            this.detailLabelSix.Location = new System.Drawing.Point(8, 206);
            this.detailLabelSix.Name = "labelControl19";
            this.detailLabelSix.BadgeVisible = true;
            this.detailLabelSix.ShowLabelToolTips = true;
            this.detailLabelSix.Size = new System.Drawing.Size(73, 26);
            this.detailLabelSix.TabIndex = 39;
            this.detailLabelSix.TabStop = false;
            this.detailLabelSix.LabelToolTip = "";
            this.detailLabelSix.LabelUseMnemonic = false;
            // 
            // detailLabelSeven
            // 
            this.detailLabelSeven.LabelText = "CITY";
            this.detailLabelSeven.Location = new System.Drawing.Point(8, 176);
            this.detailLabelSeven.Name = "labelControl13";
            this.detailLabelSeven.BadgeVisible = false;
            this.detailLabelSeven.ShowLabelToolTips = true;
            this.detailLabelSeven.Size = new System.Drawing.Size(73, 26);
            this.detailLabelSeven.TabIndex = 40;
            this.detailLabelSeven.TabStop = false;
            this.detailLabelSeven.LabelToolTip = "";
            this.detailLabelSeven.LabelUseMnemonic = false;
            // 
            // commentsPage
            // 
            this.commentsPage.Name = "xtraTabPageInteractiveInboxReviewPreview";
            this.commentsPage.Size = new System.Drawing.Size(816, 395);
            this.commentsPage.Text = "Messages";
            // 
            // additionalInfoPage2
            // 
            this.additionalInfoPage2.Name = "xtraTabPageAddDependedOrders";
            this.additionalInfoPage2.Size = new System.Drawing.Size(816, 395);
            this.additionalInfoPage2.Text = "Depended Orders";
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Controls.Add(this.lotButton);
            this.buttonPanel.Controls.Add(this.controlsButton);
            this.buttonPanel.Controls.Add(this.attachmentButton);
            this.buttonPanel.Controls.Add(this.findEditButton);
            this.buttonPanel.Controls.Add(this.quantityButton06);
            this.buttonPanel.Controls.Add(this.quantityButton07);
            this.buttonPanel.Controls.Add(this.quantityButton08);
            this.buttonPanel.Controls.Add(this.findEditOrderButton);
            this.buttonPanel.Controls.Add(this.quantityButton10);
            this.buttonPanel.Controls.Add(this.destinationButton);
            this.buttonPanel.Controls.Add(this.quantityButton12);
            this.buttonPanel.Controls.Add(this.physicianButton);
            this.buttonPanel.Controls.Add(this.patientButton);
            this.buttonPanel.Location = new System.Drawing.Point(827, 27);
            this.buttonPanel.Name = "panelStatus";
            this.buttonPanel.Size = new System.Drawing.Size(299, 396);
            this.buttonPanel.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.ImageOptions.Image = global::LIS.Properties.Resources.SendNotification;
            this.closeButton.Location = new System.Drawing.Point(1, 366);
            this.closeButton.Name = "simpleButtonSendAlert";
            this.closeButton.Size = new System.Drawing.Size(127, 23);
            this.closeButton.TabIndex = 13;
            this.closeButton.Text = "Send Alert";
            this.closeButton.Click += new System.EventHandler((sender, e) => this.NotifySelectedCase());
            // 
            // lotButton
            // 
            this.lotButton.ButtonText = "New";
            this.lotButton.Location = new System.Drawing.Point(0, 235);
            this.lotButton.Name = "csButtonNew";
            this.lotButton.SelectedAmount = 0;
            this.lotButton.Size = new System.Drawing.Size(143, 28);
            this.lotButton.TabIndex = 7;
            this.lotButton.TotalAmount = 0;
            // 
            // controlsButton
            // 
            this.controlsButton.ButtonText = "In Progress";
            this.controlsButton.Location = new System.Drawing.Point(0, 201);
            this.controlsButton.Name = "csButtonInProgress";
            this.controlsButton.SelectedAmount = 0;
            this.controlsButton.Size = new System.Drawing.Size(143, 28);
            this.controlsButton.TabIndex = 6;
            this.controlsButton.TotalAmount = 0;
            // 
            // attachmentButton
            // 
            this.attachmentButton.ButtonText = "Review";
            this.attachmentButton.Location = new System.Drawing.Point(0, 167);
            this.attachmentButton.Name = "csButtonReview";
            this.attachmentButton.SelectedAmount = 0;
            this.attachmentButton.Size = new System.Drawing.Size(143, 28);
            this.attachmentButton.TabIndex = 5;
            this.attachmentButton.TotalAmount = 0;
            // 
            // findEditButton
            // 
            this.findEditButton.ButtonText = "Clinical Review";
            this.findEditButton.Location = new System.Drawing.Point(0, 133);
            this.findEditButton.Name = "csButtonClinicalReview";
            this.findEditButton.SelectedAmount = 0;
            this.findEditButton.Size = new System.Drawing.Size(143, 28);
            this.findEditButton.TabIndex = 4;
            this.findEditButton.TotalAmount = 0;
            // 
            // quantityButton06
            // 
            this.quantityButton06.ButtonText = "Rejected Report";
            this.quantityButton06.Location = new System.Drawing.Point(0, 99);
            this.quantityButton06.Name = "csButtonRejected";
            this.quantityButton06.SelectedAmount = 0;
            this.quantityButton06.Size = new System.Drawing.Size(143, 28);
            this.quantityButton06.TabIndex = 3;
            this.quantityButton06.TotalAmount = 0;
            // 
            // quantityButton07
            // 
            this.quantityButton07.ButtonText = "Rejected Accessioning";
            this.quantityButton07.Location = new System.Drawing.Point(0, 65);
            this.quantityButton07.Name = "csButtonRejectedAccessioning";
            this.quantityButton07.SelectedAmount = 0;
            this.quantityButton07.Size = new System.Drawing.Size(143, 28);
            this.quantityButton07.TabIndex = 2;
            this.quantityButton07.TotalAmount = 0;
            // 
            // quantityButton08
            // 
            this.quantityButton08.ButtonText = "Printed";
            this.quantityButton08.Location = new System.Drawing.Point(0, 31);
            this.quantityButton08.Name = "csButtonPrinted";
            this.quantityButton08.SelectedAmount = 0;
            this.quantityButton08.Size = new System.Drawing.Size(143, 28);
            this.quantityButton08.TabIndex = 1;
            this.quantityButton08.TotalAmount = 0;
            // 
            // findEditOrderButton
            // 
            this.findEditOrderButton.ButtonText = "Completed";
            this.findEditOrderButton.Location = new System.Drawing.Point(0, 0);
            this.findEditOrderButton.Name = "csButtonCompleted";
            this.findEditOrderButton.SelectedAmount = 0;
            this.findEditOrderButton.Size = new System.Drawing.Size(143, 28);
            this.findEditOrderButton.TabIndex = 0;
            this.findEditOrderButton.TotalAmount = 0;
            // 
            // quantityButton10
            // 
            this.quantityButton10.ButtonText = "Inbox";
            this.quantityButton10.Location = new System.Drawing.Point(153, 133);
            this.quantityButton10.Name = "csButtonInbox";
            this.quantityButton10.SelectedAmount = 0;
            this.quantityButton10.Size = new System.Drawing.Size(143, 28);
            this.quantityButton10.TabIndex = 12;
            this.quantityButton10.TotalAmount = 0;
            // 
            // destinationButton
            // 
            this.destinationButton.ButtonText = "Billing";
            this.destinationButton.Location = new System.Drawing.Point(153, 99);
            this.destinationButton.Name = "csButtonBilling";
            this.destinationButton.SelectedAmount = 0;
            this.destinationButton.Size = new System.Drawing.Size(143, 28);
            this.destinationButton.TabIndex = 11;
            this.destinationButton.TotalAmount = 0;
            // 
            // quantityButton12
            // 
            this.quantityButton12.ButtonText = "Questionable";
            this.quantityButton12.Location = new System.Drawing.Point(153, 65);
            this.quantityButton12.Name = "csButtonQuestionable";
            this.quantityButton12.SelectedAmount = 0;
            this.quantityButton12.Size = new System.Drawing.Size(143, 28);
            this.quantityButton12.TabIndex = 10;
            this.quantityButton12.TotalAmount = 0;
            // 
            // physicianButton
            // 
            this.physicianButton.ButtonText = "Not Collected";
            this.physicianButton.Location = new System.Drawing.Point(153, 31);
            this.physicianButton.Name = "csButtonNotCollected";
            this.physicianButton.SelectedAmount = 0;
            this.physicianButton.Size = new System.Drawing.Size(143, 28);
            this.physicianButton.TabIndex = 9;
            this.physicianButton.TotalAmount = 0;
            // 
            // patientButton
            // 
            this.patientButton.ButtonText = "Canceled";
            this.patientButton.Location = new System.Drawing.Point(153, 0);
            this.patientButton.Name = "csButtonCanceled";
            this.patientButton.SelectedAmount = 0;
            this.patientButton.Size = new System.Drawing.Size(143, 28);
            this.patientButton.TabIndex = 8;
            this.patientButton.TotalAmount = 0;
            // 
            // filterGroup
            // 
            this.filterGroup.EditValue = true;
            this.filterGroup.Location = new System.Drawing.Point(725, 7);
            this.filterGroup.Name = "radioButtonGroupFilters";
            this.filterGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.filterGroup.Size = new System.Drawing.Size(483, 27);
            this.filterGroup.TabIndex = 1;
            this.filterGroup.SelectedIndexChanged += new System.EventHandler(this.ApplyStatusFilter);
            // 
            // CaseEditForm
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
            this.ClientSize = new System.Drawing.Size(1208, 721);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1242, 3000);
            this.MinimumSize = new System.Drawing.Size(1242, 783);
            this.Name = "Order Entry";
            this.Text = "Orders";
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
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.additionalInfoPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clientLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditThree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailEditFour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdResultCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdBillingCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
