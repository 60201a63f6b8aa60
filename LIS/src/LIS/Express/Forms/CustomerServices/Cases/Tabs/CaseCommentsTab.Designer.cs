using App.Billing;

namespace LIS.Express.Forms.CustomerServices.Cases.Tabs
{
    partial class CaseCommentsTab
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlComments;
        private DevExpress.XtraEditors.SimpleButton btnPopoutWindow;
        private DevExpress.XtraEditors.SimpleButton btnShowInternalComment;
        private CommentsPanel csicCommentsIntern;
        private DevExpress.XtraEditors.PanelControl pnlButtons;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlComments = new DevExpress.XtraEditors.PanelControl();
            this.csicCommentsIntern = new CommentsPanel();
            this.btnShowInternalComment = new DevExpress.XtraEditors.SimpleButton();
            this.btnPopoutWindow = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlComments)).BeginInit();
            this.pnlComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlComments
            // 
            this.pnlComments.Controls.Add(this.csicCommentsIntern);
            this.pnlComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComments.Location = new System.Drawing.Point(0, 0);
            this.pnlComments.Name = ResourceStrings.GetString2(148295);
            this.pnlComments.Size = new System.Drawing.Size(758, 390);
            this.pnlComments.TabIndex = 0;
            // 
            // csicCommentsIntern
            // 
            this.csicCommentsIntern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.csicCommentsIntern.IgnoreDisposingContext = false;
            this.csicCommentsIntern.Location = new System.Drawing.Point(2, 2);
            this.csicCommentsIntern.Name = ResourceStrings.GetString2(148310);
            this.csicCommentsIntern.Size = new System.Drawing.Size(754, 386);
            this.csicCommentsIntern.TabIndex = 0;
            // 
            // btnShowInternalComment
            // 
            this.btnShowInternalComment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnShowInternalComment.ImageOptions.Image = LIS.Properties.Resources.Comments_img16;
            this.btnShowInternalComment.Location = new System.Drawing.Point(3, 340);
            this.btnShowInternalComment.Name = ResourceStrings.GetString2(148343);
            this.btnShowInternalComment.Size = new System.Drawing.Size(27, 25);
            this.btnShowInternalComment.TabIndex = 1;
            // 
            // btnPopoutWindow
            // 
            this.btnPopoutWindow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnPopoutWindow.ImageOptions.Image = LIS.Properties.Resources.PopOut2_img16;
            this.btnPopoutWindow.Location = new System.Drawing.Point(3, 365);
            this.btnPopoutWindow.Name = ResourceStrings.GetString2(148366);
            this.btnPopoutWindow.Size = new System.Drawing.Size(27, 25);
            this.btnPopoutWindow.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnShowInternalComment);
            this.pnlButtons.Controls.Add(this.btnPopoutWindow);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons.Location = new System.Drawing.Point(758, 0);
            this.pnlButtons.Name = ResourceStrings.GetString2(148385);
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlButtons.Size = new System.Drawing.Size(30, 390);
            this.pnlButtons.TabIndex = 2;
            // 
            // CaseCommentsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlComments);
            this.Controls.Add(this.pnlButtons);
            this.Name = ResourceStrings.GetString2(148410);
            this.Size = new System.Drawing.Size(788, 390);
            ((System.ComponentModel.ISupportInitialize)(this.pnlComments)).EndInit();
            this.pnlComments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
