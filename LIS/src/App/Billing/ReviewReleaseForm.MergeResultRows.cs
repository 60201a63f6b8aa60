using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
namespace App.Billing;

internal partial class ReviewReleaseForm : ScannerForm
{
	/// <summary>
	/// Returns the picked result ids plus the distinct case ids; when any picked review is on hold,
	/// only the result ids are returned.
	/// </summary>
	private async Task<IEnumerable<int>> MergeResultRowsAsync(IEnumerable<int> sourceIds, IEnumerable<int> distinctIds)
	{
		var settings = new OrderFilterScope();
		settings.ReviewIds = sourceIds;
		settings.OrderIds = distinctIds;
		var releaseReviews = reviewOrders.Where(settings.IsReviewIdSelectedForRelease).ToList();
		// Held reviews are dropped here, so checks, saves, confirmations and validations below
		// never touch their results.
		var list2 = releaseReviews.Where(DelegateCache.Instance.IsNotOnHoldForResults).ToList();
		List<OrderResultDTO> list3 = list2.SelectMany(DelegateCache.Instance.GetResultsForDisplay).Where(settings.IsOrderIdSelectedForFilter).ToList();
		List<int> orderIds = list3.Select(DelegateCache.Instance.GetDisplayResultId).ToList();
		List<int> list6 = list3.Where(DelegateCache.Instance.IsSelectedResultTypeForExport).Select(DelegateCache.Instance.GetExportResultId).ToList();
		List<int> caseIds = list2.SelectMany(DelegateCache.Instance.GetMicrobiologyResultsForExport).Where(settings.IsMicrobiologyOrderIdSelected).Select(DelegateCache.Instance.GetMicrobiologyExportId).Distinct().ToList();
		List<int> reviewIds = list3.Where(DelegateCache.Instance.IsPanelTestForExport).Select(DelegateCache.Instance.GetPanelExportId).ToList();
		List<int> releaseIds = list3.Where(DelegateCache.Instance.IsSpecialTestTypeForExport).Select(DelegateCache.Instance.GetSpecialExportId).ToList();
		// Each action runs only when it has ids, and in this fixed order: check, save review,
		// confirm release, validate.
		if (list6.Any())
		{
			await CheckResultsAsync(list6);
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
		List<ReviewReleaseOrderDTO> list8 = releaseReviews.Where(DelegateCache.Instance.IsOnHoldForExport).ToList();
		if (!list8.Any())
		{
			return orderIds.Concat(caseIds);
		}
		var u = new OrderIdListFilter();
		string text = "";
		if (releaseReviews.Any())
		{
			text = list8.Select(DelegateCache.Instance.GetExportOrderCode).Aggregate(DelegateCache.Instance.JoinExportKey);
		}
		// Picked orders that produced no displayed result are the ones still blocked, and only
		// their results are listed as held tests.
		u.OrderIds = settings.OrderIds.Except(orderIds).ToList();
		List<OrderResultDTO> list9 = list8.SelectMany(DelegateCache.Instance.GetResultsForPrint).Where(u.IsOrderIdSelectedInList).ToList();
		string text2 = "";
		if (list9.Any())
		{
			text2 = list9.Select(DelegateCache.Instance.GetPrintTestName).Aggregate(DelegateCache.Instance.JoinPrintKey);
		}
		List<CaseReleaseDTO> list10 = list8.SelectMany(DelegateCache.Instance.GetCasesForPrint).Where(DelegateCache.Instance.IsCaseOnHoldForPrint).ToList();
		// Each suffix is added only when its list has more than one entry, so the message reads as
		// plural.
		string text3 = ((list9.Count() > 1) ? ResourceStrings.GetString2(8867) : "");
		string text4 = ((releaseReviews.Count() > 1) ? ResourceStrings.GetString2(8867) : "");
		string text5 = ((list10.Count() > 1) ? ResourceStrings.GetString2(8867) : "");
		// The held cases are offered for release, keyed by their case ids.
		MessageDialogs.ShowMessage(ResourceStrings.GetString2(209907) + text3 + ResourceStrings.GetString2(209944) + text2 + ResourceStrings.GetString2(396548) + text4 + ResourceStrings.GetString2(209944) + text + ResourceStrings.GetString2(396675) + text5 + ResourceStrings.GetString2(396465) + text5 + ResourceStrings.GetString2(13297) + list10.Select(DelegateCache.Instance.GetCasePrintCode).Aggregate(DelegateCache.Instance.JoinCasePrintKey), ReviewCases, list10.Select(DelegateCache.Instance.GetCaseId2), ResourceStrings.GetString2(396486) + text5, ReviewStage.Deleted, ResourceStrings.GetString2(396505), ParentForm);
		return orderIds;
	}
}
