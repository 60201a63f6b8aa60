/*
 * Edits two required comment texts, internal and report, for an UpdatedResultAdditionalInfo. The
 * caller fills both panels through LoadComments, shows the form, and after an OK result reads
 * Info, which holds a new object with both texts trimmed. Save runs ValidateInput, which marks
 * each empty panel through RequiredErrorProvider and keeps the dialog open until both have text.
 * Closing without a successful Save leaves Info null and DialogResult unset by this class.
 */
namespace App.Billing {
    internal class CommentsDialog : ScannerForm {
        /// <summary>
        /// Backing field for Info, assigned only in SaveButton_Click after validation passes.
        /// </summary>
        private MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo info;
        private System.ComponentModel.IContainer components;
        private LIS.Express.Controls.ExpressCommentPanel internalCommentsPanel;
        private DevExpress.XtraEditors.LabelControl internalCommentsLabel;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.LabelControl reportCommentsLabel;
        private LIS.Express.Controls.ExpressCommentPanel reportCommentsPanel;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        public CommentsDialog() {
            InitializeComponent();
        }
        /// <summary>
        /// Stays null unless Save passed validation.
        /// </summary>
        public MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo Info {
            get {
                return info;
            }
            private set {
                info = value;
            }
        }
        /// <summary>
        /// Copies both texts into the panels; the given object itself is not kept, so later edits
        /// in the dialog never reach it. A null argument throws here.
        /// </summary>
        public void LoadComments(MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo additionalInfo) {
            internalCommentsPanel.CommentsText = additionalInfo.InternalComments;
            reportCommentsPanel.CommentsText = additionalInfo.ReportComments;
        }
        private bool ValidateInput() {
            // Errors are cleared first so a field that has been fixed loses its old marker. Both
            // fields are always checked, so every empty field is flagged at once.
            RequiredErrorProvider.Clear();
            bool isValid = true;
            // Text made only of whitespace counts as empty. If CommentsText is null, Trim throws
            // here.
            if (internalCommentsPanel.CommentsText.Trim() == string.Empty) {
                RequiredErrorProvider.SetError(internalCommentsPanel, LIS.Properties.Resources.RequiredFieldMessage);
                isValid = false;
            }
            if (reportCommentsPanel.CommentsText.Trim() == string.Empty) {
                RequiredErrorProvider.SetError(reportCommentsPanel, LIS.Properties.Resources.RequiredFieldMessage);
                isValid = false;
            }
            return isValid;
        }
        private void ApplyComments(MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo additionalInfo) {
            // The values are stored trimmed, which matches the trimmed test in ValidateInput.
            additionalInfo.InternalComments = internalCommentsPanel.CommentsText.Trim();
            additionalInfo.ReportComments = reportCommentsPanel.CommentsText.Trim();
        }
        /// <summary>
        /// Closes without setting DialogResult or Info, so the caller sees no saved result.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e) {
            Close();
        }
        /// <summary>
        /// When validation fails, nothing is assigned and the form stays open with its error
        /// markers shown.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e) {
            if (ValidateInput()) {
                // A fresh object is filled instead of the one given to LoadComments, so the
                // caller's object stays unchanged until it reads Info after an OK result.
                MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo result = new MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo();
                ApplyComments(result);
                Info = result;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
            // Skipped in the designer so input hooks only attach to a running form.
            if (WinFormsHelpers.IsInDesignMode(this)) {
                return;
            }
            HookInputControls(this);
        }
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            // Pressing Return anywhere in the form clicks Save, so the dialog validates and closes
            // with Info and an OK result. Other keys are not passed to the base handler.
            if (e.KeyCode == System.Windows.Forms.Keys.Return) {
                saveButton.PerformClick();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Releases the designer component container when disposing explicitly, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Both panels start with empty CommentsText, so Save without a prior
        /// LoadComments fails validation on both. Tab order runs internal panel 0, report panel 1,
        /// Close 2, Save 3. Each SetChildIndex call moves a control to the front, so HeaderPanel,
        /// set last, ends up on top.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentsDialog));
            internalCommentsPanel = new LIS.Express.Controls.ExpressCommentPanel();
            internalCommentsLabel = new DevExpress.XtraEditors.LabelControl();
            saveButton = new DevExpress.XtraEditors.SimpleButton();
            closeButton = new DevExpress.XtraEditors.SimpleButton();
            reportCommentsLabel = new DevExpress.XtraEditors.LabelControl();
            reportCommentsPanel = new LIS.Express.Controls.ExpressCommentPanel();
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            SuspendLayout();
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(782, 4);
            internalCommentsPanel.CommentsText = "";
            internalCommentsPanel.FormattedText = "";
            internalCommentsPanel.IgnoredOnSearch = false;
            internalCommentsPanel.Location = new System.Drawing.Point(0, 31);
            internalCommentsPanel.Name = ResourceStrings.GetString2(212309);
            internalCommentsPanel.PlaneText = ResourceStrings.GetString2(105620);
            internalCommentsPanel.ShowCommentButton = true;
            internalCommentsPanel.Size = new System.Drawing.Size(372, 148);
            internalCommentsPanel.TabIndex = 0;
            internalCommentsLabel.Appearance.FontSizeDelta = 1;
            internalCommentsLabel.Appearance.Options.UseFont = true;
            internalCommentsLabel.Location = new System.Drawing.Point(0, 12);
            internalCommentsLabel.Name = ResourceStrings.GetString2(154358);
            internalCommentsLabel.Size = new System.Drawing.Size(104, 14);
            internalCommentsLabel.TabIndex = 6;
            internalCommentsLabel.Text = ResourceStrings.GetString2(212348);
            saveButton.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(190827)));
            saveButton.Location = new System.Drawing.Point(689, 185);
            saveButton.Name = ResourceStrings.GetString2(106261);
            saveButton.Size = new System.Drawing.Size(93, 23);
            saveButton.TabIndex = 3;
            saveButton.Text = ResourceStrings.GetString2(212383);
            saveButton.Click += new System.EventHandler(SaveButton_Click);
            closeButton.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(212402)));
            closeButton.Location = new System.Drawing.Point(578, 185);
            closeButton.Name = ResourceStrings.GetString2(212467);
            closeButton.Size = new System.Drawing.Size(105, 23);
            closeButton.TabIndex = 2;
            closeButton.Text = ResourceStrings.GetString2(212494);
            closeButton.Click += new System.EventHandler(CloseButton_Click);
            reportCommentsLabel.Appearance.FontSizeDelta = 1;
            reportCommentsLabel.Appearance.Options.UseFont = true;
            reportCommentsLabel.Location = new System.Drawing.Point(394, 12);
            reportCommentsLabel.Name = ResourceStrings.GetString2(105557);
            reportCommentsLabel.Size = new System.Drawing.Size(99, 14);
            reportCommentsLabel.TabIndex = 8;
            reportCommentsLabel.Text = ResourceStrings.GetString2(109907);
            reportCommentsPanel.CommentsText = "";
            reportCommentsPanel.FormattedText = "";
            reportCommentsPanel.IgnoredOnSearch = false;
            reportCommentsPanel.Location = new System.Drawing.Point(394, 31);
            reportCommentsPanel.Name = ResourceStrings.GetString2(212521);
            reportCommentsPanel.PlaneText = ResourceStrings.GetString2(105620);
            reportCommentsPanel.ShowCommentButton = true;
            reportCommentsPanel.Size = new System.Drawing.Size(372, 148);
            reportCommentsPanel.TabIndex = 1;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(782, 208);
            ControlBox = false;
            Controls.Add(reportCommentsLabel);
            Controls.Add(reportCommentsPanel);
            Controls.Add(closeButton);
            Controls.Add(saveButton);
            Controls.Add(internalCommentsLabel);
            Controls.Add(internalCommentsPanel);
            IconOptions.Icon = (System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(212556)));
            IconOptions.ShowIcon = false;
            MaximumSize = new System.Drawing.Size(816, 282);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(816, 270);
            Name = ResourceStrings.GetString2(212633);
            SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Auto;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = ResourceStrings.GetString2(212278);
            Controls.SetChildIndex(internalCommentsPanel, 0);
            Controls.SetChildIndex(internalCommentsLabel, 0);
            Controls.SetChildIndex(saveButton, 0);
            Controls.SetChildIndex(closeButton, 0);
            Controls.SetChildIndex(reportCommentsPanel, 0);
            Controls.SetChildIndex(reportCommentsLabel, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
