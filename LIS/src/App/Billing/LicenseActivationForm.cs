/*
 * Shows a popup that displays the stored license setting. The setting is read from the settings
 * store when the form loads and handed to the embedded details control. The Close button ends the
 * dialog with an OK result. The link label opens a help page in the system's default handler for
 * web addresses. InitializeComponent must run before the Load handler, because the handler uses
 * the details control that InitializeComponent creates.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LIS.Services.Setting;

namespace App.Billing
{
    /// <summary>
    /// Integration popup for accepting terms and conditions.
    /// </summary>
    internal partial class LicenseActivationForm: ScannerForm
    {
        /// <summary>
        /// Stays null unless designer-created components are added to it, which is why Dispose
        /// checks it before use.
        /// </summary>
        private IContainer components;
        private PanelControl separatorPanel;
        private PanelControl buttonPanel;
        private LinkLabel learnMoreLinkLabel;
        private SimpleButton closeButton;
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// Receives the license setting from the Load handler and shows it.
        /// </summary>
        private LicenseDetailsControl licenseDetailsControl;

        /// <summary>
        /// Occurs when the activation is completed.
        /// </summary>
        public event EventHandler ActivationCompleted;

        /// <summary>
        ///  Popup window constructor.
        /// </summary>
        public LicenseActivationForm()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so the handler only runs once the controls
            // exist.
            Load += LicenseActivationForm_Load;
        }

        #region Events

        /// <summary>
        /// Handles the Load event of the form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void LicenseActivationForm_Load(object sender, EventArgs e)
        {
            // The setting is read at load time rather than in the constructor, so each showing of
            // the form gets the value current at that moment.
            var loadTermsAndConditions = SettingsStore.LoadSetting<LicenseSetting>();
            licenseDetailsControl.LoadLicense(loadTermsAndConditions);
        }

        /// <summary>
        ///  Handles the Click event of the close button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult first lets a caller that used ShowDialog receive OK once the
            // form closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handles the LinkClicked event of the learn more link label.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void learnMoreLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited so it is drawn in the visited-link color.
            learnMoreLinkLabel.LinkVisited = true;
            var process = Process.Start("https://help.vantora.example/LINQ/Topic_2_-_Reference_Lab_Integration_With_Vantora_LINQ.htm");
        }

        #endregion

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // Always runs so the base form frees its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseActivationForm));
            this.separatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.learnMoreLinkLabel = new System.Windows.Forms.LinkLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.licenseDetailsControl = new LicenseDetailsControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(761, 4);
            // 
            // separatorPanel
            // 
            this.separatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorPanel.Location = new System.Drawing.Point(20, 465);
            this.separatorPanel.Name = "panelControlFull";
            this.separatorPanel.Size = new System.Drawing.Size(721, 4);
            this.separatorPanel.TabIndex = 11;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonPanel.Appearance.Options.UseBackColor = true;
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Controls.Add(this.learnMoreLinkLabel);
            this.buttonPanel.Location = new System.Drawing.Point(20, 475);
            this.buttonPanel.Name = "panelControl1";
            this.buttonPanel.Size = new System.Drawing.Size(720, 34);
            this.buttonPanel.TabIndex = 13;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(638, 5);
            this.closeButton.Name = "simpleButton1";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 10;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // learnMoreLinkLabel
            // 
            this.learnMoreLinkLabel.AutoSize = true;
            this.learnMoreLinkLabel.Location = new System.Drawing.Point(9, 10);
            this.learnMoreLinkLabel.Name = "linkLabel1";
            this.learnMoreLinkLabel.Size = new System.Drawing.Size(160, 13);
            this.learnMoreLinkLabel.TabIndex = 2;
            this.learnMoreLinkLabel.TabStop = true;
            this.learnMoreLinkLabel.Text = "Learn more about integration";
            this.learnMoreLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.learnMoreLinkLabel_LinkClicked);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // licenseDetailsControl
            // 
            this.licenseDetailsControl.Location = new System.Drawing.Point(20, 9);
            this.licenseDetailsControl.MaximumSize = new System.Drawing.Size(720, 450);
            this.licenseDetailsControl.MinimumSize = new System.Drawing.Size(720, 390);
            this.licenseDetailsControl.Name = "termsAndConditionsCtrl";
            this.licenseDetailsControl.Size = new System.Drawing.Size(720, 450);
            this.licenseDetailsControl.TabIndex = 14;
            // 
            // LicenseActivationForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(761, 533);
            this.Controls.Add(this.licenseDetailsControl);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.separatorPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(760, 595);
            this.Name = "LorreDorIntegrationWindow";
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Welcome to Vantora LINQ Reference Lab Integration";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.separatorPanel, 0);
            this.Controls.SetChildIndex(this.buttonPanel, 0);
            this.Controls.SetChildIndex(this.licenseDetailsControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
