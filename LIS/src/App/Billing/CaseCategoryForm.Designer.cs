using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Billing
{
    partial class CaseCategoryForm
    {
        private IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelControl1 = new LabeledStatusBox();
            this.txtName = new AdvancedTextEdit();
            this._subcategoriesEditor = new TagEditorControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._subcategoriesEditor);
            this.topPanel.Controls.Add(this.txtName);
            this.topPanel.Controls.Add(this.labelControl1);
            this.topPanel.Size = new System.Drawing.Size(794, 256);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl1, 0);
            this.topPanel.Controls.SetChildIndex(this.txtName, 0);
            this.topPanel.Controls.SetChildIndex(this._subcategoriesEditor, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Size = new System.Drawing.Size(794, 328);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(715, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(794, 324);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(794, 4);
            // 
            // labelControl1
            // 
            this.labelControl1.LabelText = ResourceStrings.GetString2(147018);
            this.labelControl1.Location = new System.Drawing.Point(4, 8);
            this.labelControl1.Name = ResourceStrings.GetString2(148122);
            this.labelControl1.BadgeVisible = true;
            this.labelControl1.Size = new System.Drawing.Size(71, 26);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Format = TextFormat.Text;
            this.txtName.Location = new System.Drawing.Point(83, 8);
            this.txtName.Name = ResourceStrings.GetString2(148145);
            this.txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtName.SaveLiteral = true;
            this.txtName.Size = new System.Drawing.Size(616, 20);
            this.txtName.TabIndex = 26;
            // 
            // _subcategoriesEditor
            // 
            this._subcategoriesEditor.CaptionText = ResourceStrings.GetString2(148176);
            this._subcategoriesEditor.Caption = ResourceStrings.GetString2(148176);
            this._subcategoriesEditor.Location = new System.Drawing.Point(5, 41);
            this._subcategoriesEditor.Name = ResourceStrings.GetString2(148203);
            this._subcategoriesEditor.Size = new System.Drawing.Size(694, 200);
            this._subcategoriesEditor.TabIndex = 27;
            // 
            // CaseCategoryForm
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
            this.ClientSize = new System.Drawing.Size(794, 588);
            this.MaximumSize = new System.Drawing.Size(804, 3000);
            this.MinimumSize = new System.Drawing.Size(804, 620);
            this.Name = ResourceStrings.GetString2(148244);
            this.Text = ResourceStrings.GetString2(15992);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabeledStatusBox labelControl1;
        private AdvancedTextEdit txtName;
        private TagEditorControl _subcategoriesEditor;
    }
}
