#region Usings

using System;
using System.Drawing;
using System.Windows.Forms;
using MIVITIX.LIS.Environment;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

#endregion

namespace App.Billing
{
    /// <summary>
    /// Adds a refundable or non-refundable credit to a client or patient account, with a comment.
    /// Opened from the account management screens; closes with OK once the credit is posted.
    /// </summary>
    internal class AddCreditForm : ScannerForm
    {
        #region Private Fields

        private int _sequenceId;
        private Origin _origin;
        private System.ComponentModel.IContainer components;
        private SimpleButton btnSave;
        private LIS.Express.Controls.ExpressCommentPanel cpComment;
        private PanelControl pnlTop;
        private LabelControl lblComments;
        private PanelControl pnlComments;
        private LabelControl lblAmount;
        private MaskedTextEditor txtAmount;
        private CheckEdit chkNonRefundable;

        #endregion

        #region Public Constructors

        public AddCreditForm(int sequenceId, Origin origin)
        {
            InitializeComponent();
            // Nothing can be saved before a non-zero amount is entered.
            AddCreditForm_SetButtons(false);

            txtAmount.EditorTextChanged += AddCreditForm_OnTextChanged;

            _sequenceId = sequenceId;
            _origin = origin;

            txtAmount.Text = LIS.Properties.Resources.Zero;
        }

        private void AddCreditForm_OnTextChanged(object sender, EventArgs e)
        {
            // Save and the comment panel are enabled only for a non-empty, non-zero amount.
            var amount = !string.IsNullOrEmpty(txtAmount.Text.Trim()) && decimal.Parse(txtAmount.Text.Trim()) != decimal.Zero;
            AddCreditForm_SetButtons(amount);
        }

        private void AddCreditForm_SetButtons(bool enabledControls)
        {
            cpComment.Enabled = enabledControls;
            btnSave.Enabled = enabledControls;
        }

        private void AddCreditForm_OnSave(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Executing, null, false, false, ParentFormState.Locked);

            var amount = decimal.Parse(txtAmount.Text.Trim());
            var creditType = chkNonRefundable.Checked ? BillingCreditType.NonRefundable : BillingCreditType.Refundable;
            // Only Client and Patient origins post a credit, as in the refund dialog.
            if (_origin == Origin.Client)
            {
                GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement.AccountManagementClientService>().AddCredit(_sequenceId, amount, creditType, cpComment.CommentsText, UserAuthenticator.CurrentUserId);
            }
            else if (_origin == Origin.Patient)
            {
                GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement.AccountManagementPatientService>().AddCredit(_sequenceId, amount, creditType, cpComment.CommentsText, UserAuthenticator.CurrentUserId);
            }

            SplashHelper.CloseSplash(true);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            btnSave = new SimpleButton();
            cpComment = new LIS.Express.Controls.ExpressCommentPanel();
            pnlTop = new PanelControl();
            lblAmount = new LabelControl();
            lblComments = new LabelControl();
            pnlComments = new PanelControl();
            txtAmount = new MaskedTextEditor();
            chkNonRefundable = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)pnlTop).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlComments).BeginInit();
            pnlComments.SuspendLayout();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSave.Location = new Point(311, 7);
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 84;
            btnSave.Text = ResourceStrings.GetString2(24113);
            btnSave.Click += AddCreditForm_OnSave;
            // 
            // cpComment
            // 
            cpComment.CommentsText = "";
            cpComment.Dock = DockStyle.Fill;
            cpComment.FormattedText = "";
            cpComment.Location = new Point(0, 0);
            cpComment.ShowCommentButton = true;
            cpComment.Size = new Size(396, 225);
            cpComment.TabIndex = 85;
            // 
            // pnlTop
            // 
            pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlTop.Controls.Add(txtAmount);
            pnlTop.Controls.Add(chkNonRefundable);
            pnlTop.Controls.Add(lblAmount);
            pnlTop.Controls.Add(lblComments);
            pnlTop.Controls.Add(btnSave);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 4);
            pnlTop.Size = new Size(396, 89);
            pnlTop.TabIndex = 86;
            // 
            // lblAmount
            // 
            lblAmount.Appearance.FontSizeDelta = 1;
            lblAmount.Appearance.Options.UseFont = true;
            lblAmount.Location = new Point(1, 11);
            lblAmount.Size = new Size(44, 14);
            lblAmount.TabIndex = 90;
            lblAmount.Text = ResourceStrings.GetString2(170995);
            // 
            // chkNonRefundable
            // 
            chkNonRefundable.Location = new Point(109, 36);
            chkNonRefundable.Properties.Caption = ResourceStrings.GetString2(335121);
            chkNonRefundable.Size = new Size(180, 20);
            chkNonRefundable.TabIndex = 93;
            // 
            // lblComments
            // 
            lblComments.Appearance.FontSizeDelta = 1;
            lblComments.Appearance.Options.UseFont = true;
            lblComments.Location = new Point(0, 70);
            lblComments.Size = new Size(53, 14);
            lblComments.TabIndex = 88;
            lblComments.Text = ResourceStrings.GetString2(13781);
            // 
            // pnlComments
            // 
            pnlComments.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlComments.Controls.Add(cpComment);
            pnlComments.Dock = DockStyle.Fill;
            pnlComments.Location = new Point(0, 93);
            pnlComments.Size = new Size(396, 225);
            pnlComments.TabIndex = 87;
            // 
            // txtAmount
            // 
            txtAmount.DisabledForeColor = Color.Empty;
            txtAmount.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtAmount.Location = new Point(111, 8);
            txtAmount.Size = new Size(178, 20);
            txtAmount.TabIndex = 92;
            // 
            // AddCreditForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(396, 318);
            Controls.Add(pnlComments);
            Controls.Add(pnlTop);
            MinimumSize = new Size(430, 325);
            Text = ResourceStrings.GetString2(335230);
            ((System.ComponentModel.ISupportInitialize)pnlTop).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pnlComments).EndInit();
            pnlComments.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
