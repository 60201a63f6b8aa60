namespace App.Billing {
    internal partial class ReportRuleEditor : GridForm {
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager resources =
                new global::System.ComponentModel.ComponentResourceManager(typeof(global::App.Billing.ReportRuleEditor));
            this.topPanel2 = new global::DevExpress.XtraEditors.PanelControl();
            this.exportButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.commentPanel = new global::LIS.Express.Controls.ExpressCommentPanel();
            this.daysEdit = new global::DevExpress.XtraEditors.SpinEdit();
            this.daysLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.reportTypeCombo = new global::DevExpress.XtraEditors.ImageComboBoxEdit();
            this.categoryEdit = new global::DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControl = new global::DevExpress.XtraLayout.LayoutControl();
            this.reportScopeGroup = new global::DevExpress.XtraEditors.RadioGroup();
            this.LayoutEditor = new global::App.Billing.RelationSelector();
            this.FilterEditor = new global::App.Billing.RelationSelector();
            this.RecipientEditor = new global::App.Billing.RelationSelector();
            this.OutputEditor = new global::App.Billing.RelationSelector();
            this.rootGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.physicianItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.sampleItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.unitItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.testItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.formatItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.columnList = new global::System.Windows.Forms.CheckedListBox();
            this.infoPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.hintLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.titleLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.descriptionLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.noteEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.physicianEdit = new global::App.Billing.LabeledStatusBox();
            this.orderEdit = new global::App.Billing.LabeledStatusBox();
            this.unitEdit = new global::App.Billing.LabeledStatusBox();
            this.clientEdit = new global::App.Billing.LabeledStatusBox();
            this.nameEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.codeEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.pendingRadio = new global::DevExpress.XtraEditors.RadioGroup();
            this.buttonPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.configureButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.printButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.confirmCheck = new global::DevExpress.XtraEditors.CheckEdit();
            ((global::System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.gridPanel).BeginInit();
            this.gridPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.rightPanel).BeginInit();
            this.rightPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.toolbarPanel).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.statusPanel).BeginInit();
            this.statusPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.topPanel2).BeginInit();
            this.topPanel2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.daysEdit.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.reportTypeCombo.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.categoryEdit.Properties)
                .BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.layoutControl).BeginInit();
            this.layoutControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.reportScopeGroup.Properties)
                .BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.rootGroup).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.physicianItem).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.sampleItem).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.unitItem).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.testItem).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.formatItem).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.infoPanel).BeginInit();
            this.infoPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.noteEdit.Properties)
                .BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nameEdit.Properties)
                .BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.codeEdit.Properties)
                .BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.pendingRadio.Properties)
                .BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.buttonPanel).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.confirmCheck.Properties)
                .BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topPanel2);
            this.topPanel.Controls.Add(this.buttonPanel);
            this.topPanel.Size = new global::System.Drawing.Size(1130, 403);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.topPanel2, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor =
                global::System.Drawing.Color.FromArgb(
                    ((int)(((byte)(204)))),
                    ((int)(((byte)(204)))),
                    ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new global::System.Drawing.Point(0, 407);
            this.gridPanel.Size = new global::System.Drawing.Size(1130, 319);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new global::System.Drawing.Point(1031, 0);
            this.rightPanel.Size = new global::System.Drawing.Size(99, 403);
            this.rightPanel.TabIndex = 4;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new global::System.Drawing.Size(99, 150);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new global::System.Drawing.Point(0, 150);
            this.statusPanel.Size = new global::System.Drawing.Size(99, 253);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new global::System.Drawing.Point(16, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor =
                global::System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new global::System.Drawing.Point(14, 10);
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new global::System.Drawing.Size(1130, 315);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor =
                global::System.Drawing.Color.FromArgb(
                    ((int)(((byte)(204)))),
                    ((int)(((byte)(204)))),
                    ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new global::System.Drawing.Size(1130, 4);
            // 
            // topPanel2
            // 
            this.topPanel2.BorderStyle =
                global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel2.Controls.Add(this.confirmCheck);
            this.topPanel2.Controls.Add(this.exportButton);
            this.topPanel2.Controls.Add(this.commentPanel);
            this.topPanel2.Controls.Add(this.daysEdit);
            this.topPanel2.Controls.Add(this.daysLabel);
            this.topPanel2.Controls.Add(this.reportTypeCombo);
            this.topPanel2.Controls.Add(this.categoryEdit);
            this.topPanel2.Controls.Add(this.layoutControl);
            this.topPanel2.Controls.Add(this.columnList);
            this.topPanel2.Controls.Add(this.infoPanel);
            this.topPanel2.Controls.Add(this.titleLabel);
            this.topPanel2.Controls.Add(this.descriptionLabel);
            this.topPanel2.Controls.Add(this.noteEdit);
            this.topPanel2.Controls.Add(this.physicianEdit);
            this.topPanel2.Controls.Add(this.orderEdit);
            this.topPanel2.Controls.Add(this.unitEdit);
            this.topPanel2.Controls.Add(this.clientEdit);
            this.topPanel2.Controls.Add(this.nameEdit);
            this.topPanel2.Controls.Add(this.codeEdit);
            this.topPanel2.Controls.Add(this.pendingRadio);
            this.topPanel2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.topPanel2.Location = new global::System.Drawing.Point(0, 0);
            this.topPanel2.Name = "cFormRequestEntry";
            this.topPanel2.Size = new global::System.Drawing.Size(936, 403);
            this.topPanel2.TabIndex = 0;
            // 
            // exportButton
            // 
            this.exportButton.BackgroundImageLayout =
                global::System.Windows.Forms.ImageLayout.None;
            this.exportButton.ButtonStyle =
                global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportButton.ImageOptions.Image = global::LIS.Properties.Resources.info_icon_16;
            this.exportButton.ImageOptions.Location = global::DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.exportButton.Location = new global::System.Drawing.Point(253, 284);
            this.exportButton.Name = "cBtnPatientLookup";
            this.exportButton.Size = new global::System.Drawing.Size(20, 20);
            this.exportButton.TabIndex = 863;
            this.exportButton.ToolTip = "date of birth must be in the past";
            this.exportButton.ToolTipIconType = global::DevExpress.Utils.ToolTipIconType.Hand;
            this.exportButton.Visible = false;
            // 
            // commentPanel
            // 
            this.commentPanel.CommentsText = "";
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new global::System.Drawing.Point(71, 90);
            this.commentPanel.Name = "cTxtDescription";
            this.commentPanel.PlaneText = "";
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new global::System.Drawing.Size(320, 132);
            this.commentPanel.TabIndex = 862;
            // 
            // daysEdit
            // 
            this.daysEdit.EditValue = new global::System.Decimal(new global::System.Int32[] {
                                                                                               1,
                                                                                               0,
                                                                                               0,
                                                                                               0
                                                                                           });
            this.daysEdit.Location = new global::System.Drawing.Point(214, 284);
            this.daysEdit.Name = "cTxtNoOfSamples";
            this.daysEdit.Properties.Buttons.AddRange(
                new global::DevExpress.XtraEditors.Controls.EditorButton[] {
                    new global::DevExpress.XtraEditors.Controls.EditorButton()
                });
            this.daysEdit.Properties.IsFloatValue = false;
            this.daysEdit.Properties.MaskSettings.Set("mask", "N00");
            this.daysEdit.Properties.MaxValue = new global::System.Decimal(new global::System.Int32[] {
                                                                                                        9999,
                                                                                                        0,
                                                                                                        0,
                                                                                                        0
                                                                                                    });
            this.daysEdit.Properties.MinValue = new global::System.Decimal(new global::System.Int32[] {
                                                                                                        1,
                                                                                                        0,
                                                                                                        0,
                                                                                                        0
                                                                                                    });
            this.daysEdit.Size = new global::System.Drawing.Size(39, 20);
            this.daysEdit.TabIndex = 861;
            // 
            // daysLabel
            // 
            this.daysLabel.Location = new global::System.Drawing.Point(128, 287);
            this.daysLabel.Name = "labelControl1";
            this.daysLabel.Size = new global::System.Drawing.Size(82, 13);
            this.daysLabel.TabIndex = 860;
            this.daysLabel.Text = "Number of Tube";
            // 
            // reportTypeCombo
            // 
            this.reportTypeCombo.Location = new global::System.Drawing.Point(128, 255);
            this.reportTypeCombo.Name = "cCbxPriority";
            this.reportTypeCombo.Properties.Buttons.AddRange(
                new global::DevExpress.XtraEditors.Controls.EditorButton[] {
                    new global::DevExpress.XtraEditors.Controls.EditorButton(
                        global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
                });
            this.reportTypeCombo.Size = new global::System.Drawing.Size(232, 20);
            this.reportTypeCombo.TabIndex = 859;
            // 
            // categoryEdit
            // 
            this.categoryEdit.Location = new global::System.Drawing.Point(128, 229);
            this.categoryEdit.Name = "cCbxSubject";
            this.categoryEdit.Properties.Buttons.AddRange(
                new global::DevExpress.XtraEditors.Controls.EditorButton[] {
                    new global::DevExpress.XtraEditors.Controls.EditorButton(
                        global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
                });
            this.categoryEdit.Size = new global::System.Drawing.Size(232, 20);
            this.categoryEdit.TabIndex = 858;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.reportScopeGroup);
            this.layoutControl.Controls.Add(this.LayoutEditor);
            this.layoutControl.Controls.Add(this.FilterEditor);
            this.layoutControl.Controls.Add(this.RecipientEditor);
            this.layoutControl.Controls.Add(this.OutputEditor);
            this.layoutControl.Location = new global::System.Drawing.Point(393, 10);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new global::System.Drawing.Size(532, 364);
            this.layoutControl.TabIndex = 857;
            this.layoutControl.Text = "layoutControl1";
            // 
            // reportScopeGroup
            // 
            this.reportScopeGroup.Location = new global::System.Drawing.Point(2, 130);
            this.reportScopeGroup.Name = "cRdlgSampleType";
            this.reportScopeGroup.Properties.AppearanceDisabled.BackColor =
                global::System.Drawing.Color.White;
            this.reportScopeGroup.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.reportScopeGroup.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.reportScopeGroup.Properties.Items.AddRange(
                new global::DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                    new global::DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Serology"),
                    new global::DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Blood")
                });
            this.reportScopeGroup.Size = new global::System.Drawing.Size(290, 49);
            this.reportScopeGroup.StyleController = this.layoutControl;
            this.reportScopeGroup.TabIndex = 856;
            // 
            // LayoutEditor
            // 
            this.LayoutEditor.CheckText = "Collection Date";
            this.LayoutEditor.IsChecked = false;
            this.LayoutEditor.Enabled = false;
            this.LayoutEditor.IgnoredOnSearch = true;
            this.LayoutEditor.Location = new global::System.Drawing.Point(296, 2);
            this.LayoutEditor.Margin = new global::System.Windows.Forms.Padding(0);
            this.LayoutEditor.Name = "cDtpCollectionDate";
            this.LayoutEditor.SelectionLimit = 5000;
            this.LayoutEditor.CheckPanelVisible = true;
            this.LayoutEditor.ShowLoadingForm = true;
            this.LayoutEditor.WarningVisible = true;
            this.LayoutEditor.Size = new global::System.Drawing.Size(234, 177);
            this.LayoutEditor.TabIndex = 853;
            this.LayoutEditor.UseSelectable = false;
            // 
            // FilterEditor
            // 
            this.FilterEditor.CheckText = "Units";
            this.FilterEditor.IsChecked = false;
            this.FilterEditor.IgnoredOnSearch = true;
            this.FilterEditor.Location = new global::System.Drawing.Point(2, 2);
            this.FilterEditor.Margin = new global::System.Windows.Forms.Padding(0);
            this.FilterEditor.Name = "cGrdUnit";
            this.FilterEditor.SelectionLimit = 5000;
            this.FilterEditor.CheckPanelVisible = true;
            this.FilterEditor.ShowLoadingForm = true;
            this.FilterEditor.WarningVisible = true;
            this.FilterEditor.Size = new global::System.Drawing.Size(290, 124);
            this.FilterEditor.TabIndex = 852;
            this.FilterEditor.UseSelectable = false;
            // 
            // RecipientEditor
            // 
            this.RecipientEditor.CheckText = "Report Date";
            this.RecipientEditor.IsChecked = false;
            this.RecipientEditor.Enabled = false;
            this.RecipientEditor.IgnoredOnSearch = true;
            this.RecipientEditor.Location = new global::System.Drawing.Point(296, 183);
            this.RecipientEditor.Margin = new global::System.Windows.Forms.Padding(0);
            this.RecipientEditor.Name = "cDtpReportDate";
            this.RecipientEditor.SelectionLimit = 5000;
            this.RecipientEditor.CheckPanelVisible = true;
            this.RecipientEditor.ShowLoadingForm = true;
            this.RecipientEditor.WarningVisible = true;
            this.RecipientEditor.Size = new global::System.Drawing.Size(234, 179);
            this.RecipientEditor.TabIndex = 30;
            this.RecipientEditor.UseSelectable = false;
            // 
            // OutputEditor
            // 
            this.OutputEditor.CheckText = "Received Date";
            this.OutputEditor.IsChecked = false;
            this.OutputEditor.IgnoredOnSearch = true;
            this.OutputEditor.Location = new global::System.Drawing.Point(2, 183);
            this.OutputEditor.Margin = new global::System.Windows.Forms.Padding(0);
            this.OutputEditor.Name = "cDtpReceiveDate";
            this.OutputEditor.SelectionLimit = 5000;
            this.OutputEditor.CheckPanelVisible = true;
            this.OutputEditor.ShowLoadingForm = true;
            this.OutputEditor.WarningVisible = true;
            this.OutputEditor.Size = new global::System.Drawing.Size(290, 179);
            this.OutputEditor.TabIndex = 851;
            this.OutputEditor.UseSelectable = false;
            // 
            // rootGroup
            // 
            this.rootGroup.EnableIndentsWithoutBorders =
                global::DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(
                new global::DevExpress.XtraLayout.BaseLayoutItem[] {
                    this.physicianItem, this.sampleItem,
                    this.unitItem,
                    this.testItem, this.formatItem
                });
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding =
                new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new global::System.Drawing.Size(532, 364);
            this.rootGroup.TextVisible = false;
            // 
            // physicianItem
            // 
            this.physicianItem.Control = this.FilterEditor;
            this.physicianItem.Location = new global::System.Drawing.Point(0, 0);
            this.physicianItem.Name = "ItemControl1";
            this.physicianItem.Size = new global::System.Drawing.Size(294, 128);
            this.physicianItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.physicianItem.TextVisible = false;
            // 
            // sampleItem
            // 
            this.sampleItem.Control = this.LayoutEditor;
            this.sampleItem.Location = new global::System.Drawing.Point(294, 0);
            this.sampleItem.Name = "ItemControl2";
            this.sampleItem.Size = new global::System.Drawing.Size(238, 181);
            this.sampleItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.sampleItem.TextVisible = false;
            // 
            // unitItem
            // 
            this.unitItem.Control = this.OutputEditor;
            this.unitItem.Location = new global::System.Drawing.Point(0, 181);
            this.unitItem.Name = "ItemControl3";
            this.unitItem.Size = new global::System.Drawing.Size(294, 183);
            this.unitItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.unitItem.TextVisible = false;
            // 
            // testItem
            // 
            this.testItem.Control = this.RecipientEditor;
            this.testItem.Location = new global::System.Drawing.Point(294, 181);
            this.testItem.Name = "ItemControl4";
            this.testItem.Size = new global::System.Drawing.Size(238, 183);
            this.testItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.testItem.TextVisible = false;
            // 
            // formatItem
            // 
            this.formatItem.Control = this.reportScopeGroup;
            this.formatItem.Location = new global::System.Drawing.Point(0, 128);
            this.formatItem.Name = "ItemControlSampleType";
            this.formatItem.Size = new global::System.Drawing.Size(294, 53);
            this.formatItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.formatItem.TextVisible = false;
            // 
            // columnList
            // 
            this.columnList.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.columnList.FormattingEnabled = true;
            this.columnList.Items.AddRange(new object[] {
                                                                                   "Standard",
                                                                                   "MMT",
                                                                                   "Priority 1",
                                                                                   "Priority 2"
                                                                               });
            this.columnList.Location = new global::System.Drawing.Point(279, 279);
            this.columnList.Name = "cChklstPriority";
            this.columnList.Size = new global::System.Drawing.Size(81, 60);
            this.columnList.TabIndex = 854;
            // 
            // infoPanel
            // 
            this.infoPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.infoPanel.Appearance.Options.UseBackColor = true;
            this.infoPanel.BorderStyle =
                global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.infoPanel.Controls.Add(this.hintLabel);
            this.infoPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.infoPanel.Location = new global::System.Drawing.Point(0, 381);
            this.infoPanel.Name = "reportControlBar";
            this.infoPanel.Size = new global::System.Drawing.Size(936, 22);
            this.infoPanel.TabIndex = 28;
            // 
            // hintLabel
            // 
            this.hintLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.hintLabel.Location = new global::System.Drawing.Point(0, 0);
            this.hintLabel.Name = "labelControlStatus";
            this.hintLabel.Size = new global::System.Drawing.Size(335, 13);
            this.hintLabel.TabIndex = 2;
            this.hintLabel.Text = "Ready";
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.Font =
                new global::System.Drawing.Font("Tahoma", 9.25F);
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Location = new global::System.Drawing.Point(1, 90);
            this.titleLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.titleLabel.Name = "labelControl3";
            this.titleLabel.Size = new global::System.Drawing.Size(53, 14);
            this.titleLabel.TabIndex = 27;
            this.titleLabel.Text = "Description";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Appearance.Font =
                new global::System.Drawing.Font("Tahoma", 9.25F);
            this.descriptionLabel.Appearance.Options.UseFont = true;
            this.descriptionLabel.Location = new global::System.Drawing.Point(1, 65);
            this.descriptionLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.descriptionLabel.Name = "labelControl2";
            this.descriptionLabel.Size = new global::System.Drawing.Size(53, 14);
            this.descriptionLabel.TabIndex = 26;
            this.descriptionLabel.Text = "Subject ID";
            // 
            // noteEdit
            // 
            this.noteEdit.Location = new global::System.Drawing.Point(71, 62);
            this.noteEdit.Name = "cTxtSubjectID";
            this.noteEdit.Properties.CharacterCasing =
                global::System.Windows.Forms.CharacterCasing.Upper;
            this.noteEdit.Size = new global::System.Drawing.Size(289, 20);
            this.noteEdit.TabIndex = 2;
            // 
            // physicianEdit
            // 
            this.physicianEdit.AutoSize = true;
            this.physicianEdit.LabelText = "Enter the Receive Date first before Collection Date";
            this.physicianEdit.Location = new global::System.Drawing.Point(1, 258);
            this.physicianEdit.Name = "cLblWarningCollection";
            this.physicianEdit.BadgeVisible = true;
            this.physicianEdit.ShowLabelToolTips = true;
            this.physicianEdit.Size = new global::System.Drawing.Size(95, 15);
            this.physicianEdit.TabIndex = 10;
            this.physicianEdit.TabStop = false;
            this.physicianEdit.Tag = "info";
            this.physicianEdit.LabelToolTip = "";
            this.physicianEdit.LabelUseMnemonic = false;
            // 
            // orderEdit
            // 
            this.orderEdit.AutoSize = true;
            this.orderEdit.LabelText =
                "Tube number should be greater than 0";
            this.orderEdit.Location = new global::System.Drawing.Point(1, 232);
            this.orderEdit.Name = "cLblWarningTubeNumber";
            this.orderEdit.BadgeVisible = true;
            this.orderEdit.ShowLabelToolTips = true;
            this.orderEdit.Size = new global::System.Drawing.Size(122, 17);
            this.orderEdit.TabIndex = 9;
            this.orderEdit.TabStop = false;
            this.orderEdit.Tag = "info";
            this.orderEdit.LabelToolTip = "";
            this.orderEdit.LabelUseMnemonic = false;
            // 
            // unitEdit
            // 
            this.unitEdit.AutoSize = true;
            this.unitEdit.LabelText = "Enter patient last name";
            this.unitEdit.Location = new global::System.Drawing.Point(0, 12);
            this.unitEdit.Name = "cLblLastNameWarning";
            this.unitEdit.BadgeVisible = true;
            this.unitEdit.ShowLabelToolTips = true;
            this.unitEdit.Size = new global::System.Drawing.Size(57, 18);
            this.unitEdit.TabIndex = 6;
            this.unitEdit.TabStop = false;
            this.unitEdit.Tag = "info";
            this.unitEdit.LabelToolTip = "";
            this.unitEdit.LabelUseMnemonic = false;
            // 
            // clientEdit
            // 
            this.clientEdit.AutoSize = true;
            this.clientEdit.LabelText = "Enter patient first name";
            this.clientEdit.Location = new global::System.Drawing.Point(0, 38);
            this.clientEdit.Name = "cLblFirstNameWarning";
            this.clientEdit.BadgeVisible = true;
            this.clientEdit.ShowLabelToolTips = true;
            this.clientEdit.Size = new global::System.Drawing.Size(52, 18);
            this.clientEdit.TabIndex = 4;
            this.clientEdit.TabStop = false;
            this.clientEdit.Tag = "info";
            this.clientEdit.LabelToolTip = "";
            this.clientEdit.LabelUseMnemonic = false;
            // 
            // nameEdit
            // 
            this.nameEdit.Location = new global::System.Drawing.Point(71, 36);
            this.nameEdit.Name = "cTxtFirstName";
            this.nameEdit.Properties.CharacterCasing =
                global::System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.Size = new global::System.Drawing.Size(289, 20);
            this.nameEdit.TabIndex = 1;
            // 
            // codeEdit
            // 
            this.codeEdit.Location = new global::System.Drawing.Point(71, 10);
            this.codeEdit.Name = "cTxtLastName";
            this.codeEdit.Properties.CharacterCasing =
                global::System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.Size = new global::System.Drawing.Size(289, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // pendingRadio
            // 
            this.pendingRadio.Location = new global::System.Drawing.Point(128, 279);
            this.pendingRadio.Name = "cRdlgPriorityType";
            this.pendingRadio.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pendingRadio.Properties.Items.AddRange(new global::DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new global::DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Regular"),
                        new global::DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Research")});
            this.pendingRadio.Size = new System.Drawing.Size(145, 51);
            this.pendingRadio.TabIndex = 855;
            this.pendingRadio.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnRadioGroupMouseUp);
            this.buttonPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.configureButton);
            this.buttonPanel.Controls.Add(this.printButton);
            this.buttonPanel.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new global::System.Drawing.Point(936, 0);
            this.buttonPanel.Name = "actionPanel";
            this.buttonPanel.Size = new global::System.Drawing.Size(95, 403);
            this.buttonPanel.TabIndex = 3;
            this.buttonPanel.Tag = "info";
            this.configureButton.Enabled = false;
            this.configureButton.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.configureButton.Location = new global::System.Drawing.Point(0, 39);
            this.configureButton.Name = "cBtnPrint";
            this.configureButton.Size = new global::System.Drawing.Size(92, 23);
            this.configureButton.TabIndex = 2;
            this.configureButton.Text = "Print";
            this.configureButton.Visible = false;
            this.configureButton.Click += delegate { this.PreviewTransmission(); };
            this.printButton.ImageOptions.Image =
                global::LIS.Properties.Resources.Task_img16;
            this.printButton.Location = new global::System.Drawing.Point(0, 10);
            this.printButton.Name = "cBtnSave";
            this.printButton.Size = new global::System.Drawing.Size(92, 23);
            this.printButton.TabIndex = 1;
            this.printButton.Text = "Save";
            this.printButton.Click += new global::System.EventHandler(this.OnRuleGridChanged);
            this.confirmCheck.Location = new global::System.Drawing.Point(128, 349);
            this.confirmCheck.Name = "c3f7d9c56b3f30542ba770e973db3ed86";
            this.confirmCheck.Properties.Caption = "Applies to deceased";
            this.confirmCheck.Size = new global::System.Drawing.Size(169, 19);
            this.confirmCheck.TabIndex = 864;
            this.confirmCheck.ToolTip = "Applies only if serotype is \"NA\" or \"NC\"";
            // 
            // cFormRequestEntry
            // 
            this.Appearance.BackColor = global::System.Drawing.Color.White;
            this.Appearance.ForeColor = global::System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(1130, 726);
            this.IconOptions.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new global::System.Drawing.Size(1164, 3000);
            this.MinimizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(1164, 788);
            this.Name = "cFormRequestEntry";
            this.Text = "Samples";
            ((global::System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.gridPanel).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.rightPanel).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.toolbarPanel).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.statusPanel).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.topPanel2).EndInit();
            this.topPanel2.ResumeLayout(false);
            this.topPanel2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.daysEdit.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.reportTypeCombo.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.categoryEdit.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.layoutControl).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.reportScopeGroup.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.rootGroup).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.physicianItem).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.sampleItem).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.unitItem).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.testItem).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.formatItem).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.infoPanel).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.noteEdit.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.nameEdit.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.codeEdit.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.pendingRadio.Properties)
                .EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.buttonPanel).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.confirmCheck.Properties)
                .EndInit();
            this.ResumeLayout(false);
        }



































    }
}
