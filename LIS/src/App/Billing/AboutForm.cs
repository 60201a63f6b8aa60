using System;
using System.Reflection;
using System.Windows.Forms;
using LIS.Services.Setting;

namespace App.Billing
{
    /// <summary>
    /// Help / About: the program's name, version and copyright, and the laboratory and licence the
    /// session runs under (the stored laboratory information and the licence service's dates).
    /// </summary>
    internal class AboutForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl productLabel;
        private DevExpress.XtraEditors.LabelControl versionLabel;
        private DevExpress.XtraEditors.LabelControl copyrightLabel;
        private DevExpress.XtraEditors.LabelControl laboratoryLabel;
        private DevExpress.XtraEditors.LabelControl licenseLabel;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        public AboutForm()
        {
            InitializeComponent();
            LoadInfo();
        }

        private void LoadInfo()
        {
            Assembly assembly = typeof(AboutForm).Assembly;
            productLabel.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            versionLabel.Text = "Version " + assembly.GetName().Version;
            copyrightLabel.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;

            // Nothing stored (or no database yet) leaves the laboratory lines empty.
            LicenseSetting setting = SettingsStore.LoadSetting<LicenseSetting>();
            if (setting == null)
            {
                return;
            }

            laboratoryLabel.Text = setting.Name;
            licenseLabel.Text = string.Format("{0} licence, {1} support, {2:d} – {3:d}", setting.Type, setting.SupportPlan, setting.StartDate, setting.EndDate);
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.productLabel = new DevExpress.XtraEditors.LabelControl();
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.copyrightLabel = new DevExpress.XtraEditors.LabelControl();
            this.laboratoryLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenseLabel = new DevExpress.XtraEditors.LabelControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.productLabel.Appearance.Options.UseFont = true;
            this.productLabel.Location = new System.Drawing.Point(20, 20);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(360, 23);
            this.productLabel.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(20, 52);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(360, 14);
            this.versionLabel.TabIndex = 1;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new System.Drawing.Point(20, 72);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(360, 14);
            this.copyrightLabel.TabIndex = 2;
            // 
            // laboratoryLabel
            // 
            this.laboratoryLabel.Location = new System.Drawing.Point(20, 104);
            this.laboratoryLabel.Name = "laboratoryLabel";
            this.laboratoryLabel.Size = new System.Drawing.Size(360, 14);
            this.laboratoryLabel.TabIndex = 3;
            // 
            // licenseLabel
            // 
            this.licenseLabel.Location = new System.Drawing.Point(20, 124);
            this.licenseLabel.Name = "licenseLabel";
            this.licenseLabel.Size = new System.Drawing.Size(360, 14);
            this.licenseLabel.TabIndex = 4;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(305, 158);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.close_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(400, 196);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.laboratoryLabel);
            this.Controls.Add(this.licenseLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Text = "About";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
