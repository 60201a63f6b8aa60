/*
 * Lays out the toxicology results form on the panels inherited from ResultEntryForm3, adding a
 * three-item display-mode radio group, an initially hidden hint label and comment panel, and a
 * checked additional-info box. Changing the display mode calls UpdateAvailability, and validating
 * the comment panel calls CopyCommentsToRuns.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
#endregion

namespace App.Billing
{
    #region ToxicologyResultsView
    internal partial class ToxicologyResultsView: ResultEntryForm3
    {
        #region Designer
        #region InitializeComponent
        /// <summary>
        /// Every inherited panel and editor is suspended here before changes and resumed at the
        /// end, so layout runs once after all sizes and child indexes are set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToxicologyResultsView));
            DisplayModeGroup = new DevExpress.XtraEditors.RadioGroup();
            hintLabel = new DevExpress.XtraEditors.LabelControl();
            CommentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            additionalInfoCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            (HeaderPanel2 as ISupportInitialize).BeginInit();
            HeaderPanel2.SuspendLayout();
            (GridPanel as ISupportInitialize).BeginInit();
            GridPanel.SuspendLayout();
            (ActionPanel as ISupportInitialize).BeginInit();
            ActionPanel.SuspendLayout();
            (IncludeOrdersCheck.Properties as ISupportInitialize).BeginInit();
            (IncludeResultsCheck.Properties as ISupportInitialize).BeginInit();
            (RequiredErrorProvider as ISupportInitialize).BeginInit();
            (RecommendedErrorProvider as ISupportInitialize).BeginInit();
            (HeaderPanel as ISupportInitialize).BeginInit();
            (DisplayModeGroup.Properties as ISupportInitialize).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel2
            // 
            HeaderPanel2.Controls.Add(additionalInfoCheckEdit);
            HeaderPanel2.Controls.SetChildIndex(PrintButton, 0);
            HeaderPanel2.Controls.SetChildIndex(MinusOrderButton, 0);
            HeaderPanel2.Controls.SetChildIndex(EditOrderButton, 0);
            HeaderPanel2.Controls.SetChildIndex(additionalInfoCheckEdit, 0);
            // 
            // GridPanel
            // 
            GridPanel.Controls.Add(DisplayModeGroup);
            GridPanel.Size = new Size(1278, 346);
            GridPanel.Controls.SetChildIndex(ResultData, 0);
            GridPanel.Controls.SetChildIndex(DisplayModeGroup, 0);
            // 
            // ActionPanel
            // 
            ActionPanel.Controls.Add(hintLabel);
            ActionPanel.Controls.Add(CommentPanel);
            ActionPanel.Location = new Point(0, 652);
            ActionPanel.Size = new Size(1278, 32);
            ActionPanel.Controls.SetChildIndex(IncludeResultsCheck, 0);
            ActionPanel.Controls.SetChildIndex(IncludeOrdersCheck, 0);
            ActionPanel.Controls.SetChildIndex(CommentPanel, 0);
            ActionPanel.Controls.SetChildIndex(hintLabel, 0);
            // 
            // PrintButton
            // 
            PrintButton.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            PrintButton.Appearance.Options.UseFont = true;
            PrintButton.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(213446));
            PrintButton.Location = new Point(861, 7);
            OrderData.SearchPanelEnabled = true;
            ResultData.SearchPanelEnabled = true;
            ResultData.Size = new Size(1272, 340);
            // 
            // MinusOrderButton
            // 
            MinusOrderButton.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            MinusOrderButton.Appearance.Options.UseFont = true;
            MinusOrderButton.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(190827));
            MinusOrderButton.Location = new Point(1001, 7);
            // 
            // EditOrderButton
            // 
            EditOrderButton.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            EditOrderButton.Appearance.Options.UseFont = true;
            EditOrderButton.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(193570));
            EditOrderButton.Location = new Point(1141, 7);
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // DisplayModeGroup
            // 
            DisplayModeGroup.Location = new Point(1122, 6);
            DisplayModeGroup.Name = ResourceStrings.GetString2(167658);
            DisplayModeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            DisplayModeGroup.Properties.ColumnIndent = 0;
            DisplayModeGroup.Properties.Columns = 3;
            DisplayModeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(16649)), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(214939)), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(6093)) });
            DisplayModeGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            DisplayModeGroup.RightToLeft = RightToLeft.No;
            DisplayModeGroup.Size = new Size(156, 24);
            DisplayModeGroup.TabIndex = 3;
            DisplayModeGroup.SelectedIndexChanged += new EventHandler(UpdateAvailability);
            // 
            // hintLabel
            // 
            hintLabel.Appearance.FontSizeDelta = 1;
            hintLabel.Appearance.Options.UseFont = true;
            hintLabel.Location = new Point(631, 12);
            hintLabel.Name = ResourceStrings.GetString2(193332);
            hintLabel.Size = new Size(53, 14);
            hintLabel.TabIndex = 78;
            hintLabel.Text = ResourceStrings.GetString2(13781);
            hintLabel.Visible = false;
            // 
            // CommentPanel
            // 
            CommentPanel.Appearance.Font = new Font(ResourceStrings.GetString2(202076), 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CommentPanel.Appearance.Options.UseFont = true;
            CommentPanel.CommentsText = "";
            CommentPanel.FormattedText = "";
            CommentPanel.IgnoredOnSearch = false;
            CommentPanel.Location = new Point(631, 32);
            CommentPanel.Name = ResourceStrings.GetString2(214954);
            CommentPanel.PlaneText = ResourceStrings.GetString2(105620);
            CommentPanel.ShowCommentButton = true;
            CommentPanel.Size = new Size(647, 122);
            CommentPanel.TabIndex = 77;
            CommentPanel.Visible = false;
            CommentPanel.Validated += new EventHandler(CopyCommentsToRuns);
            // 
            // additionalInfoCheckEdit
            // 
            additionalInfoCheckEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            additionalInfoCheckEdit.AutoSize = true;
            additionalInfoCheckEdit.Checked = true;
            additionalInfoCheckEdit.CheckState = CheckState.Checked;
            additionalInfoCheckEdit.Location = new Point(680, 12);
            additionalInfoCheckEdit.Name = ResourceStrings.GetString2(214995);
            additionalInfoCheckEdit.Size = new Size(171, 15);
            additionalInfoCheckEdit.TabIndex = 170;
            additionalInfoCheckEdit.Text = ResourceStrings.GetString2(215024);
            // 
            // ToxicologyResultsView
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
            ClientSize = new Size(1278, 684);
            IconOptions.ShowIcon = false;
            Name = ResourceStrings.GetString2(215081);
            Text = ResourceStrings.GetString2(215140);
            (HeaderPanel2 as ISupportInitialize).EndInit();
            HeaderPanel2.ResumeLayout(false);
            HeaderPanel2.PerformLayout();
            (GridPanel as ISupportInitialize).EndInit();
            GridPanel.ResumeLayout(false);
            (ActionPanel as ISupportInitialize).EndInit();
            ActionPanel.ResumeLayout(false);
            ActionPanel.PerformLayout();
            (IncludeOrdersCheck.Properties as ISupportInitialize).EndInit();
            (IncludeResultsCheck.Properties as ISupportInitialize).EndInit();
            (RequiredErrorProvider as ISupportInitialize).EndInit();
            (RecommendedErrorProvider as ISupportInitialize).EndInit();
            (HeaderPanel as ISupportInitialize).EndInit();
            (DisplayModeGroup.Properties as ISupportInitialize).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #endregion

        #region Helpers
        /// <summary>
        /// Returns true when any comment matching the result's order leads to a present
        /// ResultToxicology updated with a different run. An empty comments sequence yields false.
        /// </summary>
        private bool HasMatchingRecord(ResultToxicology result)
        {
            FilterContext context = new FilterContext();
            // The context holds the result, so each predicate below compares against it.
            context.Entry = result;
            return comments
                .Where(context.MatchesEntryOrder)
                .Select(context.FindTestResultForOrder)
                .Where(DelegateCache.Instance.HasValueItem).Cast<ResultToxicology>()
                .Any(context.IsUpdatedWithDifferentRun);
        }

        /// <summary>
        /// Task.Result is read only after the task ran to completion, so this never blocks the UI thread.
        /// A faulted or cancelled task yields false without reading Result.
        /// </summary>
        private bool IsTaskResultValid(Task<IEnumerable<int>> task) =>
            task.Status == TaskStatus.RanToCompletion && TryBuildResults(task.Result.ToList());
        #endregion
    }
    #endregion
}
