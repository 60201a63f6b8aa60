namespace App.Billing
{
    partial class LabelFormatEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit descriptionMemoEdit;

        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit nameTextEdit;
        private LabeledStatusBox ExpressLabel1;
        private LabeledStatusBox ExpressLabel2;
        private System.Windows.Forms.PictureBox labelImageBox;
        private DevExpress.XtraEditors.SimpleButton ExportButton;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton RenderButton;
        private System.Windows.Forms.TextBox inputXmlContentTextBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _labelFormatService?.Dispose();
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
            ExpressLabel2 = new LabeledStatusBox();
            ExpressLabel1 = new LabeledStatusBox();
            nameTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            descriptionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            labelImageBox = new System.Windows.Forms.PictureBox();
            ExportButton = new DevExpress.XtraEditors.SimpleButton();
            RenderButton = new DevExpress.XtraEditors.SimpleButton();
            SaveButton = new DevExpress.XtraEditors.SimpleButton();
            inputXmlContentTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            ((System.Windows.Forms.Control)topPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.Windows.Forms.Control)gridPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            ((System.Windows.Forms.Control)rightPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            ((System.Windows.Forms.Control)toolbarPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            ((System.Windows.Forms.Control)statusPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionMemoEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)labelImageBox).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            ((System.Windows.Forms.Control)topPanel).Controls.Add(SaveButton);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(RenderButton);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(ExportButton);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(labelImageBox);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(descriptionMemoEdit);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(nameTextEdit);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(ExpressLabel1);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(ExpressLabel2);
            ((System.Windows.Forms.Control)topPanel).Controls.Add(inputXmlContentTextBox);
            ((System.Windows.Forms.Control)topPanel).Size = new System.Drawing.Size(805, 256);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(inputXmlContentTextBox, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(rightPanel, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(ExpressLabel2, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(ExpressLabel1, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(nameTextEdit, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(descriptionMemoEdit, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(labelImageBox, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(ExportButton, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(RenderButton, 0);
            ((System.Windows.Forms.Control)topPanel).Controls.SetChildIndex(SaveButton, 0);
            ((DevExpress.XtraEditors.XtraScrollableControl)gridPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((DevExpress.XtraEditors.XtraScrollableControl)gridPanel).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.XtraScrollableControl)gridPanel).Appearance.Options.UseBorderColor = true;
            ((System.Windows.Forms.Control)gridPanel).Size = new System.Drawing.Size(805, 243);
            ((System.Windows.Forms.Control)rightPanel).Location = new System.Drawing.Point(726, 0);
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            reportGrid.AutoSizeColumns = true;
            ((System.Windows.Forms.Control)reportGrid).Size = new System.Drawing.Size(805, 239);
            reportGrid.ShowFooter = true;
            ((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)HeaderPanel).Size = new System.Drawing.Size(805, 4);
            // 
            // ExpressLabel2
            // 
            ExpressLabel2.LabelText = ResourceStrings.GetString2(160931);
            ((System.Windows.Forms.Control)ExpressLabel2).Location = new System.Drawing.Point(3, 8);
            ((System.Windows.Forms.Control)ExpressLabel2).Name = "ExpressLabel2";
            ExpressLabel2.BadgeVisible = true;
            ((System.Windows.Forms.Control)ExpressLabel2).Size = new System.Drawing.Size(52, 26);
            ((System.Windows.Forms.Control)ExpressLabel2).TabIndex = 25;
            ((System.Windows.Forms.Control)ExpressLabel2).TabStop = false;
            // 
            // ExpressLabel1
            // 
            ExpressLabel1.LabelText = ResourceStrings.GetString2(105570);
            ((System.Windows.Forms.Control)ExpressLabel1).Location = new System.Drawing.Point(3, 40);
            ((System.Windows.Forms.Control)ExpressLabel1).Name = "ExpressLabel1";
            ExpressLabel1.BadgeVisible = false;
            ((System.Windows.Forms.Control)ExpressLabel1).Size = new System.Drawing.Size(75, 26);
            ((System.Windows.Forms.Control)ExpressLabel1).TabIndex = 26;
            ((System.Windows.Forms.Control)ExpressLabel1).TabStop = false;
            // 
            // nameTextEdit
            // 
            nameTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            ((System.Windows.Forms.Control)nameTextEdit).Location = new System.Drawing.Point(85, 8);
            ((System.Windows.Forms.Control)nameTextEdit).Name = "nameTextEdit";
            nameTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            nameTextEdit.SaveLiteral = true;
            ((System.Windows.Forms.Control)nameTextEdit).Size = new System.Drawing.Size(222, 20);
            ((System.Windows.Forms.Control)nameTextEdit).TabIndex = 0;
            // 
            // descriptionMemoEdit
            // 
            ((System.Windows.Forms.Control)descriptionMemoEdit).Location = new System.Drawing.Point(85, 40);
            ((System.Windows.Forms.Control)descriptionMemoEdit).Name = "descriptionMemoEdit";
            ((System.Windows.Forms.Control)descriptionMemoEdit).Size = new System.Drawing.Size(222, 178);
            ((System.Windows.Forms.Control)descriptionMemoEdit).TabIndex = 1;
            // 
            // labelImageBox
            // 
            labelImageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            labelImageBox.Location = new System.Drawing.Point(314, 8);
            labelImageBox.Name = "labelImageBox";
            labelImageBox.Size = new System.Drawing.Size(388, 210);
            labelImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            labelImageBox.TabIndex = 29;
            labelImageBox.TabStop = false;
            // 
            // ExportButton
            // 
            ((System.Windows.Forms.Control)ExportButton).Location = new System.Drawing.Point(314, 224);
            ((System.Windows.Forms.Control)ExportButton).Name = "ExportButton";
            ((System.Windows.Forms.Control)ExportButton).Size = new System.Drawing.Size(112, 23);
            ((System.Windows.Forms.Control)ExportButton).TabIndex = 2;
            ((System.Windows.Forms.Control)ExportButton).Text = "Open Editor 1...";
            ((System.Windows.Forms.Control)ExportButton).Click += OnOpenEditor;
            // 
            // RenderButton
            // 
            RenderButton.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            ((System.Windows.Forms.Control)RenderButton).Location = new System.Drawing.Point(616, 224);
            ((System.Windows.Forms.Control)RenderButton).Name = "RenderButton";
            ((System.Windows.Forms.Control)RenderButton).Size = new System.Drawing.Size(86, 23);
            ((System.Windows.Forms.Control)RenderButton).TabIndex = 4;
            ((System.Windows.Forms.Control)RenderButton).Text = "Render";
            ((System.Windows.Forms.Control)RenderButton).Click += OnOpenEditor2;
            // 
            // SaveButton
            // 
            SaveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            ((System.Windows.Forms.Control)SaveButton).Location = new System.Drawing.Point(524, 224);
            ((System.Windows.Forms.Control)SaveButton).Name = "SaveButton";
            ((System.Windows.Forms.Control)SaveButton).Size = new System.Drawing.Size(86, 23);
            ((System.Windows.Forms.Control)SaveButton).TabIndex = 3;
            ((System.Windows.Forms.Control)SaveButton).Text = "Save...";
            ((System.Windows.Forms.Control)SaveButton).Click += OnSave;
            // 
            // inputXmlContentTextBox
            // 
            inputXmlContentTextBox.Location = new System.Drawing.Point(314, 11);
            inputXmlContentTextBox.Name = "InputXmlContentTextBox";
            inputXmlContentTextBox.Size = new System.Drawing.Size(100, 21);
            inputXmlContentTextBox.TabIndex = 33;
            inputXmlContentTextBox.Visible = false;
            // 
            // LabelFormatEditor
            // 
            ((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(805, 503);
            ((System.Windows.Forms.Control)this).MaximumSize = new System.Drawing.Size(839, 3000);
            ((System.Windows.Forms.Control)this).MinimumSize = new System.Drawing.Size(839, 565);
            ((System.Windows.Forms.Control)this).Name = "LabelFormatEditForm";
            ((System.Windows.Forms.Control)this).Text = "Manage Label Formats";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            ((System.Windows.Forms.Control)topPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)topPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.Windows.Forms.Control)gridPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            ((System.Windows.Forms.Control)rightPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            ((System.Windows.Forms.Control)toolbarPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            ((System.Windows.Forms.Control)statusPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionMemoEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)labelImageBox).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
