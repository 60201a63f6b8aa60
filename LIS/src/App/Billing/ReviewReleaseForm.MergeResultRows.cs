/*
 * Sends the selected release reviews' results to follow-up actions and collects their result ids.
 * Selected reviews that are not on hold for results supply the displayed results, which are
 * narrowed to the selected order ids and split by result type into separate id lists. Each
 * non-empty list goes to its own awaited action. If any selected review is on hold for export, a
 * message lists the held tests, orders and cases, and the returned ids then leave out the case
 * ids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
namespace App.Billing;

internal partial class ReviewReleaseForm : ScannerForm
{
	/// <summary>
	/// Returns the displayed result ids plus the microbiology ids when no review is held, otherwise
	/// only the displayed result ids.
	/// </summary>
	private async Task<IEnumerable<int>> MergeResultRowsAsync(IEnumerable<int> sourceIds, IEnumerable<int> distinctIds)
	{
		var settings = new OrderFilterScope();
		settings.ReviewIds = sourceIds;
		settings.OrderIds = distinctIds;
		// All selected reviews are kept apart from the active ones, because the held reviews among
		// them are reported later.
		var releaseReviews = reviewOrders.Where(settings.IsReviewIdSelectedForRelease).ToList();
		var activeReviews = releaseReviews.Where(DelegateCache.Instance.IsNotOnHoldForResults).ToList();
		List<OrderResultDTO> displayedResults = activeReviews.SelectMany(DelegateCache.Instance.GetResultsForDisplay).Where(settings.IsOrderIdSelectedForFilter).ToList();
		List<int> orderIds = displayedResults.Select(DelegateCache.Instance.GetDisplayResultId).ToList();
		List<int> checkResultIds = displayedResults.Where(DelegateCache.Instance.IsSelectedResultTypeForExport).Select(DelegateCache.Instance.GetExportResultId).ToList();
		// Case ids come from active reviews' microbiology results and are made distinct, so each
		// id is sent only once.
		List<int> caseIds = activeReviews.SelectMany(DelegateCache.Instance.GetMicrobiologyResultsForExport).Where(settings.IsMicrobiologyOrderIdSelected).Select(DelegateCache.Instance.GetMicrobiologyExportId).Distinct().ToList();
		List<int> reviewIds = displayedResults.Where(DelegateCache.Instance.IsPanelTestForExport).Select(DelegateCache.Instance.GetPanelExportId).ToList();
		List<int> releaseIds = displayedResults.Where(DelegateCache.Instance.IsSpecialTestTypeForExport).Select(DelegateCache.Instance.GetSpecialExportId).ToList();
		// Each action runs only when its list has entries, in the order check, save, confirm,
		// validate.
		if (checkResultIds.Any())
		{
			await CheckResultsAsync(checkResultIds);
		}
		if (caseIds.Any())
		{
			await SaveReviewAsync(caseIds);
		}
		if (releaseIds.Any())
		{
			await ConfirmReleaseAsync(releaseIds);
		}
		if (reviewIds.Any())
		{
			await ValidateOrdersAsync(reviewIds);
		}
		List<ReviewReleaseOrderDTO> heldReviews = releaseReviews.Where(DelegateCache.Instance.IsOnHoldForExport).ToList();
		if (!heldReviews.Any())
		{
			return orderIds.Concat(caseIds);
		}
		var blockedOrderFilter = new OrderIdListFilter();
		string heldOrderCodes = "";
		if (releaseReviews.Any())
		{
			// Past the early return heldReviews has at least one element, so the unseeded
			// Aggregate has something to fold.
			heldOrderCodes = heldReviews.Select(DelegateCache.Instance.GetExportOrderCode).Aggregate(DelegateCache.Instance.JoinExportKey);
		}
		// Keeps selected order ids that produced no displayed result id. For example, selected
		// {1,2,3} with displayed {1} gives {2,3}.
		blockedOrderFilter.OrderIds = settings.OrderIds.Except(orderIds).ToList();
		List<OrderResultDTO> heldResults = heldReviews.SelectMany(DelegateCache.Instance.GetResultsForPrint).Where(blockedOrderFilter.IsOrderIdSelectedInList).ToList();
		string heldTestNames = "";
		// Aggregate without a seed throws on an empty sequence, so the join only runs when there
		// are held results.
		if (heldResults.Any())
		{
			heldTestNames = heldResults.Select(DelegateCache.Instance.GetPrintTestName).Aggregate(DelegateCache.Instance.JoinPrintKey);
		}
		List<CaseReleaseDTO> heldCases = heldReviews.SelectMany(DelegateCache.Instance.GetCasesForPrint).Where(DelegateCache.Instance.IsCaseOnHoldForPrint).ToList();
		// A suffix is added only when there is more than one item.
		string testPluralSuffix = ((heldResults.Count() > 1) ? ResourceStrings.GetString2(8867) : "");
		string orderPluralSuffix = ((releaseReviews.Count() > 1) ? ResourceStrings.GetString2(8867) : "");
		string casePluralSuffix = ((heldCases.Count() > 1) ? ResourceStrings.GetString2(8867) : "");
		MessageDialogs.ShowMessage(ResourceStrings.GetString2(209907) + testPluralSuffix + ResourceStrings.GetString2(209944) + heldTestNames + ResourceStrings.GetString2(396548) + orderPluralSuffix + ResourceStrings.GetString2(209944) + heldOrderCodes + ResourceStrings.GetString2(396675) + casePluralSuffix + ResourceStrings.GetString2(396465) + casePluralSuffix + ResourceStrings.GetString2(13297) + heldCases.Select(DelegateCache.Instance.GetCasePrintCode).Aggregate(DelegateCache.Instance.JoinCasePrintKey), ReviewCases, heldCases.Select(DelegateCache.Instance.GetCaseId2), ResourceStrings.GetString2(396486) + casePluralSuffix, ReviewStage.Deleted, ResourceStrings.GetString2(396505), ParentForm);
		// On the held path the microbiology case ids are left out of the returned ids.
		return orderIds;
	}
}
