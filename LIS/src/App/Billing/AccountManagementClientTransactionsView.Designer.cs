using System;
using DevExpress.XtraEditors;

namespace App.Billing
{
    internal partial class AccountManagementClientTransactionsView : ScannerForm
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.transactionFilter = new SearchLookUpControl();
            this.summaryLabel = new DevExpress.XtraEditors.LabelControl();
            this.summaryValueEditor = new MaskedTextEditor();
            this.openedLabel = new DevExpress.XtraEditors.LabelControl();
            this.openedValueEditor = new MaskedTextEditor();
            this.closedLabel = new DevExpress.XtraEditors.LabelControl();
            this.closedValueEditor = new MaskedTextEditor();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.amountLabel = new DevExpress.XtraEditors.LabelControl();
            this.amountValueEditor = new MaskedTextEditor();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.statusValueEditor = new MaskedTextEditor();
            this.referenceLabel = new DevExpress.XtraEditors.LabelControl();
            this.referenceValueEditor = new MaskedTextEditor();
            this.notesMemo = new DevExpress.XtraEditors.MemoEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionValueEditor = new MaskedTextEditor();
            this.quantityLabel = new DevExpress.XtraEditors.LabelControl();
            this.quantityValueEditor = new MaskedTextEditor();
            this.unitPriceLabel = new DevExpress.XtraEditors.LabelControl();
            this.unitPriceValueEditor = new MaskedTextEditor();
            this.taxLabel = new DevExpress.XtraEditors.LabelControl();
            this.taxValueEditor = new MaskedTextEditor();
            this.discountLabel = new DevExpress.XtraEditors.LabelControl();
            this.totalLabel = new DevExpress.XtraEditors.LabelControl();
            this.totalValueEditor = new MaskedTextEditor();
            this.paidLabel = new DevExpress.XtraEditors.LabelControl();
            this.paidValueEditor = new MaskedTextEditor();
            this.dueLabel = new DevExpress.XtraEditors.LabelControl();
            this.dueValueEditor = new MaskedTextEditor();
            this.creditLabel = new DevExpress.XtraEditors.LabelControl();
            this.creditValueEditor = new MaskedTextEditor();
            this.notesLabel = new DevExpress.XtraEditors.LabelControl();
            this.detailsGroup = new DevExpress.XtraEditors.GroupControl();
            this.ownerNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.ownerNameValueEditor = new MaskedTextEditor();
            this.ownerLabel = new DevExpress.XtraEditors.LabelControl();
            this.ownerValueEditor = new MaskedTextEditor();
            this.periodLabel = new DevExpress.XtraEditors.LabelControl();
            this.periodValueEditor = new MaskedTextEditor();
            this.typeValueEditor = new MaskedTextEditor();
            this.typeLabel = new DevExpress.XtraEditors.LabelControl();
            this.footerValueEditor = new MaskedTextEditor();
            this.footerLabel = new DevExpress.XtraEditors.LabelControl();
            this.summaryGroup = new DevExpress.XtraEditors.GroupControl();
            this.referenceDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.clientValueEditor2 = new MaskedTextEditor();
            this.balanceValueEditor = new MaskedTextEditor();
            this.balanceLabel = new DevExpress.XtraEditors.LabelControl();
            this.clientValueEditor = new MaskedTextEditor();
            this.accountValueEditor = new MaskedTextEditor();
            this.dateValueEditor = new MaskedTextEditor();
            this.accountLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateLabel = new DevExpress.XtraEditors.LabelControl();
            this.clientLabel = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.notesMemo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.detailsGroup).BeginInit();
            this.detailsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.summaryGroup).BeginInit();
            this.summaryGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bottomPanel).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1345, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.transactionFilter);
            this.topPanel.Controls.Add(this.summaryLabel);
            this.topPanel.Controls.Add(this.summaryValueEditor);
            this.topPanel.Controls.Add(this.openedLabel);
            this.topPanel.Controls.Add(this.openedValueEditor);
            this.topPanel.Controls.Add(this.closedLabel);
            this.topPanel.Controls.Add(this.closedValueEditor);
            this.topPanel.Controls.Add(this.saveButton);
            this.topPanel.Controls.Add(this.cancelButton);
            this.topPanel.Controls.Add(this.amountLabel);
            this.topPanel.Controls.Add(this.amountValueEditor);
            this.topPanel.Controls.Add(this.statusLabel);
            this.topPanel.Controls.Add(this.statusValueEditor);
            this.topPanel.Controls.Add(this.referenceLabel);
            this.topPanel.Controls.Add(this.referenceValueEditor);
            this.topPanel.Controls.Add(this.notesMemo);
            this.topPanel.Controls.Add(this.descriptionLabel);
            this.topPanel.Controls.Add(this.descriptionValueEditor);
            this.topPanel.Controls.Add(this.quantityLabel);
            this.topPanel.Controls.Add(this.quantityValueEditor);
            this.topPanel.Controls.Add(this.unitPriceLabel);
            this.topPanel.Controls.Add(this.unitPriceValueEditor);
            this.topPanel.Controls.Add(this.taxLabel);
            this.topPanel.Controls.Add(this.taxValueEditor);
            this.topPanel.Controls.Add(this.discountLabel);
            this.topPanel.Controls.Add(this.totalLabel);
            this.topPanel.Controls.Add(this.totalValueEditor);
            this.topPanel.Controls.Add(this.paidLabel);
            this.topPanel.Controls.Add(this.paidValueEditor);
            this.topPanel.Controls.Add(this.dueLabel);
            this.topPanel.Controls.Add(this.dueValueEditor);
            this.topPanel.Controls.Add(this.creditLabel);
            this.topPanel.Controls.Add(this.creditValueEditor);
            this.topPanel.Controls.Add(this.notesLabel);
            this.topPanel.Controls.Add(this.detailsGroup);
            this.topPanel.Controls.Add(this.summaryGroup);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "PatientDetailsPanel";
            this.topPanel.Size = new System.Drawing.Size(1345, 281);
            this.topPanel.TabIndex = 1;
            // 
            // transactionFilter
            // 
            this.transactionFilter.DesignTimeElementType = null;
            this.transactionFilter.SelectedId = null;
            this.transactionFilter.IgnoredOnSearch = false;
            this.transactionFilter.Location = new System.Drawing.Point(87, 17);
            this.transactionFilter.MaximumSize = new System.Drawing.Size(1000, 24);
            this.transactionFilter.MinimumSize = new System.Drawing.Size(100, 24);
            this.transactionFilter.Name = "MRNText";
            this.transactionFilter.Size = new System.Drawing.Size(226, 24);
            this.transactionFilter.TabIndex = 141;
            this.transactionFilter.ToolTipText = "";
            // 
            // summaryLabel
            // 
            this.summaryLabel.Appearance.FontSizeDelta = 1;
            this.summaryLabel.Appearance.Options.UseFont = true;
            this.summaryLabel.Location = new System.Drawing.Point(16, 206);
            this.summaryLabel.Name = "labelControl3";
            this.summaryLabel.Size = new System.Drawing.Size(46, 14);
            this.summaryLabel.TabIndex = 140;
            this.summaryLabel.Text = "Location:";
            // 
            // summaryValueEditor
            // 
            this.summaryValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.summaryValueEditor.EditMask = "";
            this.summaryValueEditor.EditorEnabled = false;
            this.summaryValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.summaryValueEditor.Location = new System.Drawing.Point(87, 203);
            this.summaryValueEditor.Name = "LocationTextEdit1";
            this.summaryValueEditor.ShowPlaceHolderChars = true;
            this.summaryValueEditor.Size = new System.Drawing.Size(226, 20);
            this.summaryValueEditor.TabIndex = 139;
            // 
            // openedLabel
            // 
            this.openedLabel.Appearance.FontSizeDelta = 1;
            this.openedLabel.Appearance.Options.UseFont = true;
            this.openedLabel.Location = new System.Drawing.Point(16, 180);
            this.openedLabel.Name = "NextOfKin";
            this.openedLabel.Size = new System.Drawing.Size(55, 14);
            this.openedLabel.TabIndex = 138;
            this.openedLabel.Text = "Next Of Kin";
            // 
            // openedValueEditor
            // 
            this.openedValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.openedValueEditor.EditMask = "";
            this.openedValueEditor.EditorEnabled = false;
            this.openedValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.openedValueEditor.Location = new System.Drawing.Point(87, 177);
            this.openedValueEditor.Name = "NextOfKin";
            this.openedValueEditor.ShowPlaceHolderChars = true;
            this.openedValueEditor.Size = new System.Drawing.Size(226, 20);
            this.openedValueEditor.TabIndex = 137;
            // 
            // closedLabel
            // 
            this.closedLabel.Appearance.FontSizeDelta = 1;
            this.closedLabel.Appearance.Options.UseFont = true;
            this.closedLabel.Location = new System.Drawing.Point(16, 154);
            this.closedLabel.Name = "Occupation2";
            this.closedLabel.Size = new System.Drawing.Size(51, 14);
            this.closedLabel.TabIndex = 136;
            this.closedLabel.Text = "Occupation";
            // 
            // closedValueEditor
            // 
            this.closedValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.closedValueEditor.EditMask = "";
            this.closedValueEditor.EditorEnabled = false;
            this.closedValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.closedValueEditor.Location = new System.Drawing.Point(87, 151);
            this.closedValueEditor.Name = "Occupation";
            this.closedValueEditor.ShowPlaceHolderChars = true;
            this.closedValueEditor.Size = new System.Drawing.Size(226, 20);
            this.closedValueEditor.TabIndex = 135;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(1225, 51);
            this.saveButton.Name = "HL7SegmentSearchButton";
            this.saveButton.Size = new System.Drawing.Size(99, 23);
            this.saveButton.TabIndex = 128;
            this.saveButton.Text = "Show Segments";
            this.saveButton.Click += new System.EventHandler(this.OnApplyCreditClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(1225, 24);
            this.cancelButton.Name = "HL7MessageSearchButton";
            this.cancelButton.Size = new System.Drawing.Size(99, 23);
            this.cancelButton.TabIndex = 127;
            this.cancelButton.Text = "Show Messages";
            this.cancelButton.Click += new System.EventHandler(this.OnPaymentRequested);
            // 
            // amountLabel
            // 
            this.amountLabel.Appearance.FontSizeDelta = 1;
            this.amountLabel.Appearance.Options.UseFont = true;
            this.amountLabel.Location = new System.Drawing.Point(707, 76);
            this.amountLabel.Name = "CorporateCashLimitUsed";
            this.amountLabel.Size = new System.Drawing.Size(53, 14);
            this.amountLabel.TabIndex = 114;
            this.amountLabel.Text = "Cash Limit";
            // 
            // amountValueEditor
            // 
            this.amountValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.amountValueEditor.EditMask = "d";
            this.amountValueEditor.EditorEnabled = false;
            this.amountValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.amountValueEditor.Location = new System.Drawing.Point(842, 73);
            this.amountValueEditor.Name = "CorporateCashLimitUsed";
            this.amountValueEditor.ShowPlaceHolderChars = true;
            this.amountValueEditor.Size = new System.Drawing.Size(95, 20);
            this.amountValueEditor.TabIndex = 113;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.FontSizeDelta = 1;
            this.statusLabel.Appearance.Options.UseFont = true;
            this.statusLabel.Location = new System.Drawing.Point(707, 50);
            this.statusLabel.Name = "CreditLimit";
            this.statusLabel.Size = new System.Drawing.Size(44, 14);
            this.statusLabel.TabIndex = 110;
            this.statusLabel.Text = "Used So Far";
            // 
            // statusValueEditor
            // 
            this.statusValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.statusValueEditor.EditMask = "d";
            this.statusValueEditor.EditorEnabled = false;
            this.statusValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.statusValueEditor.Location = new System.Drawing.Point(842, 47);
            this.statusValueEditor.Name = "CreditLimit";
            this.statusValueEditor.ShowPlaceHolderChars = true;
            this.statusValueEditor.Size = new System.Drawing.Size(95, 20);
            this.statusValueEditor.TabIndex = 109;
            // 
            // referenceLabel
            // 
            this.referenceLabel.Appearance.FontSizeDelta = 1;
            this.referenceLabel.Appearance.Options.UseFont = true;
            this.referenceLabel.Location = new System.Drawing.Point(707, 102);
            this.referenceLabel.Name = "CashLimitUsed";
            this.referenceLabel.Size = new System.Drawing.Size(69, 14);
            this.referenceLabel.TabIndex = 108;
            this.referenceLabel.Text = "Credit Limit Avl";
            // 
            // referenceValueEditor
            // 
            this.referenceValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.referenceValueEditor.EditMask = "d";
            this.referenceValueEditor.EditorEnabled = false;
            this.referenceValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.referenceValueEditor.Location = new System.Drawing.Point(842, 99);
            this.referenceValueEditor.Name = "CashLimitUsed";
            this.referenceValueEditor.ShowPlaceHolderChars = true;
            this.referenceValueEditor.Size = new System.Drawing.Size(95, 20);
            this.referenceValueEditor.TabIndex = 107;
            // 
            // notesMemo
            // 
            this.notesMemo.Enabled = false;
            this.notesMemo.Location = new System.Drawing.Point(420, 47);
            this.notesMemo.Name = "Notes";
            this.notesMemo.Properties.AllowFocused = false;
            this.notesMemo.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DarkRed;
            this.notesMemo.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.notesMemo.Size = new System.Drawing.Size(248, 72);
            this.notesMemo.TabIndex = 106;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Appearance.FontSizeDelta = 1;
            this.descriptionLabel.Appearance.Options.UseFont = true;
            this.descriptionLabel.Location = new System.Drawing.Point(355, 154);
            this.descriptionLabel.Name = "labelControl11";
            this.descriptionLabel.Size = new System.Drawing.Size(30, 14);
            this.descriptionLabel.TabIndex = 105;
            this.descriptionLabel.Text = "Gender";
            // 
            // descriptionValueEditor
            // 
            this.descriptionValueEditor.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.descriptionValueEditor.Appearance.Options.UseForeColor = true;
            this.descriptionValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.descriptionValueEditor.EditMask = "";
            this.descriptionValueEditor.EditorEnabled = false;
            this.descriptionValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.descriptionValueEditor.Location = new System.Drawing.Point(420, 151);
            this.descriptionValueEditor.Name = "Gender";
            this.descriptionValueEditor.ShowPlaceHolderChars = true;
            this.descriptionValueEditor.Size = new System.Drawing.Size(248, 20);
            this.descriptionValueEditor.TabIndex = 104;
            this.descriptionValueEditor.TabStop = false;
            // 
            // quantityLabel
            // 
            this.quantityLabel.Appearance.FontSizeDelta = 1;
            this.quantityLabel.Appearance.Options.UseFont = true;
            this.quantityLabel.Location = new System.Drawing.Point(355, 206);
            this.quantityLabel.Name = "labelControl9";
            this.quantityLabel.Size = new System.Drawing.Size(43, 14);
            this.quantityLabel.TabIndex = 103;
            this.quantityLabel.Text = "Balance";
            // 
            // quantityValueEditor
            // 
            this.quantityValueEditor.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.quantityValueEditor.Appearance.Options.UseForeColor = true;
            this.quantityValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.quantityValueEditor.EditMask = "";
            this.quantityValueEditor.EditorEnabled = false;
            this.quantityValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.quantityValueEditor.Location = new System.Drawing.Point(420, 203);
            this.quantityValueEditor.Name = "PatientBalanceAmountTextbox";
            this.quantityValueEditor.ShowPlaceHolderChars = true;
            this.quantityValueEditor.Size = new System.Drawing.Size(248, 20);
            this.quantityValueEditor.TabIndex = 102;
            this.quantityValueEditor.TabStop = false;
            // 
            // unitPriceLabel
            // 
            this.unitPriceLabel.Appearance.FontSizeDelta = 1;
            this.unitPriceLabel.Appearance.Options.UseFont = true;
            this.unitPriceLabel.Location = new System.Drawing.Point(355, 128);
            this.unitPriceLabel.Name = "labelControl7";
            this.unitPriceLabel.Size = new System.Drawing.Size(20, 14);
            this.unitPriceLabel.TabIndex = 101;
            this.unitPriceLabel.Text = "RIM";
            // 
            // unitPriceValueEditor
            // 
            this.unitPriceValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.unitPriceValueEditor.EditMask = "";
            this.unitPriceValueEditor.EditorEnabled = false;
            this.unitPriceValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.unitPriceValueEditor.Location = new System.Drawing.Point(420, 125);
            this.unitPriceValueEditor.Name = "PatientRIM";
            this.unitPriceValueEditor.ShowPlaceHolderChars = true;
            this.unitPriceValueEditor.Size = new System.Drawing.Size(248, 20);
            this.unitPriceValueEditor.TabIndex = 100;
            this.unitPriceValueEditor.TabStop = false;
            // 
            // taxLabel
            // 
            this.taxLabel.Appearance.FontSizeDelta = 1;
            this.taxLabel.Appearance.Options.UseFont = true;
            this.taxLabel.Location = new System.Drawing.Point(355, 180);
            this.taxLabel.Name = "labelControl8";
            this.taxLabel.Size = new System.Drawing.Size(48, 14);
            this.taxLabel.TabIndex = 99;
            this.taxLabel.Text = "File Type";
            // 
            // taxValueEditor
            // 
            this.taxValueEditor.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.taxValueEditor.Appearance.Options.UseForeColor = true;
            this.taxValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.taxValueEditor.EditMask = "";
            this.taxValueEditor.EditorEnabled = false;
            this.taxValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.taxValueEditor.Location = new System.Drawing.Point(420, 177);
            this.taxValueEditor.Name = "PatientCatergoryText";
            this.taxValueEditor.ShowPlaceHolderChars = true;
            this.taxValueEditor.Size = new System.Drawing.Size(248, 20);
            this.taxValueEditor.TabIndex = 98;
            this.taxValueEditor.TabStop = false;
            // 
            // discountLabel
            // 
            this.discountLabel.Appearance.FontSizeDelta = 1;
            this.discountLabel.Appearance.Options.UseFont = true;
            this.discountLabel.Location = new System.Drawing.Point(355, 49);
            this.discountLabel.Name = "labelControl6";
            this.discountLabel.Size = new System.Drawing.Size(43, 14);
            this.discountLabel.TabIndex = 97;
            this.discountLabel.Text = "Comment";
            // 
            // totalLabel
            // 
            this.totalLabel.Appearance.FontSizeDelta = 1;
            this.totalLabel.Appearance.Options.UseFont = true;
            this.totalLabel.Location = new System.Drawing.Point(16, 128);
            this.totalLabel.Name = "labelControl14";
            this.totalLabel.Size = new System.Drawing.Size(18, 14);
            this.totalLabel.TabIndex = 95;
            this.totalLabel.Text = "DOB";
            // 
            // totalValueEditor
            // 
            this.totalValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.totalValueEditor.EditMask = "";
            this.totalValueEditor.EditorEnabled = false;
            this.totalValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.totalValueEditor.Location = new System.Drawing.Point(87, 125);
            this.totalValueEditor.Name = "DOB";
            this.totalValueEditor.ShowPlaceHolderChars = true;
            this.totalValueEditor.Size = new System.Drawing.Size(226, 20);
            this.totalValueEditor.TabIndex = 94;
            // 
            // paidLabel
            // 
            this.paidLabel.Appearance.FontSizeDelta = 1;
            this.paidLabel.Appearance.Options.UseFont = true;
            this.paidLabel.Location = new System.Drawing.Point(16, 102);
            this.paidLabel.Name = "FirstName3";
            this.paidLabel.Size = new System.Drawing.Size(27, 14);
            this.paidLabel.TabIndex = 93;
            this.paidLabel.Text = "DOB";
            // 
            // paidValueEditor
            // 
            this.paidValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.paidValueEditor.EditMask = "";
            this.paidValueEditor.EditorEnabled = false;
            this.paidValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.paidValueEditor.Location = new System.Drawing.Point(87, 99);
            this.paidValueEditor.Name = "Age";
            this.paidValueEditor.ShowPlaceHolderChars = true;
            this.paidValueEditor.Size = new System.Drawing.Size(226, 20);
            this.paidValueEditor.TabIndex = 92;
            // 
            // dueLabel
            // 
            this.dueLabel.Appearance.FontSizeDelta = 1;
            this.dueLabel.Appearance.Options.UseFont = true;
            this.dueLabel.Location = new System.Drawing.Point(16, 76);
            this.dueLabel.Name = "labelControl13";
            this.dueLabel.Size = new System.Drawing.Size(35, 14);
            this.dueLabel.TabIndex = 89;
            this.dueLabel.Text = "NHS No";
            // 
            // dueValueEditor
            // 
            this.dueValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dueValueEditor.EditMask = "";
            this.dueValueEditor.EditorEnabled = false;
            this.dueValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.dueValueEditor.Location = new System.Drawing.Point(87, 73);
            this.dueValueEditor.Name = "NHSNumber";
            this.dueValueEditor.ShowPlaceHolderChars = true;
            this.dueValueEditor.Size = new System.Drawing.Size(226, 20);
            this.dueValueEditor.TabIndex = 88;
            // 
            // creditLabel
            // 
            this.creditLabel.Appearance.FontSizeDelta = 1;
            this.creditLabel.Appearance.Options.UseFont = true;
            this.creditLabel.Location = new System.Drawing.Point(16, 50);
            this.creditLabel.Name = "labelControl5";
            this.creditLabel.Size = new System.Drawing.Size(28, 14);
            this.creditLabel.TabIndex = 81;
            this.creditLabel.Text = "MRN";
            // 
            // creditValueEditor
            // 
            this.creditValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.creditValueEditor.EditMask = "";
            this.creditValueEditor.EditorEnabled = false;
            this.creditValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.creditValueEditor.Location = new System.Drawing.Point(87, 47);
            this.creditValueEditor.Name = ResourceStrings.GetString2(183360);
            this.creditValueEditor.ShowPlaceHolderChars = true;
            this.creditValueEditor.Size = new System.Drawing.Size(226, 20);
            this.creditValueEditor.TabIndex = 80;
            // 
            // notesLabel
            // 
            this.notesLabel.Appearance.FontSizeDelta = 1;
            this.notesLabel.Appearance.Options.UseFont = true;
            this.notesLabel.Location = new System.Drawing.Point(16, 24);
            this.notesLabel.Name = ResourceStrings.GetString2(147350);
            this.notesLabel.Size = new System.Drawing.Size(30, 14);
            this.notesLabel.TabIndex = 79;
            this.notesLabel.Text = ResourceStrings.GetString2(147337);
            // 
            // detailsGroup
            // 
            this.detailsGroup.Controls.Add(this.ownerNameLabel);
            this.detailsGroup.Controls.Add(this.ownerNameValueEditor);
            this.detailsGroup.Controls.Add(this.ownerLabel);
            this.detailsGroup.Controls.Add(this.ownerValueEditor);
            this.detailsGroup.Controls.Add(this.periodLabel);
            this.detailsGroup.Controls.Add(this.periodValueEditor);
            this.detailsGroup.Controls.Add(this.typeValueEditor);
            this.detailsGroup.Controls.Add(this.typeLabel);
            this.detailsGroup.Controls.Add(this.footerValueEditor);
            this.detailsGroup.Controls.Add(this.footerLabel);
            this.detailsGroup.Location = new System.Drawing.Point(693, 20);
            this.detailsGroup.Name = "LastAdmissionDetails";
            this.detailsGroup.Size = new System.Drawing.Size(256, 255);
            this.detailsGroup.TabIndex = 133;
            this.detailsGroup.Text = "Last Admission Details";
            // 
            // ownerNameLabel
            // 
            this.ownerNameLabel.Appearance.FontSizeDelta = 1;
            this.ownerNameLabel.Appearance.Options.UseFont = true;
            this.ownerNameLabel.Location = new System.Drawing.Point(14, 186);
            this.ownerNameLabel.Name = "labelControl36";
            this.ownerNameLabel.Size = new System.Drawing.Size(122, 14);
            this.ownerNameLabel.TabIndex = 138;
            this.ownerNameLabel.Text = "Last Days STP Assessed";
            // 
            // ownerNameValueEditor
            // 
            this.ownerNameValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ownerNameValueEditor.EditMask = "d";
            this.ownerNameValueEditor.EditorEnabled = false;
            this.ownerNameValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ownerNameValueEditor.Location = new System.Drawing.Point(149, 183);
            this.ownerNameValueEditor.Name = "LastDaysSTPAssessed";
            this.ownerNameValueEditor.ShowPlaceHolderChars = true;
            this.ownerNameValueEditor.Size = new System.Drawing.Size(95, 20);
            this.ownerNameValueEditor.TabIndex = 137;
            // 
            // ownerLabel
            // 
            this.ownerLabel.Appearance.FontSizeDelta = 1;
            this.ownerLabel.Appearance.Options.UseFont = true;
            this.ownerLabel.Location = new System.Drawing.Point(14, 160);
            this.ownerLabel.Name = "labelControl35";
            this.ownerLabel.Size = new System.Drawing.Size(106, 14);
            this.ownerLabel.TabIndex = 136;
            this.ownerLabel.Text = "Last STP Assessment";
            // 
            // ownerValueEditor
            // 
            this.ownerValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ownerValueEditor.EditMask = "d";
            this.ownerValueEditor.EditorEnabled = false;
            this.ownerValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ownerValueEditor.Location = new System.Drawing.Point(149, 157);
            this.ownerValueEditor.Name = "LastSTPAssessment";
            this.ownerValueEditor.ShowPlaceHolderChars = true;
            this.ownerValueEditor.Size = new System.Drawing.Size(95, 20);
            this.ownerValueEditor.TabIndex = 135;
            // 
            // periodLabel
            // 
            this.periodLabel.Appearance.FontSizeDelta = 1;
            this.periodLabel.Appearance.Options.UseFont = true;
            this.periodLabel.Location = new System.Drawing.Point(14, 134);
            this.periodLabel.Name = "last_curr_disch_date";
            this.periodLabel.Size = new System.Drawing.Size(97, 14);
            this.periodLabel.TabIndex = 134;
            this.periodLabel.Text = "Last Disch Date";
            // 
            // periodValueEditor
            // 
            this.periodValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.periodValueEditor.EditMask = "d";
            this.periodValueEditor.EditorEnabled = false;
            this.periodValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.periodValueEditor.Location = new System.Drawing.Point(149, 131);
            this.periodValueEditor.Name = "LastDischargeDate";
            this.periodValueEditor.ShowPlaceHolderChars = true;
            this.periodValueEditor.Size = new System.Drawing.Size(95, 20);
            this.periodValueEditor.TabIndex = 133;
            // 
            // typeValueEditor
            // 
            this.typeValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.typeValueEditor.EditMask = "d";
            this.typeValueEditor.EditorEnabled = false;
            this.typeValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.typeValueEditor.Location = new System.Drawing.Point(149, 105);
            this.typeValueEditor.Name = "LastAdmissionDate";
            this.typeValueEditor.ShowPlaceHolderChars = true;
            this.typeValueEditor.Size = new System.Drawing.Size(95, 20);
            this.typeValueEditor.TabIndex = 115;
            // 
            // typeLabel
            // 
            this.typeLabel.Appearance.FontSizeDelta = 1;
            this.typeLabel.Appearance.Options.UseFont = true;
            this.typeLabel.Location = new System.Drawing.Point(14, 108);
            this.typeLabel.Name = "labelControl20";
            this.typeLabel.Size = new System.Drawing.Size(86, 14);
            this.typeLabel.TabIndex = 116;
            this.typeLabel.Text = "Last Admit Date";
            // 
            // footerValueEditor
            // 
            this.footerValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.footerValueEditor.EditMask = "d";
            this.footerValueEditor.EditorEnabled = false;
            this.footerValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.footerValueEditor.Location = new System.Drawing.Point(149, 209);
            this.footerValueEditor.Name = "LastDaysOfHospDischARadmDischMrgTextEdit";
            this.footerValueEditor.ShowPlaceHolderChars = true;
            this.footerValueEditor.Size = new System.Drawing.Size(95, 20);
            this.footerValueEditor.TabIndex = 131;
            // 
            // footerLabel
            // 
            this.footerLabel.Appearance.FontSizeDelta = 1;
            this.footerLabel.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.footerLabel.Appearance.Options.UseFont = true;
            this.footerLabel.Location = new System.Drawing.Point(14, 212);
            this.footerLabel.Name = "labelControl26";
            this.footerLabel.Size = new System.Drawing.Size(46, 14);
            this.footerLabel.TabIndex = 132;
            this.footerLabel.Text = "Duration";
            // 
            // summaryGroup
            // 
            this.summaryGroup.Controls.Add(this.referenceDateLabel);
            this.summaryGroup.Controls.Add(this.clientValueEditor2);
            this.summaryGroup.Controls.Add(this.balanceValueEditor);
            this.summaryGroup.Controls.Add(this.balanceLabel);
            this.summaryGroup.Controls.Add(this.clientValueEditor);
            this.summaryGroup.Controls.Add(this.accountValueEditor);
            this.summaryGroup.Controls.Add(this.dateValueEditor);
            this.summaryGroup.Controls.Add(this.accountLabel);
            this.summaryGroup.Controls.Add(this.dateLabel);
            this.summaryGroup.Controls.Add(this.clientLabel);
            this.summaryGroup.Location = new System.Drawing.Point(963, 21);
            this.summaryGroup.Name = "RIMAssessments";
            this.summaryGroup.Size = new System.Drawing.Size(238, 173);
            this.summaryGroup.TabIndex = 134;
            this.summaryGroup.Text = "Last RIM Assessment Details";
            // 
            // referenceDateLabel
            // 
            this.referenceDateLabel.Appearance.FontSizeDelta = 1;
            this.referenceDateLabel.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.referenceDateLabel.Appearance.Options.UseFont = true;
            this.referenceDateLabel.Location = new System.Drawing.Point(16, 132);
            this.referenceDateLabel.Name = "labelControl21";
            this.referenceDateLabel.Size = new System.Drawing.Size(54, 14);
            this.referenceDateLabel.TabIndex = 133;
            this.referenceDateLabel.Text = "Bed Period";
            // 
            // clientValueEditor2
            // 
            this.clientValueEditor2.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.clientValueEditor2.EditMask = "d";
            this.clientValueEditor2.EditorEnabled = false;
            this.clientValueEditor2.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.clientValueEditor2.Location = new System.Drawing.Point(130, 129);
            this.clientValueEditor2.Name = "LastRIMAssessmentBedPeriod";
            this.clientValueEditor2.ShowPlaceHolderChars = true;
            this.clientValueEditor2.Size = new System.Drawing.Size(95, 20);
            this.clientValueEditor2.TabIndex = 121;
            // 
            // balanceValueEditor
            // 
            this.balanceValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.balanceValueEditor.EditMask = "d";
            this.balanceValueEditor.EditorEnabled = false;
            this.balanceValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.balanceValueEditor.Location = new System.Drawing.Point(130, 78);
            this.balanceValueEditor.Name = "LastRIMBedPeriod";
            this.balanceValueEditor.ShowPlaceHolderChars = true;
            this.balanceValueEditor.Size = new System.Drawing.Size(95, 20);
            this.balanceValueEditor.TabIndex = 111;
            // 
            // balanceLabel
            // 
            this.balanceLabel.Appearance.FontSizeDelta = 1;
            this.balanceLabel.Appearance.Options.UseFont = true;
            this.balanceLabel.Location = new System.Drawing.Point(16, 81);
            this.balanceLabel.Name = "LastRIMBedPeriodLabel";
            this.balanceLabel.Size = new System.Drawing.Size(44, 14);
            this.balanceLabel.TabIndex = 112;
            this.balanceLabel.Text = "Bed Days";
            // 
            // clientValueEditor
            // 
            this.clientValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.clientValueEditor.EditMask = "d";
            this.clientValueEditor.EditorEnabled = false;
            this.clientValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.clientValueEditor.Location = new System.Drawing.Point(130, 26);
            this.clientValueEditor.Name = "LastRIMAssessmentDate";
            this.clientValueEditor.ShowPlaceHolderChars = true;
            this.clientValueEditor.Size = new System.Drawing.Size(95, 20);
            this.clientValueEditor.TabIndex = 125;
            // 
            // accountValueEditor
            // 
            this.accountValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.accountValueEditor.EditMask = "d";
            this.accountValueEditor.EditorEnabled = false;
            this.accountValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.accountValueEditor.Location = new System.Drawing.Point(130, 52);
            this.accountValueEditor.Name = "LastRIMAssessmentPresentedCompleteDate";
            this.accountValueEditor.ShowPlaceHolderChars = true;
            this.accountValueEditor.Size = new System.Drawing.Size(95, 20);
            this.accountValueEditor.TabIndex = 119;
            // 
            // dateValueEditor
            // 
            this.dateValueEditor.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dateValueEditor.EditMask = "d";
            this.dateValueEditor.EditorEnabled = false;
            this.dateValueEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dateValueEditor.Location = new System.Drawing.Point(130, 104);
            this.dateValueEditor.Name = "LastRIMAssessmentDate";
            this.dateValueEditor.ShowPlaceHolderChars = true;
            this.dateValueEditor.Size = new System.Drawing.Size(95, 20);
            this.dateValueEditor.TabIndex = 117;
            // 
            // accountLabel
            // 
            this.accountLabel.Appearance.FontSizeDelta = 1;
            this.accountLabel.Appearance.Options.UseFont = true;
            this.accountLabel.Location = new System.Drawing.Point(16, 55);
            this.accountLabel.Name = "LastRIMAssessmentPresentedCompleteDateLabel";
            this.accountLabel.Size = new System.Drawing.Size(87, 14);
            this.accountLabel.TabIndex = 120;
            this.accountLabel.Text = "Presented Date";
            // 
            // dateLabel
            // 
            this.dateLabel.Appearance.FontSizeDelta = 1;
            this.dateLabel.Appearance.Options.UseFont = true;
            this.dateLabel.Location = new System.Drawing.Point(16, 107);
            this.dateLabel.Name = "RIMAssessmentDateLabel";
            this.dateLabel.Size = new System.Drawing.Size(76, 14);
            this.dateLabel.TabIndex = 118;
            this.dateLabel.Text = "RIM Assess Dt";
            // 
            // clientLabel
            // 
            this.clientLabel.Appearance.FontSizeDelta = 1;
            this.clientLabel.Appearance.Options.UseFont = true;
            this.clientLabel.Location = new System.Drawing.Point(16, 29);
            this.clientLabel.Name = "labelControl31";
            this.clientLabel.Size = new System.Drawing.Size(61, 14);
            this.clientLabel.TabIndex = 126;
            this.clientLabel.Text = "Assess Date";
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.gridEditEntity);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 285);
            this.bottomPanel.Name = "patientGridPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1345, 297);
            this.bottomPanel.TabIndex = 2;
            // 
            // gridEditEntity
            // 
            this.gridEditEntity.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.QualityReports;
            this.gridEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEditEntity.Editable = false;
            this.gridEditEntity.Location = new System.Drawing.Point(0, 0);
            this.gridEditEntity.Name = "PatientExpressGridEditEntity";
            this.gridEditEntity.ReadOnly = false;
            this.gridEditEntity.ShowRadioButtonFilters = false;
            this.gridEditEntity.Size = new System.Drawing.Size(1345, 297);
            this.gridEditEntity.TabIndex = 0;
            // 
            // AccountManagementClientTransactionsView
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
            ClientSize = new System.Drawing.Size(1345, 582);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "PatientControl";
            Text = "Patient";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.notesMemo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.detailsGroup).EndInit();
            this.detailsGroup.ResumeLayout(false);
            this.detailsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.summaryGroup).EndInit();
            this.summaryGroup.ResumeLayout(false);
            this.summaryGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.bottomPanel).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
