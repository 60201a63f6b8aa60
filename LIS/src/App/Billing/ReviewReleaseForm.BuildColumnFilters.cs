/*
 * Registers fifteen text columns for OrderResultDTO rows on a column builder passed in by the
 * caller, as one chain of AddTextColumn calls where each call returns something the next call is
 * made on.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
	internal partial class ReviewReleaseForm
	{
		/// <summary>
		/// Returns nothing, so its whole effect is on the builder it receives, and the builder only
		/// carries these columns after this runs.
		/// </summary>
		private void BuildColumnFilters(GridColumnBuilder5<OrderResultDTO> builder)
		{
			// Each call binds one property through a lambda and passes a DelegateCache.Instance
			// member second, except Flag and Unit, which pass null there. Comments, Reviewed,
			// Released and Status also pass a method fourth, with Reviewed and Released sharing
			// Converters.BoolToYesNo. Comments, Reviewed and Released alone get Priority2.Urgent
			// rather than Priority2.None, and every other argument is the same in all fifteen
			// calls.
			builder
				.AddTextColumn(x => x.Id, DelegateCache.Instance.SortCreatedColumnDescending, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.TestCode, DelegateCache.Instance.ResolveSubjectColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.TestName, DelegateCache.Instance.SetSubjectColumnWidth, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.ResultFormatted, DelegateCache.Instance.TouchReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.CuttFormatted, DelegateCache.Instance.ResolveTotalColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.ReportAs, DelegateCache.Instance.HideInternalColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.RefRange, DelegateCache.Instance.ResolveExtraColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Comments, DelegateCache.Instance.TouchOwnerColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
				.AddTextColumn(x => x.Reviewed, DelegateCache.Instance.HideLockFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
				.AddTextColumn(x => x.Released, DelegateCache.Instance.HideHoldFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
				.AddTextColumn(x => x.Status, DelegateCache.Instance.AlignVerdictColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.OrderCode, DelegateCache.Instance.HideCommentColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Sort, DelegateCache.Instance.HideIdColumn, null, null, null, null, false, Priority2.None, null, false);
		}
	}
}
