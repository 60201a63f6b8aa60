/*
 * Recomputes a test run's flag, special result, report text, cutoff and the parent's reference
 * range by looking up a clinical range that matches the run's result. RefreshFlag picks the lookup
 * from the run's result type: numeric types get a numeric flag, alpha and microbiology types match
 * on result text, and specific-cut types take the best range for the decimal result. When there is
 * no input or no matching range, fields are set to null on some paths and to empty strings on
 * others. The public specific-cut refresh also derives a toxicology verification from the order's
 * and the test's medications, using the special result it has just written.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

// ReSharper disable PossibleNullReferenceException

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers {
    [Obsolete("This wont be used anymore.")]
    public static class TestRunHelper {
        /// <summary>
        /// Result types not handled by the switch leave the run unchanged; the specific-cut
        /// repository and context are passed on only to the specific-cut path.
        /// </summary>
        public static void RefreshFlag(this TestRun self, IRepository<ClinicalRangeNumeric> repoNumeric,
            IRepository<ClinicalRangeAlpha> repoAlpha, IRepository<ClinicalRangeAlphaMicro> repoAlphaMicro,
            IRepository<ClinicalRangeSpecificCut> specificCutRepository, string symbol, IUnitOfWork context) {
            switch (self.GetResultType()) {
                case ResultType.NumericValue:
                case ResultType.NumericRange:
                case ResultType.NumericNegative:
                case ResultType.NumericPositive:
                case ResultType.NumericHIVSupplemental:
                    self.RefreshValueValue(repoNumeric, symbol, context);
                    break;
                case ResultType.AlphaResult:
                    self.RefreshAlphaResult(repoAlpha);
                    break;
                case ResultType.AlphaMicrobiology:
                    self.RefreshAlphaMicrobiology(repoAlphaMicro);
                    break;
                case ResultType.SpecificCut:
                    self.RefreshSpecificCut(specificCutRepository, context);
                    break;
            }
        }

        /// <summary>
        /// A flag is computed only when the result text is non-empty, an entry date exists and the
        /// rounded decimal result is available, otherwise Flag becomes null. The patient's gender
        /// and age, the parent test id, the result type and the entry date select the range, and
        /// symbol is passed through unchanged.
        /// </summary>
        private static void RefreshValueValue(this TestRun self,
            IRepository<ClinicalRangeNumeric> repoNumeric,
            string symbol, IUnitOfWork context) {
            decimal? resultResult = self.ResultRoundedInDecimal();
            ResultFlagNumeric? flag = !string.IsNullOrEmpty(self.Result) && self.ResultEnteredDate != null &&
                                      resultResult != null
                ? ClinicalRangeNumericHelper.GetFlagFromResult(repoNumeric,
                    self.GetOrder().PatientGender, self.GetOrder().Patient.Age(), self.Parent.TestId,
                    self.GetResultType(),
                    self.ResultEnteredDate.Value,
                    resultResult.Value, symbol, context)
                : null;
            self.Flag = flag?.ValueToString();
        }

        /// <summary>
        /// When the parent is a plain test whose result type is AlphaResult, the range is matched
        /// against SpecialResult instead of Result.
        /// </summary>
        private static void RefreshAlphaResult(this TestRun self, IRepository<ClinicalRangeAlpha> repoAlpha) {
            bool useSpecialResult = self.Parent != null && self.Parent.Test.Type == TestType.Test &&
                                    self.Parent.Test.ResultType == ResultType.AlphaResult;
            string result = useSpecialResult ? self.SpecialResult : self.Result;

            // A range is looked up only when there is something to match: either a non-empty
            // special result on an alpha-result test, or a result, and in both cases an entry date.
            // The lookup dereferences ResultEnteredDate, so no lookup is made without that date.
            ClinicalRangeAlpha clinicalRange = (!useSpecialResult || string.IsNullOrEmpty(self.SpecialResult)) &&
                                               string.IsNullOrEmpty(self.Result) || self.ResultEnteredDate == null
                ? null
                : ClinicalRangeAlphaHelper.GetMatchingClinicalRange(repoAlpha, self.Parent.TestId,
                    self.ResultEnteredDate.Value, result);

            // With no match only Flag is cleared; the parent's ReferenceRange keeps its previous
            // value.
            if (clinicalRange == null) {
                self.Flag = null;
            } else {
                // A range flagged None yields a null Flag, and an empty reference range is stored
                // as null rather than as an empty string.
                self.Flag = clinicalRange.Flag != ResultFlagAlpha.None ? clinicalRange.Flag.ValueToString() : null;
                self.Parent.ReferenceRange = !string.IsNullOrEmpty(clinicalRange.ReferenceRange)
                    ? clinicalRange.ReferenceRange
                    : null;
            }
        }

        /// <summary>
        /// Unlike the alpha path, the parent's ReferenceRange is reset to null whenever no range
        /// matches or the match has no reference range.
        /// </summary>
        private static void RefreshAlphaMicrobiology(this TestRun self, IRepository<ClinicalRangeAlphaMicro> repository) {
            ClinicalRangeAlphaMicro clinicalRange = string.IsNullOrEmpty(self.Result) || self.ResultEnteredDate == null
                ? null
                : ClinicalRangeAlphaMicroHelper.GetMatchingClinicalRange(repository, self.Parent.TestId,
                    self.ResultEnteredDate.Value,
                    self.Result);

            self.Flag = clinicalRange != null && clinicalRange.Flag != ResultFlagAlpha.None
                ? clinicalRange.Flag.ValueToString()
                : null;
            self.Parent.ReferenceRange = clinicalRange != null && !string.IsNullOrEmpty(clinicalRange.ReferenceRange)
                ? clinicalRange.ReferenceRange
                : null;
        }

        /// <summary>
        /// Blanks fields to empty strings, not null, and also clears the parent's measuring unit,
        /// which ClearResults leaves alone.
        /// </summary>
        private static void ClearSpecificCut(this TestRun self) {
            self.Flag = "";
            self.SpecialResult = "";
            self.ReportAs = "";
            self.Cutoff = "";
            self.Parent.ReferenceRange = "";
            self.Parent.MeasuringUnit = "";
        }

        /// <summary>
        /// Takes its repository from the context and clears through ClearResults when there is no
        /// decimal result or no range. A range without a flag is written as Undefined. It sets the
        /// parent's clinical range comment instead of the reference range and measuring unit.
        /// </summary>
        public static void RefreshSpecificCut(this TestRun self, IUnitOfWork context) {
            decimal? res = self.GetDecimalResult();
            if (res == null) {
                self.ClearResults();
                return;
            }

            ClinicalRangeSpecificCut cr = ClinicalRangeSpecificCutHelper.GetBestClinicalRange(
                context.GetRepository<ClinicalRangeSpecificCut>(),
                self.GetTest().Id, res.Value);
            if (cr == null) {
                self.ClearResults();
                return;
            }

            self.Flag = cr.Flag?.ValueToString() ?? SpecificCutOffFlag.Undefined.ValueToString();
            self.SpecialResult = cr.Result.ValueToString();
            self.ReportAs = cr.GetVirtualResult(res.Value);
            self.Cutoff = cr.VirtualCutoff();
            self.Parent.ClinicalRangeComment = cr.InternalComment;
            // Must run after SpecialResult is assigned, because the verification compares that
            // value.
            self.RefreshToxicologyVerification();
        }

        /// <summary>
        /// Parents of type Test or Profile are handed to the public overload; any other parent type
        /// uses the supplied repository and also fills the parent's reference range and measuring
        /// unit from the range.
        /// </summary>
        private static void RefreshSpecificCut(this TestRun self, IRepository<ClinicalRangeSpecificCut> specificCutRepository,
            IUnitOfWork context) {
            if (self.Parent.Test.Type == TestType.Test || self.Parent.Test.Type == TestType.Profile) {
                self.RefreshSpecificCut(context);
                return;
            }

            if (self.GetDecimalResult() == null) {
                self.ClearSpecificCut();
                return;
            }

            ClinicalRangeSpecificCut cr = ClinicalRangeSpecificCutHelper.GetBestClinicalRange(specificCutRepository,
                self.GetTest().Id, self.GetDecimalResult().Value);
            if (cr == null) {
                self.ClearSpecificCut();
                return;
            }

            // A range without a flag clears the Flag, whereas the public overload writes Undefined
            // in that case.
            self.Flag = cr.Flag?.ValueToString();

            self.SpecialResult = cr.Result.ValueToString();
            self.ReportAs = cr.GetVirtualResult(self.GetDecimalResult().Value);
            self.Cutoff = cr.VirtualCutoff();
            self.Parent.ReferenceRange = cr.VirtualCutoffWithoutMeasuringUnit();
            self.Parent.MeasuringUnit = cr.MeasuringUnitValue();
        }

        /// <summary>
        /// Matches on ReportAs and uses the current time as the lookup date instead of the result's
        /// entry date. An empty ReportAs or no match clears the fields.
        /// </summary>
        public static void RefreshAlphaClinicalRange(this TestRun self, IUnitOfWork context) {
            if (string.IsNullOrEmpty(self.ReportAs)) {
                self.ClearResults();
                return;
            }

            ClinicalRangeAlpha clinicalRange = ClinicalRangeAlphaHelper.GetMatchingClinicalRange(
                context.GetRepository<ClinicalRangeAlpha>(),
                self.Parent.TestId, DateTime.Now, self.ReportAs);

            if (clinicalRange != null) {
                self.SpecialResult = clinicalRange.Result;
                self.Flag = clinicalRange.Flag != ResultFlagAlpha.None ? clinicalRange.Flag.ValueToString() : null;
                // The same value goes to both the parent's ReferenceRange and Cutoff, so both
                // become null when the range has no reference range.
                self.Parent.ReferenceRange = self.Cutoff =
                    !string.IsNullOrEmpty(clinicalRange.ReferenceRange) ? clinicalRange.ReferenceRange : null;
                self.Parent.ClinicalRangeComment = clinicalRange.ReportComment;
            } else
                self.ClearResults();
        }

        /// <summary>
        /// Fields are blanked to empty strings; MeasuringUnit and ClinicalRangeComment on the
        /// parent are left unchanged.
        /// </summary>
        private static void ClearResults(this TestRun self) {
            self.Flag = "";
            self.SpecialResult = "";
            self.ReportAs = "";
            self.Cutoff = "";
            self.Parent.ReferenceRange = "";
            self.Flag = "";
        }

        /// <summary>
        /// When both the order and the test have no medications, the verification is emptied. If
        /// only the order has none, a NEGATIVE result is accepted. If any order medication is also
        /// listed on the test, a POSITIVE result is expected. Otherwise NEGATIVE is expected. For
        /// example, order {5} and test {5, 7} with POSITIVE gives Accepted, while order {5} and
        /// test {7} with POSITIVE gives NotAccepted.
        /// </summary>
        private static void RefreshToxicologyVerification(this TestRun self) {
            var orderMedicationIds = self.Parent.Order.Medications.Select(x => x.Id).ToList();
            // Left as a lazy query, so the Count and Contains calls below enumerate the test's
            // medications again on each use.
            var testMedicationIds = self.Parent.Test.Medications.Select(x => x.Id);

            if (orderMedicationIds.Count == 0 && testMedicationIds.Count() == 0) {
                self.ToxicologyVerificationValue = "";
                return;
            }

            if (orderMedicationIds.Count == 0) {
                self.SetToxicologyVerification(self.SpecialResult == "NEGATIVE"
                    ? ToxicologyRxVerification.Accepted
                    : ToxicologyRxVerification.NotAccepted);
                return;
            }

            if (orderMedicationIds.Any(t => testMedicationIds.Contains(t))) {
                self.SetToxicologyVerification(self.SpecialResult == "POSITIVE"
                    ? ToxicologyRxVerification.Accepted
                    : ToxicologyRxVerification.NotAccepted);
                return;
            }

            self.SetToxicologyVerification(self.SpecialResult == "NEGATIVE"
                ? ToxicologyRxVerification.Accepted
                : ToxicologyRxVerification.NotAccepted);
        }
    }
}
