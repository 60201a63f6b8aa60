using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionFilters));
            this.customerFilter = new SearchLookUpControl();
            this.remarkCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.adjustmentCodeLookup = new SearchLookUpControl();
            this.adjustmentCodeLabel = new DevExpress.XtraEditors.LabelControl();
            this.paymentTypeRadio = new DevExpress.XtraEditors.RadioGroup();
            this.dateFilter = new DateRangeSelector();
            this.invoiceDateEdit = new LookupPanel();
            this.patientGrid = new RelationSelector();
            this.amountFilter = new LookupPanel();
            this.accountFilter = new LookupPanel();
            this.codeLabel = new DevExpress.XtraEditors.LabelControl();
            this.searchText = new DevExpress.XtraEditors.TextEdit();
            this.commentLabel = new DevExpress.XtraEditors.LabelControl();
            this.billingTypeCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.billingTypeRadio = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.paymentTypeRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeRadio.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.billingTypeRadio);
            this.topPanel.Controls.Add(this.customerFilter);
            this.topPanel.Controls.Add(this.remarkCodeLabel);
            this.topPanel.Controls.Add(this.adjustmentCodeLookup);
            this.topPanel.Controls.Add(this.adjustmentCodeLabel);
            this.topPanel.Controls.Add(this.paymentTypeRadio);
            this.topPanel.Controls.Add(this.dateFilter);
            this.topPanel.Controls.Add(this.invoiceDateEdit);
            this.topPanel.Controls.Add(this.patientGrid);
            this.topPanel.Controls.Add(this.amountFilter);
            this.topPanel.Controls.Add(this.accountFilter);
            this.topPanel.Controls.Add(this.codeLabel);
            this.topPanel.Controls.Add(this.searchText);
            this.topPanel.Controls.Add(this.commentLabel);
            this.topPanel.Controls.Add(this.billingTypeCombo);
            this.topPanel.Size = new System.Drawing.Size(1135, 338);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.billingTypeCombo, 0);
            this.topPanel.Controls.SetChildIndex(this.commentLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.searchText, 0);
            this.topPanel.Controls.SetChildIndex(this.codeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.accountFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.amountFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.patientGrid, 0);
            this.topPanel.Controls.SetChildIndex(this.invoiceDateEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.dateFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.paymentTypeRadio, 0);
            this.topPanel.Controls.SetChildIndex(this.adjustmentCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.adjustmentCodeLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.remarkCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.customerFilter, 0);
            this.topPanel.Controls.SetChildIndex(this.billingTypeRadio, 0);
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
            // 
            // reportGrid
            // 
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
            // customerFilter
            // 
            this.customerFilter.DesignTimeElementType = null;
            this.customerFilter.SelectedId = null;
            this.customerFilter.IgnoredOnSearch = false;
            this.customerFilter.Location = new System.Drawing.Point(108, 253);
            this.customerFilter.MaximumSize = new System.Drawing.Size(1000, 24);
            this.customerFilter.MinimumSize = new System.Drawing.Size(100, 24);
            this.customerFilter.Name = "txtPatientId2";
            this.customerFilter.Size = new System.Drawing.Size(258, 24);
            this.customerFilter.TabIndex = 62;
            this.customerFilter.ToolTipText = "";
            // 
            // remarkCodeLabel
            // 
            this.remarkCodeLabel.Location = new System.Drawing.Point(18, 258);
            this.remarkCodeLabel.Name = "labelControl9";
            this.remarkCodeLabel.Size = new System.Drawing.Size(70, 13);
            this.remarkCodeLabel.TabIndex = 61;
            this.remarkCodeLabel.Text = "Patient ID two:";
            // 
            // adjustmentCodeLookup
            // 
            this.adjustmentCodeLookup.DesignTimeElementType = null;
            this.adjustmentCodeLookup.SelectedId = null;
            this.adjustmentCodeLookup.IgnoredOnSearch = false;
            this.adjustmentCodeLookup.Location = new System.Drawing.Point(108, 221);
            this.adjustmentCodeLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.adjustmentCodeLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.adjustmentCodeLookup.Name = "txtPatientId";
            this.adjustmentCodeLookup.Size = new System.Drawing.Size(258, 24);
            this.adjustmentCodeLookup.TabIndex = 60;
            this.adjustmentCodeLookup.ToolTipText = "";
            // 
            // adjustmentCodeLabel
            // 
            this.adjustmentCodeLabel.Location = new System.Drawing.Point(19, 225);
            this.adjustmentCodeLabel.Name = "labelControl8";
            this.adjustmentCodeLabel.Size = new System.Drawing.Size(85, 13);
            this.adjustmentCodeLabel.TabIndex = 59;
            this.adjustmentCodeLabel.Text = "Patient ID/Name:";
            // 
            // paymentTypeRadio
            // 
            this.paymentTypeRadio.Location = new System.Drawing.Point(13, 131);
            this.paymentTypeRadio.Name = "radioGroup2";
            this.paymentTypeRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paymentTypeRadio.Properties.ColumnIndent = 15;
            this.paymentTypeRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "No")});
            this.paymentTypeRadio.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.paymentTypeRadio.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.paymentTypeRadio.Size = new System.Drawing.Size(262, 54);
            this.paymentTypeRadio.TabIndex = 58;
            // 
            // dateFilter
            // 
            this.dateFilter.LabelWidth = 90;
            this.dateFilter.EndDate = null;
            this.dateFilter.Location = new System.Drawing.Point(18, 58);
            this.dateFilter.Margin = new System.Windows.Forms.Padding(0);
            this.dateFilter.Name = "basicLastNextDatePanel";
            this.dateFilter.Size = new System.Drawing.Size(348, 70);
            this.dateFilter.TabIndex = 57;
            this.dateFilter.StartDate = null;
            // 
            // invoiceDateEdit
            // 
            this.invoiceDateEdit.CaptionText = "Inquire";
            this.invoiceDateEdit.SelectAll = false;
            this.invoiceDateEdit.IgnoredOnSearch = true;
            this.invoiceDateEdit.Location = new System.Drawing.Point(713, 9);
            this.invoiceDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.invoiceDateEdit.Name = "btnInquire";
            this.invoiceDateEdit.ShowCheckPanel = true;
            this.invoiceDateEdit.ShowSelectColumn = true;
            this.invoiceDateEdit.ShowRequiredMark = true;
            this.invoiceDateEdit.Size = new System.Drawing.Size(322, 150);
            this.invoiceDateEdit.TabIndex = 54;
            this.invoiceDateEdit.ExcludeInactive = false;
            this.invoiceDateEdit.UseSelectable = false;
            // 
            // patientGrid
            // 
            this.patientGrid.CheckText = "Recode";
            this.patientGrid.IsChecked = false;
            this.patientGrid.IgnoredOnSearch = true;
            this.patientGrid.Location = new System.Drawing.Point(713, 173);
            this.patientGrid.Margin = new System.Windows.Forms.Padding(0);
            this.patientGrid.Name = "btnCreate";
            this.patientGrid.SelectionLimit = 5000;
            this.patientGrid.CheckPanelVisible = true;
            this.patientGrid.ShowLoadingForm = true;
            this.patientGrid.WarningVisible = true;
            this.patientGrid.Size = new System.Drawing.Size(322, 150);
            this.patientGrid.TabIndex = 56;
            this.patientGrid.UseSelectable = false;
            // 
            // amountFilter
            // 
            this.amountFilter.CaptionText = "Verify";
            this.amountFilter.SelectAll = false;
            this.amountFilter.IgnoredOnSearch = true;
            this.amountFilter.Location = new System.Drawing.Point(379, 173);
            this.amountFilter.Margin = new System.Windows.Forms.Padding(0);
            this.amountFilter.Name = "btnVerifyCurrent";
            this.amountFilter.ShowCheckPanel = true;
            this.amountFilter.ShowSelectColumn = true;
            this.amountFilter.ShowRequiredMark = true;
            this.amountFilter.Size = new System.Drawing.Size(322, 150);
            this.amountFilter.TabIndex = 55;
            this.amountFilter.ExcludeInactive = false;
            this.amountFilter.UseSelectable = false;
            // 
            // accountFilter
            // 
            this.accountFilter.CaptionText = "Verify";
            this.accountFilter.SelectAll = false;
            this.accountFilter.IgnoredOnSearch = true;
            this.accountFilter.Location = new System.Drawing.Point(379, 9);
            this.accountFilter.Margin = new System.Windows.Forms.Padding(0);
            this.accountFilter.Name = "btnVerifyAll";
            this.accountFilter.ShowCheckPanel = true;
            this.accountFilter.ShowSelectColumn = true;
            this.accountFilter.ShowRequiredMark = true;
            this.accountFilter.Size = new System.Drawing.Size(322, 150);
            this.accountFilter.TabIndex = 53;
            this.accountFilter.ExcludeInactive = false;
            this.accountFilter.UseSelectable = false;
            // 
            // codeLabel
            // 
            this.codeLabel.Location = new System.Drawing.Point(19, 12);
            this.codeLabel.Name = "labelControl2";
            this.codeLabel.Size = new System.Drawing.Size(70, 13);
            this.codeLabel.TabIndex = 52;
            this.codeLabel.Text = "Sample type:";
            // 
            // searchText
            // 
            this.searchText.Location = new System.Drawing.Point(108, 9);
            this.searchText.Name = "txtSampleTypeFilter";
            this.searchText.Size = new System.Drawing.Size(258, 20);
            this.searchText.TabIndex = 51;
            // 
            // commentLabel
            // 
            this.commentLabel.Location = new System.Drawing.Point(19, 38);
            this.commentLabel.Name = "labelControl6";
            this.commentLabel.Size = new System.Drawing.Size(83, 13);
            this.commentLabel.TabIndex = 50;
            this.commentLabel.Text = "Specimen number:";
            // 
            // billingTypeCombo
            // 
            this.billingTypeCombo.Location = new System.Drawing.Point(108, 35);
            this.billingTypeCombo.Name = "txtKey";
            this.billingTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.billingTypeCombo.Size = new System.Drawing.Size(258, 20);
            this.billingTypeCombo.TabIndex = 49;
            // 
            // billingTypeRadio
            // 
            this.billingTypeRadio.Location = new System.Drawing.Point(13, 280);
            this.billingTypeRadio.Name = "radioGroup1";
            this.billingTypeRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billingTypeRadio.Properties.ColumnIndent = 15;
            this.billingTypeRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "No")});
            this.billingTypeRadio.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.billingTypeRadio.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.billingTypeRadio.Size = new System.Drawing.Size(262, 54);
            this.billingTypeRadio.TabIndex = 63;
            // 
            // TransactionFilters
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
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1169, 3000);
            this.MinimumSize = new System.Drawing.Size(1169, 748);
            this.Name = "AutoQAReleaseReportBasicForm";
            this.Text = "LIS V2";
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.paymentTypeRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingTypeRadio.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
