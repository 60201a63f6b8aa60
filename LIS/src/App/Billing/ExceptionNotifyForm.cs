/*
 * Shows an error dialog for an exception. The constructor builds a text report from the exception,
 * its inner exception and any Entity Framework validation errors, and puts it in a read-only box.
 * It also writes the report to the log and mails it on a background task. The window opens
 * collapsed, and the details link switches it between two fixed heights. The buttons either exit
 * the application or start a new copy of the executable and then exit.
 */
using DevExpress.XtraEditors;
using LIS.Forms.Main;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.ComponentModel;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class ExceptionNotifyForm : ScannerForm
    {
        /// <summary>
        /// Starts false and is true while the form is at SmallHeight, so calling either sizing
        /// method twice in a row does nothing the second time.
        /// </summary>
        private bool _isCollapsed;
        private const int SmallHeight = 250;
        private const int BigHeight = 536;

        private IContainer components;
        private PanelControl pnlTop;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblHelp;
        private PanelControl pnlRight;
        private LabelControl lnkExpend;
        private PictureBox picTools;
        private LabelControl lblMessage;
        private PanelControl pnlDetails;
        private TextBox txtException;
        private LabelControl lblNotifyException;
        private LabelControl lnkHelp;
        private LabelControl lnkApplicationExceptionFormLink;

        public ExceptionNotifyForm(Exception exception)
        {
            try
            {
                SplashHelper.CloseSplash(false);
                InitializeComponent();
            }

            catch (Exception ex)
            {
                // These two exception types are logged twice: once with an extra resource message
                // and once by the general call below.
                if (ex is Win32Exception || ex is TargetInvocationException)
                {
                    LISLogger.WriteErrorLog(ex, ResourceStrings.GetString2(137791));
                }

                LISLogger.WriteErrorLog(ex);
            }

            // The link wired to btnClose_Click is the only control that closes just this dialog.
            // Hiding it and the control box leaves restart or exit as the ways out.
            if (exception is OutOfMemoryException)
            {
                lblNotifyException.Visible = false;
                ControlBox = false;
            }

            var validationMessage = string.Empty;
            var dbValidationException = exception as DbEntityValidationException;

            // Each entity adds a header line plus two indented lines per failed property. For
            // example, one entity with two bad fields adds 1 + 4 lines after the opening line.
            if (dbValidationException != null)
            {
                validationMessage = @"ValidationExceptions:" + Environment.NewLine;
                foreach (var validationResult in dbValidationException.EntityValidationErrors)
                {
                    validationMessage += ResourceStrings.GetString2(143686) + Environment.NewLine;
                    foreach (var error in validationResult.ValidationErrors)
                    {
                        validationMessage += $"  Invalid field: {error.PropertyName}" + Environment.NewLine;
                        validationMessage += $"    Error details: {error.ErrorMessage}" + Environment.NewLine;
                    }
                }
            }

            // The report is the exception's ToString, then the inner exception on a new line if
            // there is one, then the validation block if one was built.
            var message = exception == null
                ? @"No exception body available"
                : $@"Exception: {exception}{(exception.InnerException != null ? Environment.NewLine + exception.InnerException : string.Empty)}{(!string.IsNullOrEmpty(validationMessage) ? Environment.NewLine + validationMessage : string.Empty)}";

            txtException.Text = message;

            SetHeight();
            SendError(message);

            // The constructor does not wait for the mail task.
            Task.Run(() => MailHelper.SendErrorReport(@"Error message", message));
        }

        #region Send report

        /// <summary>
        /// Writes one line, such as "Unhandled exception! Error message: &lt;text&gt;".
        /// </summary>
        private void SendError(string errorMessage = null)
        {
            LISLogger.WriteErrorLog(@"Unhandled exception! " + string.Join(": ", new object[]
            {
                @"Error message", errorMessage
            }));
        }

        #endregion

        #region Window methods

        private void SetHeight()
        {
            if (_isCollapsed)
            {
                return;
            }
            _isCollapsed = true;

            // The minimum is set first, then Size, then the maximum. All three end up equal, so
            // the height can't be dragged.
            MinimumSize = new Size(MinimumSize.Width, SmallHeight);
            Size = MinimumSize;
            MaximumSize = MinimumSize;

            lnkExpend.Text = @"View Details";
        }

        private void ExpendHeight()
        {
            if (!_isCollapsed)
            {
                return;
            }

            _isCollapsed = false;
            // The maximum is raised before Size so the new height isn't clamped by the old 250
            // limit.
            MaximumSize = new Size(MinimumSize.Width, BigHeight);
            Size = MaximumSize;
            MinimumSize = MaximumSize;

            lnkExpend.Text = @"Collapse";
        }

        /// <summary>
        /// This private Close hides Form.Close within the class, so the calls to Close() here exit
        /// the whole application after setting the main form's flag.
        /// </summary>
        private void Close()
        {
            ExpressMainForm.Instance.ForceExit = true;
            
            Application.Exit();
        }

        private void Restart()
        {
            // The new process is started before this one exits.
            Process.Start(Application.ExecutablePath);
            Close();
        }

        #endregion

        #region Events

        private void lnkExpend_Click(object sender, EventArgs e)
        {
            if (_isCollapsed)
            {
                ExpendHeight();
                return;
            }
            SetHeight();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Restart();
        }

        private void lnkHelp_Click(object sender, EventArgs e)
        {
            Restart();
        }

        /// <summary>
        /// base.Close closes only this dialog; it is wired to lblNotifyException.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void lnkApplicationExceptionFormLink_Click(object sender, EventArgs e)
        {
            Process.Start(LIS.Properties.Resources.NotifyErrorFormLink);
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlTop is docked to the top at 178 px and pnlDetails fills the rest, so the exception
        /// text shows only when the form is expanded.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ExceptionNotifyForm));
            pnlTop = new PanelControl();
            lnkApplicationExceptionFormLink = new LabelControl();
            lnkHelp = new LabelControl();
            lblNotifyException = new LabelControl();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            lblHelp = new LabelControl();
            pnlRight = new PanelControl();
            lnkExpend = new LabelControl();
            picTools = new PictureBox();
            lblMessage = new LabelControl();
            pnlDetails = new PanelControl();
            txtException = new TextBox();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)pnlTop).BeginInit();
            pnlTop.SuspendLayout();
            ((ISupportInitialize)pnlRight).BeginInit();
            pnlRight.SuspendLayout();
            ((ISupportInitialize)picTools).BeginInit();
            ((ISupportInitialize)pnlDetails).BeginInit();
            pnlDetails.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Location = new Point(20, 10);
            HeaderPanel.Margin = new Padding(4);
            HeaderPanel.Size = new Size(528, 4);
            // 
            // pnlTop
            // 
            pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlTop.Controls.Add(lnkApplicationExceptionFormLink);
            pnlTop.Controls.Add(lnkHelp);
            pnlTop.Controls.Add(lblNotifyException);
            pnlTop.Controls.Add(btnOK);
            pnlTop.Controls.Add(btnCancel);
            pnlTop.Controls.Add(lblHelp);
            pnlTop.Controls.Add(pnlRight);
            pnlTop.Controls.Add(lblMessage);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(20, 14);
            pnlTop.Name = ResourceStrings.GetString2(109167);
            pnlTop.Size = new Size(528, 178);
            pnlTop.TabIndex = 1;
            // 
            // lnkApplicationExceptionFormLink
            // 
            lnkApplicationExceptionFormLink.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lnkApplicationExceptionFormLink.Appearance.ForeColor = SystemColors.Highlight;
            lnkApplicationExceptionFormLink.Appearance.Options.UseFont = true;
            lnkApplicationExceptionFormLink.Appearance.Options.UseForeColor = true;
            lnkApplicationExceptionFormLink.Cursor = Cursors.Hand;
            lnkApplicationExceptionFormLink.Location = new Point(3, 73);
            lnkApplicationExceptionFormLink.Name = ResourceStrings.GetString2(134729);
            lnkApplicationExceptionFormLink.Size = new Size(259, 16);
            lnkApplicationExceptionFormLink.TabIndex = 21;
            lnkApplicationExceptionFormLink.Text = ResourceStrings.GetString2(137061);
            lnkApplicationExceptionFormLink.Click += lnkApplicationExceptionFormLink_Click;
            // 
            // lnkHelp
            // 
            lnkHelp.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lnkHelp.Appearance.ForeColor = SystemColors.Highlight;
            lnkHelp.Appearance.Options.UseFont = true;
            lnkHelp.Appearance.Options.UseForeColor = true;
            lnkHelp.Cursor = Cursors.Hand;
            lnkHelp.Location = new Point(95, 92);
            lnkHelp.Name = ResourceStrings.GetString2(137158);
            lnkHelp.Size = new Size(80, 16);
            lnkHelp.TabIndex = 20;
            lnkHelp.Text = ResourceStrings.GetString2(137181);
            lnkHelp.Click += lnkHelp_Click;
            // 
            // lblNotifyException
            // 
            lblNotifyException.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNotifyException.Appearance.ForeColor = SystemColors.Highlight;
            lblNotifyException.Appearance.Options.UseFont = true;
            lblNotifyException.Appearance.Options.UseForeColor = true;
            lblNotifyException.Cursor = Cursors.Hand;
            lblNotifyException.Location = new Point(3, 114);
            lblNotifyException.Name = ResourceStrings.GetString2(137212);
            lblNotifyException.Size = new Size(52, 16);
            lblNotifyException.TabIndex = 16;
            lblNotifyException.Text = ResourceStrings.GetString2(137237);
            lblNotifyException.Click += btnClose_Click;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(146, 143);
            btnOK.Name = ResourceStrings.GetString2(137254);
            btnOK.Size = new Size(127, 23);
            btnOK.TabIndex = 19;
            btnOK.Text = ResourceStrings.GetString2(137281);
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(6, 143);
            btnCancel.Name = ResourceStrings.GetString2(137304);
            btnCancel.Size = new Size(127, 23);
            btnCancel.TabIndex = 18;
            btnCancel.Text = ResourceStrings.GetString2(137325);
            btnCancel.Click += btnCancel_Click;
            // 
            // lblHelp
            // 
            lblHelp.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblHelp.Appearance.ForeColor = SystemColors.Highlight;
            lblHelp.Appearance.Options.UseFont = true;
            lblHelp.Appearance.Options.UseForeColor = true;
            lblHelp.Location = new Point(3, 92);
            lblHelp.Name = ResourceStrings.GetString2(134673);
            lblHelp.Size = new Size(86, 16);
            lblHelp.TabIndex = 17;
            lblHelp.Text = ResourceStrings.GetString2(137334);
            // 
            // pnlRight
            // 
            pnlRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlRight.Controls.Add(lnkExpend);
            pnlRight.Controls.Add(picTools);
            pnlRight.Dock = DockStyle.Right;
            pnlRight.Location = new Point(434, 0);
            pnlRight.Name = ResourceStrings.GetString2(137361);
            pnlRight.Size = new Size(94, 178);
            pnlRight.TabIndex = 16;
            // 
            // lnkExpend
            // 
            lnkExpend.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lnkExpend.Appearance.ForeColor = SystemColors.Highlight;
            lnkExpend.Appearance.Options.UseFont = true;
            lnkExpend.Appearance.Options.UseForeColor = true;
            lnkExpend.Cursor = Cursors.Hand;
            lnkExpend.Location = new Point(5, 145);
            lnkExpend.Name = ResourceStrings.GetString2(137380);
            lnkExpend.Size = new Size(79, 16);
            lnkExpend.TabIndex = 15;
            lnkExpend.Text = @"View Details";
            lnkExpend.Click += lnkExpend_Click;
            // 
            // picTools
            // 
            picTools.Image = LIS.Properties.Resources.Tools;
            picTools.Location = new Point(8, 26);
            picTools.Name = ResourceStrings.GetString2(106194);
            picTools.Size = new Size(82, 85);
            picTools.TabIndex = 2;
            picTools.TabStop = false;
            // 
            // lblMessage
            // 
            lblMessage.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMessage.Appearance.Options.UseFont = true;
            lblMessage.Location = new Point(3, 24);
            lblMessage.Name = ResourceStrings.GetString2(106327);
            lblMessage.Size = new Size(365, 28);
            lblMessage.TabIndex = 15;
            lblMessage.Text = ResourceStrings.GetString2(137407);
            // 
            // pnlDetails
            // 
            pnlDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlDetails.Controls.Add(txtException);
            pnlDetails.Dock = DockStyle.Fill;
            pnlDetails.Location = new Point(20, 192);
            pnlDetails.Name = ResourceStrings.GetString2(135127);
            pnlDetails.Size = new Size(528, 324);
            pnlDetails.TabIndex = 2;
            // 
            // txtException
            // 
            txtException.BackColor = Color.Gainsboro;
            txtException.Dock = DockStyle.Fill;
            txtException.Location = new Point(0, 0);
            txtException.Multiline = true;
            txtException.Name = ResourceStrings.GetString2(137627);
            txtException.ReadOnly = true;
            txtException.ScrollBars = ScrollBars.Vertical;
            txtException.Size = new Size(528, 324);
            txtException.TabIndex = 3;
            // 
            // ExceptionNotifyForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(568, BigHeight);
            Controls.Add(pnlDetails);
            Controls.Add(pnlTop);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(137654));
            IconOptions.ShowIcon = false;
            Margin = new Padding(4);
            MaximumSize = new Size(602, 598);
            MinimizeBox = false;
            MinimumSize = new Size(602, 200);
            Name = ResourceStrings.GetString2(137721);
            Padding = new Padding(20, 10, 20, 20);
            Text = ResourceStrings.GetString2(137754);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(pnlTop, 0);
            Controls.SetChildIndex(pnlDetails, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)pnlTop).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((ISupportInitialize)pnlRight).EndInit();
            pnlRight.ResumeLayout(false);
            pnlRight.PerformLayout();
            ((ISupportInitialize)picTools).EndInit();
            ((ISupportInitialize)pnlDetails).EndInit();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
