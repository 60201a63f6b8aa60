using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Common;

namespace App.Billing
{
    internal partial class ClinicalRangeNumericForm
    {
        /// <summary>
        /// Reads the selected range's report comment through the given service.
        /// </summary>
        private sealed class CommentsContext
        {
            public ClinicalRangeNumericForm Page;
            public ClinicalRangeNumericService RangeService;

            internal string GetSelectedReportComment() => Page.GetSelectedReportComment(RangeService);
        }

        /// <summary>
        /// Writes the comment button's text to the selected range through the given service.
        /// </summary>
        private sealed class ReloadContext
        {
            public ClinicalRangeNumericForm Page;
            public ClinicalRangeNumericService RangeService;

            internal void SaveReportComment() => Page.SaveReportComment(RangeService);
        }

        /// <summary>
        /// Holds the units offered in the unit selector.
        /// </summary>
        private sealed class UnitFilterContext
        {
            public IQueryable<UnitOfMeasureDTO> UnitQuery;

            internal void BuildUnitQuery(LookupEditor<UnitOfMeasureDTO> builder) => ClinicalRangeNumericForm.BuildUnitQuery(UnitQuery, builder);
        }
    }
}
