namespace App.Billing
{
    partial class PatientAddressForm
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
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.cbIsAddressClient = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.cbIsZipWebCode = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsAddressClient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsZipWebCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(426, 4);
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = ResourceStrings.GetString2(149663);
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(0, 34);
            this.addressControl.Name = ResourceStrings.GetString2(149692);
            this.addressControl.Size = new System.Drawing.Size(414, 140);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 0;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // cbIsAddressClient
            // 
            this.cbIsAddressClient.Location = new System.Drawing.Point(0, 9);
            this.cbIsAddressClient.Name = ResourceStrings.GetString2(149735);
            this.cbIsAddressClient.Properties.Caption = ResourceStrings.GetString2(149774);
            this.cbIsAddressClient.Size = new System.Drawing.Size(111, 19);
            this.cbIsAddressClient.TabIndex = 1;
            this.cbIsAddressClient.CheckedChanged += new System.EventHandler(this.CbIsAddressClient_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = LIS.Properties.Resources.Cancel2;
            this.btnCancel.Location = new System.Drawing.Point(332, 206);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(224, 206);
            this.saveButton.Name = ResourceStrings.GetString2(149803);
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 3;
            this.saveButton.Text = ResourceStrings.GetString2(109761);
            this.saveButton.Click += new System.EventHandler(this.btnAssociate_Click);
            // 
            // cbIsZipWebCode
            // 
            this.cbIsZipWebCode.Location = new System.Drawing.Point(0, 208);
            this.cbIsZipWebCode.Name = ResourceStrings.GetString2(149822);
            this.cbIsZipWebCode.Properties.Caption = ResourceStrings.GetString2(149887);
            this.cbIsZipWebCode.Size = new System.Drawing.Size(168, 19);
            this.cbIsZipWebCode.TabIndex = 5;
            this.cbIsZipWebCode.CheckedChanged += new System.EventHandler(this.CbIsZipWebCode_CheckedChanged);
            // 
            // PatientAddressForm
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
            this.ClientSize = new System.Drawing.Size(426, 241);
            this.Controls.Add(this.cbIsZipWebCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cbIsAddressClient);
            this.Controls.Add(this.addressControl);
            this.Name = ResourceStrings.GetString2(149938);
            this.Text = ResourceStrings.GetString2(149997);
            this.Controls.SetChildIndex(this.addressControl, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.cbIsAddressClient, 0);
            this.Controls.SetChildIndex(this.saveButton, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.cbIsZipWebCode, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsAddressClient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsZipWebCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private LIS.Express.Controls.AddressControl.ExpressAddressControl addressControl;
        private DevExpress.XtraEditors.CheckEdit cbIsAddressClient;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.CheckEdit cbIsZipWebCode;
    }
}
