using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
	internal partial class ReviewReleaseForm
	{
		/// <summary>
		/// Adds one text column per OrderResultDTO field; grid columns appear in the order the
		/// calls are chained, so reordering these lines reorders the grid.
		/// </summary>
		private void BuildColumnFilters(GridColumnBuilder5<OrderResultDTO> builder)
		{
			// Only Comments, Reviewed and Released pass Priority2.Urgent; every other column uses
			// Priority2.None. Reviewed and Released go through Converters.BoolToYesNo, and
			// Comments and Status go through text lookups, so these four columns show converted
			// text instead of the raw field value.
			builder
				.AddTextColumn(x => x.Id, SortCreatedColumnDescending, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.TestCode, ResolveSubjectColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.TestName, SetSubjectColumnWidth, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.ResultFormatted, TouchReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.CuttFormatted, ResolveTotalColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.ReportAs, HideInternalColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.RefRange, ResolveExtraColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Comments, TouchOwnerColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
				.AddTextColumn(x => x.Reviewed, HideLockFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
				.AddTextColumn(x => x.Released, HideHoldFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
				.AddTextColumn(x => x.Status, AlignVerdictColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.OrderCode, HideCommentColumn, null, null, null, null, false, Priority2.None, null, false)
				.AddTextColumn(x => x.Sort, HideOrderIdColumn, null, null, null, null, false, Priority2.None, null, false);
		}
	}
}
