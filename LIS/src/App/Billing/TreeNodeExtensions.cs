/*
 * Keeps tree nodes that carry an ordered-test summary in their Tag coloured and labelled.
 * Highlight state is read from the back colour alone. While a node is highlighted, its dimmed
 * state moves into the fore colour, so ToggleHighlight and RefreshColors can switch the highlight
 * on and off without losing it. UpdateText rebuilds the label from the Tag and the node's depth.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal static class TreeNodeExtensions
    {
        /// <summary>
        /// Back colour that marks a node as highlighted. IsHighlighted compares against it, so no
        /// other state may use this back colour.
        /// </summary>
        private static readonly Color SelectedSampleColor = Color.FromArgb(51, 153, 255);

        private static readonly Color CollectedNodeForeColor = Color.White;
        private static readonly Color CollectedNodeBackColor = Color.White;

        private static readonly Color ReceivedNodeForeColor = Color.Black;
        private static readonly Color ReceivedNodeBackColor = Color.DarkGray;

        private static readonly Color SelectedNodeForeColor = Color.White;
        private static readonly Color ChangedNodeForeColor = Color.LightGray;

        /// <summary>
        /// Dimmed is encoded per state: a highlighted node is dimmed when its fore colour is light
        /// gray, and any other node is dimmed when its back colour is dark gray, as
        /// SetInactiveColors sets it.
        /// </summary>
        internal static bool IsDimmed(this TreeNode node)
        {
            return node.IsHighlighted() && node.ForeColor == ChangedNodeForeColor ||
                   !node.IsHighlighted() && node.BackColor == ReceivedNodeBackColor;
        }

        /// <summary>
        /// Does nothing on a node that is already highlighted. Otherwise the dark gray back colour
        /// is about to be replaced, so a dimmed node keeps that flag as a light gray fore colour.
        /// </summary>
        internal static void ToggleHighlight(this TreeNode node)
        {
            if (node.IsHighlighted()) return;

            if (node.IsDimmed())
            {
                node.ForeColor = ChangedNodeForeColor;
            }
            else
            {
                node.ForeColor = CollectedNodeForeColor;
            }

            node.BackColor = SelectedSampleColor;
        }

        /// <summary>
        /// Removes the highlight. A light gray fore colour restores the inactive dark gray look,
        /// and any other fore colour restores black text on white.
        /// </summary>
        internal static void RefreshColors(this TreeNode node)
        {
            if (!node.IsHighlighted()) return;

            if (node.IsDimmed())
            {
                node.BackColor = ReceivedNodeBackColor;
                node.ForeColor = SelectedNodeForeColor;
            }
            else
            {
                node.BackColor = CollectedNodeBackColor;
                node.ForeColor = ReceivedNodeForeColor;
            }
        }

        internal static bool IsHighlighted(this TreeNode node)
        {
            return node.BackColor == SelectedSampleColor;
        }

        internal static void SetInactiveColors(this TreeNode node)
        {
            node.BackColor = ReceivedNodeBackColor;
            node.ForeColor = SelectedNodeForeColor;
        }

        internal static void SetDefaultColors(this TreeNode node)
        {
            node.BackColor = CollectedNodeBackColor;
            node.ForeColor = ReceivedNodeForeColor;
        }

        internal static void UpdateText(this TreeNode node)
        {
            var nodeInfo = node.Tag as OrderedTestSummary;
            node.Text = Get200CharsTreeNodeControlText(nodeInfo, node.Level);
        }

        internal static void SetOrderingPhysician(this TreeNode node,
            string orderingPhysicianFullName, int? orderingPhysicianId)
        {
            var nodeInfo = node.Tag as OrderedTestSummary;
            nodeInfo.OrderingPhysicianFullName = orderingPhysicianFullName;
            nodeInfo.OrderingPhysicianId = orderingPhysicianId;

            node.UpdateText();
        }

        /// <summary>
        /// A missing list is treated as empty, and the new ids are merged in so that a repeated id
        /// appears once.
        /// </summary>
        internal static void AddDocumentIds(this TreeNode node, IEnumerable<int> documentIds)
        {
            var nodeInfo = node.Tag as OrderedTestSummary;
            nodeInfo.DocumentIds = nodeInfo.DocumentIds ?? Enumerable.Empty<int>();
            nodeInfo.DocumentIds = nodeInfo.DocumentIds.Union(documentIds).Distinct();
        }

        internal static void SetDocumentIds(this TreeNode node, IEnumerable<int> documentIds)
        {
            (node.Tag as OrderedTestSummary).DocumentIds = documentIds;
        }

        /// <summary>
        /// Name holds the test id as text, which lets a TreeNodeCollection find this node by that
        /// key.
        /// </summary>
        internal static void SetTestData(this TreeNode childNode, OrderedTestSummary info)
        {
            childNode.Tag = info;
            childNode.Name = info.TestId.ToString();
        }

        internal static OrderedTestSummary GetTestData(this TreeNode childNode)
        {
            return childNode.Tag as OrderedTestSummary;
        }

        /// <summary>
        /// Lays out three columns that end at widths 50, 80 and 95, each width counting an indent
        /// of three per tree level.
        /// </summary>
        private static string Get200CharsTreeNodeControlText(OrderedTestSummary info, int sampleOrTestIndentLevel)
        {
            var space = char.ConvertFromUtf32(160);
            var spacesInNumber = 3;
            var symbolsMovingLeft = 4;

            var report = string.Empty;
            report += $"{info.TestCode}-{StringHelpers.RemoveUnprintableChars(info.TestName)}";

            // Text that is too long is cut so that, with the four-character " ..." suffix, it ends
            // exactly at the column. Example: at level 1 with 60 characters, 60+3 >= 50, so the
            // text is cut to 50-3-4 = 43 characters, and adding " ..." gives 47; then 47+3 = 50.
            if (report.Length + sampleOrTestIndentLevel * spacesInNumber >= 50)
            {
                report = report.Substring(0, 50 - sampleOrTestIndentLevel * spacesInNumber - symbolsMovingLeft);
                report += @" ...";
            }
            // Pads with non-breaking spaces until indent plus text reach 50, so "ABC-Glucose" (11
            // characters) at level 0 gets 39 of them.
            while (report.Length + sampleOrTestIndentLevel * spacesInNumber < 50)
            {
                report = report + space;
            }

            report += StringHelpers.RemoveUnprintableChars(info.OrderingPhysicianFullName);

            // Applies the same cut and padding to the physician column, measured from the label
            // start, so it ends at 80; the reference lab column below ends at 95.
            if (report.Length + sampleOrTestIndentLevel * spacesInNumber >= 80)
            {
                report = report.Substring(0, 80 - sampleOrTestIndentLevel * spacesInNumber - symbolsMovingLeft);
                report += @" ...";
            }
            while (report.Length + sampleOrTestIndentLevel * spacesInNumber < 80)
            {
                report = report + space;
            }

            report += StringHelpers.RemoveUnprintableChars(info.ReferenceLab);

            if (report.Length + sampleOrTestIndentLevel * spacesInNumber >= 95)
            {
                report = report.Substring(0, 95 - sampleOrTestIndentLevel * spacesInNumber - symbolsMovingLeft);
                report += @" ...";
            }
            while (report.Length + sampleOrTestIndentLevel * spacesInNumber < 95)
            {
                report = report + space;
            }

            return report;
        }
    }
}
