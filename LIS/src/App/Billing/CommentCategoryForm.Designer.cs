namespace App.Billing
{
    partial class CommentCategoryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_CommentDescentCategory = new LabeledStatusBox();
            this.dgv_SubCategory = new TagEditorControl();
            this.txt_cateogryName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.groupControl2 = new LabeledStatusBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.txt_cateogryName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.groupControl2);
            this.topPanel.Controls.Add(this.txt_cateogryName);
            this.topPanel.Controls.Add(this.dgv_SubCategory);
            this.topPanel.Controls.Add(this.lbl_CommentDescentCategory);
            this.topPanel.Size = new System.Drawing.Size(728, 299);
            this.topPanel.Controls.SetChildIndex(this.lbl_CommentDescentCategory, 0);
            this.topPanel.Controls.SetChildIndex(this.dgv_SubCategory, 0);
            this.topPanel.Controls.SetChildIndex(this.txt_cateogryName, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.groupControl2, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Size = new System.Drawing.Size(728, 363);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(649, 0);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(728, 359);
            this.reportGrid.AllowScrollBars = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(728, 4);
            // 
            // lbl_CommentDescentCategory
            // 
            this.lbl_CommentDescentCategory.LabelText = "";
            this.lbl_CommentDescentCategory.Location = new System.Drawing.Point(15, 14);
            this.lbl_CommentDescentCategory.Name = "lbl_CommentDescentCategory";
            this.lbl_CommentDescentCategory.BadgeVisible = true;
            this.lbl_CommentDescentCategory.Size = new System.Drawing.Size(73, 26);
            this.lbl_CommentDescentCategory.TabIndex = 25;
            this.lbl_CommentDescentCategory.TabStop = false;
            // 
            // dgv_SubCategory
            // 
            this.dgv_SubCategory.CaptionText = "";
            this.dgv_SubCategory.Caption = null;
            this.dgv_SubCategory.Location = new System.Drawing.Point(15, 42);
            this.dgv_SubCategory.Name = "dgv_SubCategory";
            this.dgv_SubCategory.Size = new System.Drawing.Size(610, 217);
            this.dgv_SubCategory.TabIndex = 1;
            // 
            // txt_cateogryName
            // 
            this.txt_cateogryName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txt_cateogryName.Location = new System.Drawing.Point(95, 14);
            this.txt_cateogryName.Name = "txt_cateogryName";
            this.txt_cateogryName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_cateogryName.Size = new System.Drawing.Size(530, 20);
            this.txt_cateogryName.TabIndex = 0;
            // 
            // groupControl2
            // 
            this.groupControl2.LabelText = "";
            this.groupControl2.Location = new System.Drawing.Point(15, 43);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.BadgeVisible = false;
            this.groupControl2.Size = new System.Drawing.Size(102, 20);
            this.groupControl2.TabIndex = 29;
            this.groupControl2.TabStop = false;
            // 
            // CommentCategoryForm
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
            this.ClientSize = new System.Drawing.Size(728, 666);
            this.MaximumSize = new System.Drawing.Size(762, 3000);
            this.MinimumSize = new System.Drawing.Size(762, 728);
            this.Name = "CommentCategoryExpressForm";
            this.Text = "Comment Category Form";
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
            ((System.ComponentModel.ISupportInitialize)(this.txt_cateogryName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabeledStatusBox lbl_CommentDescentCategory;
        private TagEditorControl dgv_SubCategory;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txt_cateogryName;
        private LabeledStatusBox groupControl2;
    }
}
