/*
 * Refreshes the interpretation fields of a toxicology test from clinical-range tables read through
 * a unit of work. RefreshSpecificCut handles numeric results: it finds the best numeric range for
 * the test and value, copies the flag, result text, report value, cutoff and comment onto the
 * test, and then recomputes the prescription verification. RefreshAlphaClinicalRange handles text
 * results by matching the ReportAs text against text ranges. When there is no input or no range is
 * found, the shared clearing step blanks the derived fields, so values from an earlier run do not
 * remain.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class ToxicologyHelper
    {
        public static void RefreshSpecificCut(this IToxicologyTest toxicologyTest, IUnitOfWork context)
        {
            // A test without a numeric result cannot be placed in a range, so its derived fields
            // are blanked.
            if (!toxicologyTest.DecimalResult.HasValue)
            {
                ClearResults(toxicologyTest);
                return;
            }

            ClinicalRangeSpecificCut clinicalRangeSpecificCut =
                context.GetRepository<ClinicalRangeSpecificCut>()
                    .GetBestClinicalRange(toxicologyTest.TestId, (decimal)toxicologyTest.DecimalResult);

            if (clinicalRangeSpecificCut == null)
            {
                ClearResults(toxicologyTest);
                return;
            }

            // A range with no flag is reported as N.
            toxicologyTest.Flag = (clinicalRangeSpecificCut.Flag ?? SpecificCutOffFlag.N)
                .ValueToString(true);

            toxicologyTest.SpecialResult = clinicalRangeSpecificCut.Result
                .ValueToString(true);

            toxicologyTest.ReportAs = clinicalRangeSpecificCut.GetVirtualResult((decimal)toxicologyTest.DecimalResult);
            toxicologyTest.Cutoff = clinicalRangeSpecificCut.VirtualCutoff();
            toxicologyTest.ClinicalRangeComment = clinicalRangeSpecificCut.InternalComment;

            // Verification is recomputed only on this success path; the early returns above leave
            // it as it was.
            toxicologyTest.RefreshToxicologyVerification();
        }

        public static void RefreshAlphaClinicalRange(this IToxicologyTest toxicologyTest, IUnitOfWork context)
        {
            if (string.IsNullOrEmpty(toxicologyTest.ReportAs))
            {
                ClearResults(toxicologyTest);
                return;
            }

            // Ranges are matched on the test id, the report text and the current local time.
            ClinicalRangeAlpha clinicalRangeAlpha =
                context.GetRepository<ClinicalRangeAlpha>()
                    .GetMatchingClinicalRange(
                        toxicologyTest.TestId,
                        DateTime.Now,
                        toxicologyTest.ReportAs);
            if (clinicalRangeAlpha != null)
            {
                toxicologyTest.SpecialResult = clinicalRangeAlpha.Result;
                toxicologyTest.AlphaFlag = clinicalRangeAlpha.Flag == ResultFlagAlpha.N
                    ? ResultFlagAlpha.N
                    : clinicalRangeAlpha.Flag;
                // Reference range and cutoff get the same value, and an empty range text becomes
                // null rather than an empty string.
                toxicologyTest.ReferenceRange = toxicologyTest.Cutoff =
                    !string.IsNullOrEmpty(clinicalRangeAlpha.ReferenceRange)
                        ? clinicalRangeAlpha.ReferenceRange
                        : null;
                toxicologyTest.ClinicalRangeComment = clinicalRangeAlpha.ReportComment;
            }
            else
            {
                // ReportAs is the lookup input, so it is saved before clearing and put back; only
                // the derived fields end up blank.
                var reportAs = toxicologyTest.ReportAs;
                ClearResults(toxicologyTest);
                toxicologyTest.ReportAs = reportAs;
            }
        }

        private static void ClearResults(this IToxicologyTest toxicologyTest)
        {
            // ClinicalRangeComment and the verification fields are not changed here.
            toxicologyTest.Flag = string.Empty;
            toxicologyTest.SpecialResult = string.Empty;
            toxicologyTest.ReportAs = "";
            toxicologyTest.Cutoff = "";
            toxicologyTest.ReferenceRange = "";
            toxicologyTest.AlphaFlag = ResultFlagAlpha.N;
        }

        private static void RefreshToxicologyVerification(this IToxicologyTest toxicologyTest)
        {
            var orderMedicationIds = toxicologyTest.OrderMedicationIds;
            var testMedicationIds = toxicologyTest.MedicationIds;

            // Outcomes by case: no medications on either side gives a blank value; medications on
            // the test but none ordered expect a negative result; any overlap between ordered and
            // test medications expects a positive result; no overlap expects a negative one.
            // Example: ordered {3} and test {3, 8} with a positive result give Match, and with a
            // negative result give Unexpected.
            if (orderMedicationIds.Count == 0 && testMedicationIds.Count == 0)
            {
                toxicologyTest.ToxicologyVerificationValue = "";
                return;
            }

            if (orderMedicationIds.Count == 0)
            {
                toxicologyTest.ToxicologyVerification = toxicologyTest.IsToxicologyNegative
                    ? ToxicologyRxVerification.Match
                    : ToxicologyRxVerification.Unexpected;
                return;
            }

            if (orderMedicationIds.Any(t => testMedicationIds.Contains(t)))
            {
                toxicologyTest.ToxicologyVerification = toxicologyTest.IsToxicologyPositive
                    ? ToxicologyRxVerification.Match
                    : ToxicologyRxVerification.Unexpected;
                return;
            }

            toxicologyTest.ToxicologyVerification = toxicologyTest.IsToxicologyNegative
                ? ToxicologyRxVerification.Match
                : ToxicologyRxVerification.Unexpected;
        }
    }
}
