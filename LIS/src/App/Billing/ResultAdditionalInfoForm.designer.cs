using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace App.Billing
{
    partial class ResultAdditionalInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager mri = new System.ComponentModel.ComponentResourceManager(typeof(ResultAdditionalInfoForm));
            this.comboConfirmationReason = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkProperlyLabeled = new DevExpress.XtraEditors.CheckEdit();
            this.memoSpecimenIntegrity = new DevExpress.XtraEditors.MemoEdit();
            this.commentPanelResult = new LIS.Express.Controls.ExpressCommentPanel();
            this.labelComment = new DevExpress.XtraEditors.LabelControl();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.labelSpecimenIntegrity = new DevExpress.XtraEditors.LabelControl();
            this.checkEmptyTubesLeft = new LabeledStatusBox();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboConfirmationReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProperlyLabeled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSpecimenIntegrity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(546, 4);
            // 
            // comboConfirmationReason
            // 
            this.comboConfirmationReason.Location = new System.Drawing.Point(357, 100);
            this.comboConfirmationReason.Name = ResourceStrings.GetString2(211865);
            this.comboConfirmationReason.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboConfirmationReason.Size = new System.Drawing.Size(167, 20);
            this.comboConfirmationReason.TabIndex = 2;
            // 
            // checkProperlyLabeled
            // 
            this.checkProperlyLabeled.Location = new System.Drawing.Point(357, 27);
            this.checkProperlyLabeled.Name = ResourceStrings.GetString2(211894);
            this.checkProperlyLabeled.Properties.Caption = ResourceStrings.GetString2(211915);
            this.checkProperlyLabeled.Size = new System.Drawing.Size(167, 19);
            this.checkProperlyLabeled.TabIndex = 1;
            // 
            // memoSpecimenIntegrity
            // 
            this.memoSpecimenIntegrity.Location = new System.Drawing.Point(0, 31);
            this.memoSpecimenIntegrity.Name = ResourceStrings.GetString2(211966);
            this.memoSpecimenIntegrity.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.memoSpecimenIntegrity.Size = new System.Drawing.Size(339, 89);
            this.memoSpecimenIntegrity.TabIndex = 0;
            // 
            // commentPanelResult
            // 
            this.commentPanelResult.CommentsText = "";
            this.commentPanelResult.FormattedText = "";
            this.commentPanelResult.IgnoredOnSearch = false;
            this.commentPanelResult.Location = new System.Drawing.Point(0, 145);
            this.commentPanelResult.Name = ResourceStrings.GetString2(211991);
            this.commentPanelResult.PlaneText = ResourceStrings.GetString2(105620);
            this.commentPanelResult.ShowCommentButton = true;
            this.commentPanelResult.Size = new System.Drawing.Size(546, 105);
            this.commentPanelResult.TabIndex = 3;
            // 
            // labelComment
            // 
            this.labelComment.Appearance.FontSizeDelta = 1;
            this.labelComment.Appearance.Options.UseFont = true;
            this.labelComment.Location = new System.Drawing.Point(0, 126);
            this.labelComment.Name = ResourceStrings.GetString2(154358);
            this.labelComment.Size = new System.Drawing.Size(131, 14);
            this.labelComment.TabIndex = 6;
            this.labelComment.Text = ResourceStrings.GetString2(212014);
            // 
            // buttonSave
            // 
            this.buttonSave.ImageOptions.Image = ((System.Drawing.Image)(mri.GetObject(ResourceStrings.GetString2(190827))));
            this.buttonSave.Location = new System.Drawing.Point(475, 256);
            this.buttonSave.Name = ResourceStrings.GetString2(106261);
            this.buttonSave.Size = new System.Drawing.Size(71, 23);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = ResourceStrings.GetString2(212057);
            this.buttonSave.Click += new System.EventHandler(this.ButtonSaveClick);
            // 
            // labelSpecimenIntegrity
            // 
            this.labelSpecimenIntegrity.Appearance.FontSizeDelta = 1;
            this.labelSpecimenIntegrity.Appearance.Options.UseFont = true;
            this.labelSpecimenIntegrity.Location = new System.Drawing.Point(0, 12);
            this.labelSpecimenIntegrity.Name = ResourceStrings.GetString2(105493);
            this.labelSpecimenIntegrity.Size = new System.Drawing.Size(104, 14);
            this.labelSpecimenIntegrity.TabIndex = 8;
            this.labelSpecimenIntegrity.Tag = ResourceStrings.GetString2(105522);
            this.labelSpecimenIntegrity.Text = ResourceStrings.GetString2(212076);
            this.labelSpecimenIntegrity.UseMnemonic = false;
            // 
            // checkEmptyTubesLeft
            // 
            this.checkEmptyTubesLeft.AutoSize = true;
            this.checkEmptyTubesLeft.LabelText = ResourceStrings.GetString2(212113);
            this.checkEmptyTubesLeft.Location = new System.Drawing.Point(357, 75);
            this.checkEmptyTubesLeft.Name = ResourceStrings.GetString2(208241);
            this.checkEmptyTubesLeft.BadgeVisible = true;
            this.checkEmptyTubesLeft.Size = new System.Drawing.Size(143, 19);
            this.checkEmptyTubesLeft.TabIndex = 9;
            this.checkEmptyTubesLeft.TabStop = false;
            this.checkEmptyTubesLeft.Tag = ResourceStrings.GetString2(105522);
            this.checkEmptyTubesLeft.LabelUseMnemonic = false;
            // 
            // ResultAdditionalInfoForm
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
            this.ClientSize = new System.Drawing.Size(546, 291);
            this.Controls.Add(this.checkEmptyTubesLeft);
            this.Controls.Add(this.labelSpecimenIntegrity);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.commentPanelResult);
            this.Controls.Add(this.comboConfirmationReason);
            this.Controls.Add(this.checkProperlyLabeled);
            this.Controls.Add(this.memoSpecimenIntegrity);
            this.IconOptions.Icon = ((System.Drawing.Icon)(mri.GetObject(ResourceStrings.GetString2(212154))));
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings.GetString2(212233);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ResourceStrings.GetString2(212278);
            this.Controls.SetChildIndex(this.memoSpecimenIntegrity, 0);
            this.Controls.SetChildIndex(this.checkProperlyLabeled, 0);
            this.Controls.SetChildIndex(this.comboConfirmationReason, 0);
            this.Controls.SetChildIndex(this.commentPanelResult, 0);
            this.Controls.SetChildIndex(this.labelComment, 0);
            this.Controls.SetChildIndex(this.buttonSave, 0);
            this.Controls.SetChildIndex(this.labelSpecimenIntegrity, 0);
            this.Controls.SetChildIndex(this.checkEmptyTubesLeft, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboConfirmationReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkProperlyLabeled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSpecimenIntegrity.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit comboConfirmationReason;
        private DevExpress.XtraEditors.CheckEdit checkProperlyLabeled;
        private DevExpress.XtraEditors.MemoEdit memoSpecimenIntegrity;
        private LIS.Express.Controls.ExpressCommentPanel commentPanelResult;
        private DevExpress.XtraEditors.LabelControl labelComment;
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        private DevExpress.XtraEditors.LabelControl labelSpecimenIntegrity;
        private LabeledStatusBox checkEmptyTubesLeft;
    }
}
