/*
 * Builds the form's editors, side button panels and layout grid, and wires their event handlers.
 */
using System;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Calls BeginInit and SuspendLayout before any property is set, and EndInit and
        /// ResumeLayout only after all of them are set.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TestDetailsForm));
            this.resultTypeCombo = new global::DevExpress.XtraEditors.ComboBoxEdit();
            this.cboCategory = new global::DevExpress.XtraEditors.ComboBoxEdit();
            this.sampleTypeLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.testTypeCombo = new global::DevExpress.XtraEditors.ComboBoxEdit();
            this.bodyFluidPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.categoryLookup = new global::App.Billing.MultiSelectLookUp();
            this.categoryLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.bodyFluidCombo = new global::DevExpress.XtraEditors.ComboBoxEdit();
            this.frequencySelector = new global::App.Billing.SearchLookUpControl();
            this.rangeLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.limitLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.limitSelector = new global::App.Billing.SearchLookUpControl();
            this.resultValueEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.specimenGrid = new global::App.Billing.LabeledStatusBox();
            this.alternateNameEditor = new global::App.Billing.TagEditorControl();
            this.referenceGrid = new global::App.Billing.LabeledStatusBox();
            this.aliasGrid = new global::App.Billing.LabeledStatusBox();
            this.rangeGrid = new global::App.Billing.LabeledStatusBox();
            this.bodyFluidSelector = new global::App.Billing.SearchLookUpControl();
            this.resultValueLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.codeEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.shortNameEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.minimumEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.minimumLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.departmentLookUp = new global::App.Billing.SearchLookUpControl();
            this.resultTypeLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.buttonPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.layoutControl = new global::DevExpress.XtraLayout.LayoutControl();
            this.mainPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.associatedTestsButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.filterBinding = new global::App.Billing.CommentButton();
            this.cancelButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.diagnosesButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.addButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.acceptButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.detailsPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.clearButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.pasteButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.copyButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.refreshButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.editButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.ageGroupPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.applyButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.helpButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.defineDeltaChecksButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.defineUnreportableResultsButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.clinicalRangesButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.filterPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.panelBillingRulesButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.rootGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.commentsLayoutItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.codeItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.descriptionItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.filterItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new global::DevExpress.XtraLayout.EmptySpaceItem();
            this.resultTypePanel = new global::DevExpress.XtraEditors.PanelControl();
            this.normalRangeEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.criticalRangeEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lookupExtra = new global::App.Billing.SearchLookUpControl();
            this.chkActive = new global::DevExpress.XtraEditors.CheckEdit();
            this.nameEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.aliasLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.chkDrt = new global::DevExpress.XtraEditors.CheckEdit();
            this.codeLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.codeLookup = new global::App.Billing.TimeSpanEditor();
            this.chkDst = new global::DevExpress.XtraEditors.CheckEdit();
            this.nameLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.dstPeriod = new global::App.Billing.TimeSpanEditor();
            this.descriptionLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.descriptionEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.priceLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.unitLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.loincCodeLookUp = new global::App.Billing.SearchLookUpControl();
            this.durationLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.frequencyLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.containerGrid = new global::App.Billing.LabeledStatusBox();
            this.cboUnit = new global::DevExpress.XtraEditors.ComboBoxEdit();
            this.sampleGrid = new global::App.Billing.LabeledStatusBox();
            this.menuDropDown = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.exportMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.importMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.methodologyMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.commentsMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.detailsGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            ((global::System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultTypeCombo.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cboCategory.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.testTypeCombo.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bodyFluidPanel)).BeginInit();
            this.bodyFluidPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bodyFluidCombo.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultValueEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.shortNameEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.minimumEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailsPanel)).BeginInit();
            this.detailsPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.ageGroupPanel)).BeginInit();
            this.ageGroupPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.commentsLayoutItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.codeItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.descriptionItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.filterItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultTypePanel)).BeginInit();
            this.resultTypePanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.normalRangeEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.criticalRangeEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkDrt.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkDst.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cboUnit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.topPanel.Controls.Add(this.resultTypePanel);
            this.topPanel.Controls.Add(this.bodyFluidPanel);
            this.topPanel.Controls.Add(this.buttonPanel);
            this.topPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.topPanel.Size = new global::System.Drawing.Size(985, 500);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.bodyFluidPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.resultTypePanel, 0);
            // 
            // panelNyevigator
            // 
            this.gridPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new global::System.Drawing.Point(0, 504);
            this.gridPanel.Size = new global::System.Drawing.Size(985, 284);
            // 
            // panelControl1
            // 
            this.rightPanel.Location = new global::System.Drawing.Point(907, 0);
            this.rightPanel.Size = new global::System.Drawing.Size(78, 500);
            this.rightPanel.TabIndex = 5;
            // 
            // panelTreeView
            // 
            this.toolbarPanel.Padding = new global::System.Windows.Forms.Padding(0, 12, 0, 0);
            this.toolbarPanel.Size = new global::System.Drawing.Size(78, 159);
            // 
            // panelUro_Material
            // 
            this.statusPanel.Location = new global::System.Drawing.Point(0, 159);
            this.statusPanel.Margin = new global::System.Windows.Forms.Padding(4);
            this.statusPanel.Size = new global::System.Drawing.Size(78, 341);
            // 
            // layoutControlTreeView
            // 
            this.statusSwitcher.Location = new global::System.Drawing.Point(0, 3);
            this.statusSwitcher.MaximumSize = new global::System.Drawing.Size(99, 91);
            this.statusSwitcher.Size = new global::System.Drawing.Size(75, 88);
            // 
            // panels
            // 
            this.toolbar.Appearance.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.toolbar.Location = new global::System.Drawing.Point(0, 12);
            this.toolbar.MaximumSize = new global::System.Drawing.Size(100, 156);
            this.toolbar.MinimumSize = new global::System.Drawing.Size(100, 156);
            this.toolbar.Size = new global::System.Drawing.Size(100, 156);
            // 
            // grid
            // 
            this.grid.Margin = new global::System.Windows.Forms.Padding(5);
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new global::System.Drawing.Size(985, 280);
            this.grid.ShowFooter = true;
            // 
            // panel2
            // 
            this.HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Margin = new global::System.Windows.Forms.Padding(5);
            this.HeaderPanel.Size = new global::System.Drawing.Size(985, 4);
            // 
            // cbReferenceReview_1
            // 
            this.resultTypeCombo.Location = new global::System.Drawing.Point(105, 40);
            this.resultTypeCombo.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.resultTypeCombo.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.resultTypeCombo.Name = "cbReferenceReview_1";
            this.resultTypeCombo.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.resultTypeCombo.Size = new global::System.Drawing.Size(234, 20);
            this.resultTypeCombo.TabIndex = 1;
            this.resultTypeCombo.SelectedIndexChanged += new global::System.EventHandler(this.ValidateSelectionAsync);
            // 
            // cbReferenceReview_2
            // 
            this.cboCategory.Location = new global::System.Drawing.Point(105, 66);
            this.cboCategory.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.cboCategory.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.cboCategory.Name = "cbReferenceReview_2";
            this.cboCategory.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCategory.Properties.Items.AddRange(new object[] {
            "Создана",
            "Рассмотрена, бланк выдан",
            "Доставлена",
            "Доставлена и бланк принят",
            "Выполнена",
            "Отформатирована",
            "Архив ответ отосланый - выдан"});
            this.cboCategory.Size = new global::System.Drawing.Size(234, 20);
            this.cboCategory.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.sampleTypeLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.sampleTypeLabel.Appearance.Options.UseFont = true;
            this.sampleTypeLabel.Location = new global::System.Drawing.Point(11, 69);
            this.sampleTypeLabel.Name = "labelControl5";
            this.sampleTypeLabel.Size = new global::System.Drawing.Size(64, 14);
            this.sampleTypeLabel.TabIndex = 107;
            this.sampleTypeLabel.Text = "1 Заключение";
            // 
            // cbIzmerenie
            // 
            this.testTypeCombo.Location = new global::System.Drawing.Point(282, 12);
            this.testTypeCombo.Name = "cbIzmerenie";
            this.testTypeCombo.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.testTypeCombo.Size = new global::System.Drawing.Size(101, 20);
            this.testTypeCombo.TabIndex = 1;
            this.testTypeCombo.SelectedIndexChanged += new global::System.EventHandler(this.OnResultTypeChanged);
            // 
            // panelTestProperty
            // 
            this.bodyFluidPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bodyFluidPanel.Controls.Add(this.categoryLabel);
            this.bodyFluidPanel.Controls.Add(this.bodyFluidCombo);
            this.bodyFluidPanel.Controls.Add(this.frequencySelector);
            this.bodyFluidPanel.Controls.Add(this.rangeLabel);
            this.bodyFluidPanel.Controls.Add(this.chkActive);
            this.bodyFluidPanel.Controls.Add(this.limitLabel);
            this.bodyFluidPanel.Controls.Add(this.limitSelector);
            this.bodyFluidPanel.Controls.Add(this.resultValueEdit);
            this.bodyFluidPanel.Controls.Add(this.chkDrt);
            this.bodyFluidPanel.Controls.Add(this.specimenGrid);
            this.bodyFluidPanel.Controls.Add(this.codeLabel);
            this.bodyFluidPanel.Controls.Add(this.alternateNameEditor);
            this.bodyFluidPanel.Controls.Add(this.codeLookup);
            this.bodyFluidPanel.Controls.Add(this.referenceGrid);
            this.bodyFluidPanel.Controls.Add(this.chkDst);
            this.bodyFluidPanel.Controls.Add(this.aliasGrid);
            this.bodyFluidPanel.Controls.Add(this.nameLabel);
            this.bodyFluidPanel.Controls.Add(this.dstPeriod);
            this.bodyFluidPanel.Controls.Add(this.rangeGrid);
            this.bodyFluidPanel.Controls.Add(this.bodyFluidSelector);
            this.bodyFluidPanel.Controls.Add(this.testTypeCombo);
            this.bodyFluidPanel.Controls.Add(this.resultValueLabel);
            this.bodyFluidPanel.Controls.Add(this.codeEdit);
            this.bodyFluidPanel.Controls.Add(this.shortNameEdit);
            this.bodyFluidPanel.Controls.Add(this.minimumEdit);
            this.bodyFluidPanel.Controls.Add(this.minimumLabel);
            this.bodyFluidPanel.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.bodyFluidPanel.Location = new global::System.Drawing.Point(0, 0);
            this.bodyFluidPanel.Name = "panelTestProperty";
            this.bodyFluidPanel.Size = new global::System.Drawing.Size(398, 500);
            this.bodyFluidPanel.TabIndex = 0;
            // 
            // categoryLookup
            // 
            this.categoryLookup.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.categoryLookup.Caption = "Навигация";
            this.categoryLookup.DesignTimeElementType = null;
            this.categoryLookup.Location = new global::System.Drawing.Point(11, 281);
            this.categoryLookup.Name = "elementNavigator";
            this.categoryLookup.Size = new global::System.Drawing.Size(328, 204);
            this.categoryLookup.TabIndex = 12;
            // 
            // labelControl8
            // 
            this.categoryLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.categoryLabel.Appearance.Options.UseFont = true;
            this.categoryLabel.Location = new global::System.Drawing.Point(1, 319);
            this.categoryLabel.Name = "labelControl8";
            this.categoryLabel.Size = new global::System.Drawing.Size(87, 14);
            this.categoryLabel.TabIndex = 136;
            this.categoryLabel.Text = "Область окраски";
            // 
            // ddbTubePaint
            // 
            this.bodyFluidCombo.Location = new global::System.Drawing.Point(92, 316);
            this.bodyFluidCombo.Name = "ddbTubePaint";
            this.bodyFluidCombo.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bodyFluidCombo.Size = new global::System.Drawing.Size(291, 20);
            this.bodyFluidCombo.TabIndex = 10;
            // 
            // TubeConditions
            // 
            this.frequencySelector.DesignTimeElementType = null;
            this.frequencySelector.SelectedId = default(global::System.Nullable<int>);
            this.frequencySelector.IgnoredOnSearch = false;
            this.frequencySelector.Location = new global::System.Drawing.Point(92, 256);
            this.frequencySelector.MaximumSize = new global::System.Drawing.Size(1000, 24);
            this.frequencySelector.MinimumSize = new global::System.Drawing.Size(100, 24);
            this.frequencySelector.Name = "pcTubeConditions";
            this.frequencySelector.Size = new global::System.Drawing.Size(291, 24);
            this.frequencySelector.TabIndex = 8;
            this.frequencySelector.ToolTipText = "";
            // 
            // labelControl30
            // 
            this.rangeLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.rangeLabel.Appearance.Options.UseFont = true;
            this.rangeLabel.Location = new global::System.Drawing.Point(1, 261);
            this.rangeLabel.Name = "labelControl30";
            this.rangeLabel.Size = new global::System.Drawing.Size(60, 14);
            this.rangeLabel.TabIndex = 131;
            this.rangeLabel.Text = "Состояние";
            // 
            // labelControl29
            // 
            this.limitLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.limitLabel.Appearance.Options.UseFont = true;
            this.limitLabel.Location = new global::System.Drawing.Point(0, 231);
            this.limitLabel.Name = "labelControl29";
            this.limitLabel.Size = new global::System.Drawing.Size(46, 14);
            this.limitLabel.TabIndex = 134;
            this.limitLabel.Text = "Пробирка";
            // 
            // Tube
            // 
            this.limitSelector.DesignTimeElementType = null;
            this.limitSelector.SelectedId = default(global::System.Nullable<int>);
            this.limitSelector.IgnoredOnSearch = false;
            this.limitSelector.Location = new global::System.Drawing.Point(92, 226);
            this.limitSelector.MaximumSize = new global::System.Drawing.Size(1000, 24);
            this.limitSelector.MinimumSize = new global::System.Drawing.Size(100, 24);
            this.limitSelector.Name = "pcTube";
            this.limitSelector.Size = new global::System.Drawing.Size(291, 24);
            this.limitSelector.TabIndex = 7;
            this.limitSelector.ToolTipText = "";
            // 
            // txtCode
            // 
            this.resultValueEdit.Location = new global::System.Drawing.Point(92, 90);
            this.resultValueEdit.Name = "txtCode";
            this.resultValueEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.resultValueEdit.Size = new global::System.Drawing.Size(291, 20);
            this.resultValueEdit.TabIndex = 4;
            // 
            // pcReferenceReview_to_Analyte
            // 
            this.specimenGrid.AutoSize = true;
            this.specimenGrid.LabelText = "Связь пациента и показателя";
            this.specimenGrid.Location = new global::System.Drawing.Point(0, 68);
            this.specimenGrid.Margin = new global::System.Windows.Forms.Padding(4);
            this.specimenGrid.Name = "pcReferenceReview_to_Analyte";
            this.specimenGrid.BadgeVisible = true;
            this.specimenGrid.ShowLabelToolTips = true;
            this.specimenGrid.Size = new global::System.Drawing.Size(85, 20);
            this.specimenGrid.TabIndex = 110;
            this.specimenGrid.TabStop = false;
            this.specimenGrid.Tag = "Доделать";
            this.specimenGrid.LabelToolTip = "";
            this.specimenGrid.LabelUseMnemonic = false;
            // 
            // AgeGroup
            // 
            this.alternateNameEditor.CaptionText = "";
            this.alternateNameEditor.Caption = "";
            this.alternateNameEditor.IgnoredOnSearch = false;
            this.alternateNameEditor.Location = new global::System.Drawing.Point(0, 117);
            this.alternateNameEditor.Margin = new global::System.Windows.Forms.Padding(4);
            this.alternateNameEditor.MinimumSize = new global::System.Drawing.Size(100, 50);
            this.alternateNameEditor.Name = "AgeGroup";
            this.alternateNameEditor.Size = new global::System.Drawing.Size(383, 100);
            this.alternateNameEditor.TabIndex = 5;
            // 
            // pcSelectEquipment
            // 
            this.referenceGrid.AutoSize = true;
            this.referenceGrid.LabelText = "SelectEquipment";
            this.referenceGrid.Location = new global::System.Drawing.Point(0, 40);
            this.referenceGrid.Margin = new global::System.Windows.Forms.Padding(4);
            this.referenceGrid.Name = "pcSelectEquipment";
            this.referenceGrid.BadgeVisible = true;
            this.referenceGrid.ShowLabelToolTips = true;
            this.referenceGrid.Size = new global::System.Drawing.Size(79, 20);
            this.referenceGrid.TabIndex = 107;
            this.referenceGrid.TabStop = false;
            this.referenceGrid.Tag = "Доделать";
            this.referenceGrid.LabelToolTip = "";
            this.referenceGrid.LabelUseMnemonic = false;
            // 
            // pcReferenceReview_to_Age
            // 
            this.aliasGrid.AutoSize = true;
            this.aliasGrid.LabelText = "Связь выборки и возраста пациента";
            this.aliasGrid.Location = new global::System.Drawing.Point(195, 12);
            this.aliasGrid.Margin = new global::System.Windows.Forms.Padding(4);
            this.aliasGrid.Name = "pcReferenceReview_to_Age";
            this.aliasGrid.BadgeVisible = true;
            this.aliasGrid.ShowLabelToolTips = true;
            this.aliasGrid.Size = new global::System.Drawing.Size(80, 20);
            this.aliasGrid.TabIndex = 106;
            this.aliasGrid.TabStop = false;
            this.aliasGrid.Tag = "Доделать";
            this.aliasGrid.LabelToolTip = "";
            this.aliasGrid.LabelUseMnemonic = false;
            // 
            // pcReferenceReview_to_Date
            // 
            this.rangeGrid.AutoSize = true;
            this.rangeGrid.LabelText = "Связь выборки и периода действия";
            this.rangeGrid.Location = new global::System.Drawing.Point(0, 12);
            this.rangeGrid.Margin = new global::System.Windows.Forms.Padding(4);
            this.rangeGrid.Name = "pcReferenceReview_to_Date";
            this.rangeGrid.BadgeVisible = true;
            this.rangeGrid.ShowLabelToolTips = true;
            this.rangeGrid.Size = new global::System.Drawing.Size(79, 20);
            this.rangeGrid.TabIndex = 105;
            this.rangeGrid.TabStop = false;
            this.rangeGrid.Tag = "Доделать";
            this.rangeGrid.LabelToolTip = "";
            this.rangeGrid.LabelUseMnemonic = false;
            // 
            // cbResultSyntax
            // 
            this.bodyFluidSelector.DesignTimeElementType = null;
            this.bodyFluidSelector.SelectedId = default(global::System.Nullable<int>);
            this.bodyFluidSelector.IgnoredOnSearch = false;
            this.bodyFluidSelector.Location = new global::System.Drawing.Point(92, 286);
            this.bodyFluidSelector.MaximumSize = new global::System.Drawing.Size(1000, 24);
            this.bodyFluidSelector.MinimumSize = new global::System.Drawing.Size(100, 24);
            this.bodyFluidSelector.Name = "cbResultSyntax";
            this.bodyFluidSelector.Size = new global::System.Drawing.Size(291, 24);
            this.bodyFluidSelector.TabIndex = 9;
            this.bodyFluidSelector.ToolTipText = "";
            this.bodyFluidSelector.ValueChanged += new global::App.Billing.SearchLookUpControl.ValueChangedEventHandler(this.ValidateSelection);
            // 
            // labelControl3
            // 
            this.resultValueLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.resultValueLabel.Appearance.Options.UseFont = true;
            this.resultValueLabel.Location = new global::System.Drawing.Point(0, 92);
            this.resultValueLabel.Name = "labelControl3";
            this.resultValueLabel.Size = new global::System.Drawing.Size(68, 14);
            this.resultValueLabel.TabIndex = 96;
            this.resultValueLabel.Text = "Булева формула";
            // 
            // txt_SearchName
            // 
            this.codeEdit.Location = new global::System.Drawing.Point(92, 12);
            this.codeEdit.Name = "txt_SearchName";
            this.codeEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.Size = new global::System.Drawing.Size(98, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // txtProfileKode
            // 
            this.shortNameEdit.Location = new global::System.Drawing.Point(92, 64);
            this.shortNameEdit.Name = "txtProfileKode";
            this.shortNameEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.shortNameEdit.Size = new global::System.Drawing.Size(291, 20);
            this.shortNameEdit.TabIndex = 3;
            // 
            // txtProfileName
            // 
            this.minimumEdit.Location = new global::System.Drawing.Point(92, 38);
            this.minimumEdit.Name = "txtProfileName";
            this.minimumEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.minimumEdit.Size = new global::System.Drawing.Size(291, 20);
            this.minimumEdit.TabIndex = 2;
            // 
            // labelControl27
            // 
            this.minimumLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.minimumLabel.Appearance.Options.UseFont = true;
            this.minimumLabel.Location = new global::System.Drawing.Point(0, 292);
            this.minimumLabel.Name = "labelControl27";
            this.minimumLabel.Size = new global::System.Drawing.Size(79, 14);
            this.minimumLabel.TabIndex = 0;
            this.minimumLabel.Text = "Синтаксис текста";
            // 
            // cbApparat
            // 
            this.departmentLookUp.DesignTimeElementType = null;
            this.departmentLookUp.SelectedId = default(global::System.Nullable<int>);
            this.departmentLookUp.IgnoredOnSearch = false;
            this.departmentLookUp.Location = new global::System.Drawing.Point(105, 12);
            this.departmentLookUp.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.departmentLookUp.MinimumSize = new global::System.Drawing.Size(100, 22);
            this.departmentLookUp.Name = "cbApparat";
            this.departmentLookUp.Size = new global::System.Drawing.Size(234, 22);
            this.departmentLookUp.TabIndex = 0;
            this.departmentLookUp.ToolTipText = "";
            // 
            // labelControl3
            // 
            this.resultTypeLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.resultTypeLabel.Appearance.Options.UseFont = true;
            this.resultTypeLabel.Location = new global::System.Drawing.Point(11, 15);
            this.resultTypeLabel.Name = "labelControl3";
            this.resultTypeLabel.Size = new global::System.Drawing.Size(66, 14);
            this.resultTypeLabel.TabIndex = 104;
            this.resultTypeLabel.Text = "Наименование";
            // 
            // panelHelp
            // 
            this.buttonPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.layoutControl);
            this.buttonPanel.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new global::System.Drawing.Point(760, 0);
            this.buttonPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.buttonPanel.Name = "panelHelp";
            this.buttonPanel.Size = new global::System.Drawing.Size(147, 500);
            this.buttonPanel.TabIndex = 3;
            this.buttonPanel.Tag = "Доделать";
            // 
            // layoutControl1
            // 
            this.layoutControl.AutoScroll = false;
            this.layoutControl.Controls.Add(this.mainPanel);
            this.layoutControl.Controls.Add(this.detailsPanel);
            this.layoutControl.Controls.Add(this.ageGroupPanel);
            this.layoutControl.Controls.Add(this.filterPanel);
            this.layoutControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new global::System.Drawing.Size(147, 500);
            this.layoutControl.TabIndex = 6;
            this.layoutControl.Text = "layoutControl1";
            // 
            // panelHelpLinks
            // 
            this.mainPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.mainPanel.Appearance.Options.UseBackColor = true;
            this.mainPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.associatedTestsButton);
            this.mainPanel.Controls.Add(this.filterBinding);
            this.mainPanel.Controls.Add(this.cancelButton);
            this.mainPanel.Controls.Add(this.diagnosesButton);
            this.mainPanel.Controls.Add(this.addButton);
            this.mainPanel.Controls.Add(this.acceptButton);
            this.mainPanel.Location = new global::System.Drawing.Point(2, 7);
            this.mainPanel.MaximumSize = new global::System.Drawing.Size(0, 169);
            this.mainPanel.MinimumSize = new global::System.Drawing.Size(0, 169);
            this.mainPanel.Name = "panelHelpLinks";
            this.mainPanel.Size = new global::System.Drawing.Size(200, 169);
            this.mainPanel.TabIndex = 7;
            // 
            // cc_HelpToProtocol
            // 
            this.associatedTestsButton.ImageOptions.Image = global::LIS.Properties.Resources.Tree;
            this.associatedTestsButton.Location = new global::System.Drawing.Point(5, 144);
            this.associatedTestsButton.Name = "cc_HelpToProtocol";
            this.associatedTestsButton.Size = new global::System.Drawing.Size(115, 23);
            this.associatedTestsButton.TabIndex = 0;
            this.associatedTestsButton.Text = "В протоколы";
            this.associatedTestsButton.Click += new global::System.EventHandler(this.OnEditTestRelationsClick);
            // 
            // filterBinding
            // 
            this.filterBinding.ButtonText = "Помощь";
            this.filterBinding.Location = new global::System.Drawing.Point(5, 5);
            this.filterBinding.Name = "filterBinding";
            this.filterBinding.Size = new global::System.Drawing.Size(130, 22);
            this.filterBinding.TabIndex = 6;
            this.filterBinding.UseAsyncLoad = false;
            // 
            // cc_ReferenceReview
            // 
            this.cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.Test_img16;
            this.cancelButton.Location = new global::System.Drawing.Point(5, 89);
            this.cancelButton.Name = "cc_ReferenceReview";
            this.cancelButton.Size = new global::System.Drawing.Size(115, 22);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Обзор результата";
            this.cancelButton.Click += new global::System.EventHandler(this.OpenSimpleDialog);
            // 
            // btnBillingService
            // 
            this.diagnosesButton.ImageOptions.Image = global::LIS.Properties.Resources.Diagnosis_img32;
            this.diagnosesButton.Location = new global::System.Drawing.Point(5, 33);
            this.diagnosesButton.Name = "btnBillingService";
            this.diagnosesButton.Size = new global::System.Drawing.Size(115, 22);
            this.diagnosesButton.TabIndex = 1;
            this.diagnosesButton.Text = "К данным услуге";
            this.diagnosesButton.Click += new global::System.EventHandler(this.OpenIdDialog);
            // 
            // btnRequestService
            // 
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Task_img16;
            this.addButton.Location = new global::System.Drawing.Point(5, 61);
            this.addButton.Name = "btnRequestService";
            this.addButton.Size = new global::System.Drawing.Size(115, 22);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "К заявке на анализ";
            this.addButton.Click += new global::System.EventHandler(this.HandlePrintAsync);
            // 
            // cc_AnalyteTag
            // 
            this.acceptButton.ImageOptions.Image = global::LIS.Properties.Resources.Barcode_img16;
            this.acceptButton.Location = new global::System.Drawing.Point(5, 117);
            this.acceptButton.Name = "cc_AnalyteTag";
            this.acceptButton.Size = new global::System.Drawing.Size(115, 22);
            this.acceptButton.TabIndex = 3;
            this.acceptButton.Text = "Этикетки анализа";
            this.acceptButton.Click += new global::System.EventHandler(this.OpenNewRuleDialog);
            // 
            // panelElementProps
            // 
            this.detailsPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.detailsPanel.Appearance.Options.UseBackColor = true;
            this.detailsPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.detailsPanel.Controls.Add(this.clearButton);
            this.detailsPanel.Controls.Add(this.pasteButton);
            this.detailsPanel.Controls.Add(this.copyButton);
            this.detailsPanel.Controls.Add(this.refreshButton);
            this.detailsPanel.Controls.Add(this.editButton);
            this.detailsPanel.Controls.Add(this.deleteButton);
            this.detailsPanel.Location = new global::System.Drawing.Point(2, 357);
            this.detailsPanel.MaximumSize = new global::System.Drawing.Size(0, 175);
            this.detailsPanel.MinimumSize = new global::System.Drawing.Size(0, 175);
            this.detailsPanel.Name = "panelElementProps";
            this.detailsPanel.Size = new global::System.Drawing.Size(200, 175);
            this.detailsPanel.TabIndex = 5;
            this.detailsPanel.Visible = false;
            // 
            // cc_ReferenceReview_Result_Analyte
            // 
            this.clearButton.ImageOptions.Image = global::LIS.Properties.Resources.ResultEntry_img128;
            this.clearButton.Location = new global::System.Drawing.Point(5, 0);
            this.clearButton.Name = "cc_ReferenceReview_Result_Analyte";
            this.clearButton.Size = new global::System.Drawing.Size(115, 23);
            this.clearButton.TabIndex = 0;
            this.clearButton.Text = "Поставленные";
            this.clearButton.Click += (sender, e) => this.EditOrganismGroups();
            // 
            // cc_ReferenceReview_AntiBantic_Parameter
            // 
            this.pasteButton.ImageOptions.Image = global::LIS.Properties.Resources.Antibiotic_img16;
            this.pasteButton.Location = new global::System.Drawing.Point(5, 29);
            this.pasteButton.Name = "cc_ReferenceReview_AntiBantic_Parameter";
            this.pasteButton.Size = new global::System.Drawing.Size(115, 23);
            this.pasteButton.TabIndex = 1;
            this.pasteButton.Text = "К антибиотикам";
            this.pasteButton.Click += new global::System.EventHandler(this.OnResultTypeChangedAsync);
            // 
            // cc_ReferenceReview_SearchInterpretation
            // 
            this.copyButton.ImageOptions.Image = global::LIS.Properties.Resources.Finding;
            this.copyButton.Location = new global::System.Drawing.Point(5, 58);
            this.copyButton.Name = "cc_ReferenceReview_SearchInterpretation";
            this.copyButton.Size = new global::System.Drawing.Size(115, 23);
            this.copyButton.TabIndex = 2;
            this.copyButton.Text = "Интерпретации";
            this.copyButton.Click += new global::System.EventHandler(this.OpenIdDialogAsync);
            // 
            // cc_ReferenceReview_RangeQuantifiers
            // 
            this.refreshButton.ImageOptions.Image = global::LIS.Properties.Resources.CultureQuantity_img16;
            this.refreshButton.Location = new global::System.Drawing.Point(5, 87);
            this.refreshButton.Name = "cc_ReferenceReview_RangeQuantifiers";
            this.refreshButton.Size = new global::System.Drawing.Size(115, 23);
            this.refreshButton.TabIndex = 3;
            this.refreshButton.Text = "Квантификаторы";
            this.refreshButton.Click += new global::System.EventHandler(this.OpenResultDialogAsync);
            // 
            // cc_ReferenceReview_Material_TubeType
            // 
            this.editButton.ImageOptions.Image = global::LIS.Properties.Resources.Sources_img16;
            this.editButton.Location = new global::System.Drawing.Point(5, 116);
            this.editButton.Name = "cc_ReferenceReview_Material_TubeType";
            this.editButton.Size = new global::System.Drawing.Size(115, 23);
            this.editButton.TabIndex = 4;
            this.editButton.Text = "Доступные емкости";
            this.editButton.Click += new global::System.EventHandler(this.HandleRefreshAsync);
            // 
            // cc_ReferenceReview_Procedure
            // 
            this.deleteButton.ImageOptions.Image = global::LIS.Properties.Resources.Procedure_img16;
            this.deleteButton.Location = new global::System.Drawing.Point(5, 145);
            this.deleteButton.Name = "cc_ReferenceReview_Procedure";
            this.deleteButton.Size = new global::System.Drawing.Size(115, 23);
            this.deleteButton.TabIndex = 5;
            this.deleteButton.Text = "Спецификации исследований";
            this.deleteButton.Click += new global::System.EventHandler(this.HandleExportAsync);
            // 
            // cc_Using_in_Protocol
            // 
            this.ageGroupPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.ageGroupPanel.Appearance.Options.UseBackColor = true;
            this.ageGroupPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ageGroupPanel.Controls.Add(this.applyButton);
            this.ageGroupPanel.Controls.Add(this.helpButton);
            this.ageGroupPanel.Controls.Add(this.defineDeltaChecksButton);
            this.ageGroupPanel.Controls.Add(this.defineUnreportableResultsButton);
            this.ageGroupPanel.Controls.Add(this.clinicalRangesButton);
            this.ageGroupPanel.Location = new global::System.Drawing.Point(2, 210);
            this.ageGroupPanel.MaximumSize = new global::System.Drawing.Size(0, 143);
            this.ageGroupPanel.MinimumSize = new global::System.Drawing.Size(0, 143);
            this.ageGroupPanel.Name = "panelResults";
            this.ageGroupPanel.Size = new global::System.Drawing.Size(200, 143);
            this.ageGroupPanel.TabIndex = 3;
            // 
            // cc_StatusInterpretation
            // 
            this.applyButton.Enabled = false;
            this.applyButton.Location = new global::System.Drawing.Point(5, 118);
            this.applyButton.Name = "cc_StatusInterpretation";
            this.applyButton.Size = new global::System.Drawing.Size(115, 23);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = "Статус интерпретации";
            // 
            // cc_ReferenceReview_ReflexiveRule
            // 
            this.helpButton.Enabled = false;
            this.helpButton.ImageOptions.Image = global::LIS.Properties.Resources.ReflexiveRules;
            this.helpButton.Location = new global::System.Drawing.Point(5, 89);
            this.helpButton.Name = "cc_ReferenceReview_ReflexiveRule";
            this.helpButton.Size = new global::System.Drawing.Size(115, 23);
            this.helpButton.TabIndex = 1;
            this.helpButton.Text = "Рефлекторные правила";
            this.helpButton.Click += new global::System.EventHandler(this.OnOpenMoveDialog);
            // 
            // cc_ReferenceReview_Donts
            // 
            this.defineDeltaChecksButton.Enabled = false;
            this.defineDeltaChecksButton.ImageOptions.Image = global::LIS.Properties.Resources.Warning;
            this.defineDeltaChecksButton.Location = new global::System.Drawing.Point(5, 60);
            this.defineDeltaChecksButton.Name = "cc_ReferenceReview_Donts";
            this.defineDeltaChecksButton.Size = new global::System.Drawing.Size(115, 23);
            this.defineDeltaChecksButton.TabIndex = 0;
            this.defineDeltaChecksButton.Text = "Предупреждения";
            this.defineDeltaChecksButton.Click += new global::System.EventHandler(this.OpenIndexedDialog);
            // 
            // cc_ReferenceReview_NegativeResults
            // 
            this.defineUnreportableResultsButton.Enabled = false;
            this.defineUnreportableResultsButton.ImageOptions.Image = global::LIS.Properties.Resources.Unreportable;
            this.defineUnreportableResultsButton.Location = new global::System.Drawing.Point(5, 31);
            this.defineUnreportableResultsButton.Name = "cc_ReferenceReview_NegativeResults";
            this.defineUnreportableResultsButton.Size = new global::System.Drawing.Size(115, 23);
            this.defineUnreportableResultsButton.TabIndex = 2;
            this.defineUnreportableResultsButton.Text = "Нерапортуемые";
            this.defineUnreportableResultsButton.Click += new global::System.EventHandler(this.OpenIndexedRuleDialog);
            // 
            // cc_ReferenceReview_ClinicalRMeaing
            // 
            this.clinicalRangesButton.Enabled = false;
            this.clinicalRangesButton.ImageOptions.Image = global::LIS.Properties.Resources.ClinicalRange;
            this.clinicalRangesButton.Location = new global::System.Drawing.Point(5, 2);
            this.clinicalRangesButton.Name = "cc_ReferenceReview_ClinicalRMeaing";
            this.clinicalRangesButton.Size = new global::System.Drawing.Size(115, 23);
            this.clinicalRangesButton.TabIndex = 1;
            this.clinicalRangesButton.Text = "Медкритерии";
            this.clinicalRangesButton.Click += new global::System.EventHandler(this.OpenResultDialog);
            // 
            // panelBillingRule
            // 
            this.filterPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.filterPanel.Appearance.Options.UseBackColor = true;
            this.filterPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.panelBillingRulesButton);
            this.filterPanel.Location = new global::System.Drawing.Point(2, 179);
            this.filterPanel.MaximumSize = new global::System.Drawing.Size(0, 27);
            this.filterPanel.MinimumSize = new global::System.Drawing.Size(0, 27);
            this.filterPanel.Name = "panelBillingRule";
            this.filterPanel.Size = new global::System.Drawing.Size(200, 27);
            this.filterPanel.TabIndex = 4;
            this.filterPanel.Visible = false;
            // 
            // cc_BillingRule
            // 
            this.panelBillingRulesButton.ImageOptions.Image = global::LIS.Properties.Resources.BillinRules;
            this.panelBillingRulesButton.Location = new global::System.Drawing.Point(5, 2);
            this.panelBillingRulesButton.Name = "cc_BillingRule";
            this.panelBillingRulesButton.Size = new global::System.Drawing.Size(115, 23);
            this.panelBillingRulesButton.TabIndex = 1;
            this.panelBillingRulesButton.Text = "Тарифицирование";
            this.panelBillingRulesButton.Click += new global::System.EventHandler(this.OpenPanelRuleDialog);
            // 
            // Root
            // 
            this.rootGroup.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.commentsLayoutItem,
            this.codeItem,
            this.descriptionItem,
            this.filterItem,
            this.spacerItem});
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new global::System.Drawing.Size(204, 654);
            this.rootGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.commentsLayoutItem.Control = this.filterPanel;
            this.commentsLayoutItem.Location = new global::System.Drawing.Point(0, 177);
            this.commentsLayoutItem.MaxSize = new global::System.Drawing.Size(204, 31);
            this.commentsLayoutItem.MinSize = new global::System.Drawing.Size(204, 31);
            this.commentsLayoutItem.Name = "_onlinerule_";
            this.commentsLayoutItem.Size = new global::System.Drawing.Size(204, 31);
            this.commentsLayoutItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.commentsLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.commentsLayoutItem.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.codeItem.Control = this.ageGroupPanel;
            this.codeItem.Location = new global::System.Drawing.Point(0, 208);
            this.codeItem.MaxSize = new global::System.Drawing.Size(204, 147);
            this.codeItem.MinSize = new global::System.Drawing.Size(204, 147);
            this.codeItem.Name = "Результат анализа";
            this.codeItem.Size = new global::System.Drawing.Size(204, 147);
            this.codeItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.codeItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.codeItem.TextVisible = false;
            // 
            // panelElementControl
            // 
            this.descriptionItem.Control = this.detailsPanel;
            this.descriptionItem.Location = new global::System.Drawing.Point(0, 355);
            this.descriptionItem.MaxSize = new global::System.Drawing.Size(204, 299);
            this.descriptionItem.MinSize = new global::System.Drawing.Size(204, 299);
            this.descriptionItem.Name = "panelElementControl";
            this.descriptionItem.Size = new global::System.Drawing.Size(204, 299);
            this.descriptionItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.descriptionItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.descriptionItem.TextVisible = false;
            // 
            // filterItem
            // 
            this.filterItem.Control = this.mainPanel;
            this.filterItem.Location = new global::System.Drawing.Point(0, 5);
            this.filterItem.MaxSize = new global::System.Drawing.Size(204, 172);
            this.filterItem.MinSize = new global::System.Drawing.Size(204, 172);
            this.filterItem.Name = "pictWorkBookMaster";
            this.filterItem.Size = new global::System.Drawing.Size(204, 172);
            this.filterItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filterItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.filterItem.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new global::System.Drawing.Point(0, 0);
            this.spacerItem.MaxSize = new global::System.Drawing.Size(204, 5);
            this.spacerItem.MinSize = new global::System.Drawing.Size(204, 5);
            this.spacerItem.Name = "_ExtraSpace_";
            this.spacerItem.Size = new global::System.Drawing.Size(204, 5);
            this.spacerItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.spacerItem.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // scrollPanelControl
            // 
            this.resultTypePanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.resultTypePanel.Controls.Add(this.categoryLookup);
            this.resultTypePanel.Controls.Add(this.normalRangeEdit);
            this.resultTypePanel.Controls.Add(this.criticalRangeEdit);
            this.resultTypePanel.Controls.Add(this.lookupExtra);
            this.resultTypePanel.Controls.Add(this.nameEdit);
            this.resultTypePanel.Controls.Add(this.aliasLabel);
            this.resultTypePanel.Controls.Add(this.descriptionLabel);
            this.resultTypePanel.Controls.Add(this.descriptionEdit);
            this.resultTypePanel.Controls.Add(this.priceLabel);
            this.resultTypePanel.Controls.Add(this.unitLabel);
            this.resultTypePanel.Controls.Add(this.loincCodeLookUp);
            this.resultTypePanel.Controls.Add(this.durationLabel);
            this.resultTypePanel.Controls.Add(this.frequencyLabel);
            this.resultTypePanel.Controls.Add(this.containerGrid);
            this.resultTypePanel.Controls.Add(this.departmentLookUp);
            this.resultTypePanel.Controls.Add(this.resultTypeLabel);
            this.resultTypePanel.Controls.Add(this.cboUnit);
            this.resultTypePanel.Controls.Add(this.sampleGrid);
            this.resultTypePanel.Controls.Add(this.resultTypeCombo);
            this.resultTypePanel.Controls.Add(this.cboCategory);
            this.resultTypePanel.Controls.Add(this.sampleTypeLabel);
            this.resultTypePanel.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.resultTypePanel.Location = new global::System.Drawing.Point(398, 0);
            this.resultTypePanel.Name = "scrollPanelControl";
            this.resultTypePanel.Size = new global::System.Drawing.Size(363, 500);
            this.resultTypePanel.TabIndex = 1;
            // 
            // cb_Kulture_Polzovatelniy
            // 
            this.normalRangeEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.normalRangeEdit.Location = new global::System.Drawing.Point(105, 226);
            this.normalRangeEdit.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.normalRangeEdit.Name = "cb_Kulture_Polzovatelniy";
            this.normalRangeEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.normalRangeEdit.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.normalRangeEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.normalRangeEdit.Properties.DisplayFormat.FormatString = "djxtqrt";
            this.normalRangeEdit.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.normalRangeEdit.Properties.EditFormat.FormatString = "djxtqrt";
            this.normalRangeEdit.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.normalRangeEdit.Properties.Mask.EditMask = "djxtqrt";
            this.normalRangeEdit.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.normalRangeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.normalRangeEdit.SaveLiteral = true;
            this.normalRangeEdit.Size = new global::System.Drawing.Size(234, 20);
            this.normalRangeEdit.TabIndex = 10;
            // 
            // c_Urine_Excrecion
            // 
            this.criticalRangeEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.criticalRangeEdit.Location = new global::System.Drawing.Point(105, 200);
            this.criticalRangeEdit.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.criticalRangeEdit.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.criticalRangeEdit.Name = "c_Urine_Excrecion";
            this.criticalRangeEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.criticalRangeEdit.Properties.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.criticalRangeEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.criticalRangeEdit.Properties.DisplayFormat.FormatString = "djxtqrt";
            this.criticalRangeEdit.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.criticalRangeEdit.Properties.EditFormat.FormatString = "djxtqrt";
            this.criticalRangeEdit.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.criticalRangeEdit.Properties.Mask.EditMask = "djxtqrt";
            this.criticalRangeEdit.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.criticalRangeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.criticalRangeEdit.SaveLiteral = true;
            this.criticalRangeEdit.Size = new global::System.Drawing.Size(234, 20);
            this.criticalRangeEdit.TabIndex = 9;
            // 
            // cbAntibiotic
            // 
            this.lookupExtra.DesignTimeElementType = null;
            this.lookupExtra.SelectedId = default(global::System.Nullable<int>);
            this.lookupExtra.IgnoredOnSearch = false;
            this.lookupExtra.Location = new global::System.Drawing.Point(105, 118);
            this.lookupExtra.MaximumSize = new global::System.Drawing.Size(234, 22);
            this.lookupExtra.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.lookupExtra.Name = "cbAntibiotic";
            this.lookupExtra.Size = new global::System.Drawing.Size(234, 22);
            this.lookupExtra.TabIndex = 5;
            this.lookupExtra.ToolTipText = "";
            // 
            // ProductCalculateActive
            // 
            this.chkActive.Location = new global::System.Drawing.Point(128, 466);
            this.chkActive.Name = "ProductCalculateActive";
            this.chkActive.Properties.Caption = "ProductCalculateActive";
            this.chkActive.Size = new global::System.Drawing.Size(173, 19);
            this.chkActive.TabIndex = 14;
            // 
            // c_Urine_Convert_Dobovoi
            // 
            this.nameEdit.Location = new global::System.Drawing.Point(105, 252);
            this.nameEdit.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.nameEdit.Name = "c_Urine_Convert_Dobovoi";
            this.nameEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.Size = new global::System.Drawing.Size(234, 20);
            this.nameEdit.TabIndex = 11;
            // 
            // labelControl20
            // 
            this.aliasLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.aliasLabel.Appearance.Options.UseFont = true;
            this.aliasLabel.Location = new global::System.Drawing.Point(10, 122);
            this.aliasLabel.Name = "labelControl20";
            this.aliasLabel.Size = new global::System.Drawing.Size(78, 14);
            this.aliasLabel.TabIndex = 118;
            this.aliasLabel.Text = "Антибиотик:";
            // 
            // cbUrine_Convert_Nadob
            // 
            this.chkDrt.Location = new global::System.Drawing.Point(298, 425);
            this.chkDrt.Name = "cbUrine_Convert_Nadob";
            this.chkDrt.Properties.Caption = "Да";
            this.chkDrt.Size = new global::System.Drawing.Size(31, 19);
            this.chkDrt.TabIndex = 13;
            this.chkDrt.CheckedChanged += new global::System.EventHandler(this.OnDrtCheckedChanged);
            // 
            // labelControl26
            // 
            this.codeLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.codeLabel.Appearance.Options.UseFont = true;
            this.codeLabel.Location = new global::System.Drawing.Point(128, 401);
            this.codeLabel.Name = "labelControl26";
            this.codeLabel.Size = new global::System.Drawing.Size(147, 14);
            this.codeLabel.TabIndex = 137;
            this.codeLabel.Text = "Подсчет букв в тэге секции";
            // 
            // pcUrineInterpretationDay
            // 
            this.codeLookup.AutoSize = true;
            this.codeLookup.Minutes = 0;
            this.codeLookup.Hours = 0;
            this.codeLookup.Location = new global::System.Drawing.Point(48, 425);
            this.codeLookup.Margin = new global::System.Windows.Forms.Padding(4);
            this.codeLookup.Seconds = 0;
            this.codeLookup.Name = "pcUrineInterpretationDay";
            this.codeLookup.Size = new global::System.Drawing.Size(247, 23);
            this.codeLookup.TabIndex = 12;
            this.codeLookup.Tag = "Датапровайдер";
            // 
            // pcDay
            // 
            this.chkDst.Location = new global::System.Drawing.Point(298, 376);
            this.chkDst.Name = "pcDay";
            this.chkDst.Properties.Caption = "Да";
            this.chkDst.Size = new global::System.Drawing.Size(31, 19);
            this.chkDst.TabIndex = 11;
            this.chkDst.CheckedChanged += new global::System.EventHandler(this.OnDstCheckedChanged);
            // 
            // labelControl25
            // 
            this.nameLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.nameLabel.Appearance.Options.UseFont = true;
            this.nameLabel.Location = new global::System.Drawing.Point(130, 353);
            this.nameLabel.Name = "labelControl25";
            this.nameLabel.Size = new global::System.Drawing.Size(128, 14);
            this.nameLabel.TabIndex = 136;
            this.nameLabel.Text = "Подсчет букв в тэге тэст";
            // 
            // pcUrineInterpretation
            // 
            this.dstPeriod.AutoSize = true;
            this.dstPeriod.Minutes = 0;
            this.dstPeriod.Hours = 0;
            this.dstPeriod.Location = new global::System.Drawing.Point(48, 376);
            this.dstPeriod.Margin = new global::System.Windows.Forms.Padding(4);
            this.dstPeriod.Seconds = 0;
            this.dstPeriod.Name = "pcUrineInterpretation";
            this.dstPeriod.Size = new global::System.Drawing.Size(247, 23);
            this.dstPeriod.TabIndex = 10;
            this.dstPeriod.Tag = "Датапровайдер";
            // 
            // c_Urine_Convert_Coef
            // 
            this.descriptionLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.descriptionLabel.Appearance.Options.UseFont = true;
            this.descriptionLabel.Location = new global::System.Drawing.Point(11, 254);
            this.descriptionLabel.Name = "c_Urine_Convert_Coef";
            this.descriptionLabel.Size = new global::System.Drawing.Size(73, 14);
            this.descriptionLabel.TabIndex = 131;
            this.descriptionLabel.Text = "Коэф. объема";
            // 
            // tbUrine_Convert_VrremiSbora
            // 
            this.descriptionEdit.Location = new global::System.Drawing.Point(105, 174);
            this.descriptionEdit.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.descriptionEdit.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.descriptionEdit.Name = "tbUrine_Convert_VrremiSbora";
            this.descriptionEdit.Properties.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.descriptionEdit.Size = new global::System.Drawing.Size(234, 20);
            this.descriptionEdit.TabIndex = 7;
            // 
            // labelControl28
            // 
            this.priceLabel.Location = new global::System.Drawing.Point(11, 177);
            this.priceLabel.Name = "labelControl28";
            this.priceLabel.Size = new global::System.Drawing.Size(19, 13);
            this.priceLabel.TabIndex = 129;
            this.priceLabel.Text = "minmin";
            // 
            // labelControl22
            // 
            this.unitLabel.Location = new global::System.Drawing.Point(11, 151);
            this.unitLabel.Name = "labelControl22";
            this.unitLabel.Size = new global::System.Drawing.Size(59, 13);
            this.unitLabel.TabIndex = 118;
            this.unitLabel.Text = "Аналит:";
            // 
            // Analyer
            // 
            this.loincCodeLookUp.DesignTimeElementType = null;
            this.loincCodeLookUp.SelectedId = default(global::System.Nullable<int>);
            this.loincCodeLookUp.IgnoredOnSearch = false;
            this.loincCodeLookUp.Location = new global::System.Drawing.Point(105, 146);
            this.loincCodeLookUp.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.loincCodeLookUp.MinimumSize = new global::System.Drawing.Size(160, 22);
            this.loincCodeLookUp.Name = "Analyer";
            this.loincCodeLookUp.Size = new global::System.Drawing.Size(234, 22);
            this.loincCodeLookUp.TabIndex = 6;
            this.loincCodeLookUp.ToolTipText = "";
            // 
            // labelControl18
            // 
            this.durationLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.durationLabel.Appearance.Options.UseFont = true;
            this.durationLabel.Location = new global::System.Drawing.Point(11, 202);
            this.durationLabel.Name = "labelControl18";
            this.durationLabel.Size = new global::System.Drawing.Size(26, 14);
            this.durationLabel.TabIndex = 119;
            this.durationLabel.Text = "Метод";
            // 
            // labelControl10
            // 
            this.frequencyLabel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.frequencyLabel.Appearance.Options.UseFont = true;
            this.frequencyLabel.Location = new global::System.Drawing.Point(11, 228);
            this.frequencyLabel.Name = "labelControl10";
            this.frequencyLabel.Size = new global::System.Drawing.Size(24, 14);
            this.frequencyLabel.TabIndex = 120;
            this.frequencyLabel.Text = "Зона";
            // 
            // cbUrine_Convert_Nadob
            // 
            this.containerGrid.AutoSize = true;
            this.containerGrid.LabelText = "Конвертировать из ... в ...";
            this.containerGrid.Location = new global::System.Drawing.Point(11, 41);
            this.containerGrid.Margin = new global::System.Windows.Forms.Padding(4);
            this.containerGrid.Name = "cbUrine_Convert_Nadob";
            this.containerGrid.BadgeVisible = true;
            this.containerGrid.ShowLabelToolTips = true;
            this.containerGrid.Size = new global::System.Drawing.Size(84, 18);
            this.containerGrid.TabIndex = 111;
            this.containerGrid.TabStop = false;
            this.containerGrid.Tag = "Доделать";
            this.containerGrid.LabelToolTip = "";
            this.containerGrid.LabelUseMnemonic = false;
            // 
            // cbbMethod
            // 
            this.cboUnit.Location = new global::System.Drawing.Point(105, 92);
            this.cboUnit.MaximumSize = new global::System.Drawing.Size(234, 20);
            this.cboUnit.MinimumSize = new global::System.Drawing.Size(160, 20);
            this.cboUnit.Name = "cbbMethod";
            this.cboUnit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUnit.Size = new global::System.Drawing.Size(234, 20);
            this.cboUnit.TabIndex = 3;
            // 
            // AgeRange_Binding
            // 
            this.sampleGrid.AutoSize = true;
            this.sampleGrid.LabelText = "Период действия Возраст";
            this.sampleGrid.Location = new global::System.Drawing.Point(11, 93);
            this.sampleGrid.Margin = new global::System.Windows.Forms.Padding(4);
            this.sampleGrid.Name = "AgeRange_Binding";
            this.sampleGrid.BadgeVisible = true;
            this.sampleGrid.ShowLabelToolTips = true;
            this.sampleGrid.Size = new global::System.Drawing.Size(92, 17);
            this.sampleGrid.TabIndex = 110;
            this.sampleGrid.TabStop = false;
            this.sampleGrid.Tag = "Доделать";
            this.sampleGrid.LabelToolTip = "";
            this.sampleGrid.LabelUseMnemonic = false;
            // 
            // standartCuture
            // 
            this.menuDropDown.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDropDown.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.exportMenuItem,
            this.importMenuItem,
            this.methodologyMenuItem,
            this.commentsMenuItem});
            this.menuDropDown.Image = ((global::System.Drawing.Image)(resources.GetObject("standartCuture.Image")));
            this.menuDropDown.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.menuDropDown.Name = "standartCuture";
            this.menuDropDown.Size = new global::System.Drawing.Size(93, 27);
            this.menuDropDown.Text = "Типовые";
            // 
            // toolStripType
            // 
            this.exportMenuItem.Name = "toolStripType";
            this.exportMenuItem.Size = new global::System.Drawing.Size(203, 22);
            this.exportMenuItem.Text = "Типовые";
            // 
            // toolStripRatio
            // 
            this.importMenuItem.Image = global::LIS.Properties.Resources.Ratio;
            this.importMenuItem.Name = "toolStripRatio";
            this.importMenuItem.Size = new global::System.Drawing.Size(203, 22);
            this.importMenuItem.Text = "Соотношение";
            // 
            // toolStripDie
            // 
            this.methodologyMenuItem.Name = "toolStripDie";
            this.methodologyMenuItem.Size = new global::System.Drawing.Size(203, 22);
            this.methodologyMenuItem.Text = "Скрининг устойчивости к препаратам";
            // 
            // toolStripAOE3
            // 
            this.commentsMenuItem.Image = global::LIS.Properties.Resources.AOE3;
            this.commentsMenuItem.Name = "toolStripAOE3";
            this.commentsMenuItem.Size = new global::System.Drawing.Size(203, 22);
            this.commentsMenuItem.Text = "Оценка клинической эффективности";
            // 
            // standartCuture_AOE3
            // 
            this.detailsGroup.Location = new global::System.Drawing.Point(0, 0);
            this.detailsGroup.Name = "standartCuture_AOE3";
            this.detailsGroup.Size = new global::System.Drawing.Size(160, 49);
            // 
            // TestDetailsForm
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
            this.ClientSize = new global::System.Drawing.Size(985, 788);
            this.IconOptions.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Margin = new global::System.Windows.Forms.Padding(5);
            this.MaximumSize = new global::System.Drawing.Size(0, 0);
            this.Name = "TestDetailsForm";
            this.Text = "Окно ввода данных";
            ((global::System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultTypeCombo.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cboCategory.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.testTypeCombo.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bodyFluidPanel)).EndInit();
            this.bodyFluidPanel.ResumeLayout(false);
            this.bodyFluidPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bodyFluidCombo.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultValueEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.shortNameEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.minimumEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.detailsPanel)).EndInit();
            this.detailsPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.ageGroupPanel)).EndInit();
            this.ageGroupPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.commentsLayoutItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.codeItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.descriptionItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.filterItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.resultTypePanel)).EndInit();
            this.resultTypePanel.ResumeLayout(false);
            this.resultTypePanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.normalRangeEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.criticalRangeEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkDrt.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.chkDst.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cboUnit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
