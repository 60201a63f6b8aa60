/*
 * Lays out the form's header, action and comment controls, and passes a finished task's integers
 * to TryBuildResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace App.Billing {
    internal partial class ToxicologyResultsForm : ResultEntryForm3 {
        #region Init
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToxicologyResultsForm));
            this.commentGroup = new DevExpress.XtraEditors.GroupControl();
            this.commentLabel = new DevExpress.XtraEditors.LabelControl();
            this.comboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.instrumentLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.commentPanelState = new FilterHelpIcon();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.countLabel = new DevExpress.XtraEditors.LabelControl();
            CommentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).BeginInit();
            this.HeaderPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).BeginInit();
            this.ActionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentGroup)).BeginInit();
            this.commentGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel2
            // 
            this.HeaderPanel2.Controls.Add(this.clearButton);
            this.HeaderPanel2.Controls.SetChildIndex(this.PrintButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.MinusOrderButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.EditOrderButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.clearButton, 0);
            // 
            // ActionPanel
            // 
            this.ActionPanel.Controls.Add(this.countLabel);
            this.ActionPanel.Controls.Add(this.CommentPanel);
            this.ActionPanel.Controls.Add(this.commentPanelState);
            this.ActionPanel.Controls.Add(this.commentGroup);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeResultsCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeOrdersCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.commentGroup, 0);
            this.ActionPanel.Controls.SetChildIndex(this.commentPanelState, 0);
            this.ActionPanel.Controls.SetChildIndex(this.CommentPanel, 0);
            this.ActionPanel.Controls.SetChildIndex(this.countLabel, 0);
            // 
            // PrintButton
            // 
            this.PrintButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.PrintButton.Appearance.Options.UseFont = true;
            this.PrintButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("button_EntryPlus.ImageOptions.Image")));
            this.PrintButton.Location = new System.Drawing.Point(724, 6);
            // 
            // OrderData
            // 
            this.OrderData.RunEnabled = true;
            // 
            // ResultData
            // 
            this.ResultData.RunEnabled = true;
            // 
            // MinusOrderButton
            // 
            this.MinusOrderButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.MinusOrderButton.Appearance.Options.UseFont = true;
            this.MinusOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("checkedListBoxEdit_Status.ImageOptions.Image")));
            // 
            // EditOrderButton
            // 
            this.EditOrderButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.EditOrderButton.Appearance.Options.UseFont = true;
            this.EditOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("EditOrderButton.ImageOptions.Image")));
            // 
            // FooterPanel
            // 
            this.FooterPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.FooterPanel.Appearance.Options.UseBackColor = true;
            // 
            // commentGroup
            // 
            this.commentGroup.Controls.Add(this.commentLabel);
            this.commentGroup.Controls.Add(this.comboBox);
            this.commentGroup.Controls.Add(this.saveButton);
            this.commentGroup.Controls.Add(this.instrumentLabel);
            this.commentGroup.Controls.Add(this.commentTextEdit);
            this.commentGroup.Location = new System.Drawing.Point(0, 32);
            this.commentGroup.Name = "groupControlError";
            this.commentGroup.Size = new System.Drawing.Size(591, 53);
            this.commentGroup.TabIndex = 74;
            this.commentGroup.Text = "groupControlErrorError";
            // 
            // commentLabel
            // 
            this.commentLabel.Location = new System.Drawing.Point(219, 25);
            this.commentLabel.Name = "labelErrorCode";
            this.commentLabel.Size = new System.Drawing.Size(27, 13);
            this.commentLabel.TabIndex = 7;
            this.commentLabel.Text = "Code:";
            // 
            // comboBox
            // 
            this.comboBox.Location = new System.Drawing.Point(268, 22);
            this.comboBox.Name = "comboBoxErrorCode";
            this.comboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox.Size = new System.Drawing.Size(140, 20);
            this.comboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox.TabIndex = 6;
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(490, 20);
            this.saveButton.Name = "button_SaveErrorComment";
            this.saveButton.Size = new System.Drawing.Size(96, 23);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "SaveErrorCommentCode";
            this.saveButton.Click += new System.EventHandler(this.OnFormShown);
            // 
            // instrumentLabel
            // 
            this.instrumentLabel.Location = new System.Drawing.Point(12, 25);
            this.instrumentLabel.Name = "labelo";
            this.instrumentLabel.Size = new System.Drawing.Size(38, 13);
            this.instrumentLabel.TabIndex = 3;
            this.instrumentLabel.Text = "User-ID:";
            // 
            // commentTextEdit
            // 
            this.commentTextEdit.Location = new System.Drawing.Point(61, 22);
            this.commentTextEdit.Name = "plainTextEditUserId";
            this.commentTextEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.commentTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.commentTextEdit.Size = new System.Drawing.Size(140, 20);
            this.commentTextEdit.TabIndex = 0;
            // 
            // commentPanelState
            // 
            this.commentPanelState.Location = new System.Drawing.Point(597, 40);
            this.commentPanelState.Name = "buttonCopyToClipboard";
            this.commentPanelState.Size = new System.Drawing.Size(20, 17);
            this.commentPanelState.TabIndex = 13;
            // 
            // clearButton
            // 
            this.clearButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.clearButton.Appearance.Options.UseFont = true;
            this.clearButton.ImageOptions.Image = global::LIS.Properties.Resources.Export;
            this.clearButton.Location = new System.Drawing.Point(864, 6);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(134, 23);
            this.clearButton.TabIndex = 88;
            this.clearButton.Text = "clearButton";
            this.clearButton.Click += new System.EventHandler(this.OnFormLoad);
            // 
            // countLabel
            // 
            this.countLabel.Appearance.FontSizeDelta = 1;
            this.countLabel.Appearance.Options.UseFont = true;
            this.countLabel.Location = new System.Drawing.Point(631, 12);
            this.countLabel.Name = "labelErrorOrCommentDateTime";
            this.countLabel.Size = new System.Drawing.Size(53, 14);
            this.countLabel.TabIndex = 76;
            this.countLabel.Text = "Last saved";
            // 
            // CommentPanel
            // 
            this.CommentPanel.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CommentPanel.Appearance.Options.UseFont = true;
            this.CommentPanel.CommentsText = "";
            this.CommentPanel.Enabled = false;
            this.CommentPanel.FormattedText = "";
            this.CommentPanel.IgnoredOnSearch = false;
            this.CommentPanel.Location = new System.Drawing.Point(631, 32);
            this.CommentPanel.Name = "commentPanelControl";
            this.CommentPanel.PlaneText = "";
            this.CommentPanel.ShowCommentButton = true;
            this.CommentPanel.Size = new System.Drawing.Size(647, 122);
            this.CommentPanel.TabIndex = 75;
            this.CommentPanel.Validated += new System.EventHandler(this.ApplyCommentsText);
            // 
            // ToxicologyResultsForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1278, 726);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "ErrorAndCommentControl";
            this.Text = "ErrorCommentControl";
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).EndInit();
            this.HeaderPanel2.ResumeLayout(false);
            this.HeaderPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).EndInit();
            this.ActionPanel.ResumeLayout(false);
            this.ActionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentGroup)).EndInit();
            this.commentGroup.ResumeLayout(false);
            this.commentGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private bool ProcessCompletedTask(Task<IEnumerable<int>> t)
        {
            // IsCompleted is also true for faulted or cancelled tasks, where reading Result throws
            // AggregateException.
            if (t.IsCompleted){ return this.TryBuildResults(t.Result.ToList()); }
            return false;
        }
    }
}
