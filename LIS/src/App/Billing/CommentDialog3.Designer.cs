namespace App.Billing
{
    partial class CommentDialog3
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.titleEdit = new DevExpress.XtraEditors.TextEdit();
            this.includeCheck = new DevExpress.XtraEditors.CheckEdit();
            this.commentLinesEdit = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton_Accept = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.titleEdit.Location = new System.Drawing.Point(12, 12);
            this.titleEdit.Name = "titleEdit";
            this.titleEdit.Size = new System.Drawing.Size(440, 20);
            this.titleEdit.TabIndex = 0;
            this.includeCheck.Location = new System.Drawing.Point(12, 38);
            this.includeCheck.Name = "includeCheck";
            this.includeCheck.Size = new System.Drawing.Size(440, 19);
            this.includeCheck.TabIndex = 1;
            this.commentLinesEdit.Location = new System.Drawing.Point(12, 63);
            this.commentLinesEdit.Name = "commentLinesEdit";
            this.commentLinesEdit.Size = new System.Drawing.Size(440, 120);
            this.commentLinesEdit.TabIndex = 2;
            this.simpleButton_Accept.Text = "&Aceptar";
            this.simpleButton_Accept.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.simpleButton_Accept.Location = new System.Drawing.Point(296, 195);
            this.simpleButton_Accept.Name = "simpleButton_Accept";
            this.simpleButton_Accept.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Accept.TabIndex = 3;
            this.simpleButton_Cancel.Text = "&Cancelar";
            this.simpleButton_Cancel.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.simpleButton_Cancel.Location = new System.Drawing.Point(377, 195);
            this.simpleButton_Cancel.Name = "simpleButton_Cancel";
            this.simpleButton_Cancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Cancel.TabIndex = 4;
            this.AcceptButton = this.simpleButton_Accept;
            this.CancelButton = this.simpleButton_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 234);
            this.Controls.Add(this.simpleButton_Cancel);
            this.Controls.Add(this.simpleButton_Accept);
            this.Controls.Add(this.commentLinesEdit);
            this.Controls.Add(this.includeCheck);
            this.Controls.Add(this.titleEdit);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "CommentDialog3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TextEdit titleEdit;
        private DevExpress.XtraEditors.CheckEdit includeCheck;
        private DevExpress.XtraEditors.MemoEdit commentLinesEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Accept;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Cancel;
    }
}
