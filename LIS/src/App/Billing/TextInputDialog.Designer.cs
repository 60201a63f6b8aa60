namespace App.Billing
{
    partial class TextInputDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components  != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextInputDialog));
            this.FirstToggle = new LabeledStatusBox();
            this.textEdit = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(373, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = "labelControl1";
            this.FirstToggle.Location = new System.Drawing.Point(0, 23);
            this.FirstToggle.Name = "labelControl1";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(54, 18);
            this.FirstToggle.TabIndex = 1;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // textEdit
            // 
            this.textEdit.Location = new System.Drawing.Point(0, 48);
            this.textEdit.Name = "textEdit";
            this.textEdit.Size = new System.Drawing.Size(356, 20);
            this.textEdit.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.btnOk.Location = new System.Drawing.Point(200, 93);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.btnCancel.Location = new System.Drawing.Point(281, 93);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // TextInputDialog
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
            this.ClientSize = new System.Drawing.Size(373, 128);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.textEdit);
            this.Controls.Add(this.FirstToggle);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("EnterTextDialog.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "EnterTextDialog";
            this.Resizable = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Text Entry";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.FirstToggle, 0);
            this.Controls.SetChildIndex(this.textEdit, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            this.ResumeLayout(false);

		}



        #endregion

		private LabeledStatusBox FirstToggle;
		private DevExpress.XtraEditors.TextEdit textEdit;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
	}
}
