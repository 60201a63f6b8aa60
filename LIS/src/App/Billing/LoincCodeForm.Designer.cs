namespace App.Billing
{
    partial class LoincCodeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FirstToggle = new LabeledStatusBox();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.NameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.tbOrderCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.tbResultCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.cbUnitOfMeasures = new SearchLookUpControl();
            this.PhoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.tbResultDescription = new DevExpress.XtraEditors.MemoEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbResultCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbResultDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.tbResultDescription);
            this.topPanel.Controls.Add(this.PhoneLabel);
            this.topPanel.Controls.Add(this.cbUnitOfMeasures);
            this.topPanel.Controls.Add(this.MobileLabel);
            this.topPanel.Controls.Add(this.tbResultCode);
            this.topPanel.Controls.Add(this.tbOrderCode);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new System.Drawing.Size(866, 275);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstCaption, 0);
            this.topPanel.Controls.SetChildIndex(this.SeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.tbOrderCode, 0);
            this.topPanel.Controls.SetChildIndex(this.tbResultCode, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.MobileLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.cbUnitOfMeasures, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.tbResultDescription, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(866, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(787, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 104);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(866, 352);
            this.reportGrid.AllowScrollBars = true;
            this.reportGrid.ShowFooter = true;
            // 
            // FooterPanel
            // 
            this.FooterPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.FooterPanel.Appearance.Options.UseBackColor = true;
            this.FooterPanel.Size = new System.Drawing.Size(866, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = "Unit od Measure";
            this.FirstToggle.Location = new System.Drawing.Point(15, 17);
            this.FirstToggle.Name = "lbUnit";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(89, 26);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.FontSizeDelta = 1;
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(15, 44);
            this.FirstCaption.Name = "lbOrderCode";
            this.FirstCaption.Size = new System.Drawing.Size(63, 14);
            this.FirstCaption.TabIndex = 27;
            this.FirstCaption.Text = "Order Code";
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(419, 45);
            this.SeparatorLabel.Name = "lbCode";
            this.SeparatorLabel.Size = new System.Drawing.Size(65, 14);
            this.SeparatorLabel.TabIndex = 28;
            this.SeparatorLabel.Text = "Result Code";
            // 
            // NameEdit
            // 
            this.NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(127, 14);
            this.NameEdit.Name = "tbCode";
            this.NameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.NameEdit.Size = new System.Drawing.Size(252, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // tbOrderCode
            // 
            this.tbOrderCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.tbOrderCode.Location = new System.Drawing.Point(127, 42);
            this.tbOrderCode.Name = "tbOrderCode";
            this.tbOrderCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbOrderCode.Size = new System.Drawing.Size(252, 20);
            this.tbOrderCode.TabIndex = 2;
            // 
            // tbResultCode
            // 
            this.tbResultCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.tbResultCode.Location = new System.Drawing.Point(531, 43);
            this.tbResultCode.Name = "tbResultCode";
            this.tbResultCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbResultCode.Size = new System.Drawing.Size(226, 20);
            this.tbResultCode.TabIndex = 3;
            // 
            // MobileLabel
            // 
            this.MobileLabel.Appearance.FontSizeDelta = 1;
            this.MobileLabel.Appearance.Options.UseFont = true;
            this.MobileLabel.Location = new System.Drawing.Point(419, 17);
            this.MobileLabel.Name = "lbResultCode";
            this.MobileLabel.Size = new System.Drawing.Size(88, 14);
            this.MobileLabel.TabIndex = 33;
            this.MobileLabel.Text = "Hl7 Unit Name";
            // 
            // cbUnitOfMeasures
            // 
            this.cbUnitOfMeasures.DesignTimeElementType = null;
            this.cbUnitOfMeasures.SelectedId = null;
            this.cbUnitOfMeasures.IgnoredOnSearch = false;
            this.cbUnitOfMeasures.Location = new System.Drawing.Point(531, 13);
            this.cbUnitOfMeasures.MaximumSize = new System.Drawing.Size(1000, 24);
            this.cbUnitOfMeasures.MinimumSize = new System.Drawing.Size(100, 24);
            this.cbUnitOfMeasures.Name = "cbUnitOfMeasures";
            this.cbUnitOfMeasures.Size = new System.Drawing.Size(226, 24);
            this.cbUnitOfMeasures.TabIndex = 1;
            this.cbUnitOfMeasures.ToolTipText = "";
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Appearance.FontSizeDelta = 1;
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Location = new System.Drawing.Point(15, 73);
            this.PhoneLabel.Name = "lbResultDescription";
            this.PhoneLabel.Size = new System.Drawing.Size(60, 14);
            this.PhoneLabel.TabIndex = 35;
            this.PhoneLabel.Text = "Description";
            // 
            // tbResultDescription
            // 
            this.tbResultDescription.Location = new System.Drawing.Point(127, 72);
            this.tbResultDescription.Name = "tbResultDescription";
            this.tbResultDescription.Size = new System.Drawing.Size(630, 106);
            this.tbResultDescription.TabIndex = 4;
            // 
            // LoincCodeForm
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
            this.ClientSize = new System.Drawing.Size(866, 635);
            this.MaximumSize = new System.Drawing.Size(900, 3000);
            this.MinimumSize = new System.Drawing.Size(900, 697);
            this.Name = "LOINCCodeDataManager";
            this.Text = "LOINC";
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
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbOrderCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbResultCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbResultDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabeledStatusBox FirstToggle;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit NameEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit tbOrderCode;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit tbResultCode;
        private DevExpress.XtraEditors.LabelControl MobileLabel;
        private SearchLookUpControl cbUnitOfMeasures;
        private DevExpress.XtraEditors.LabelControl PhoneLabel;
        private DevExpress.XtraEditors.MemoEdit tbResultDescription;
    }
}
