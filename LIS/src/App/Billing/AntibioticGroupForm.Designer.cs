using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;

namespace App.Billing
{
    partial class AntibioticGroupForm
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.LblStatusCode = new LabeledStatusBox();
            this.LblStatusName = new LabeledStatusBox();
            this.LblName = new DevExpress.XtraEditors.LabelControl();
            this.LblCode = new DevExpress.XtraEditors.LabelControl();
            this.DynamicGridEntityCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.DynamicGridEntityShortName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.DynamicGridEntityName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.DynamicGridEntityAbbrevviation = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.ExpressButtonComments = new CommentButton();
            this.EbntSensitivity = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.EbntAntibiotic = new LIS.Express.Controls.Button.ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityAbbrevviation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.EbntSensitivity);
            this.topPanel.Controls.Add(this.EbntAntibiotic);
            this.topPanel.Controls.Add(this.ExpressButtonComments);
            this.topPanel.Controls.Add(this.DynamicGridEntityAbbrevviation);
            this.topPanel.Controls.Add(this.DynamicGridEntityName);
            this.topPanel.Controls.Add(this.DynamicGridEntityShortName);
            this.topPanel.Controls.Add(this.DynamicGridEntityCode);
            this.topPanel.Controls.Add(this.LblCode);
            this.topPanel.Controls.Add(this.LblName);
            this.topPanel.Controls.Add(this.LblStatusName);
            this.topPanel.Controls.Add(this.LblStatusCode);
            this.topPanel.Size = new System.Drawing.Size(797, 275);
            this.topPanel.Controls.SetChildIndex(this.LblStatusCode, 0);
            this.topPanel.Controls.SetChildIndex(this.LblStatusName, 0);
            this.topPanel.Controls.SetChildIndex(this.LblName, 0);
            this.topPanel.Controls.SetChildIndex(this.LblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.DynamicGridEntityCode, 0);
            this.topPanel.Controls.SetChildIndex(this.DynamicGridEntityShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.DynamicGridEntityName, 0);
            this.topPanel.Controls.SetChildIndex(this.DynamicGridEntityAbbrevviation, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.ExpressButtonComments, 0);
            this.topPanel.Controls.SetChildIndex(this.EbntAntibiotic, 0);
            this.topPanel.Controls.SetChildIndex(this.EbntSensitivity, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(797, 321);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(718, 0);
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
            this.reportGrid.Size = new System.Drawing.Size(797, 317);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(797, 4);
            // 
            // LblStatusCode
            // 
            this.LblStatusCode.Appearance.FontSizeDelta = 1;
            this.LblStatusCode.Appearance.Options.UseFont = true;
            this.LblStatusCode.LabelText = "Código";
            this.LblStatusCode.Location = new System.Drawing.Point(15, 14);
            this.LblStatusCode.Name = "LblStatusCode";
            this.LblStatusCode.BadgeVisible = true;
            this.LblStatusCode.Size = new System.Drawing.Size(52, 19);
            this.LblStatusCode.TabIndex = 25;
            this.LblStatusCode.TabStop = false;
            // 
            // LblStatusName
            // 
            this.LblStatusName.Appearance.FontSizeDelta = 1;
            this.LblStatusName.Appearance.Options.UseFont = true;
            this.LblStatusName.LabelText = "Nombre";
            this.LblStatusName.Location = new System.Drawing.Point(15, 41);
            this.LblStatusName.Name = "LblStatusName";
            this.LblStatusName.BadgeVisible = true;
            this.LblStatusName.Size = new System.Drawing.Size(52, 19);
            this.LblStatusName.TabIndex = 26;
            this.LblStatusName.TabStop = false;
            // 
            // LblName
            // 
            this.LblName.Appearance.FontSizeDelta = 1;
            this.LblName.Appearance.Options.UseFont = true;
            this.LblName.Location = new System.Drawing.Point(15, 68);
            this.LblName.Name = "LblName";
            this.LblName.Size = new System.Drawing.Size(65, 14);
            this.LblName.TabIndex = 27;
            this.LblName.Text = "Nombre Corto";
            // 
            // LblCode
            // 
            this.LblCode.Appearance.FontSizeDelta = 1;
            this.LblCode.Appearance.Options.UseFont = true;
            this.LblCode.Location = new System.Drawing.Point(15, 95);
            this.LblCode.Name = "LblCode";
            this.LblCode.Size = new System.Drawing.Size(68, 14);
            this.LblCode.TabIndex = 28;
            this.LblCode.Text = "Abreviatura *";
            // 
            // DynamicGridEntityCode
            // 
            this.DynamicGridEntityCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.DynamicGridEntityCode.Location = new System.Drawing.Point(104, 11);
            this.DynamicGridEntityCode.Name = "DynamicGridEntityCode";
            this.DynamicGridEntityCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.DynamicGridEntityCode.Size = new System.Drawing.Size(455, 20);
            this.DynamicGridEntityCode.TabIndex = 0;
            // 
            // DynamicGridEntityShortName
            // 
            this.DynamicGridEntityShortName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.DynamicGridEntityShortName.Location = new System.Drawing.Point(104, 65);
            this.DynamicGridEntityShortName.Name = "DynamicGridEntityShortName";
            this.DynamicGridEntityShortName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.DynamicGridEntityShortName.Size = new System.Drawing.Size(455, 20);
            this.DynamicGridEntityShortName.TabIndex = 2;
            // 
            // DynamicGridEntityName
            // 
            this.DynamicGridEntityName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.DynamicGridEntityName.Location = new System.Drawing.Point(104, 38);
            this.DynamicGridEntityName.Name = "DynamicGridEntityName";
            this.DynamicGridEntityName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.DynamicGridEntityName.Size = new System.Drawing.Size(455, 20);
            this.DynamicGridEntityName.TabIndex = 1;
            // 
            // DynamicGridEntityAbbrevviation
            // 
            this.DynamicGridEntityAbbrevviation.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.DynamicGridEntityAbbrevviation.Location = new System.Drawing.Point(104, 92);
            this.DynamicGridEntityAbbrevviation.Name = "DynamicGridEntityAbbrevviation";
            this.DynamicGridEntityAbbrevviation.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.DynamicGridEntityAbbrevviation.Size = new System.Drawing.Size(455, 20);
            this.DynamicGridEntityAbbrevviation.TabIndex = 3;
            // 
            // ExpressButtonComments
            // 
            this.ExpressButtonComments.ButtonText = "Comentarios";
            this.ExpressButtonComments.Enabled = false;
            this.ExpressButtonComments.Location = new System.Drawing.Point(592, 68);
            this.ExpressButtonComments.Name = "ExpressButtonComments";
            this.ExpressButtonComments.Size = new System.Drawing.Size(108, 23);
            this.ExpressButtonComments.TabIndex = 6;
            // 
            // EbntSensitivity
            // 
            this.EbntSensitivity.ButtonText = "Relaciones";
            this.EbntSensitivity.Enabled = false;
            this.EbntSensitivity.Location = new System.Drawing.Point(592, 39);
            this.EbntSensitivity.Name = "EbntSensitivity";
            this.EbntSensitivity.SelectedAmount = 0;
            this.EbntSensitivity.Size = new System.Drawing.Size(108, 28);
            this.EbntSensitivity.TabIndex = 5;
            this.EbntSensitivity.TotalAmount = 0;
            this.EbntSensitivity._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this._EbntSensitivity_ButtonClickedEvent);
            // 
            // EbntAntibiotic
            // 
            this.EbntAntibiotic.ButtonText = "Antibióticos";
            this.EbntAntibiotic.Enabled = false;
            this.EbntAntibiotic.Location = new System.Drawing.Point(592, 11);
            this.EbntAntibiotic.Name = "EbntAntibiotic";
            this.EbntAntibiotic.SelectedAmount = 0;
            this.EbntAntibiotic.Size = new System.Drawing.Size(108, 28);
            this.EbntAntibiotic.TabIndex = 4;
            this.EbntAntibiotic.TotalAmount = 0;
            this.EbntAntibiotic._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this._b_antibiotic_ButtonClickedEvent);
            // 
            // AntibioticGroupForm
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
            this.ClientSize = new System.Drawing.Size(797, 600);
            this.MaximumSize = new System.Drawing.Size(831, 3000);
            this.MinimumSize = new System.Drawing.Size(831, 662);
            this.Name = "AntibioticGroupForm";
            this.Text = "Configuración de Antibióticos";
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
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DynamicGridEntityAbbrevviation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabeledStatusBox LblStatusCode;
        private LabeledStatusBox LblStatusName;
        private LabelControl LblName;
        private LabelControl LblCode;
        private AdvancedTextEdit DynamicGridEntityCode;
        private AdvancedTextEdit DynamicGridEntityName;
        private AdvancedTextEdit DynamicGridEntityShortName;
        private AdvancedTextEdit DynamicGridEntityAbbrevviation;
        private CommentButton ExpressButtonComments;
        private LIS.Express.Controls.Button.ExpressQuantityButton EbntSensitivity;
        private LIS.Express.Controls.Button.ExpressQuantityButton EbntAntibiotic;
    }
}
