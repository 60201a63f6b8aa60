/*
 * Turns tree and flyout activity into notifications and visual state for a test-ordering tree.
 * Each public event stores its subscribers in a private delegate field through custom add/remove
 * accessors, and the protected On methods raise those fields. Cell painting reads each node's
 * TreeTestInfo to mark already-inserted and cancelled tests. The physician lookup and the flyout
 * buttons write the chosen physician onto tree records, then the flyout is hidden and the tree
 * refreshed so the painting handler runs again. Helpers confirm new tests with the user and gather
 * test ids, calling the label service for each matched id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing;

internal partial class TestTreeControl : UserControl
{
	/// <summary>
	/// Subscribers are stored in countChanged, which OnRowIndexChanged invokes.
	/// </summary>
	public event System.Action<int> RowIndexChanged
	{
		add
		{
			countChanged += value;
		}
		remove
		{
			countChanged -= value;
		}
	}

	public event EventHandler Refreshed
	{
		add
		{
			refreshedHandler += value;
		}
		remove
		{
			refreshedHandler -= value;
		}
	}

	/// <summary>
	/// Subscribers are stored in testsAdded, so OnTestsSelected is what raises this event.
	/// </summary>
	public event EventHandler<List<TreeTestInfo>> TestsSelected
	{
		add
		{
			testsAdded += value;
		}
		remove
		{
			testsAdded -= value;
		}
	}

	public event EventHandler<List<TreeTestInfo>> TestsRemoved
	{
		add
		{
			testsRemoved += value;
		}
		remove
		{
			testsRemoved -= value;
		}
	}

	/// <summary>
	/// Subscribers are stored in ordersSubmitted; no On method in this part of the class raises it.
	/// </summary>
	public event EventHandler<List<TreeTestInfo>> TestsAdded
	{
		add
		{
			ordersSubmitted += value;
		}
		remove
		{
			ordersSubmitted -= value;
		}
	}

	public event EventHandler Cleared
	{
		add
		{
			changed += value;
		}
		remove
		{
			changed -= value;
		}
	}

	protected virtual void OnRowIndexChanged(int selectedIndex)
	{
		countChanged?.Invoke(selectedIndex);
	}

	protected virtual void OnRefreshed()
	{
		// Copying the field to a local first means a handler removed between the null check and
		// the call cannot cause a null invocation.
		EventHandler testsChanged = refreshedHandler;
		if (testsChanged != null)
		{
			testsChanged(this, EventArgs.Empty);
		}
	}

	protected virtual void OnTestsSelected(List<TreeTestInfo> examinedTests)
	{
		testsAdded?.Invoke(this, examinedTests);
	}

	protected virtual void OnTestsRemoved(List<TreeTestInfo> examinedTests)
	{
		testsRemoved?.Invoke(this, examinedTests);
	}

	protected virtual void OnCleared()
	{
		EventHandler observationsTypedTestsLoaded = changed;
		if (observationsTypedTestsLoaded != null)
		{
			observationsTypedTestsLoaded(this, EventArgs.Empty);
		}
	}

	private void HandleCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
	{
		// Nodes without a TreeTestInfo record keep the tree's default appearance.
		TreeTestInfo treeTestInfo = testTree.GetDataRecordByNode(e.Node) as TreeTestInfo;
		if (treeTestInfo == null)
		{
			return;
		}
		// A selected node always gets the accent colours; an unselected node gets highlight
		// colours only if its test is already inserted, and otherwise keeps its existing colours.
		if (treeTestInfo.IsAlreadyInserted)
		{
			e.Appearance.BackColor = (e.Node.Selected ? AccentColor : HighlightColor);
			e.Appearance.ForeColor = (e.Node.Selected ? LightColor : DarkColor);
		}
		else
		{
			e.Appearance.BackColor = (e.Node.Selected ? AccentColor : e.Appearance.BackColor);
			e.Appearance.ForeColor = (e.Node.Selected ? LightColor : e.Appearance.ForeColor);
		}
		if (treeTestInfo.Cancelled)
		{
			// Strikeout is added on top of the current font, so cancelled tests stay visibly
			// crossed out whether or not they are inserted.
			e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
		}
	}

	private void HandlePhysicianChanged(object sender, EventArgs e)
	{
		TreeOrderingPhysicianInfo treeOrderingPhysicianInfo = (sender as LookUpEdit)?.EditValue as TreeOrderingPhysicianInfo;
		if (treeOrderingPhysicianInfo == null)
		{
			return;
		}
		// The physician goes onto the first filtered node; for arrays and groups it is also copied
		// to every checked node that ForEachNode visits from there.
		TreeListNode treeListNode = GetFilteredNodes().FirstOrDefault();
		if (treeListNode != null)
		{
			TreeTestInfo treeTestInfo = testTree.GetDataRecordByNode(treeListNode) as TreeTestInfo;
			treeTestInfo.TreeOrderingPhysicianInfo = treeOrderingPhysicianInfo;
			if (treeTestInfo.TestType == TestType.Array || treeTestInfo.TestType == TestType.Group)
			{
				ForEachNode<TreeListNode>(treeListNode, delegate(TreeListNode x)
				{
					if (x.Checked)
					{
						TreeTestInfo checkedTestInfo = testTree.GetDataRecordByNode(x) as TreeTestInfo;
						checkedTestInfo.TreeOrderingPhysicianInfo = treeOrderingPhysicianInfo;
					}
				});
			}
		}
	}

	private void HandleFlyoutClosing(object sender, CancelEventArgs e)
	{
		// With more than one filtered node the close is cancelled, so the flyout stays open.
		if (GetFilteredNodes().Count() > 1)
		{
			e.Cancel = true;
		}
	}

	private bool ConfirmSelectedTests(IEnumerable<TreeTestInfo> testsToValidate)
	{
		// Tests that are already inserted need no confirmation; with no new tests the method
		// returns true without prompting.
		List<string> newTestNames = (from x in testsToValidate
			where !x.IsAlreadyInserted
			select x.TestName).ToList();
		if (newTestNames.Any())
		{
			// At most three names are listed, and an extra line is appended when there are more:
			// five new tests show three names plus that line. Only a Yes answer returns true.
			return MessageDialogs.ShowMessage(string.Concat(string.Concat(string.Concat(string.Concat(string.Format(ResourceStrings.GetString2(375098), newTestNames.Count, (newTestNames.Count > 1) ? ResourceStrings.GetString2(18281) : ResourceStrings.GetString2(128173), (newTestNames.Count > 1) ? ResourceStrings.GetString2(375251) : ResourceStrings.GetString2(375244)) + Environment.NewLine + ResourceStrings.GetString2(375260), Environment.NewLine), Environment.NewLine), string.Join(Environment.NewLine, newTestNames.Take(3))), (newTestNames.Count > 3) ? (Environment.NewLine + ResourceStrings.GetString2(105929)) : ""), ReviewStage.Approved, MessageBoxButtons.YesNo, "", ParentForm) == DialogResult.Yes;
		}
		return true;
	}

	private List<LabelDTO> GetLabelsForTests(List<int> testToValidative)
	{
		using LabelTestGroupService labelTestGroupService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LabelTestGroupService>();
		// ToList runs the query before the using declaration disposes the service at the end of
		// the method.
		return labelTestGroupService.GetByTest(testToValidative).ToList();
	}

	private List<int> CollectTestIds(List<int> testToLabel)
	{
		List<int> extraTestIds = new List<int>();
		// A null entry maps to id 0, so it matches only if testToLabel contains 0.
		List<int> matchedTestIds = GetTests().Where((TreeTestInfo x) => testToLabel.Contains(x?.Id ?? 0)).Select((TreeTestInfo x) => x.Id).ToList();
		if (!matchedTestIds.Any())
		{
			extraTestIds = (from x in GetTests().Where((TreeTestInfo x) => x.HasChildren).SelectMany((TreeTestInfo x) => GetTests().Where((TreeTestInfo y) => y.ParentId == x.Id && testToLabel.Contains(y.Id)))
				select x.Id).ToList();
		}
		else
		{
			// Each matched id calls the label service separately, so the service is created once
			// per id.
			matchedTestIds.ForEach(delegate(int testId)
			{
				if (GetLabelsForTests(new List<int> { testId }).Any())
				{
					extraTestIds.Add(testId);
				}
			});
		}
		// Union removes duplicates, so an id that is both matched and labelled appears once: ids
		// [5] with labels on 5 give [5].
		return matchedTestIds.Union(extraTestIds).ToList() ?? new List<int>();
	}

	private void HandleFlyoutButtonClick(object sender, FlyoutPanelButtonClickEventArgs e)
	{
		if (e.Button.Tag.ToString() == ResourceStrings.GetString2(144273))
		{
			GridView physicianView = PhysicianGrid.MainView as GridView;
			if (physicianView == null)
			{
				return;
			}
			// With no selected row, FirstOrDefault gives row handle 0.
			int rowHandle = physicianView.GetSelectedRows().FirstOrDefault();
			if (!(physicianView.GetRow(rowHandle) is TreeOrderingPhysicianInfo treeOrderingPhysicianInfo))
			{
				// Returning here skips hiding the flyout and refreshing the tree.
				return;
			}
			AssignPhysician(treeOrderingPhysicianInfo);
		}
		InfoFlyout.HideBeakForm(true);
		// Refreshing repaints cells so the custom draw handler shows the updated records.
		testTree.Refresh();
	}
}
