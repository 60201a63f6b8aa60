/*
 * Sets up the review form's result grids and decides which result rows a release or review action
 * should act on. Each Bind method creates a typed grid builder for one grid, keeps it in a field,
 * and wires that grid's row selection and print button. ResolveReleaseRows asks the user before
 * acting on results marked for rerun. The two bar-item methods enable toolbar items from the
 * review and release state of the current rows. GetToxicologyStatus depends on
 * LoadToxicologyStatus having filled its two fields first.
 */
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing;

internal partial class ReviewReleaseForm : ScannerForm
{
	/// <summary>
	/// Returns the ids to act on. It finds the requested results across reviewOrders and warns only
	/// if some are marked for rerun. For example, with ids {1,2,3}, results 1 and 2 found, and 2
	/// marked: Abort keeps {1,2,3}, Retry gives {1}, and any other answer gives nothing.
	/// </summary>
	private IEnumerable<int> ResolveReleaseRows(IEnumerable<int> orderTestResultIds, bool isRelease = false)
	{
		List<OrderResultDTO> matchedResults = reviewOrders.SelectMany((ReviewReleaseOrderDTO order) => DelegateCache.Instance.GetResultsForMarkedRerun(order))
			.Where((OrderResultDTO result) => orderTestResultIds.Contains(result.OrderTestResultId))
			.ToList();
		List<OrderResultDTO> rerunMarkedResults = matchedResults.Where((OrderResultDTO result) => DelegateCache.Instance.IsResultMarkedForReRun(result)).ToList();
		// With no marked results, the input passes through unchanged and no dialog is shown.
		if (!rerunMarkedResults.Any())
		{
			return orderTestResultIds;
		}
		// Aggregate throws on an empty sequence, so this runs only after the Any check above.
		string testNames = rerunMarkedResults.Select((OrderResultDTO result) => DelegateCache.Instance.GetResultTestName(result)).Aggregate((string current, string next) => DelegateCache.Instance.JoinResultKey(current, next));
		// The suffix is added only when more than one test is named.
		string pluralSuffix = ((rerunMarkedResults.Count > 1) ? ResourceStrings.GetString2(8867) : "");
		string actionText = (isRelease ? ResourceStrings.GetString2(209888) : ResourceStrings.GetString2(209869));
		switch (MessageDialogs.ShowMessage(ResourceStrings.GetString2(209907) + pluralSuffix + ResourceStrings.GetString2(209944) + testNames + ResourceStrings.GetString2(209953) + actionText + ResourceStrings.GetString2(210054), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(210071), ResourceStrings.GetString2(210102), ReviewStage.Draft, MessageBoxButtons.AbortRetryIgnore, ResourceStrings.GetString2(128173) + pluralSuffix + ResourceStrings.GetString2(210123), base.ParentForm, SwitchState.Off))
		{
		case DialogResult.Abort:
			return orderTestResultIds;
		case DialogResult.Retry:
			// Retry takes ids from matchedResults, so requested ids that matched no result are
			// dropped as well as the marked ones.
			return matchedResults.Except(rerunMarkedResults).Select((OrderResultDTO result) => result.OrderTestResultId);
		case DialogResult.Cancel:
			return Enumerable.Empty<int>();
		default:
			return Enumerable.Empty<int>();
		}
	}

	/// <summary>
	/// Each Bind call adds another RowSelected handler, so call it once per grid.
	/// </summary>
	private void BindPrimaryGrid()
	{
		editResultsLoader = editResultsGrid.CreateGridBuilder<OrderResultDTO>(ConfigureResultGrid);
		editResultsGrid.RowSelected += UpdateNotesTabCaption;
		editResultsGrid.OnPrintClick(PrintReports);
	}

	private void BindSecondaryGrid()
	{
		casesLoader = editorE.CreateGridBuilder<OrderResultDTO>(ConfigureSortedResultGrid);
		editorE.RowSelected += UpdateDocumentsTabCaption;
		editorE.OnPrintClick(PrintReports);
	}

	private void BindTertiaryGrid()
	{
		documentsLoader = editorF.CreateGridBuilder<OrderResultDTO>(ConfigureGrid);
		editorF.RowSelected += UpdateSummaryCaption;
		editorF.OnPrintClick(PrintReports);
	}

	/// <summary>
	/// When a setting is null, its label constant becomes the display value.
	/// </summary>
	private void LoadToxicologyStatus()
	{
		ResultRulesSettings resultRulesSettings = SettingsStore.GetResultSetting();
		selectedSection = resultRulesSettings.ConsistentToxicology ?? RxVerificationLabelOne;
		selectedCategory = resultRulesSettings.InconsistentToxicology ?? RxVerificationLabelTwo;
	}

	/// <summary>
	/// Maps the first label to selectedSection, the second to selectedCategory, and anything else
	/// to empty. A null status throws because Equals is called on it.
	/// </summary>
	private string GetToxicologyStatus(string status)
	{
		if (status.Equals(RxVerificationLabelOne))
		{
			return selectedSection;
		}
		if (!status.Equals(RxVerificationLabelTwo))
		{
			return string.Empty;
		}
		return selectedCategory;
	}

	private void BindQuaternaryGrid()
	{
		orderResultsPrimary = casesGrid.CreateGridBuilder<OrderResultDTO>(BuildBarItems);
		casesGrid.RowSelected += UpdateOrdersTabCaption;
		casesGrid.OnPrintClick(PrintReports);
	}

	private void BindReportGrid()
	{
		orderResultsQuinary = editorC.CreateGridBuilder<OrderResultDTO>(BuildGridMenu);
		editorC.RowSelected += UpdateMicrobiologyTabCaption;
		editorC.OnPrintClick(PrintReports);
	}

	private void BindMicrobiologyGrid()
	{
		microbiologyGrid = documentsGrid.CreateGridBuilder<OrderMicrobiologyResultDTO>(BuildToolbar);
		documentsGrid.RowSelected += UpdateSelectedCountCaption;
		documentsGrid.OnPrintClick(PrintReports);
	}

	private void UpdateMicrobiologyBarItems(IEnumerable<OrderMicrobiologyResultDTO> results)
	{
		// The list is materialised so the four Any checks enumerate the source only once.
		List<OrderMicrobiologyResultDTO> resultList = results.ToList();
		int resultCount = resultList.Count;
		bool anyReviewed = resultList.Any((OrderMicrobiologyResultDTO result) => DelegateCache.Instance.IsMicroReviewedCheck(result));
		bool anyNotReviewed = resultList.Any((OrderMicrobiologyResultDTO result) => !DelegateCache.Instance.IsMicroReviewedCheck(result));
		bool anyNotReleased = resultList.Any((OrderMicrobiologyResultDTO result) => !DelegateCache.Instance.IsMicroReleasedCheck(result));
		bool anyReleased = resultList.Any((OrderMicrobiologyResultDTO result) => DelegateCache.Instance.IsMicroReleasedCheck(result));
		documentsGrid.SetBarItemEnabled(resultCount > 0, new[] { ResourceStrings.GetString2(210158) });
		documentsGrid.SetBarItemEnabled(resultCount > 0 && anyNotReviewed, new[] { firstBarItemName });
		// The second item needs at least one reviewed result and none released. For example, rows
		// {reviewed, unreleased} and {unreviewed, unreleased} enable the first, second and third
		// items.
		documentsGrid.SetBarItemEnabled(resultCount > 0 && anyReviewed && !anyReleased, new[] { secondBarItemName });
		documentsGrid.SetBarItemEnabled(resultCount > 0 && anyNotReleased, new[] { thirdBarItemName });
	}

	/// <summary>
	/// Follows the same rules as UpdateMicrobiologyBarItems, but for whichever result grid is
	/// passed in.
	/// </summary>
	private void UpdateResultBarItems(ExpressGridEditEntity grid, IEnumerable<OrderResultDTO> results)
	{
		List<OrderResultDTO> resultList = results.ToList();
		int resultCount = resultList.Count;
		bool anyReviewed = resultList.Any((OrderResultDTO result) => DelegateCache.Instance.IsResultReviewedCheck(result));
		bool anyNotReviewed = resultList.Any((OrderResultDTO result) => !DelegateCache.Instance.IsResultReviewedCheck(result));
		bool anyNotReleased = resultList.Any((OrderResultDTO result) => !DelegateCache.Instance.IsResultReleasedCheck(result));
		bool anyReleased = resultList.Any((OrderResultDTO result) => DelegateCache.Instance.IsResultReleasedCheck(result));
		grid.SetBarItemEnabled(resultCount > 0, new[] { ResourceStrings.GetString2(210158) });
		grid.SetBarItemEnabled(resultCount > 0 && anyNotReviewed, new[] { firstBarItemName });
		grid.SetBarItemEnabled(resultCount > 0 && anyReviewed && !anyReleased, new[] { secondBarItemName });
		grid.SetBarItemEnabled(resultCount > 0 && anyNotReleased, new[] { thirdBarItemName });
	}
}
