namespace App.Billing
{
    partial class TestCategoryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MaskedTextEditor nameTextEdit;
        private LabeledStatusBox labelControl2;
        private LabeledStatusBox labelControl1;
        private DevExpress.XtraEditors.MemoEdit commentMemoEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _service.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new LabeledStatusBox();
            this.labelControl2 = new LabeledStatusBox();
            this.nameTextEdit = new MaskedTextEditor();
            this.commentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.commentMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.commentMemoEdit);
            this.topPanel.Controls.Add(this.nameTextEdit);
            this.topPanel.Controls.Add(this.labelControl2);
            this.topPanel.Controls.Add(this.labelControl1);
            this.topPanel.Size = new System.Drawing.Size(767, 276);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl1, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl2, 0);
            this.topPanel.Controls.SetChildIndex(this.nameTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.commentMemoEdit, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 280);
            this.gridPanel.Size = new System.Drawing.Size(767, 308);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(688, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 276);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 105);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(767, 304);
            this.reportGrid.ShowGroupPanel = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(767, 4);
            // 
            // labelControl1
            // 
            this.labelControl1.LabelText = ResourceStrings.GetString2(170790);
            this.labelControl1.Location = new System.Drawing.Point(12, 11);
            this.labelControl1.Name = ResourceStrings.GetString2(163939);
            this.labelControl1.BadgeVisible = true;
            this.labelControl1.Size = new System.Drawing.Size(52, 26);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.TabStop = false;
            // 
            // labelControl2
            // 
            this.labelControl2.LabelText = ResourceStrings.GetString2(187027);
            this.labelControl2.Location = new System.Drawing.Point(12, 43);
            this.labelControl2.Name = ResourceStrings.GetString2(147272);
            this.labelControl2.BadgeVisible = false;
            this.labelControl2.Size = new System.Drawing.Size(82, 26);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.TabStop = false;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.nameTextEdit.EditMask = "";
            this.nameTextEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.nameTextEdit.Location = new System.Drawing.Point(104, 11);
            this.nameTextEdit.Name = ResourceStrings.GetString2(163924);
            this.nameTextEdit.ShowPlaceHolderChars = true;
            this.nameTextEdit.Size = new System.Drawing.Size(548, 20);
            this.nameTextEdit.TabIndex = 27;
            // 
            // commentMemoEdit
            // 
            this.commentMemoEdit.Location = new System.Drawing.Point(104, 43);
            this.commentMemoEdit.Name = ResourceStrings.GetString2(170822);
            this.commentMemoEdit.Size = new System.Drawing.Size(548, 128);
            this.commentMemoEdit.TabIndex = 28;
            // 
            // TestCategoryForm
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
            this.ClientSize = new System.Drawing.Size(767, 588);
            this.MaximumSize = new System.Drawing.Size(801, 3000);
            this.MinimumSize = new System.Drawing.Size(801, 650);
            this.Name = ResourceStrings.GetString2(296368);
            this.Text = ResourceStrings.GetString2(296401);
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
            ((System.ComponentModel.ISupportInitialize)(this.commentMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
