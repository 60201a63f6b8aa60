/*
 * Shows an order-entry alert tooltip over the test tree, cleans the alert text for display, and
 * tracks which tree nodes are checked. The tooltip handler hit-tests the mouse position, looks up
 * the row's TreeTestInfo and passes its alert through CleanAlertText before showing it. The
 * checked-record and checked-id lists are plain fields, and their getters and setters hand over
 * the list references themselves. CheckNodes and CheckNodesMatchingIds only ever set nodes to
 * Checked, and they do nothing unless the tree uses plain check boxes. UpdateSummaryText rebuilds
 * the hint label from the counts in testInfos.
 */
namespace App.Billing
{
    using System.Linq;
    using LIS.Express.Controls.ExpressTestsTree.ViewModels;

	partial class TestTreeControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Fills e.Info only when all of these hold: no other handler has set it, the event is for
        /// testTree, the mouse is over a row cell, and that cell's column is bound to
        /// HasOrderEntryAlertText of a TreeTestInfo whose HasOrderEntryAlert is true. In every
        /// other case e.Info stays null and this handler adds no tooltip.
        /// </summary>
        private void ShowOrderEntryAlertTooltip(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null)
            {
                if (e.SelectedControl == this.testTree)
                {
                    DevExpress.XtraTreeList.TreeListHitInfo info = this.testTree.CalcHitInfo(e.ControlMousePosition);
                    if (info.InRowCell)
                    {
                        if (info.Column != null)
                        {
                            TreeTestInfo testInfo = this.testTree.GetDataRecordByNode(info.Node) as TreeTestInfo;
                            // The column is matched by comparing its FieldName with the name
                            // GetPropertyName takes from the lambda, so renaming the property
                            // keeps this check in step. testInfo is null when the row's record is
                            // some other type, and the check then fails.
                            if (string.Equals(info.Column.FieldName, this.GetPropertyName<TreeTestInfo>(t => t.HasOrderEntryAlertText)) && testInfo != null && testInfo.HasOrderEntryAlert)
                            {
                                string text = this.CleanAlertText(testInfo.OrderEntryAlert);
                                // The tooltip title is a fixed resource string; only the body
                                // depends on the row's alert.
                                e.Info = new DevExpress.Utils.ToolTipControlInfo(ResourceStrings.GetString2(375309), text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the alert text through a fixed sequence of substitutions whose patterns and
        /// replacements all come from ResourceStrings. Each step works on the output of the step
        /// before it, so reordering the steps changes the result.
        /// </summary>
        private string CleanAlertText(string alertText)
        {
            // These first steps are literal string.Replace calls. They are case-sensitive and
            // treat the search text as plain characters rather than as a pattern.
            string result = alertText.Replace(ResourceStrings.GetString2(279429), ResourceStrings.GetString2(6227));
            result = result.Replace(ResourceStrings.GetString2(214132), ResourceStrings.GetString2(6227));
            result = result.Replace(ResourceStrings.GetString2(279432), string.Empty);

            // From here on the steps are regular expressions. Every one after this first one uses
            // IgnoreCase, so its pattern also matches differently cased input.
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279435), ResourceStrings.GetString2(6227));
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279444), ResourceStrings.GetString2(279479), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279492), ResourceStrings.GetString2(279539), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279554), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279593), ResourceStrings.GetString2(279632), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279649), ResourceStrings.GetString2(279700), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279719), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279766), ResourceStrings.GetString2(279803), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279818), ResourceStrings.GetString2(279867), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279884), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279927), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279964), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(279995), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Several patterns in this group map onto the same replacement strings, so different
            // input forms end up as one output form.
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280026), ResourceStrings.GetString2(279429), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280051), ResourceStrings.GetString2(279429), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280076), ResourceStrings.GetString2(280109), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280114), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280145), ResourceStrings.GetString2(280109), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280174), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(6227), ResourceStrings.GetString2(6227), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280189), ResourceStrings.GetString2(280202), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280209), ResourceStrings.GetString2(6432), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280226), ResourceStrings.GetString2(6435), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280243), ResourceStrings.GetString2(280258), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280267), ResourceStrings.GetString2(5932), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280282), ResourceStrings.GetString2(6432), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280291), ResourceStrings.GetString2(6435), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280300), ResourceStrings.GetString2(280313), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280320), ResourceStrings.GetString2(280331), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280338), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // This literal replacement searches for the same resource string as an earlier step
            // but maps it to a different one, and it runs after all the regex steps.
            result = result.Replace(ResourceStrings.GetString2(214132), ResourceStrings.GetString2(279429));
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280359), ResourceStrings.GetString2(280109), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280380), ResourceStrings.GetString2(280401), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280406), ResourceStrings.GetString2(280427), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280432), ResourceStrings.GetString2(280453), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280458), ResourceStrings.GetString2(280109), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result = System.Text.RegularExpressions.Regex.Replace(result, ResourceStrings.GetString2(280479), ResourceStrings.GetString2(280453), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // The loop bound is read again from result on every pass, and result can shrink or
            // grow as replacements run, so the number of passes depends on the text. Each pass
            // appends a resource string to both find and replace, so later passes search for
            // longer sequences. For example, after three passes find has had its suffix appended
            // three times. replace is used here as a second search string, not as a replacement
            // value.
            string find = ResourceStrings.GetString2(280494);
            string replace = ResourceStrings.GetString2(280501);
            int i = 0;
            while(i < result.Length)
            {
                result = result.Replace(find, ResourceStrings.GetString2(280109));
                result = result.Replace(replace, ResourceStrings.GetString2(280512));
                find += ResourceStrings.GetString2(279429);
                replace += ResourceStrings.GetString2(279432);
                i += 1;
            }

            return result;
        }

        /// <summary>
        /// Any hyperlink click, whatever its target, only raises the control's cleared notification
        /// through OnCleared.
        /// </summary>
        private void OnHyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            this.OnCleared();
        }

        /// <summary>
        /// Returns the field's own list, not a copy, so a caller that adds or removes items changes
        /// the control's checked records.
        /// </summary>
        public System.Collections.Generic.List<SpecimenTypeLine> GetCheckedRecords()
        {
            return checkedRecords;
        }

        /// <summary>
        /// Returns the stored list itself, so callers share it with the control.
        /// </summary>
        public System.Collections.Generic.List<int> GetCheckedIds()
        {
            return selectedIds;
        }

        /// <summary>
        /// Stores the caller's list reference as is. Later changes the caller makes to that list
        /// show up here, and null is stored unchanged.
        /// </summary>
        public void SetCheckedRecords(System.Collections.Generic.List<SpecimenTypeLine> value)
        {
            checkedRecords = value;
        }

        public void SetCheckedIds(System.Collections.Generic.List<int> value)
        {
            selectedIds = value;
        }

        /// <summary>
        /// The query is lazy: check states are read when the result is enumerated, not when this
        /// method returns.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> GetFilteredNodes()
        {
            return testTree.NodesIterator.All.Where((node) => node.CheckState == System.Windows.Forms.CheckState.Checked);
        }

        /// <summary>
        /// Same as GetFilteredNodes, except that it keeps only nodes whose Id is positive, leaving
        /// out node Id 0 and all negative Ids.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> GetSecondaryFilteredNodes()
        {
            return testTree.NodesIterator.All.Where((node) => node.CheckState == System.Windows.Forms.CheckState.Checked && node.Id > 0);
        }

        /// <summary>
        /// Only nodes with a negative Id are considered. Such a node is checked when the
        /// TreeTestInfo held in the column named by the resource string has an Id in nodeIds.
        /// Nothing is ever unchecked.
        /// </summary>
        public void CheckNodes(System.Collections.Generic.IEnumerable<int> nodeIds)
        {
            if (this.testTree.OptionsView.CheckBoxStyle == DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check)
            {
                // nodeIds.Contains runs once per candidate node, so a lazy sequence passed in is
                // enumerated again for each node.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.testTree.NodesIterator.All.Where(node => node.Id < 0 && nodeIds.Contains((node.GetValue(ResourceStrings.GetString2(214237)) as TreeTestInfo).Id)))
                {
                    node.CheckState = System.Windows.Forms.CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Unlike CheckNodes, every node is considered whatever its Id, and the TreeTestInfo comes
        /// from the node's data record rather than from a column value.
        /// </summary>
        public void CheckNodesMatchingIds(System.Collections.Generic.IEnumerable<int> ids)
        {

            if (this.testTree.OptionsView.CheckBoxStyle == DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.testTree.NodesIterator.All)
                {
                    TreeTestInfo testInfo = this.testTree.GetDataRecordByNode(node) as TreeTestInfo;
                    // Matching is by TreeTestInfo.Id. Ids that match no node are ignored, and
                    // nodes that are already checked stay checked.
                    if (ids.Contains<int>(testInfo.Id))
                    {
                        node.CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Looks the node up by key using the test's Id and asks the tree to make it visible. An Id
        /// with no matching node leaves the tree unchanged.
        /// </summary>
        private void RevealTestNode(TreeTestInfo lastTestCheckedValue)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = this.testTree.FindNodeByKeyID(lastTestCheckedValue.Id);
            if (node == null) return;
            int y = this.testTree.MakeNodeVisible(node);
        }

        /// <summary>
        /// Rebuilds HintLabel from testInfos. A null or empty list clears the label; otherwise the
        /// format string is chosen by which counts are non-zero.
        /// </summary>
        private void UpdateSummaryText()
        {
            if (this.testInfos != null)
            {
                if (this.testInfos.Any())
                {
                    // Every test counts as either already inserted or pending, so countDone plus
                    // countPending equals total. countChecked counts IsSelected on its own and can
                    // overlap either group.
                    int countDone = this.testInfos.Count(d => d.IsAlreadyInserted);
                    int countPending = this.testInfos.Count(d => !d.IsAlreadyInserted);
                    int countChecked = this.testInfos.Count(d => d.IsSelected);
                    int total = this.testInfos.Count;

                    // Example: 10 tests with 3 inserted and 2 selected give countDone 3,
                    // countPending 7 and countChecked 2, so the first format is filled with 3, 7,
                    // 2 and 10. With none inserted, the second format gets 10, 2 and 10.
                    if (countDone != 0)
                    {
                        HintLabel.Text = string.Format(ResourceStrings.GetString2(375326), countDone, countPending, countChecked, total);
                    }
                    else if (countPending != 0)
                    {
                        HintLabel.Text = string.Format(ResourceStrings.GetString2(375397), countPending, countChecked, total);
                    }
                    else
                    {
                        HintLabel.Text = string.Format(ResourceStrings.GetString2(375450), countChecked, total);
                    }
                    // Returning here leaves the clearing line below for the null or empty case
                    // only.
                    return;
                }
            }

            HintLabel.Text = string.Empty;
        }
    }
}
