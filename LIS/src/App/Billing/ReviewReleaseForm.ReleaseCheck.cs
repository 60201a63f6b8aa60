/*
 * Splits the review orders into those passing IsNotOnHoldOrder, which are released at once, and
 * those passing IsOnHoldOrder, whose codes and held cases are shown to the user in a message
 * dialog. It also turns order result rows into row keys and distinct ids and passes both to a
 * merge step. Each LINQ lambda is a method on DelegateCache.Instance, built once through the ??
 * assignment and kept in a static DelegateCache field for later calls.
 */
namespace App.Billing {
    internal partial class ReviewReleaseForm : ScannerForm {
        protected async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<int>> ReleaseCheckAsync(System.Collections.Generic.IReadOnlyCollection<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO> ReviewReleases) {
            // Ids come from GetReleaseOrderIdForHold for each order passing IsNotOnHoldOrder, in
            // input order. ToList fixes the list, so the Any check, the release call and the
            // return all see the same items.
            var pendingIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(ReviewReleases, DelegateCache.ReviewOrderPredicateB ?? (DelegateCache.ReviewOrderPredicateB = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, bool>(DelegateCache.Instance.IsNotOnHoldOrder))), DelegateCache.ReviewOrderCountB ?? (DelegateCache.ReviewOrderCountB = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, int>(DelegateCache.Instance.GetReleaseOrderIdForHold))));
            if (System.Linq.Enumerable.Any(pendingIds)) {
                // The release is awaited before the dialog is built, so these orders are already
                // released while the user reads the message. With no such orders the call is
                // skipped.
                await this.ReleaseOrdersAsync(pendingIds);
            }
            System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO> heldOrders = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(ReviewReleases, DelegateCache.ReviewOrderPredicateC ?? (DelegateCache.ReviewOrderPredicateC = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, bool>(DelegateCache.Instance.IsOnHoldOrder))));
            if (!System.Linq.Enumerable.Any(heldOrders)) {
                // With no held orders no dialog appears, and the method returns the released ids,
                // which may be empty.
                return pendingIds;
            }
            string orderCodes = "";
            if (System.Linq.Enumerable.Any(ReviewReleases)) {
                // Aggregate folds left with JoinOrderKey, so codes A, B, C become
                // JoinOrderKey(JoinOrderKey(A, B), C). heldOrders is non-empty at this point, so
                // there is a first element to start the fold.
                orderCodes = System.Linq.Enumerable.Aggregate(System.Linq.Enumerable.Select(heldOrders, DelegateCache.ReviewOrderTextA ?? (DelegateCache.ReviewOrderTextA = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, string>(DelegateCache.Instance.GetOrderCode))), DelegateCache.JoinTextA ?? (DelegateCache.JoinTextA = new System.Func<string, string, string>(DelegateCache.Instance.JoinOrderKey)));
            }
            // The cases of every held order are flattened into one list and kept only where
            // IsCaseOnHold is true.
            System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO> heldCases = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(System.Linq.Enumerable.SelectMany(heldOrders, DelegateCache.ReviewOrderCasesA ?? (DelegateCache.ReviewOrderCasesA = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.ReviewReleaseOrderDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO>>(DelegateCache.Instance.GetCases))), DelegateCache.CasePredicateA ?? (DelegateCache.CasePredicateA = new System.Func<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO, bool>(DelegateCache.Instance.IsCaseOnHold))));
            // The same resource suffix is used for both counts. orderPlural is set when there is
            // more than one review order in total, and casePlural when more than one held case is
            // kept. A count of zero or one gives an empty suffix.
            string orderPlural = System.Linq.Enumerable.Count(ReviewReleases) > 1 ? ResourceStrings.GetString2(8867) : "";
            string casePlural = System.Linq.Enumerable.Count(heldCases) > 1 ? ResourceStrings.GetString2(8867) : "";
            // The message text joins resource strings with the order codes, the suffixes and the
            // case codes joined by JoinCaseKey. The case ids from GetCaseId, ReviewCases,
            // ReviewStage.Deleted and the parent form are passed alongside the text.
            System.Windows.Forms.DialogResult dialogResult = MessageDialogs.ShowMessage(ResourceStrings.GetString2(396299) + orderPlural + ResourceStrings.GetString2(209944) + orderCodes + ResourceStrings.GetString2(396338) + casePlural + ResourceStrings.GetString2(396465) + casePlural + ResourceStrings.GetString2(13297) + System.Linq.Enumerable.Aggregate(System.Linq.Enumerable.Select(heldCases, DelegateCache.CaseTextA ?? (DelegateCache.CaseTextA = new System.Func<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO, string>(DelegateCache.Instance.GetCaseCode))), DelegateCache.JoinTextB ?? (DelegateCache.JoinTextB = new System.Func<string, string, string>(DelegateCache.Instance.JoinCaseKey))), this.ReviewCases, System.Linq.Enumerable.Select(heldCases, DelegateCache.CaseCountA ?? (DelegateCache.CaseCountA = new System.Func<MIVITIX.Core.DataTransferObjects.Common.Cases.CaseReleaseDTO, int>(DelegateCache.Instance.GetCaseId))), ResourceStrings.GetString2(396486) + casePlural, ReviewStage.Deleted, ResourceStrings.GetString2(396505), this.ParentForm);
            // The released ids are returned whatever the dialog result.
            return pendingIds;
        }
        
        protected async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<int>> FindResultRowsAsync(System.Collections.Generic.IReadOnlyCollection<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO> Orders) {
            if (!System.Linq.Enumerable.Any(Orders)) {
                return System.Linq.Enumerable.Empty<int>();
            }
            // The row keys keep one entry per order, duplicates included. The ids are
            // de-duplicated, so orders with ids 5, 5, 7 give [5, 7].
            var rowKeys = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(Orders, DelegateCache.ResultCountG ?? (DelegateCache.ResultCountG = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int>(DelegateCache.Instance.GetResultRowKey))));
            System.Collections.Generic.List<int> caseIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(Orders, DelegateCache.ResultCountH ?? (DelegateCache.ResultCountH = new System.Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int>(DelegateCache.Instance.GetResultOrderId)))));
            // Both lists go to MergeResultRowsAsync, and its result is returned unchanged.
            return await this.MergeResultRowsAsync(rowKeys, caseIds);
        }
    }
}
