/*
 * Builds the DevExpress layout of ResultEntryForm2 on top of panels, buttons and grids that
 * already exist on the form, and adds four controls of its own: a three-option radio group over
 * the result grid, an info label, a comment panel and a checked filter box. BuildLayout suspends
 * layout and begins initialisation on each inherited control first, sets every property, and only
 * then ends initialisation and resumes layout, so the form lays itself out once. It also wires the
 * radio group and comment panel to handlers on the form. Two helpers follow: one asks whether any
 * result in the matching orders passes a filter for a run, and one turns a finished task's
 * integers into results.
 */
namespace App.Billing
{
    using DevExpress.XtraEditors;
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using System.ComponentModel;

    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        private void BuildLayout()
        {
            // Looks up button images and the form icon by resource name among the resources stored
            // for the ResultEntryForm2 type.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultEntryForm2));
            // Only these four controls are created here; HeaderPanel2, GridPanel, ActionPanel and
            // the other controls used below are not, so they must already be assigned when this
            // runs or the calls on them throw NullReferenceException.
            this.DisplayModeGroup = new DevExpress.XtraEditors.RadioGroup();
            this.infoLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentPanel = new LIS.Express.Controls.ExpressCommentPanel();
            this.filterCheckBox = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).BeginInit();
            // Each BeginInit and SuspendLayout here is paired with an EndInit and ResumeLayout at
            // the end of the method, in the same control order, so property changes in between do
            // not trigger layout passes.
            this.HeaderPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridPanel)).BeginInit();
            this.GridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).BeginInit();
            this.ActionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayModeGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel2
            // 
            this.HeaderPanel2.Controls.Add(this.filterCheckBox);
            // SetChildIndex(x, 0) moves x to the front of the z-order, so each call pushes the
            // earlier ones back; after these four the order from front is filterCheckBox,
            // EditOrderButton, MinusOrderButton, PrintButton.
            this.HeaderPanel2.Controls.SetChildIndex(this.PrintButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.MinusOrderButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.EditOrderButton, 0);
            this.HeaderPanel2.Controls.SetChildIndex(this.filterCheckBox, 0);
            // 
            // GridPanel
            // 
            this.GridPanel.Controls.Add(this.DisplayModeGroup);
            // The panel is 1278 by 344 while ResultData inside it is 1272 by 338, a margin of 6
            // pixels in each dimension.
            this.GridPanel.Size = new System.Drawing.Size(1278, 344);
            this.GridPanel.Controls.SetChildIndex(this.ResultData, 0);
            // Bringing DisplayModeGroup to front after ResultData makes the radio group at (1122,
            // 6) draw over the grid rather than behind it.
            this.GridPanel.Controls.SetChildIndex(this.DisplayModeGroup, 0);
            // 
            // ActionPanel
            // 
            this.ActionPanel.Controls.Add(this.infoLabel);
            this.ActionPanel.Controls.Add(this.commentPanel);
            // The panel starts at y 650 and is 34 high, so it ends at 684, the client height set
            // for the form; its width of 1278 matches the client width.
            this.ActionPanel.Location = new System.Drawing.Point(0, 650);
            this.ActionPanel.Size = new System.Drawing.Size(1278, 34);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeResultsCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.IncludeOrdersCheck, 0);
            this.ActionPanel.Controls.SetChildIndex(this.commentPanel, 0);
            // Same front-ordering as above: infoLabel ends frontmost, then commentPanel,
            // IncludeOrdersCheck and IncludeResultsCheck.
            this.ActionPanel.Controls.SetChildIndex(this.infoLabel, 0);
            // 
            // PrintButton
            // 
            this.PrintButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            // DevExpress applies Appearance.Font only when UseFont is set; without this line the
            // button keeps its default font.
            this.PrintButton.Appearance.Options.UseFont = true;
            this.PrintButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(213446))));
            // The three header buttons sit on one row at y 7 and are spaced 140 pixels apart: 864,
            // 1004 and 1144.
            this.PrintButton.Location = new System.Drawing.Point(864, 7);
            // 
            // OrderData
            // 
            this.OrderData.IsEmbedded = true;
            // 
            // ResultData
            // 
            this.ResultData.IsEmbedded = true;
            this.ResultData.Size = new System.Drawing.Size(1272, 338);
            // 
            // MinusOrderButton
            // 
            this.MinusOrderButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.MinusOrderButton.Appearance.Options.UseFont = true;
            this.MinusOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(190827))));
            this.MinusOrderButton.Location = new System.Drawing.Point(1004, 7);
            // 
            // EditOrderButton
            // 
            this.EditOrderButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.EditOrderButton.Appearance.Options.UseFont = true;
            this.EditOrderButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(193570))));
            this.EditOrderButton.Location = new System.Drawing.Point(1144, 7);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // DisplayModeGroup
            // 
            this.DisplayModeGroup.Location = new System.Drawing.Point(1122, 6);
            this.DisplayModeGroup.Name = ResourceStrings.GetString2(167658);
            this.DisplayModeGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DisplayModeGroup.Properties.ColumnIndent = 0;
            // Three columns for three items; with Flow layout the items wrap within the 156 by 24
            // box.
            this.DisplayModeGroup.Properties.Columns = 3;
            this.DisplayModeGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(16649)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(214939)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ResourceStrings.GetString2(6093))});
            this.DisplayModeGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.DisplayModeGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DisplayModeGroup.Size = new System.Drawing.Size(156, 24);
            this.DisplayModeGroup.TabIndex = 3;
            // OnCheckEmpty runs every time the selected display option changes, including any
            // change made from code.
            this.DisplayModeGroup.SelectedIndexChanged += new System.EventHandler(this.OnCheckEmpty);
            // 
            // infoLabel
            // 
            this.infoLabel.Appearance.FontSizeDelta = 1;
            this.infoLabel.Appearance.Options.UseFont = true;
            this.infoLabel.Location = new System.Drawing.Point(631, 12);
            this.infoLabel.Name = ResourceStrings.GetString2(193332);
            this.infoLabel.Size = new System.Drawing.Size(53, 14);
            this.infoLabel.TabIndex = 78;
            this.infoLabel.Text = ResourceStrings.GetString2(13781);
            // The label starts hidden; BuildLayout never shows it, so other code must set Visible
            // to display it.
            this.infoLabel.Visible = false;
            // 
            // commentPanel
            // 
            this.commentPanel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(202076), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.commentPanel.Appearance.Options.UseFont = true;
            // Both texts start empty, while PlaneText is loaded from the resources.
            this.commentPanel.CommentsText = "";
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            this.commentPanel.Location = new System.Drawing.Point(631, 32);
            this.commentPanel.Name = ResourceStrings.GetString2(214954);
            this.commentPanel.PlaneText = ResourceStrings.GetString2(105620);
            this.commentPanel.ShowCommentButton = true;
            this.commentPanel.Size = new System.Drawing.Size(647, 122);
            this.commentPanel.TabIndex = 77;
            // Starts hidden like infoLabel above.
            this.commentPanel.Visible = false;
            // Validated fires after the panel loses focus and passes validation, so
            // ApplyCommentsToNotes sees the finished edit and not every keystroke.
            this.commentPanel.Validated += new System.EventHandler(this.ApplyCommentsToNotes);
            // 
            // filterCheckBox
            // 
            this.filterCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.filterCheckBox.AutoSize = true;
            // Checked and CheckState are both set, so the box starts ticked whichever property
            // other code reads.
            this.filterCheckBox.Checked = true;
            this.filterCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filterCheckBox.Location = new System.Drawing.Point(687, 12);
            this.filterCheckBox.Name = ResourceStrings.GetString2(214995);
            this.filterCheckBox.Size = new System.Drawing.Size(171, 15);
            this.filterCheckBox.TabIndex = 170;
            this.filterCheckBox.Text = ResourceStrings.GetString2(215024);
            // 
            // ResultEntryForm2
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            // Far alignment right-aligns text in left-to-right layouts for controls that take the
            // form's appearance.
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // With Font scaling, layout sizes are stored relative to a 6 by 13 font and rescaled
            // when the runtime font differs.
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1278, 684);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(217304))));
            // The icon is still loaded from resources but is not shown in the title bar.
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(217393);
            this.Text = ResourceStrings.GetString2(217448);
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel2)).EndInit();
            // ResumeLayout(false) skips the immediate layout, and PerformLayout then runs one pass
            // with all children in place.
            this.HeaderPanel2.ResumeLayout(false);
            this.HeaderPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridPanel)).EndInit();
            this.GridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ActionPanel)).EndInit();
            this.ActionPanel.ResumeLayout(false);
            this.ActionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeOrdersCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeResultsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayModeGroup.Properties)).EndInit();
            // The form itself resumes without forcing layout; it is laid out when it is next shown
            // or resized.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns true if some result of the orders that match item passes the run filter, and
        /// false when Orders has no such result.
        /// </summary>
        private bool HasMatchingComment(ResultStandardItem item)
        {
            ResultEntryForm2.RunFilter filter =
                new ResultEntryForm2.RunFilter();
            // The LINQ query below is deferred, so the filter methods read Run only when Any
            // enumerates, after this assignment.
            filter.Run = item;
            System.Collections.Generic.IEnumerable<RatioOrderResult> orders =
                System.Linq.Enumerable.Where<RatioOrderResult>(
                    this.Orders, new System.Func<RatioOrderResult, bool>(
                        filter.MatchesOrderOfRun));
            // For each order that matches the run, its results are flattened through
            // SelectResultsAlt, those failing IsNotNull2 are dropped, and those matching the run's
            // test are kept. Each survivor is cast to ResultStandardItem, which throws
            // InvalidCastException for any other type, and Any stops at the first one passing
            // IsValidRunChanged. The static delegates are created on first use and reused on every
            // later call.
            return
                System.Linq.Enumerable.Any<ResultStandardItem>(
                    System.Linq.Enumerable.Cast<ResultStandardItem>(
                        System.Linq.Enumerable.Where(System.Linq.Enumerable.Where(
                                                         System.Linq.Enumerable.SelectMany<RatioOrderResult, EditableResult>(
                                                             orders, ResultEntryForm2.DelegateCache.OrderTestRunsAlt ?? (ResultEntryForm2.DelegateCache.OrderTestRunsAlt = new System.Func<RatioOrderResult, System.Collections.Generic.IEnumerable<EditableResult>>(
                                                                                       ResultEntryForm2.DelegateCache.Instance.SelectResultsAlt))),
                                                         ResultEntryForm2.DelegateCache.TestRunIsValid ??
                                                         (ResultEntryForm2.DelegateCache.TestRunIsValid =
                                                             new System.Func<EditableResult, bool>(
                                                                 ResultEntryForm2.DelegateCache.Instance.IsNotNull2))),
                                               new System.Func<EditableResult, bool>(
                                                   filter.MatchesTestOfRun))),
                    new System.Func<ResultStandardItem, bool>(
                        filter.IsValidRunChanged));
        }

        /// <summary>
        /// Returns false at once for a task that has not completed, instead of blocking on it.
        /// </summary>
        private bool ValidateCompletedTask(System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<int>> task)
        {
            // IsCompleted is also true for a faulted or canceled task, and reading Result then
            // throws an AggregateException.
            if (task.IsCompleted)
            {
                // The integers are copied into a list before TryBuildResults runs, and its result
                // becomes this method's result.
                return this.TryBuildResults(System.Linq.Enumerable.ToList<int>(task.Result));
            }

            return false;
        }
    }
}
