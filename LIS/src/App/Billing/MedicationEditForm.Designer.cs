namespace App.Billing
{
    partial class MedicationEditForm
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
            this.lblCode = new LabeledStatusBox();
            this.lblName = new LabeledStatusBox();
            this.tcAccessDbCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.tcAccessDbName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.buttonComments1 = new CommentButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tcAccessAbbreviation = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.richAdvancedAlternateName1 = new TagEditorControl();
            this.agGrid1 = new LookupPanel();
            this.agGrid3 = new LookupPanel();
            this.agGrid2 = new LookupPanel();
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
            ((System.ComponentModel.ISupportInitialize)(this.tcAccessDbCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcAccessDbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcAccessAbbreviation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.agGrid2);
            this.topPanel.Controls.Add(this.agGrid3);
            this.topPanel.Controls.Add(this.agGrid1);
            this.topPanel.Controls.Add(this.richAdvancedAlternateName1);
            this.topPanel.Controls.Add(this.tcAccessAbbreviation);
            this.topPanel.Controls.Add(this.labelControl3);
            this.topPanel.Controls.Add(this.buttonComments1);
            this.topPanel.Controls.Add(this.tcAccessDbName);
            this.topPanel.Controls.Add(this.tcAccessDbCode);
            this.topPanel.Controls.Add(this.lblName);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Size = new System.Drawing.Size(946, 421);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblName, 0);
            this.topPanel.Controls.SetChildIndex(this.tcAccessDbCode, 0);
            this.topPanel.Controls.SetChildIndex(this.tcAccessDbName, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonComments1, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl3, 0);
            this.topPanel.Controls.SetChildIndex(this.tcAccessAbbreviation, 0);
            this.topPanel.Controls.SetChildIndex(this.richAdvancedAlternateName1, 0);
            this.topPanel.Controls.SetChildIndex(this.agGrid1, 0);
            this.topPanel.Controls.SetChildIndex(this.agGrid3, 0);
            this.topPanel.Controls.SetChildIndex(this.agGrid2, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 425);
            this.gridPanel.Size = new System.Drawing.Size(946, 309);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(867, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 421);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 250);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(946, 305);
            this.reportGrid.HeaderVisible = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(946, 4);
            // 
            // lblCode
            // 
            this.lblCode.Appearance.FontSizeDelta = 1;
            this.lblCode.Appearance.Options.UseFont = true;
            this.lblCode.LabelText = "Code";
            this.lblCode.Location = new System.Drawing.Point(14, 15);
            this.lblCode.Name = "lblCode";
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new System.Drawing.Size(52, 26);
            this.lblCode.TabIndex = 25;
            this.lblCode.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.Appearance.FontSizeDelta = 1;
            this.lblName.Appearance.Options.UseFont = true;
            this.lblName.LabelText = "Name";
            this.lblName.Location = new System.Drawing.Point(14, 44);
            this.lblName.Name = "lblName";
            this.lblName.BadgeVisible = true;
            this.lblName.Size = new System.Drawing.Size(53, 26);
            this.lblName.TabIndex = 26;
            this.lblName.TabStop = false;
            // 
            // tcAccessDbCode
            // 
            this.tcAccessDbCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.tcAccessDbCode.Location = new System.Drawing.Point(83, 11);
            this.tcAccessDbCode.Name = "tcAccessDbCode";
            this.tcAccessDbCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tcAccessDbCode.Size = new System.Drawing.Size(267, 20);
            this.tcAccessDbCode.TabIndex = 0;
            // 
            // tcAccessDbName
            // 
            this.tcAccessDbName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.tcAccessDbName.Location = new System.Drawing.Point(83, 40);
            this.tcAccessDbName.Name = "tcAccessDbName";
            this.tcAccessDbName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tcAccessDbName.Size = new System.Drawing.Size(636, 20);
            this.tcAccessDbName.TabIndex = 2;
            // 
            // buttonComments1
            // 
            this.buttonComments1.ButtonText = "Comments";
            this.buttonComments1.Enabled = false;
            this.buttonComments1.Location = new System.Drawing.Point(743, 11);
            this.buttonComments1.Name = "buttonComments1";
            this.buttonComments1.Size = new System.Drawing.Size(118, 23);
            this.buttonComments1.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.FontSizeDelta = 1;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(376, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(68, 14);
            this.labelControl3.TabIndex = 29;
            this.labelControl3.Text = "Abbreviation";
            // 
            // tcAccessAbbreviation
            // 
            this.tcAccessAbbreviation.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.tcAccessAbbreviation.Location = new System.Drawing.Point(457, 11);
            this.tcAccessAbbreviation.Name = "tcAccessAbbreviation";
            this.tcAccessAbbreviation.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tcAccessAbbreviation.Size = new System.Drawing.Size(262, 20);
            this.tcAccessAbbreviation.TabIndex = 1;
            // 
            // richAdvancedAlternateName1
            // 
            this.richAdvancedAlternateName1.CaptionText = "Alternate Names";
            this.richAdvancedAlternateName1.Caption = "Alternate Names";
            this.richAdvancedAlternateName1.Location = new System.Drawing.Point(12, 70);
            this.richAdvancedAlternateName1.Name = "richAdvancedAlternateName1";
            this.richAdvancedAlternateName1.Size = new System.Drawing.Size(337, 160);
            this.richAdvancedAlternateName1.TabIndex = 3;
            // 
            // agGrid1
            // 
            this.agGrid1.CaptionText = "Anticipated Positives";
            this.agGrid1.SelectAll = false;
            this.agGrid1.IgnoredOnSearch = true;
            this.agGrid1.Location = new System.Drawing.Point(373, 70);
            this.agGrid1.Margin = new System.Windows.Forms.Padding(0);
            this.agGrid1.Name = "agGrid1";
            this.agGrid1.ShowCheckPanel = true;
            this.agGrid1.ShowSelectColumn = true;
            this.agGrid1.ShowRequiredMark = true;
            this.agGrid1.Size = new System.Drawing.Size(346, 160);
            this.agGrid1.TabIndex = 4;
            this.agGrid1.ExcludeInactive = false;
            this.agGrid1.UseSelectable = false;
            // 
            // agGrid3
            // 
            this.agGrid3.CaptionText = "Associated Medications";
            this.agGrid3.SelectAll = false;
            this.agGrid3.IgnoredOnSearch = true;
            this.agGrid3.Location = new System.Drawing.Point(12, 241);
            this.agGrid3.Margin = new System.Windows.Forms.Padding(0);
            this.agGrid3.Name = "agGrid3";
            this.agGrid3.ShowCheckPanel = true;
            this.agGrid3.ShowSelectColumn = true;
            this.agGrid3.ShowRequiredMark = true;
            this.agGrid3.Size = new System.Drawing.Size(337, 160);
            this.agGrid3.TabIndex = 5;
            this.agGrid3.ExcludeInactive = false;
            this.agGrid3.UseSelectable = false;
            // 
            // agGrid2
            // 
            this.agGrid2.CaptionText = "Confirmatory Tests";
            this.agGrid2.SelectAll = false;
            this.agGrid2.IgnoredOnSearch = true;
            this.agGrid2.Location = new System.Drawing.Point(373, 241);
            this.agGrid2.Margin = new System.Windows.Forms.Padding(0);
            this.agGrid2.Name = "agGrid2";
            this.agGrid2.ShowCheckPanel = true;
            this.agGrid2.ShowSelectColumn = true;
            this.agGrid2.ShowRequiredMark = true;
            this.agGrid2.Size = new System.Drawing.Size(346, 160);
            this.agGrid2.TabIndex = 6;
            this.agGrid2.ExcludeInactive = false;
            this.agGrid2.UseSelectable = false;
            // 
            // MedicationEditForm
            // 
            this.Appearance.BackColor = global::System.Drawing.Color.White;
            this.Appearance.ForeColor = global::System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 734);
            this.MaximumSize = new System.Drawing.Size(980, 3000);
            this.MinimumSize = new System.Drawing.Size(980, 796);
            this.Name = "MedicationEditForm";
            this.Text = "Medication";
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
            ((System.ComponentModel.ISupportInitialize)(this.tcAccessDbCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcAccessDbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcAccessAbbreviation.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LabeledStatusBox lblName;
        private LabeledStatusBox lblCode;
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit tcAccessDbCode;
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit tcAccessDbName;
        private CommentButton buttonComments1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit tcAccessAbbreviation;
        private TagEditorControl richAdvancedAlternateName1;
        private LookupPanel agGrid1;
        private LookupPanel agGrid2;
        private LookupPanel agGrid3;
    }
}
