/*
 * Carries one toxicology row for by-test reports as get/set properties only; with no constructor
 * or checks, any member left unset keeps its default, which is null for the strings and zero for
 * the numeric and enum members.
 */
using System;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;

using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    /// <summary>
    /// Flat toxicology row for by-test reports; all values are stored as plain strings with no
    /// release logic.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class ToxicologyByTestViewModel
    {
        public int Id { get; set; }

        public string OrderCode { get; set; }

        public string SpecialResult { get; set; }

        public string Comment { get; set; }

        public string ToxicologyVerificationValue { get; set; }

        public string ReportAs { get; set; }

        public string CutOff { get; set; }

        public string ClinicalRangeComment { get; set; }

        /// <summary>
        /// Unlike the text members, this holds a typed enum value; an unset row reads as the enum's
        /// zero value, whatever member that is.
        /// </summary>
        public ToxicologyResultType ToxicologyResultType { get; set; }

        /// <summary>
        /// Kept apart from Id; nothing in this class links the two values.
        /// </summary>
        public int M2MOrderTestId { get; set; }

        public string ScreenOrTestName { get; set; }

        public string Memo { get; set; }

        public string SolvingResults { get; set; }

        public string DilutedResult { get; set; }
    }
}
