/*
 * Shows a fixed-size dialog with two TimeSpanEditor controls, dstTime and drtTime, and keeps them
 * in step with six application settings. The constructor builds the controls, and loadTime then
 * copies the stored values into the editors, replacing the zeros set in InitializeComponent.
 * Pressing OK runs submit_Click, which writes the editors back through saveSettings and persists
 * them before closing. Cancel closes without touching the settings. The only shared state is
 * LIS.Properties.Settings.Default, read once on construction and written only on OK.
 */
using System;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(InstrumentMenuItem))]
    internal class DaylightTimeForm : ScannerForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FontDialog defaultFont;
        /// <summary>
        /// Holds a single page, xtraTabPage1, which hosts both labels and both editors; the OK and
        /// Cancel buttons sit on the form itself, below the tab control.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.LabelControl lblRetainTime;
        /// <summary>
        /// Read from and written to the three DST settings; drtTime below uses the three DRT
        /// settings in the same positions.
        /// </summary>
        private TimeSpanEditor dstTime;
        private DevExpress.XtraEditors.LabelControl lblBackupTime;
        private TimeSpanEditor drtTime;

        public DaylightTimeForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because dstTime and drtTime are created there and
            // calling loadTime first would dereference null fields.
            loadTime();
            this.FormHelpSection = ErrorCode.Code119;
        }

        /// <summary>
        /// Runs after InitializeComponent, so the stored settings replace the zero defaults the
        /// designer gives both editors.
        /// </summary>
        private void loadTime()
        {
            // Each editor is loaded from three settings by position: Minutes from the Days
            // setting, Hours from Hours, Seconds from the Minutes setting. saveSettings writes the
            // same pairs back, so both methods must change together.
            dstTime.Minutes = LIS.Properties.Settings.Default.DSTDays;
            dstTime.Hours = LIS.Properties.Settings.Default.DSTHours;
            dstTime.Seconds = LIS.Properties.Settings.Default.DSTMinutes;

            drtTime.Minutes = LIS.Properties.Settings.Default.DRTDays;
            drtTime.Hours = LIS.Properties.Settings.Default.DRTHours;
            drtTime.Seconds = LIS.Properties.Settings.Default.DRTMinutes;
        }

        /// <summary>
        /// Saves the time settings that were entered by the User.
        /// </summary>
        private void saveSettings()
        {
            // Set DST Time
            LIS.Properties.Settings.Default.DSTDays = dstTime.Minutes;
            LIS.Properties.Settings.Default.DSTHours = dstTime.Hours;
            LIS.Properties.Settings.Default.DSTMinutes = dstTime.Seconds;

            // Set DRT Time
            LIS.Properties.Settings.Default.DRTDays = drtTime.Minutes;
            LIS.Properties.Settings.Default.DRTHours = drtTime.Hours;
            LIS.Properties.Settings.Default.DRTMinutes = drtTime.Seconds;

            // Save persists the values; without it the assigned values last only for this session.
            LIS.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Wired to okButton.Click in InitializeComponent.
        /// </summary>
        private void submit_Click(object sender, EventArgs e)
        {
            saveSettings();
            // DialogResult is set before Close so a caller using ShowDialog sees OK only after the
            // settings are saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Wired to cancelButton.Click, so any values typed into the editors are discarded along
        /// with the form.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            // Close leaves the settings untouched; the designer also gives this button
            // DialogResult.Cancel.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base form still gets its own cleanup
            // in both cases.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DaylightTimeForm));
            this.defaultFont = new System.Windows.Forms.FontDialog();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.lblBackupTime = new DevExpress.XtraEditors.LabelControl();
            this.drtTime = new TimeSpanEditor();
            this.lblRetainTime = new DevExpress.XtraEditors.LabelControl();
            this.dstTime = new TimeSpanEditor();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(513, 4);
            // 
            // defaultFont
            // 
            this.defaultFont.Color = System.Drawing.SystemColors.ControlText;
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Location = new System.Drawing.Point(12, 12);
            this.xtraTabControl.Name = global::App.Billing.ResourceStrings.GetString2(190504);
            this.xtraTabControl.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl.Size = new System.Drawing.Size(488, 136);
            this.xtraTabControl.TabIndex = 4;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.lblBackupTime);
            this.xtraTabPage1.Controls.Add(this.drtTime);
            this.xtraTabPage1.Controls.Add(this.lblRetainTime);
            this.xtraTabPage1.Controls.Add(this.dstTime);
            this.xtraTabPage1.Name = ResourceStrings.GetString2(190529);
            this.xtraTabPage1.Size = new System.Drawing.Size(482, 108);
            this.xtraTabPage1.Text = ResourceStrings.GetString2(18281);
            // 
            // lblBackupTime
            // 
            this.lblBackupTime.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.lblBackupTime.Appearance.Options.UseFont = true;
            this.lblBackupTime.Location = new System.Drawing.Point(19, 60);
            this.lblBackupTime.Name = global::App.Billing.ResourceStrings.GetString2(190580);
            this.lblBackupTime.Size = new System.Drawing.Size(147, 14);
            this.lblBackupTime.TabIndex = 143;
            this.lblBackupTime.Text = ResourceStrings.GetString2(190607);
            // 
            // drtTime
            // 
            this.drtTime.AutoSize = true;
            this.drtTime.Minutes = 0;
            this.drtTime.Hours = 0;
            this.drtTime.Location = new System.Drawing.Point(211, 56);
            this.drtTime.Margin = new System.Windows.Forms.Padding(4);
            this.drtTime.Seconds = 0;
            this.drtTime.Name = global::App.Billing.ResourceStrings.GetString2(190656);
            this.drtTime.Size = new System.Drawing.Size(247, 23);
            this.drtTime.TabIndex = 140;
            this.drtTime.Tag = ResourceStrings.GetString2(152820);
            // 
            // lblRetainTime
            // 
            this.lblRetainTime.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.lblRetainTime.Appearance.Options.UseFont = true;
            this.lblRetainTime.Location = new System.Drawing.Point(19, 20);
            this.lblRetainTime.Name = global::App.Billing.ResourceStrings.GetString2(190677);
            this.lblRetainTime.Size = new System.Drawing.Size(128, 14);
            this.lblRetainTime.TabIndex = 142;
            this.lblRetainTime.Text = ResourceStrings.GetString2(190704);
            // 
            // dstTime
            // 
            this.dstTime.AutoSize = true;
            this.dstTime.Minutes = 0;
            this.dstTime.Hours = 0;
            this.dstTime.Location = new System.Drawing.Point(211, 17);
            this.dstTime.Margin = new System.Windows.Forms.Padding(4);
            this.dstTime.Seconds = 0;
            this.dstTime.Name = global::App.Billing.ResourceStrings.GetString2(190747);
            this.dstTime.Size = new System.Drawing.Size(247, 23);
            this.dstTime.TabIndex = 138;
            this.dstTime.Tag = ResourceStrings.GetString2(152820);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(global::App.Billing.ResourceStrings.GetString2(190762))));
            this.cancelButton.Location = new System.Drawing.Point(425, 163);
            this.cancelButton.Name = global::App.Billing.ResourceStrings.GetString2(14471);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = ResourceStrings.GetString2(105709);
            this.cancelButton.Click += new System.EventHandler(this.cancel_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(global::App.Billing.ResourceStrings.GetString2(190827))));
            this.okButton.Location = new System.Drawing.Point(333, 163);
            this.okButton.Name = global::App.Billing.ResourceStrings.GetString2(106261);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = ResourceStrings.GetString2(83204);
            this.okButton.Click += new System.EventHandler(this.submit_Click);
            // 
            // DaylightTimeForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 201);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.xtraTabControl);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.MaximumSize = new System.Drawing.Size(523, 233);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(523, 233);
            this.Name = global::App.Billing.ResourceStrings.GetString2(190880);
            this.Text = ResourceStrings.GetString2(130470);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.xtraTabControl, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
