/*
 * Shows a fixed-size, read-only error dialog. InitializeComponent builds the controls, then the
 * constructor fills the icon, both text boxes and the download button's visibility. Both buttons
 * close the form.
 */
namespace App.Billing
{
    /// <summary>
    /// Read-only error dialog: icon, message and detail, with an optional button that opens the
    /// download page and then closes.
    /// </summary>
    internal class MessageDialog : ScannerForm
    {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel buttonPanel;
        private DevExpress.XtraEditors.SimpleButton downloadButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private DevExpress.XtraEditors.MemoEdit messageMemoEdit;
        private DevExpress.XtraEditors.MemoEdit detailMemoEdit;
        /// <summary>
        /// messageEx fills the detail box; ado_NetOption alone decides whether the download button
        /// is shown, and it is hidden by default.
        /// </summary>
        public MessageDialog(
            string message,
            string messageEx = "",
            bool ado_NetOption = false)
        {
            // Must run first, because it creates the controls that the next lines set; setting
            // them earlier would throw a NullReferenceException.
            InitializeComponent();

            // PictureBox.Image needs an Image, so the system error icon is turned into a bitmap.
            iconPictureBox.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            messageMemoEdit.Text = message;
            detailMemoEdit.Text = messageEx;
            downloadButton.Visible = ado_NetOption;
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void downloadButton_Click(object sender, System.EventArgs e)
        {
            // The page is opened before the dialog closes.
            System.Diagnostics.Process.Start(LicenseMessages.UrlDownloadVersion);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, so owned components are released
            // only then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Minimum, maximum and client size are all set to 490 by 240, so the dialog cannot be
        /// resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.downloadButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.messageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.detailMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            this.HeaderPanel.Size = new System.Drawing.Size(450, 4);
            // 
            // panel1
            // 
            this.buttonPanel.Controls.Add(this.downloadButton);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(20, 190);
            this.buttonPanel.Name = "panel1";
            this.buttonPanel.Size = new System.Drawing.Size(450, 30);
            this.buttonPanel.TabIndex = 1;
            // 
            // btn_adoNearEx
            // 
            this.downloadButton.Image = null;
            this.downloadButton.Location = new System.Drawing.Point(293, 3);
            this.downloadButton.Name = "btn_adoNearEx";
            this.downloadButton.Size = new System.Drawing.Size(75, 23);
            this.downloadButton.TabIndex = 1;
            this.downloadButton.Text = "Search AR";
            this.downloadButton.Click += new System.EventHandler(downloadButton_Click);
            // 
            // btn_close
            // 
            this.closeButton.Image = null;
            this.closeButton.Location = new System.Drawing.Point(374, 3);
            this.closeButton.Name = "btn_close";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "Cerrar";
            this.closeButton.Click += new System.EventHandler(closeButton_Click);
            // 
            // pictureBox1
            // 
            this.iconPictureBox.ErrorImage = null;
            this.iconPictureBox.Location = new System.Drawing.Point(23, 70);
            this.iconPictureBox.Name = "pictureBox1";
            this.iconPictureBox.Size = new System.Drawing.Size(44, 41);
            this.iconPictureBox.TabIndex = 7;
            this.iconPictureBox.TabStop = false;
            // 
            // memoEdit1
            // 
            this.messageMemoEdit.Location = new System.Drawing.Point(73, 70);
            this.messageMemoEdit.Name = "memoEdit1";
            this.messageMemoEdit.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
             this.messageMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.messageMemoEdit.Properties.Appearance.Options.UseBackColor = true;
            this.messageMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.messageMemoEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.messageMemoEdit.Properties.ReadOnly = true;
            this.messageMemoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.messageMemoEdit.Size = new System.Drawing.Size(397, 74);
            this.messageMemoEdit.TabIndex = 8;
            // 
            // memoEdit2
            // 
            this.detailMemoEdit.Location = new System.Drawing.Point(73, 150);
            this.detailMemoEdit.Name = "memoEdit2";
            this.detailMemoEdit.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
             this.detailMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.detailMemoEdit.Properties.Appearance.Options.UseBackColor = true;
            this.detailMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.detailMemoEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.detailMemoEdit.Properties.ReadOnly = true;
            this.detailMemoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.detailMemoEdit.Size = new System.Drawing.Size(397, 37);
            this.detailMemoEdit.TabIndex = 9;
            // 
            // MessageException
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 240);
            this.Controls.Add(this.detailMemoEdit);
            this.Controls.Add(this.messageMemoEdit);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.buttonPanel);
            this.HelpButton = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(490, 240);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(490, 240);
            this.Name = "MessageException";
            this.Text = "";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.iconPictureBox, 0);
            this.Controls.SetChildIndex(this.messageMemoEdit, 0);
            this.Controls.SetChildIndex(this.detailMemoEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
