namespace App.Billing {
    partial class WorksheetForm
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
            this.SecondToggle = new LabeledStatusBox();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.NameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.worksheetNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.testsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.locationLookup = new SearchLookUpControl();
            this.departmentLookup = new SearchLookUpControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.instrumentLookup = new SearchLookUpControl();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.PhoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.descriptionMemo);
            this.topPanel.Controls.Add(this.PhoneLabel);
            this.topPanel.Controls.Add(this.instrumentLookup);
            this.topPanel.Controls.Add(this.MobileLabel);
            this.topPanel.Controls.Add(this.departmentLookup);
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.locationLookup);
            this.topPanel.Controls.Add(this.testsButton);
            this.topPanel.Controls.Add(this.worksheetNameEdit);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.SecondToggle);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new System.Drawing.Size(886, 275);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.SecondToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.SeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.worksheetNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.testsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.locationLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstCaption, 0);
            this.topPanel.Controls.SetChildIndex(this.departmentLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.MobileLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.instrumentLookup, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.descriptionMemo, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(886, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(807, 0);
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
            this.reportGrid.Size = new System.Drawing.Size(886, 352);
            this.reportGrid.LoadState = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(886, 4);
            // 
            // labelControl1
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = "Worksheet:";
            this.FirstToggle.Location = new System.Drawing.Point(15, 17);
            this.FirstToggle.Name = "labelControl1";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(52, 26);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            this.SecondToggle.Appearance.FontSizeDelta = 1;
            this.SecondToggle.Appearance.Options.UseFont = true;
            this.SecondToggle.LabelText = ResourceStrings.GetString2(251262);
            this.SecondToggle.Location = new System.Drawing.Point(15, 44);
            this.SecondToggle.Name = ResourceStrings.GetString2(158894);
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new System.Drawing.Size(84, 26);
            this.SecondToggle.TabIndex = 26;
            this.SecondToggle.TabStop = false;
            // 
            // labelControl5
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Text = "Instrument:";
            this.SeparatorLabel.Location = new System.Drawing.Point(351, 44);
            this.SeparatorLabel.Name = "labelControl5";
            this.SeparatorLabel.Size = new System.Drawing.Size(46, 14);
            this.SeparatorLabel.TabIndex = 28;
            // 
            // expressEntry1
            // 
            this.NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(105, 14);
            this.NameEdit.Name = "expressEntry1";
            this.NameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.NameEdit.Size = new System.Drawing.Size(535, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // expressEntry2
            // 
            this.worksheetNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.worksheetNameEdit.Location = new System.Drawing.Point(105, 41);
            this.worksheetNameEdit.Name = "expressEntry2";
            this.worksheetNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.worksheetNameEdit.Size = new System.Drawing.Size(211, 20);
            this.worksheetNameEdit.TabIndex = 1;
            // 
            // expressQuantityButton1
            // 
            this.testsButton.ButtonText = "Tests";
            this.testsButton.Enabled = false;
            this.testsButton.Location = new System.Drawing.Point(681, 11);
            this.testsButton.Name = "expressQuantityButton1";
            this.testsButton.SelectedAmount = 0;
            this.testsButton.Size = new System.Drawing.Size(118, 28);
            this.testsButton.TabIndex = 6;
            this.testsButton.TotalAmount = 0;
            this.testsButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.TestsButton_ButtonClickedEvent);
            // 
            // expressTableLookup1
            // 
            this.locationLookup.DesignTimeElementType = null;
            this.locationLookup.SelectedId = null;
            this.locationLookup.IgnoredOnSearch = false;
            this.locationLookup.Location = new System.Drawing.Point(437, 41);
            this.locationLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.locationLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.locationLookup.Name = "expressTableLookup1";
            this.locationLookup.Size = new System.Drawing.Size(203, 24);
            this.locationLookup.TabIndex = 2;
            this.locationLookup.ToolTipText = "";
            // 
            // expressTableLookup3
            // 
            this.departmentLookup.DesignTimeElementType = null;
            this.departmentLookup.SelectedId = null;
            this.departmentLookup.IgnoredOnSearch = false;
            this.departmentLookup.Location = new System.Drawing.Point(105, 67);
            this.departmentLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.departmentLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.departmentLookup.Name = "expressTableLookup3";
            this.departmentLookup.Size = new System.Drawing.Size(211, 24);
            this.departmentLookup.TabIndex = 3;
            this.departmentLookup.ToolTipText = "";
            // 
            // labelControl2
            // 
            this.FirstCaption.Appearance.FontSizeDelta = 1;
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Text = "Department:";
            this.FirstCaption.Location = new System.Drawing.Point(16, 69);
            this.FirstCaption.Name = "labelControl2";
            this.FirstCaption.Size = new System.Drawing.Size(66, 14);
            this.FirstCaption.TabIndex = 30;
            // 
            // expressTableLookup2
            // 
            this.instrumentLookup.DesignTimeElementType = null;
            this.instrumentLookup.SelectedId = null;
            this.instrumentLookup.IgnoredOnSearch = false;
            this.instrumentLookup.Location = new System.Drawing.Point(437, 69);
            this.instrumentLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            this.instrumentLookup.MinimumSize = new System.Drawing.Size(100, 24);
            this.instrumentLookup.Name = "expressTableLookup2";
            this.instrumentLookup.Size = new System.Drawing.Size(203, 24);
            this.instrumentLookup.TabIndex = 4;
            this.instrumentLookup.ToolTipText = "";
            // 
            // labelControl3
            // 
            this.MobileLabel.Appearance.FontSizeDelta = 1;
            this.MobileLabel.Appearance.Options.UseFont = true;
            this.MobileLabel.Text = "Location:";
            this.MobileLabel.Location = new System.Drawing.Point(351, 71);
            this.MobileLabel.Name = "labelControl3";
            this.MobileLabel.Size = new System.Drawing.Size(61, 14);
            this.MobileLabel.TabIndex = 32;
            // 
            // labelControl4
            // 
            this.PhoneLabel.Appearance.FontSizeDelta = 1;
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Text = "Description:";
            this.PhoneLabel.Location = new System.Drawing.Point(16, 96);
            this.PhoneLabel.Name = "labelControl4";
            this.PhoneLabel.Size = new System.Drawing.Size(60, 14);
            this.PhoneLabel.TabIndex = 34;
            // 
            // memoExpress1
            // 
            this.descriptionMemo.Location = new System.Drawing.Point(105, 98);
            this.descriptionMemo.Name = "memoExpress1";
            this.descriptionMemo.Size = new System.Drawing.Size(535, 127);
            this.descriptionMemo.TabIndex = 5;
            // 
            // EntryDialog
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
            this.ClientSize = new System.Drawing.Size(886, 635);
            this.MaximumSize = new System.Drawing.Size(920, 3000);
            this.MinimumSize = new System.Drawing.Size(920, 697);
            this.Name = "EntryDialog";
            this.Text = "Worksheet";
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
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.worksheetNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit worksheetNameEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit NameEdit;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        private LIS.Express.Controls.Button.ExpressQuantityButton testsButton;
        private SearchLookUpControl instrumentLookup;
        private DevExpress.XtraEditors.LabelControl MobileLabel;
        private SearchLookUpControl departmentLookup;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private SearchLookUpControl locationLookup;
        private DevExpress.XtraEditors.MemoEdit descriptionMemo;
        private DevExpress.XtraEditors.LabelControl PhoneLabel;
    }
}
