namespace App.Billing {
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    
    
    internal partial class BillingTransactionsForm : GridForm {
        
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(BillingTransactionsForm));
            this.leftFilterPanel = new SearchLookUpControl();
            this.remarkCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.adjustmentCodeBus = new SearchLookUpControl();
            this.adjustmentCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.periodGroup = new DevExpress.XtraEditors.RadioGroup();
            this.barManager = new DateRangeSelector();
            this.invoiceNumberFilter = new LookupPanel();
            this.gridControl = new RelationSelector();
            this.adjustmentCodeSelector = new LookupPanel();
            this.billTypeLoader = new LookupPanel();
            this.searchLabel = new DevExpress.XtraEditors.LabelControl();
            this.searchTextBox = new DevExpress.XtraEditors.TextEdit();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.statusCheckedComboBox = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.billToRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.agingGroup = new DevExpress.XtraEditors.RadioGroup();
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
            ((System.ComponentModel.ISupportInitialize)(this.periodGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusCheckedComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agingGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.agingGroup);
            this.topPanel.Controls.Add(this.billToRadioGroup);
            this.topPanel.Controls.Add(this.leftFilterPanel);
            this.topPanel.Controls.Add(this.remarkCodeLabel);
            this.topPanel.Controls.Add(this.adjustmentCodeBus);
            this.topPanel.Controls.Add(this.adjustmentCodeLabel);
            this.topPanel.Controls.Add(this.periodGroup);
            this.topPanel.Controls.Add(this.barManager);
            this.topPanel.Controls.Add(this.invoiceNumberFilter);
            this.topPanel.Controls.Add(this.gridControl);
            this.topPanel.Controls.Add(this.adjustmentCodeSelector);
            this.topPanel.Controls.Add(this.billTypeLoader);
            this.topPanel.Controls.Add(this.searchLabel);
            this.topPanel.Controls.Add(this.searchTextBox);
            this.topPanel.Controls.Add(this.statusLabel);
            this.topPanel.Controls.Add(this.statusCheckedComboBox);
            this.topPanel.Size = new System.Drawing.Size(1135, 338);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.statusCheckedComboBox, 0);
            this.topPanel.Controls.SetChildIndex(this.statusLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.searchTextBox, 0);
            this.topPanel.Controls.SetChildIndex(this.searchLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.billTypeLoader, 0);
            this.topPanel.Controls.SetChildIndex(this.adjustmentCodeSelector, 0);
            this.topPanel.Controls.SetChildIndex(this.gridControl, 0);
            this.topPanel.Controls.SetChildIndex(this.invoiceNumberFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.barManager, 0);
            this.topPanel.Controls.SetChildIndex(this.periodGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.adjustmentCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.adjustmentCodeBus, 0);
            this.topPanel.Controls.SetChildIndex(this.remarkCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.leftFilterPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.billToRadioGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.agingGroup, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 342);
            this.gridPanel.Size = new System.Drawing.Size(1135, 344);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1056, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 338);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 185);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Visible = false;
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1135, 340);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1135, 4);
            // 
            // leftFilterPanel
            // 
            this.leftFilterPanel.DesignTimeElementType = null;
            this.leftFilterPanel.SelectedId = null;
            this.leftFilterPanel.IgnoredOnSearch = false;
            this.leftFilterPanel.Location = new System.Drawing.Point(108, 253);
            this.leftFilterPanel.MaximumSize = new System.Drawing.Size(1000, 24);
            this.leftFilterPanel.MinimumSize = new System.Drawing.Size(100, 24);
            this.leftFilterPanel.Name = "comboBoxEditStatPeriod";
            this.leftFilterPanel.Size = new System.Drawing.Size(258, 24);
            this.leftFilterPanel.TabIndex = 62;
            this.leftFilterPanel.ToolTipText = "";
            // 
            // remarkCodeLabel
            // 
            this.remarkCodeLabel.Location = new System.Drawing.Point(18, 258);
            this.remarkCodeLabel.Name = "labelControlStatPeriod";
            this.remarkCodeLabel.Size = new System.Drawing.Size(70, 13);
            this.remarkCodeLabel.TabIndex = 61;
            this.remarkCodeLabel.Text = "Statperiode:";
            // 
            // adjustmentCodeBus
            // 
            this.adjustmentCodeBus.DesignTimeElementType = null;
            this.adjustmentCodeBus.SelectedId = null;
            this.adjustmentCodeBus.IgnoredOnSearch = false;
            this.adjustmentCodeBus.Location = new System.Drawing.Point(108, 221);
            this.adjustmentCodeBus.MaximumSize = new System.Drawing.Size(1000, 24);
            this.adjustmentCodeBus.MinimumSize = new System.Drawing.Size(100, 24);
            this.adjustmentCodeBus.Name = "comboBoxEditStatPeriodType";
            this.adjustmentCodeBus.Size = new System.Drawing.Size(258, 24);
            this.adjustmentCodeBus.TabIndex = 60;
            this.adjustmentCodeBus.ToolTipText = "";
            // 
            // adjustmentCodeLabel
            // 
            this.adjustmentCodeLabel.Location = new System.Drawing.Point(19, 225);
            this.adjustmentCodeLabel.Name = "labelControlStatPeriodType";
            this.adjustmentCodeLabel.Size = new System.Drawing.Size(85, 13);
            this.adjustmentCodeLabel.TabIndex = 59;
            this.adjustmentCodeLabel.Text = "Statperiodesoort:";
            // 
            // periodGroup
            // 
            this.periodGroup.Location = new System.Drawing.Point(13, 131);
            this.periodGroup.Name = "radioGroupIsTimeperiodAvailable";
            this.periodGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.periodGroup.Properties.ColumnIndent = 15;
            this.periodGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Alle berichten"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Enkel berichten met refertelaboratorium")});
            this.periodGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.periodGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.periodGroup.Size = new System.Drawing.Size(262, 54);
            this.periodGroup.TabIndex = 58;
            // 
            // barManager
            // 
            this.barManager.LabelWidth = 90;
            this.barManager.EndDate = null;
            this.barManager.Location = new System.Drawing.Point(18, 58);
            this.barManager.Margin = new System.Windows.Forms.Padding(0);
            this.barManager.Name = "dateEditStatPeriod";
            this.barManager.Size = new System.Drawing.Size(348, 70);
            this.barManager.StartDate = null;
            this.barManager.TabIndex = 57;
            // 
            // invoiceNumberFilter
            // 
            this.invoiceNumberFilter.CaptionText = "&Verzenden";
            this.invoiceNumberFilter.SelectAll = false;
            this.invoiceNumberFilter.IgnoredOnSearch = true;
            this.invoiceNumberFilter.Location = new System.Drawing.Point(713, 9);
            this.invoiceNumberFilter.Margin = new System.Windows.Forms.Padding(0);
            this.invoiceNumberFilter.Name = "printButtonSend";
            this.invoiceNumberFilter.ShowCheckPanel = true;
            this.invoiceNumberFilter.ShowSelectColumn = true;
            this.invoiceNumberFilter.ShowRequiredMark = true;
            this.invoiceNumberFilter.Size = new System.Drawing.Size(322, 150);
            this.invoiceNumberFilter.TabIndex = 54;
            this.invoiceNumberFilter.ExcludeInactive = false;
            this.invoiceNumberFilter.UseSelectable = false;
            // 
            // gridControl
            // 
            this.gridControl.CheckText = "A&fdruk";
            this.gridControl.IsChecked = false;
            this.gridControl.IgnoredOnSearch = true;
            this.gridControl.Location = new System.Drawing.Point(713, 173);
            this.gridControl.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl.Name = "printButtonPrint";
            this.gridControl.SelectionLimit = 5000;
            this.gridControl.CheckPanelVisible = true;
            this.gridControl.ShowLoadingForm = true;
            this.gridControl.WarningVisible = true;
            this.gridControl.Size = new System.Drawing.Size(322, 150);
            this.gridControl.TabIndex = 56;
            this.gridControl.UseSelectable = false;
            // 
            // adjustmentCodeSelector
            // 
            this.adjustmentCodeSelector.CaptionText = "V&oorbeeld";
            this.adjustmentCodeSelector.SelectAll = false;
            this.adjustmentCodeSelector.IgnoredOnSearch = true;
            this.adjustmentCodeSelector.Location = new System.Drawing.Point(379, 173);
            this.adjustmentCodeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.adjustmentCodeSelector.Name = "printButtonPreview";
            this.adjustmentCodeSelector.ShowCheckPanel = true;
            this.adjustmentCodeSelector.ShowSelectColumn = true;
            this.adjustmentCodeSelector.ShowRequiredMark = true;
            this.adjustmentCodeSelector.Size = new System.Drawing.Size(322, 150);
            this.adjustmentCodeSelector.TabIndex = 55;
            this.adjustmentCodeSelector.ExcludeInactive = false;
            this.adjustmentCodeSelector.UseSelectable = false;
            // 
            // billTypeLoader
            // 
            this.billTypeLoader.CaptionText = "&Instellingen";
            this.billTypeLoader.SelectAll = false;
            this.billTypeLoader.IgnoredOnSearch = true;
            this.billTypeLoader.Location = new System.Drawing.Point(379, 9);
            this.billTypeLoader.Margin = new System.Windows.Forms.Padding(0);
            this.billTypeLoader.Name = "printButtonSettings";
            this.billTypeLoader.ShowCheckPanel = true;
            this.billTypeLoader.ShowSelectColumn = true;
            this.billTypeLoader.ShowRequiredMark = true;
            this.billTypeLoader.Size = new System.Drawing.Size(322, 150);
            this.billTypeLoader.TabIndex = 53;
            this.billTypeLoader.ExcludeInactive = false;
            this.billTypeLoader.UseSelectable = false;
            // 
            // searchLabel
            // 
            this.searchLabel.Location = new System.Drawing.Point(19, 12);
            this.searchLabel.Name = "labelControlRecipient";
            this.searchLabel.Size = new System.Drawing.Size(70, 13);
            this.searchLabel.TabIndex = 52;
            this.searchLabel.Text = "Opdrachtgever:";
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(108, 9);
            this.searchTextBox.Name = "textEditRecipient";
            this.searchTextBox.Size = new System.Drawing.Size(258, 20);
            this.searchTextBox.TabIndex = 51;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(19, 38);
            this.statusLabel.Name = "labelControlLaboratory";
            this.statusLabel.Size = new System.Drawing.Size(83, 13);
            this.statusLabel.TabIndex = 50;
            this.statusLabel.Text = "Labo / Afdeling:";
            // 
            // statusCheckedComboBox
            // 
            this.statusCheckedComboBox.Location = new System.Drawing.Point(108, 35);
            this.statusCheckedComboBox.Name = "checkedComboBxEditLaboratory";
            this.statusCheckedComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statusCheckedComboBox.Size = new System.Drawing.Size(258, 20);
            this.statusCheckedComboBox.TabIndex = 49;
            // 
            // billToRadioGroup
            // 
            this.billToRadioGroup.Location = new System.Drawing.Point(13, 280);
            this.billToRadioGroup.Name = "radioGroupIsDeviationalAvailable";
            this.billToRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billToRadioGroup.Properties.ColumnIndent = 15;
            this.billToRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Alle berichten"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Enkel berichten met afwijkendheden")});
            this.billToRadioGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.billToRadioGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.billToRadioGroup.Size = new System.Drawing.Size(262, 54);
            this.billToRadioGroup.TabIndex = 63;
            // 
            // agingGroup
            // 
            this.agingGroup.Location = new System.Drawing.Point(13, 175);
            this.agingGroup.Name = "radioGroupVersion";
            this.agingGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.agingGroup.Properties.ColumnIndent = 15;
            this.agingGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(30, "V30"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(60, "V60"),
                        new DevExpress.XtraEditors.Controls.RadioGroupItem(90, "V90")});
            this.agingGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.agingGroup.Size = new System.Drawing.Size(232, 26);
            this.agingGroup.TabIndex = 64;
            this.agingGroup.ToolTip = "Keuze indien Iso - versie required";
            // 
            // BillingTransactionsForm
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
            this.ClientSize = new System.Drawing.Size(1135, 686);
            this.IconOptions.Icon = ((System.Drawing.Icon)(b.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1169, 3000);
            this.MinimumSize = new System.Drawing.Size(1169, 748);
            this.Name = "ReportFormCommon";
            this.Text = "Keuze";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.periodGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusCheckedComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billToRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agingGroup.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
