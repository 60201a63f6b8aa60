using LIS.Express.Controls.AdvancedTextEdit;
using DevExpress.XtraEditors;
namespace App.Billing {
    partial class CultureQuantityForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CultureQuantityForm));
            this.cCode = new LabeledStatusBox();
            this.cName = new LabeledStatusBox();
            this.cShortName = new LabeledStatusBox();
            this.cNabriviation = new DevExpress.XtraEditors.LabelControl();
            this.cAdvancedTextEditCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.cAdvancedTextEditShortName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.cAdvancedTextEditName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.cAdvancedTextEditAbbreviation = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.buttonComments1 = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditAbbreviation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.buttonComments1);
            this.topPanel.Controls.Add(this.cAdvancedTextEditAbbreviation);
            this.topPanel.Controls.Add(this.cAdvancedTextEditName);
            this.topPanel.Controls.Add(this.cAdvancedTextEditShortName);
            this.topPanel.Controls.Add(this.cAdvancedTextEditCode);
            this.topPanel.Controls.Add(this.cNabriviation);
            this.topPanel.Controls.Add(this.cShortName);
            this.topPanel.Controls.Add(this.cName);
            this.topPanel.Controls.Add(this.cCode);
            this.topPanel.Size = new System.Drawing.Size(793, 275);
            this.topPanel.Controls.SetChildIndex(this.cCode, 0);
            this.topPanel.Controls.SetChildIndex(this.cName, 0);
            this.topPanel.Controls.SetChildIndex(this.cShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.cNabriviation, 0);
            this.topPanel.Controls.SetChildIndex(this.cAdvancedTextEditCode, 0);
            this.topPanel.Controls.SetChildIndex(this.cAdvancedTextEditShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.cAdvancedTextEditName, 0);
            this.topPanel.Controls.SetChildIndex(this.cAdvancedTextEditAbbreviation, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonComments1, 0);
            // 
            // gridPanel
            //             
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(204)), ((int)(204)), ((int)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(793, 320);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(714, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 122);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(793, 316);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(204)), ((int)(204)), ((int)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(793, 4);
            // 
            // cCode
            // 
            this.cCode.Appearance.FontSizeDelta = 1;
            this.cCode.Appearance.Options.UseFont = true;
            this.cCode.LabelText = LIS.Properties.Resources.Code;
            this.cCode.Location = new System.Drawing.Point(15, 14);
            this.cCode.Name = "cCode";
            this.cCode.BadgeVisible = true;
            this.cCode.Size = new System.Drawing.Size(52, 19);
            this.cCode.TabIndex = 25;
            this.cCode.TabStop = false;
            this.cCode.LabelUseMnemonic = false;
            // 
            // cName
            // 
            this.cName.Appearance.FontSizeDelta = 1;
            this.cName.Appearance.Options.UseFont = true;
            this.cName.LabelText = LIS.Properties.Resources.Name;
            this.cName.Location = new System.Drawing.Point(15, 41);
            this.cName.Name = "cName";
            this.cName.BadgeVisible = true;
            this.cName.Size = new System.Drawing.Size(52, 19);
            this.cName.TabIndex = 26;
            this.cName.TabStop = false;
            this.cName.LabelUseMnemonic = false;
            // 
            // cShortName
            // 
            this.cShortName.Appearance.FontSizeDelta = 1;
            this.cShortName.Appearance.Options.UseFont = true;
            this.cShortName.LabelText = LIS.Properties.Resources.ShortName;
            this.cShortName.Location = new System.Drawing.Point(15, 68);
            this.cShortName.Name = "cShortName";
            this.cShortName.BadgeVisible = true;
            this.cShortName.Size = new System.Drawing.Size(83, 17);
            this.cShortName.TabIndex = 27;
            this.cShortName.TabStop = false;
            this.cShortName.LabelUseMnemonic = false;
            // 
            // cNabriviation
            // 
            this.cNabriviation.Appearance.FontSizeDelta = 1;
            this.cNabriviation.Appearance.Options.UseFont = true;
            this.cNabriviation.Location = new System.Drawing.Point(15, 95);
            this.cNabriviation.Name = "cNabriviation";
            this.cNabriviation.Size = new System.Drawing.Size(68, 14);
            this.cNabriviation.TabIndex = 28;
            this.cNabriviation.Text = "Abbreviation:";
            // 
            // cAdvancedTextEditCode
            // 
            this.cAdvancedTextEditCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cAdvancedTextEditCode.Location = new System.Drawing.Point(104, 11);
            this.cAdvancedTextEditCode.Name = "cAdvancedTextEditCode";
            this.cAdvancedTextEditCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cAdvancedTextEditCode.SaveLiteral = true;
            this.cAdvancedTextEditCode.Size = new System.Drawing.Size(446, 20);
            this.cAdvancedTextEditCode.TabIndex = 0;
            // 
            // cAdvancedTextEditShortName
            // 
            this.cAdvancedTextEditShortName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cAdvancedTextEditShortName.Location = new System.Drawing.Point(104, 65);
            this.cAdvancedTextEditShortName.Name = "cAdvancedTextEditShortName";
            this.cAdvancedTextEditShortName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cAdvancedTextEditShortName.SaveLiteral = true;
            this.cAdvancedTextEditShortName.Size = new System.Drawing.Size(446, 20);
            this.cAdvancedTextEditShortName.TabIndex = 2;
            // 
            // cAdvancedTextEditName
            // 
            this.cAdvancedTextEditName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cAdvancedTextEditName.Location = new System.Drawing.Point(104, 38);
            this.cAdvancedTextEditName.Name = "cAdvancedTextEditName";
            this.cAdvancedTextEditName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cAdvancedTextEditName.SaveLiteral = true;
            this.cAdvancedTextEditName.Size = new System.Drawing.Size(446, 20);
            this.cAdvancedTextEditName.TabIndex = 1;
            // 
            // cAdvancedTextEditAbbreviation
            // 
            this.cAdvancedTextEditAbbreviation.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.cAdvancedTextEditAbbreviation.Location = new System.Drawing.Point(104, 92);
            this.cAdvancedTextEditAbbreviation.Name = "cAdvancedTextEditAbbreviation";
            this.cAdvancedTextEditAbbreviation.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cAdvancedTextEditAbbreviation.SaveLiteral = true;
            this.cAdvancedTextEditAbbreviation.Size = new System.Drawing.Size(446, 20);
            this.cAdvancedTextEditAbbreviation.TabIndex = 3;
            // 
            // buttonComments1
            // 
            this.buttonComments1.ButtonText = "Comment";
            this.buttonComments1.Enabled = false;
            this.buttonComments1.Location = new System.Drawing.Point(578, 11);
            this.buttonComments1.Name = "buttonComments1";
            this.buttonComments1.Size = new System.Drawing.Size(121, 23);
            this.buttonComments1.TabIndex = 4;
            this.buttonComments1.UseAsyncLoad = false;
            // 
            // CultureQuantityForm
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
            this.ClientSize = new System.Drawing.Size(793, 599);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("CultureQuantityMaintenance.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(795, 3000);
            this.MinimumSize = new System.Drawing.Size(795, 631);
            this.Name = "CultureQuantityMaintenance";
            this.Text = "Counts";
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
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAdvancedTextEditAbbreviation.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private AdvancedTextEdit cAdvancedTextEditAbbreviation;
        private AdvancedTextEdit cAdvancedTextEditName;
        private AdvancedTextEdit cAdvancedTextEditCode;
        private LabelControl cNabriviation;
        private AdvancedTextEdit cAdvancedTextEditShortName;
        private CommentButton buttonComments1;
        private LabeledStatusBox cCode;
        private LabeledStatusBox cName;
        private LabeledStatusBox cShortName;
    }
}
