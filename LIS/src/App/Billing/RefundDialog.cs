/*
 * Shows a fixed credit balance, takes a refund amount, and enables the comment panel and Save
 * button only while that amount is nonzero and no greater than the balance. On Save it parses the
 * amount and posts a refund, with the comment text and current user, to the client or patient
 * account service chosen by the origin passed to the constructor. It then closes with OK.
 */
#region Usings

using System;
using System.Drawing;
using System.Windows.Forms;
using MIVITIX.LIS.Environment;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;

#endregion

namespace App.Billing
{
    internal class RefundDialog : ScannerForm
    {
        #region Private Fields

        private int _sequenceId;
        /// <summary>
        /// Chooses the service that records the refund; an origin other than Client or Patient
        /// records nothing but still closes with OK.
        /// </summary>
        private Origin _origin;
        private decimal _credits;
        private System.ComponentModel.IContainer components;
        private LabelControl lblBalance;
        private SimpleButton btnSave;
        private LIS.Express.Controls.ExpressCommentPanel cpComment;
        private PanelControl pnlTop;
        private LabelControl lblComments;
        private PanelControl pnlComments;
        private LabelControl lblAmount;
        private MaskedTextEditor txtAmount;
        private MaskedTextEditor txtBalance;

        #endregion

        #region Public Constructors

        public RefundDialog(int sequenceId, Origin origin, decimal credits)
        {
            InitializeComponent();
            // Starts with comments and Save disabled until a valid amount is typed.
            RefundDialog_SetButtons(false);

            txtAmount.EditorTextChanged += RefundDialog_OnTextChanged;

            _sequenceId = sequenceId;
            _origin = origin;
            _credits = credits;

            // The balance text set here is parsed back by the text-changed handler as the upper
            // limit for the amount.
            txtBalance.Text = _credits.ToString();
            txtAmount.Text = LIS.Properties.Resources.Zero;
        }

        private void RefundDialog_OnTextChanged(object sender, EventArgs e)
        {
            // With a balance of 50, an amount of 20 or 50 enables Save, while 0, empty text or 60
            // disables it.
            var amount = !string.IsNullOrEmpty(txtAmount.Text.Trim()) && decimal.Parse(txtAmount.Text.Trim()) != decimal.Zero && decimal.Parse(txtAmount.Text.Trim()) <= decimal.Parse(txtBalance.Text.Trim());
            RefundDialog_SetButtons(amount);
            // Only an amount above the balance shows an error; zero or empty text clears it and
            // leaves Save disabled.
            if (!string.IsNullOrEmpty(txtAmount.Text.Trim()) && decimal.Parse(txtAmount.Text) > decimal.Parse(txtBalance.Text))
            {
                SetFieldError(txtAmount, ReviewStage.Submitted, LIS.Properties.Resources.AmountGreaterCredits, ErrorIconAlignment.MiddleRight);
                return;
            }
            ClearFieldError(txtAmount);
        }

        /// <summary>
        /// Comments and Save always share one enabled state.
        /// </summary>
        private void RefundDialog_SetButtons(bool enabledControls)
        {
            cpComment.Enabled = enabledControls;
            btnSave.Enabled = enabledControls;
        }

        private void RefundDialog_OnSave(object sender, EventArgs e)
        {
            // Locks the parent form while the service call runs.
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Executing, null, false, false, ParentFormState.Locked);

            // Save is enabled only after the handler accepted the amount, so it is nonzero and
            // within the balance here.
            var amount = decimal.Parse(txtAmount.Text.Trim());
            if(_origin == Origin.Client)
            {
                GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement.AccountManagementClientService>().AddRefund(_sequenceId, amount, cpComment.CommentsText,UserAuthenticator.CurrentUserId);
            }
            else if(_origin == Origin.Patient)
            {
                GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement.AccountManagementPatientService>().AddRefund(_sequenceId, amount, cpComment.CommentsText,UserAuthenticator.CurrentUserId);
            }

            SplashHelper.CloseSplash(true);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Releases the designer's component container.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Docks the top panel with balance, amount and Save above a panel whose comment editor
        /// fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            lblBalance = new LabelControl();
            btnSave = new SimpleButton();
            cpComment = new LIS.Express.Controls.ExpressCommentPanel();
            pnlTop = new PanelControl();
            lblAmount = new LabelControl();
            lblComments = new LabelControl();
            pnlComments = new PanelControl();
            txtBalance = new MaskedTextEditor();
            txtAmount = new MaskedTextEditor();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlTop).BeginInit();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlComments).BeginInit();
            pnlComments.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(396, 4);
            // 
            // lblBalance
            // 
            lblBalance.Appearance.FontSizeDelta = 1;
            lblBalance.Appearance.Options.UseFont = true;
            lblBalance.Location = new Point(1, 11);
            lblBalance.Name = ResourceStrings.GetString2(160096);
            lblBalance.Size = new Size(82, 14);
            lblBalance.TabIndex = 83;
            lblBalance.Text = ResourceStrings.GetString2(332137);
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSave.Location = new Point(311, 7);
            btnSave.Name = ResourceStrings.GetString2(185404);
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 84;
            btnSave.Text = ResourceStrings.GetString2(24113);
            btnSave.Click += RefundDialog_OnSave;
            // 
            // cpComment
            // 
            cpComment.CommentsText = "";
            cpComment.Dock = DockStyle.Fill;
            cpComment.FormattedText = "";
            cpComment.IgnoredOnSearch = false;
            cpComment.Location = new Point(0, 0);
            cpComment.Name = ResourceStrings.GetString2(331921);
            cpComment.PlaneText = "";
            cpComment.ShowCommentButton = true;
            cpComment.Size = new Size(396, 225);
            cpComment.TabIndex = 85;
            // 
            // pnlTop
            // 
            pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlTop.Controls.Add(txtAmount);
            pnlTop.Controls.Add(txtBalance);
            pnlTop.Controls.Add(lblAmount);
            pnlTop.Controls.Add(lblComments);
            pnlTop.Controls.Add(lblBalance);
            pnlTop.Controls.Add(btnSave);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 4);
            pnlTop.Name = ResourceStrings.GetString2(105724);
            pnlTop.Size = new Size(396, 89);
            pnlTop.TabIndex = 86;
            // 
            // lblAmount
            // 
            lblAmount.Appearance.FontSizeDelta = 1;
            lblAmount.Appearance.Options.UseFont = true;
            lblAmount.Location = new Point(1, 37);
            lblAmount.Name = ResourceStrings.GetString2(159249);
            lblAmount.Size = new Size(44, 14);
            lblAmount.TabIndex = 90;
            lblAmount.Text = ResourceStrings.GetString2(170995);
            // 
            // lblComments
            // 
            lblComments.Appearance.FontSizeDelta = 1;
            lblComments.Appearance.Options.UseFont = true;
            lblComments.Location = new Point(0, 70);
            lblComments.Name = ResourceStrings.GetString2(160634);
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
            pnlComments.Name = ResourceStrings.GetString2(169448);
            pnlComments.Size = new Size(396, 225);
            pnlComments.TabIndex = 87;
            // 
            // txtBalance
            // 
            txtBalance.DisabledForeColor = Color.Empty;
            txtBalance.EditorEnabled = false;
            txtBalance.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtBalance.Location = new Point(111, 8);
            txtBalance.Name = ResourceStrings.GetString2(332170);
            txtBalance.Size = new Size(178, 20);
            txtBalance.TabIndex = 91;
            // 
            // txtAmount
            // 
            txtAmount.DisabledForeColor = Color.Empty;
            txtAmount.MaskKind = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtAmount.Location = new Point(111, 36);
            txtAmount.Name = ResourceStrings.GetString2(294826);
            txtAmount.Size = new Size(178, 20);
            txtAmount.TabIndex = 92;
            // 
            // RefundDialog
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
            ClientSize = new Size(396, 318);
            Controls.Add(pnlComments);
            Controls.Add(pnlTop);
            MinimumSize = new Size(430, 325);
            Name = ResourceStrings.GetString2(332195);
            Text = ResourceStrings.GetString2(332222);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(pnlTop, 0);
            Controls.SetChildIndex(pnlComments, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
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
