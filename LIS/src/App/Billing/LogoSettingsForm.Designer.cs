using System.ComponentModel;
using System.Windows.Forms;

namespace App.Billing
{
    partial class LogoSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LogoSettingsForm));
            this.trackLeft = new DevExpress.XtraEditors.TrackBarControl();
            this.trackTop = new DevExpress.XtraEditors.TrackBarControl();
            this.logoPanel = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblLogoName = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.cbKind = new System.Windows.Forms.ComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtFacility = new System.Windows.Forms.TextBox();
            this.btnResize = new DevExpress.XtraEditors.SimpleButton();
            this.lblSizeLogo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTop.Properties)).BeginInit();
            this.logoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(416, 4);
            // 
            // trackLeft
            // 
            this.trackLeft.EditValue = null;
            this.trackLeft.Location = new System.Drawing.Point(36, 214);
            this.trackLeft.Name = "trackLeft";
            this.trackLeft.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackLeft.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackLeft.Properties.Maximum = 40;
            this.trackLeft.Size = new System.Drawing.Size(318, 45);
            this.trackLeft.TabIndex = 1;
            this.trackLeft.ValueChanged += new System.EventHandler(this.trackLeft_Scroll);
            // 
            // trackTop
            // 
            this.trackTop.EditValue = null;
            this.trackTop.Location = new System.Drawing.Point(381, 17);
            this.trackTop.Name = "trackTop";
            this.trackTop.Properties.InvertLayout = true;
            this.trackTop.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackTop.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackTop.Properties.Maximum = 20;
            this.trackTop.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackTop.Size = new System.Drawing.Size(45, 160);
            this.trackTop.TabIndex = 2;
            this.trackTop.ValueChanged += new System.EventHandler(this.trackTop_Scroll);
            // 
            // logoPanel
            // 
            this.logoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.logoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logoPanel.Controls.Add(this.picLogo);
            this.logoPanel.Location = new System.Drawing.Point(36, 72);
            this.logoPanel.Name = "logoPanel";
            this.logoPanel.Size = new System.Drawing.Size(MAX_WIDTH, MAX_HEIGHT);
            this.logoPanel.TabIndex = 3;
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(MAX_WIDTH, MAX_HEIGHT);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // lblLogoName
            // 
            this.lblLogoName.Location = new System.Drawing.Point(36, 50);
            this.lblLogoName.Name = "lblLogoName";
            this.lblLogoName.Size = new System.Drawing.Size(52, 13);
            this.lblLogoName.TabIndex = 4;
            this.lblLogoName.Text = "LogoName";
            // 
            // btnSave
            // 
            this.btnSave.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.btnSave.Location = new System.Drawing.Point(173, 256);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.btnClose.Location = new System.Drawing.Point(270, 256);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            // 
            // cbKind
            // 
            this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKind.FormattingEnabled = true;
            this.cbKind.Items.AddRange(new object[] {
            LOGO,
            ADDRESS});
            this.cbKind.Location = new System.Drawing.Point(147, 17);
            this.cbKind.Name = "cbKind";
            this.cbKind.Size = new System.Drawing.Size(207, 21);
            this.cbKind.TabIndex = 10;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(99, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(26, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Select";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(36, 137);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(MAX_WIDTH, 20);
            this.txtAddress.TabIndex = 12;
            // 
            // txtFacility
            // 
            this.txtFacility.Location = new System.Drawing.Point(36, 157);
            this.txtFacility.Name = "txtFacility";
            this.txtFacility.Size = new System.Drawing.Size(MAX_WIDTH, 20);
            this.txtFacility.TabIndex = 13;
            // 
            // btnResize
            // 
            this.btnResize.Location = new System.Drawing.Point(289, 176);
            this.btnResize.Name = "btnResize";
            this.btnResize.Size = new System.Drawing.Size(57, 23);
            this.btnResize.TabIndex = 15;
            this.btnResize.Text = "Resize..";
            this.btnResize.Click += new System.EventHandler(this.btnResize_Click);
            // 
            // lblSizeLogo
            // 
            this.lblSizeLogo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSizeLogo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblSizeLogo.Appearance.Options.UseFont = true;
            this.lblSizeLogo.Appearance.Options.UseForeColor = true;
            this.lblSizeLogo.Location = new System.Drawing.Point(36, 180);
            this.lblSizeLogo.Name = "lblSizeLogo";
            this.lblSizeLogo.Size = new System.Drawing.Size(226, 15);
            this.lblSizeLogo.TabIndex = 16;
            this.lblSizeLogo.Text = "Your logo\'s size > 60 * 310. Please use resize button";
            // 
            // FrmLogo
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
            this.ClientSize = new System.Drawing.Size(416, 298);
            this.Controls.Add(this.lblSizeLogo);
            this.Controls.Add(this.btnResize);
            this.Controls.Add(this.txtFacility);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbKind);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblLogoName);
            this.Controls.Add(this.logoPanel);
            this.Controls.Add(this.trackTop);
            this.Controls.Add(this.trackLeft);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(450, 360);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 360);
            this.Name = "FrmLogo";
            this.Resizable = false;
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Logo";
            this.Controls.SetChildIndex(this.trackLeft, 0);
            this.Controls.SetChildIndex(this.trackTop, 0);
            this.Controls.SetChildIndex(this.logoPanel, 0);
            this.Controls.SetChildIndex(this.lblLogoName, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.cbKind, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.txtAddress, 0);
            this.Controls.SetChildIndex(this.txtFacility, 0);
            this.Controls.SetChildIndex(this.btnResize, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.lblSizeLogo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTop)).EndInit();
            this.logoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TrackBarControl trackLeft;
        private DevExpress.XtraEditors.TrackBarControl trackTop;
        private System.Windows.Forms.Panel logoPanel;
        private System.Windows.Forms.PictureBox picLogo;
        private DevExpress.XtraEditors.LabelControl lblLogoName;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private ComboBox cbKind;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private TextBox txtAddress;
        private TextBox txtFacility;
        private DevExpress.XtraEditors.SimpleButton btnResize;
        private DevExpress.XtraEditors.LabelControl lblSizeLogo;
    }
}
