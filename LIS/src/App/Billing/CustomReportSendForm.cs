/*
 * Shows a fixed dialog that asks whether to send one custom report to support. On Send, it loads
 * the report by id, builds a body from its id, name and template, attaches the stored report file,
 * mails it to the support address from resources, and then marks the report as sent. While this
 * runs, a splash locks the form, and the splash is closed in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class CustomReportSendForm : ScannerForm
    {
        /// <summary>
        /// Id used both to load the report and to update its status; the parameterless constructor
        /// leaves it at 0.
        /// </summary>
        private int customReportId;

        private System.ComponentModel.IContainer components;
        private SimpleButton buttonSendEmail;
        private SimpleButton buttonCancel;
        private LabelControl labelMessage;
        private PanelControl topPanel;
        private SimpleButton buttonBack;

        public CustomReportSendForm()
        {
            InitializeComponent();
        }

        public CustomReportSendForm(int customReportID, CustomReportStatus customReportStatus)
            : this()
        {
            customReportId = customReportID;
        }

        /// <summary>
        /// Async method to send email
        /// </summary>
        private async Task SendEmailToSupport()
        {
            string subject = "Custom report";

            // The one service instance serves the load and the status update, and it is disposed
            // only after both have finished.
            using (var reportService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomReportService>())
            {
                // get the selected custom report
                CustomReportDTO customReport = await Task.Run(() => reportService.GetCustomReportById(customReportId));

                // The name and template lines end in "<br>"; e.g. name "Lab A" appends "Custom
                // Report Name: Lab A<br>".
                StringBuilder bodyBuilder = new StringBuilder();
                bodyBuilder.Append(string.Format("CustomReportId: {0}", customReport.Id));
                bodyBuilder.Append("Custom Report Name: " + customReport.Name + "<br>");
                bodyBuilder.Append("Report Template: " + customReport.ReportTemplate + "<br>");

                // The stored report bytes are attached as name plus ".xml"; e.g. "Lab A" gives
                // "Lab A.xml".
                MemoryStream ms = new MemoryStream(customReport.ReportBinary.ReportFile);

                System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(ms, customReport.Name + ".xml");

                string supportAddress = LIS.Properties.Resources.SupportEmailAddress;
                await Task.Run(() =>
                {
                    MailHelper.SendEmail(supportAddress, subject, bodyBuilder.ToString(), null, attachment);
                });

                // Runs only after the send returns without throwing, so a failed send leaves the
                // status unchanged.
                await Task.Run(() =>
                {
                    reportService.UpdatecustomReportStatus(customReportId, CustomReportStatus.Sended);
                });
            }
        }

        /// <summary>
        /// Send email of the selected custom report to support. Body email is the custom report
        /// information and the report file is attached
        /// </summary>
        private async void buttonSendEmail_Click(object sender, EventArgs e)
        {
            // The splash locks the parent form until the send has finished or failed.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Sending email to support...", false, false, ParentFormState.Locked);
            // Any exception from loading, sending or updating still reaches the finally, so the
            // splash never stays open.
            try
            {
                await SendEmailToSupport();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Designer components are released only on explicit disposal, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Send, Cancel and Back set the OK, Cancel and Ignore dialog results for the caller.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomReportSendForm));
            this.buttonSendEmail = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.labelMessage = new LabelControl();
            this.topPanel = new PanelControl();
            this.buttonBack = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(504, 4);
            // 
            // buttonSendEmail
            // 
            this.buttonSendEmail.DialogResult = DialogResult.OK;
            this.buttonSendEmail.ImageOptions.Image = LIS.Properties.Resources.SendNotification;
            this.buttonSendEmail.Location = new Point(237, 104);
            this.buttonSendEmail.Name = "buttonSendEmail";
            this.buttonSendEmail.Size = new Size(126, 23);
            this.buttonSendEmail.TabIndex = 1;
            this.buttonSendEmail.Text = "Send";
            this.buttonSendEmail.Click += new EventHandler(this.buttonSendEmail_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.buttonCancel.Location = new Point(369, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(126, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // labelMessage
            // 
            this.labelMessage.AllowHtmlString = true;
            this.labelMessage.Appearance.Options.UseTextOptions = true;
            this.labelMessage.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelMessage.Location = new Point(59, 27);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(384, 26);
            this.labelMessage.TabIndex = 3;
            this.labelMessage.Text = "Send this custom report to support?";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.ContentImage = ((Image)(resources.GetObject("topPanel.ContentImage")));
            this.topPanel.Location = new Point(6, 19);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new Size(47, 39);
            this.topPanel.TabIndex = 4;
            // 
            // buttonBack
            // 
            this.buttonBack.DialogResult = DialogResult.Ignore;
            this.buttonBack.ImageOptions.Image = LIS.Properties.Resources.ArrowLeft;
            this.buttonBack.Location = new Point(105, 104);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(126, 23);
            this.buttonBack.TabIndex = 5;
            this.buttonBack.Text = "Back";
            // 
            // CustomReportSendForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(504, 139);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSendEmail);
            this.FormBorderEffect = FormBorderEffect.Default;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomReportSendForm";
            this.Text = "Send to support";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.buttonSendEmail, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.labelMessage, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.buttonBack, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
