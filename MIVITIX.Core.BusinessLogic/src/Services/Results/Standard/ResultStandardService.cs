/*
 * Edits and revalidates standard laboratory test results and recomputes what depends on them:
 * clinical-range reference text and flags, delta-check links to the patient's previous result, and
 * ratio results built from other results of the same order. EditResult and UpdateResultValidRuns
 * validate a value and set or select the valid run. They merge the edited result into the order's
 * non-cancelled results loaded through the DAO, then call PostEditResult, which refreshes clinical
 * range, delta check and ratios in that order. Ratio refresh edits other results in that shared
 * list and re-enters PostEditResult for them, so changes collect there until Save persists those
 * with HasChanges. Helper services are created per call from the shared connection string and
 * configuration and disposed by using.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Results.Standard
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Text.RegularExpressions;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
    using MIVITIX.Core.DataTransferObjects.Results;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
    using MIVITIX.Core.DataTransferObjects.Results.Standard;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Results.Standard;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Result Standard, Inherits from <see cref="ResultService"/>.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.BusinessLogic.Services.Results.ResultService" />
    [Obsolete("This wont be used anymore.")]
    public class ResultStandardService : ResultService
    {
        /// <summary>
        /// Owned by this service: created in the constructor and disposed in Dispose. It loads an
        /// order's results, finds a patient's previous result for a test, and saves results.
        /// </summary>
        private readonly IDAOResultStandard _dao;
        /// <summary>
        /// A titer must be "1:" followed by a positive integer with no leading zero. For example
        /// "1:64" matches, while "1:064", "1:0" and "2:64" do not.
        /// </summary>
        private readonly Regex _titerMask = new Regex(@"^1:[1-9][0-9]*$");

        public ResultStandardService(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _dao = new DAOResultStandard(connectionString, configuration);
        }

        public override void Dispose()
        {
            _dao?.Dispose();
            base.Dispose();
        }

        /// <inheritdoc />
        public override bool EditResult(ResultDTO result, string resultValue)
        {
            // Only standard results are handled. Any other ResultDTO returns false untouched, the
            // same answer as a value that fails validation.
            if (!(result is ResultStandardDTO resultStandard))
            {
                return false;
            }

            // Validation runs before any mutation, so a rejected value leaves the result and its
            // runs unchanged.
            if (!Validate(resultStandard, resultValue))
            {
                return false;
            }

            // Overwrites the value of the current valid run, or appends a new valid run when the
            // result has none.
            EditValidRun(resultStandard, resultValue);

            // The stored copy of the edited result is swapped for the in-memory instance. Ratio
            // formulas evaluated later therefore read the new value instead of the one in the
            // database.
            List<ResultStandardDTO> orderResults = _dao.GetResultsByOrder(resultStandard.OrderId).Where(x => x.Status != TestStatus.Cancelled).ToList();
            orderResults.RemoveAll(x => x.Id == resultStandard.Id);
            orderResults.Add(resultStandard);

            // Ranges, delta check and ratios are refreshed; other results changed here are saved,
            // while persisting the edited result itself is left to the caller.
            PostEditResult(resultStandard, orderResults);
            // The != test compares references. It excludes exactly the edited instance because
            // that same object was added to the list above.
            Save(orderResults.Where(x => x.HasChanges && x != resultStandard));

            return true;
        }

        /// <summary>
        /// Takes a map from result to chosen run id and handles results order by order. Each order
        /// is loaded once, saved once and has its status updated once. A result whose run id is not
        /// among its runs, or whose run value fails Validate, keeps its current valid run and gets
        /// no refresh. It is still swapped into the list and saved if it already has changes.
        /// </summary>
        public void UpdateResultValidRuns(Dictionary<ResultDTO, int> resultValidRuns)
        {
            // Grouping by OrderId means, for example, three results from order 5 and one from
            // order 9 give two passes, each with its own load, save and status update.
            foreach (IGrouping<int, ResultDTO> results in resultValidRuns.Keys.GroupBy(x => x.OrderId))
            {
                List<ResultStandardDTO> orderResults = _dao.GetResultsByOrder(results.Key).Where(x => x.Status != TestStatus.Cancelled).ToList();

                // two identical tests on the same order (like sodium with different unitsOfMeasure, we need the update for order results)
                foreach (ResultDTO result in results)
                {
                    // Each result replaces its stored copy before its refresh runs. A later
                    // result's ratio computation therefore sees the new values of results handled
                    // earlier in the same order.
                    orderResults.RemoveAll(x => x.Id == result.Id);

                    orderResults.Add(result as ResultStandardDTO);

                    if (UpdateValidRun(result as ResultStandardDTO, resultValidRuns[result]))
                    {
                        // Update ClinicalRange, DeltaCheck and ResultRatio
                        PostEditResult(result as ResultStandardDTO, orderResults);
                    }
                }

                // Runs after every result of the order is processed. It also persists ratio
                // results that were changed as a side effect of PostEditResult.
                Save(orderResults.Where(x => x.HasChanges));

                // The order status update runs only after the order's results have been saved.
                using (OrderService orderService = new OrderService(_connectionString, _configuration))
                {
                    orderService.UpdateStatus(results.Key);
                }
            }
        }

        /// <summary>
        /// Method to refresh the properties of a result based on its valid run.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name = "orderResults"></param>
        public void PostEditResult(ResultStandardDTO result, IEnumerable<ResultStandardDTO> orderResults)
        {
            // All three steps read result.ValidRun. Callers reach this after EditValidRun or
            // UpdateValidRun has set a valid run, and RefreshDeltaCheck dereferences it directly.
            RefreshClinicalRange(result);

            RefreshDeltaCheck(result);

            RefreshResultRatio(result, orderResults);
        }

        private bool UpdateValidRun(ResultStandardDTO result, int validRunId)
        {
            // SingleOrDefault yields null when no run has the id and throws if two runs share it.
            // A missing id makes the method return false without touching the runs.
            TestRunDTO validRun = result.Runs.SingleOrDefault(x => x.Id == validRunId);
            if (validRun == null || !Validate(result, validRun.Result))
            {
                return false;
            }

            // Every run is cleared first, so after the next line exactly one run is marked as the
            // valid one.
            result.Runs.ForEach(x => { x.IsTheOne = false; });
            validRun.IsTheOne = true;

            return true;
        }

        /// <summary>
        /// Edits the valid run.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="resultValue">The result value.</param>
        private static void EditValidRun(ResultStandardDTO result, string resultValue)
        {
            // An existing valid run keeps its run number and other fields; only its Result text is
            // replaced.
            if (result.ValidRun != null)
            {
                result.ValidRun.Result = resultValue;
                return;
            }

            // A new run is numbered one past the current count. For example, with two runs it
            // becomes run 3, marked IsTheOne.
            result.Runs.Add(new TestRunDTO { IsTheOne = true, RunNumber = result.Runs.Count + 1, Result = resultValue });
        }

        /// <summary>
        /// Adds a Run to Result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="resultValue">The result value.</param>
        private static void AddRun(ResultStandardDTO result, string resultValue)
        {
            // Numbering works like EditValidRun's fallback: count plus one. IsTheOne is set on the
            // new run without clearing it on earlier runs.
            result.Runs.Add(new TestRunDTO { IsTheOne = true, RunNumber = result.Runs.Count + 1, Result = resultValue });
        }

        public override IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds)
        {
            // Delegates directly to the DAO with the given ids.
            return _dao.GetResultById(resultIds);
        }

        /// <summary>
        /// Refreshes the clinical range of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        public void RefreshClinicalRange(ResultStandardDTO result)
        {
            // Comment results return before the switch, leaving ReferenceRange and MeasuringUnit
            // as they are. Unknown types instead fall to the default branch, which sets both to
            // "N/A".
            if (result.ResultType == ResultType.Comment)
            {
                return;
            }

            switch (result.ResultType)
            {
                // Text is routed with the numeric types. FlagFromValues treats it as a two-sided
                // numeric range needing both normal bounds.
                case ResultType.Text:
                case ResultType.Decimal:
                case ResultType.PerMil:
                case ResultType.PerCent:
                case ResultType.NumericRange:
                    RefreshClinicalRangeNumeric(result);
                    break;
                case ResultType.Titer:
                    RefreshClinicalRangeTiter(result);
                    break;
                case ResultType.SimpleOpen:
                    RefreshClinicalRangeOpen(result);
                    break;
                case ResultType.Alpha:
                    RefreshClinicalRangeAlpha(result);
                    break;
                case ResultType.SpecificCutOff:
                    RefreshClinicalRangeSpecificCutOff(result);
                    break;
                default:
                    // The chained assignment sets MeasuringUnit to "N/A" and then ReferenceRange
                    // to the same value.
                    result.ReferenceRange = result.MeasuringUnit = "N/A";
                    break;
            }
        }

        /// <summary>
        /// Refreshes the delta check properties of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        public void RefreshDeltaCheck(ResultStandardDTO result)
        {
            // Copies the fields the delta-check lookup needs and stores the matching rule's id on
            // the valid run. When there is no previous result or no rule matches, the id becomes
            // null, so an earlier link is cleared.
            TestRunDTO validRun = result.ValidRun;

            ResultDeltaCheckDTO resultDeltaCheck = new ResultDeltaCheckDTO
            {
                Id = result.Id,
                TestId = result.TestId,
                OrderId = result.OrderId,
                Type = result.Type,
                ResultType = result.ResultType,
                Result = result.ValidRun.Result,
                OrderCollectionDate = result.OrderCollectionDate
            };

            // The null-conditional turns a missing rule into a null DeltaCheckId rather than
            // leaving the old id.
            validRun.DeltaCheckId = GetDeltaCheck(resultDeltaCheck)?.Id;
        }

        /// <summary>
        /// Refreshes the result ratio property of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name = "orderResults">The orderResults.</param>
        public void RefreshResultRatio(ResultDTO result, IEnumerable<ResultStandardDTO> orderResults)
        {
            // Materialised once because the list is enumerated several times below and passed down
            // into recursive calls.
            List<ResultStandardDTO> allOrderResults = orderResults.ToList();
            // If multiple orders are selected do not evaluate or update the ratio result.
            if (allOrderResults.Select(x => x.OrderId).Distinct().Count() != 1)
            {
                return;
            }

            using RatioFormulaService ratioFormulaService = new RatioFormulaService(_connectionString, _configuration);

            // Looks up formulas that use the edited test as an item and takes each formula's own
            // TestId, which is the ratio test to recompute.
            List<int> ratioTestIds = ratioFormulaService.GetRatioFormulaByItemTest(result.TestId).Select(x => x.TestId).ToList();

            // Only ratio tests actually present in this order's list are recomputed; formulas for
            // tests not on the order are ignored.
            IEnumerable<ResultStandardDTO> ratioResults = allOrderResults.Where(x => ratioTestIds.Contains(x.TestId)).ToList();
            if (!ratioResults.Any())
            {
                return;
            }

            foreach (ResultStandardDTO ratioResult in ratioResults)
            {
                // Evaluated against allOrderResults, which already holds the edited result's new
                // value.
                string newRatioResult = GetRatioResult(ratioResult, allOrderResults);

                // GetRatioResult returns an empty string when the formula cannot be resolved.
                // Validate accepts empty strings, so in those cases the ratio's valid run value is
                // set to empty.
                if (Validate(ratioResult, newRatioResult))
                {
                    // And the only thing that I can see at the moment, direct `EditValidRun` is that there is no logging performed on the result edits.
                    EditValidRun(ratioResult, newRatioResult);
                    // Re-entering PostEditResult refreshes the ratio's own range and delta check.
                    // It also recomputes any ratio that uses this ratio test as an item.
                    PostEditResult(ratioResult, allOrderResults);
                }
            }
        }

        /// <summary>
        /// True when a previous result exists and one of the test's delta-check rules matches it.
        /// </summary>
        public bool HasDeltaCheck(ResultDeltaCheckDTO resultDeltaCheck)
        {
            return GetDeltaCheck(resultDeltaCheck) != null;
        }

        public void Save(IEnumerable<ResultStandardDTO> results)
        {
            _dao.Save(results);
        }

        /// <summary>
        /// Validates the result value.
        /// </summary>
        /// <param name="result">The result data transfer object.</param>
        /// <param name="resultValue">ResultDTO object used to validate test reference range entry</param>
        /// <returns>Whether the result is valid or not</returns>
        public bool Validate(ResultStandardDTO result, string resultValue)
        {
            // Null or empty input is accepted before any type check, which lets a value be cleared
            // for every result type.
            if (string.IsNullOrEmpty(resultValue))
            {
                return true;
            }

            // Titers must match the 1:N mask; no numeric or unreportable-value check is applied to
            // them afterwards.
            if (result.ResultType == ResultType.Titer && !_titerMask.IsMatch(resultValue))
            {
                return false;
            }

            // Alpha and titer results skip the numeric check. Every other type must parse as a
            // decimal and is checked by ValidateUnreportableResult.
            return result.ResultType == ResultType.Alpha || result.ResultType == ResultType.Titer || ValidateUnreportableResult(result, resultValue);
        }

        public bool ValidateUnreportableResult(ResultStandardDTO result, string resultValue)
        {
            // Parsing uses decimal.TryParse with the current culture, so text such as "abc" is
            // rejected here before any rule is loaded.
            if (!decimal.TryParse(resultValue, out decimal decimalValue))
            {
                return false;
            }

            using UnreportableResultService unreportableResultService = new UnreportableResultService(_connectionString, _configuration);

            // The value is rejected if any active unreportable rule for the test matches it. For
            // example, a LessThan 0.5 rule rejects "0.2" and accepts "0.5".
            return !unreportableResultService.GetActiveUnreportableResultByTest(result.TestId).ToList()
                .Any(x => MatchUnreportableResults(x, decimalValue));
        }

        public string GetRatioResult(ResultDTO result, IEnumerable<ResultStandardDTO> orderResults)
        {
            // Each guard below returns an empty string: a result that is not standard, not a ratio
            // test, or has no formula.
            if (!(result is ResultStandardDTO ratioResult))
            {
                return string.Empty;
            }

            if (ratioResult.Type != TestType.Ratio)
            {
                return string.Empty;
            }

            if (ratioResult.RatioFormula == RatioFormula.None)
            {
                return string.Empty;
            }

            using RatioFormulaService ratioFormulaService = new RatioFormulaService(_connectionString, _configuration);

            using PatientService patientService = new PatientService(_connectionString, _configuration);

            // A formula with no configuration yields an empty string before any order results or
            // patient data are read.
            RatioConfigurationDTO ratioConfiguration = RatioFormulaService.GetRatioConfiguration(ratioResult.RatioFormula);
            if (ratioConfiguration is null)
            {
                return string.Empty;
            }

            // Keeps only active formula rows for this ratio's formula that point at an item test.
            List<RatioFormulaDTO> formulaItems = ratioFormulaService.GetRatioFormulaByTest(ratioResult.TestId).Where(x =>
                x.RatioFormula == ratioResult.RatioFormula &&
                x.FormulaItemTestId.HasValue &&
                x.Active).ToList();

            // These test ids select which order results feed the formula.
            List<int> formulaItemTestIds = formulaItems.Where(x => x.FormulaItemTestId.HasValue).Select(x => x.FormulaItemTestId.Value).ToList();

            // Formula item values are keyed by formula item name, and items without a decimal
            // value are left out. When two order results match the same item name, e.g. the same
            // test added twice to an order, the first one is used.
            Dictionary<string, decimal> formulaItemResults = orderResults
                .Where(x => formulaItemTestIds.Contains(x.TestId) && x.Status != TestStatus.Cancelled).ToList()
                .Where(x => x.DecimalResult != null)
                .GroupBy(t => formulaItems.First(c => c.FormulaItemTestId == t.TestId).FormulaItemName)
                .ToDictionary(
                    g => g.Key,
                    g => g.First().DecimalResult.Value);

            // The patient's age in whole years and gender text are passed under the key names
            // RatioFormulaService defines.
            PatientDTO patient = patientService.GetPatientByOrder(ratioResult.OrderId);

            Dictionary<string, string> patientInfo = new Dictionary<string, string>
            {
                { RatioFormulaService.PatientAge, patient.Age.Years.ToString() },
                { RatioFormulaService.PatientGender, patient.Gender }
            };

            // Evaluation combines the configuration, the item values keyed by item name, and the
            // patient values.
            return RatioFormulaService.Evaluate(ratioConfiguration, formulaItemResults, patientInfo);
        }

        /// <summary>
        /// Refreshes the clinical range specific cut off properties of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        private void RefreshClinicalRangeSpecificCutOff(ResultStandardDTO result)
        {
            // Without a decimal value, only the run's flag, ReportAs and Cutoff are cleared;
            // ReferenceRange and MeasuringUnit keep their previous text.
            if (!result.DecimalResult.HasValue)
            {
                ClearResult(result);
                return;
            }

            using ClinicalRangeSpecificCutOffService clinicalRangeSpecificCutOffService = new ClinicalRangeSpecificCutOffService(_connectionString, _configuration);

            // Blanked before the lookup so that, when no range matches, both end up empty.
            result.ReferenceRange = result.MeasuringUnit = string.Empty;

            // Unlike the other range types, the best range is chosen using the result's decimal
            // value.
            var clinicalRange = clinicalRangeSpecificCutOffService
                .GetBestSpecificCutOffClinicalRange(result.TestId, result.DecimalResult);

            if (clinicalRange != null)
            {
                result.ReferenceRange = clinicalRange.VirtualCutoffWithoutMeasuringUnit();
                result.MeasuringUnit = clinicalRange.MeasuringUnit;
                result.ClinicalRangeComment = clinicalRange.InternalComment;
                // AlphaResultCode holds the matched clinical range id as invariant-culture text
                // for every range type in this class.
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);

                // A range with no flag gives an empty flag string.
                result.ValidRun.Flag = clinicalRange.Flag?.ValueToString(true) ?? string.Empty;
                // ReportAs and Cutoff are both formatted to the result's scale.
                result.ValidRun.ReportAs = ClinicalRangeSpecificCutOffService.FormatResult(clinicalRange, result.DecimalResult.Value, result.ResultScale);
                result.ValidRun.Cutoff = ClinicalRangeSpecificCutOffService.FormatCuttOff(clinicalRange, result.ResultScale);

                return;
            }

            ClearResult(result);
        }

        private void RefreshClinicalRangeAlpha(ResultStandardDTO result)
        {
            // Set before the empty check, so an alpha result always shows "N/A" as its unit, even
            // with no value.
            result.MeasuringUnit = "N/A";

            if (string.IsNullOrEmpty(result.Result))
            {
                ClearResult(result);
                return;
            }

            using ClinicalRangeAlphaService clinicalRangeAlphaService = new ClinicalRangeAlphaService(_connectionString, _configuration);

            // The alpha range is looked up by the result's text value, not a number.
            var clinicalRange = clinicalRangeAlphaService.GetBestAlphaClinicalRange(result.TestId, result.Result);

            if (clinicalRange != null)
            {
                result.ValidRun.SpecialResult = clinicalRange.Result;
                result.ValidRun.Flag = clinicalRange.Flag.ValueToString(true);
                result.ReferenceRange = clinicalRange.ReferenceRange;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);

                return;
            }

            // With no matching range, the run's flag fields and the reference range are cleared.
            ClearResult(result);

            result.ReferenceRange = string.Empty;
        }

        /// <summary>
        /// Refreshes the clinical range open properties of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        private void RefreshClinicalRangeOpen(ResultStandardDTO result)
        {
            using ClinicalRangeOpenService clinicalRangeOpenService = new ClinicalRangeOpenService(_connectionString, _configuration);

            // Open results always show "N/A" as reference range. The range depends only on the
            // test id, so the lookup runs even for an empty value and never sets a flag.
            result.ReferenceRange = "N/A";

            var clinicalRange = clinicalRangeOpenService.GetBestOpenClinicalRange(result.TestId);
            if (clinicalRange != null)
            {
                result.MeasuringUnit = clinicalRange.UnitOfMeasure;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);
                return;
            }

            result.MeasuringUnit = string.Empty;
        }

        /// <summary>
        /// Refreshes the clinical range titer properties of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        private void RefreshClinicalRangeTiter(ResultStandardDTO result)
        {
            // An empty titer is cleared without loading the patient or any range.
            if (string.IsNullOrEmpty(result.Result))
            {
                ClearResult(result);
                return;
            }

            using ClinicalRangeTiterService clinicalRangeTiterService = new ClinicalRangeTiterService(_connectionString, _configuration);

            using PatientService patientService = new PatientService(_connectionString, _configuration);

            PatientDTO patient = patientService.GetPatientByOrder(result.OrderId);

            // A missing gender falls back to Unspecified; otherwise the text is converted with
            // StringToValue.
            Gender gender = string.IsNullOrEmpty(patient.Gender)
                ? Gender.Unspecified
                : patient.Gender.StringToValue<Gender>();

            // The best range is chosen by test, patient gender and age, not by the result value.
            ClinicalRangeTiterDTO clinicalRange = clinicalRangeTiterService.GetBestTiterClinicalRange(result.TestId, gender, patient.Age);

            if (clinicalRange != null)
            {
                result.ValidRun.Flag = FlagFromValues(clinicalRange, result).ValueToString(true);
                // Sign and normal text are concatenated. For example, "<" and "1:32" give "<1:32".
                result.ReferenceRange = clinicalRange.NormalSign + clinicalRange.Normal;
                result.MeasuringUnit = clinicalRange.UnitOfMeasure;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);

                return;
            }

            result.ReferenceRange = result.MeasuringUnit = string.Empty;

            ClearResult(result);
        }

        /// <summary>
        /// Refreshes the clinical range numeric properties of a result.
        /// </summary>
        /// <param name="result">The result.</param>
        private void RefreshClinicalRangeNumeric(ResultStandardDTO result)
        {
            // Requires both the raw text and its decimal value; either missing only clears the
            // run's flag fields.
            if (string.IsNullOrEmpty(result.Result) || !result.DecimalResult.HasValue)
            {
                ClearResult(result);
                return;
            }

            using ClinicalRangeNumericService clinicalRangeNumericService = new ClinicalRangeNumericService(_connectionString, _configuration);

            using PatientService patientService = new PatientService(_connectionString, _configuration);

            PatientDTO patient = patientService.GetPatientByOrder(result.OrderId);

            Gender gender = string.IsNullOrEmpty(patient.Gender)
                ? Gender.Unspecified
                : patient.Gender.StringToValue<Gender>();

            // Range choice depends on test, gender and age; the value only affects the flag
            // computed below.
            ClinicalRangeNumericDTO clinicalRange =
                clinicalRangeNumericService.GetBestNumericClinicalRange(result.TestId, gender, patient.Age);

            if (clinicalRange != null)
            {
                result.ValidRun.Flag = FlagFromValues(clinicalRange, result).ValueToString(true);
                // A negative scale falls back to 9 decimals. For example, scale 2 passes 2 and
                // scale -1 passes 9.
                result.ReferenceRange = clinicalRange.ToCustomString(result.ResultType, result.ResultScale >= 0 ? result.ResultScale : 9);
                result.MeasuringUnit = clinicalRange.UnitOfMeasure;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);

                return;
            }

            result.ReferenceRange = result.MeasuringUnit = string.Empty;

            ClearResult(result);
        }

        #region DeltaChecks

        private DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO resultDeltaCheck)
        {
            // Returns the patient's earlier result for this test as a pair: Item1 is the result
            // text and Item2 its date.
            var previousOrder = _dao.GetPreviousOrderResultByPatient(resultDeltaCheck.OrderId, resultDeltaCheck.TestId);

            if (previousOrder != null)
            {
                return GetDeltaCheck(resultDeltaCheck, previousOrder.Item2, previousOrder.Item1);
            }

            return null;
        }

        private DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO result, DateTime orderLastResultCreationDate, string previousResult)
        {
            // Only the numeric types and Titer have delta checks. Alpha, SimpleOpen,
            // SpecificCutOff, Comment and others return null.
            switch (result.ResultType)
            {
                case ResultType.Text:
                case ResultType.Decimal:
                case ResultType.PerMil:
                case ResultType.PerCent:
                case ResultType.NumericRange:
                    return GetDeltaCheckStandard(result, orderLastResultCreationDate, previousResult);
                case ResultType.Titer:
                    return GetDeltaCheckTiter(result, orderLastResultCreationDate, previousResult);
                default:
                    return null;
            }
        }

        private DeltaCheckDTO GetDeltaCheckStandard(ResultDeltaCheckDTO result, DateTime previousOrderCreationDate, string previousResult)
        {
            // Both the current decimal value and the previous result text must be numbers,
            // otherwise no rule is evaluated.
            if (result.DecimalResult == null || !decimal.TryParse(previousResult, out var previousResultValue))
            {
                return null;
            }

            using DeltaCheckService deltaCheckService = new DeltaCheckService(_connectionString, _configuration);

            // Rules are tried from the newest effective date down, and the first one that matches
            // is returned.
            foreach (var delta in deltaCheckService.GetByTest(result.TestId).ToList().OrderByDescending(t => t.EffectiveDate))
            {
                if (Match(delta, result.DecimalResult.Value, result.OrderCollectionDate, previousResultValue, previousOrderCreationDate))
                {
                    return delta;
                }
            }

            return null;
        }

        private DeltaCheckDTO GetDeltaCheckTiter(ResultDeltaCheckDTO result, DateTime previousOrderCreationDate, string previousResult)
        {
            // An empty current titer has no denominator to compare, so no delta check applies.
            if (string.IsNullOrEmpty(result.Result))
            {
                return null;
            }

            // Only the denominators of the current and previous titers are compared, e.g. "1:128"
            // becomes 128.
            if (!decimal.TryParse(result.Result.Split(':')[1], out var resultValue) ||
                !decimal.TryParse(previousResult?.Split(':').ElementAtOrDefault(1), out var previousResultValue))
            {
                return null;
            }

            using DeltaCheckService deltaCheckService = new DeltaCheckService(_connectionString, _configuration);

            // Same newest-first search as the numeric case, applied to the two denominators.
            foreach (var delta in deltaCheckService.GetByTest(result.TestId).ToList().OrderByDescending(t => t.EffectiveDate))
            {
                if (Match(delta, resultValue, result.OrderCollectionDate, previousResultValue, previousOrderCreationDate))
                {
                    return delta;
                }
            }

            return null;
        }

        private bool Match(
            DeltaCheckDTO delta,
            decimal currentResult,
            DateTime currentOrderCreationDate,
            decimal previousResult,
            DateTime previousOrderCreationDate)
        {
            // The window is symmetric and inclusive. For example, a current date at day 10 with
            // Days = 7 accepts a previous date from day 3 to day 17.
            DateTime minDate = currentOrderCreationDate.Subtract(new TimeSpan(delta.Days, 0, 0, 0));
            DateTime maxDate = currentOrderCreationDate.Add(new TimeSpan(delta.Days, 0, 0, 0));

            if (previousOrderCreationDate < minDate || previousOrderCreationDate > maxDate)
            {
                return false;
            }

            // A percent rule scales with the previous value. For example, previous 200 with
            // DeltaValue 10 gives a delta of 20; a non-percent rule uses 10 as is.
            decimal returnDelta = delta.IsPercent ? previousResult * (delta.DeltaValue / 100m) : delta.DeltaValue;

            // Both comparisons are strict. With previous 200 and delta 20, a drop rule matches 170
            // but not 180, and a rise rule matches 230 but not 220.
            if (!delta.IsMore)
            {
                return currentResult + returnDelta < previousResult;
            }

            return currentResult - returnDelta > previousResult;
        }

        #endregion

        #region Unreportable Results verification

        private bool MatchUnreportableResults(UnreportableResultDTO unreportableResult, decimal actualValue)
        {
            // Unknown operators match nothing, so they never make a value unreportable.
            switch (unreportableResult.ComparisonOperator)
            {
                case ComparisonOperator.LessThan: return actualValue < unreportableResult.Value;
                case ComparisonOperator.BiggerThan: return actualValue > unreportableResult.Value;
                // Decimal equality ignores trailing zeros, so a stored 1.50 equals an entered 1.5.
                case ComparisonOperator.EqualThan: return actualValue == unreportableResult.Value;
                case ComparisonOperator.LessOrEqualThan: return actualValue <= unreportableResult.Value;
                case ComparisonOperator.BiggerOrEqualThan: return actualValue >= unreportableResult.Value;
                default: return false;
            }
        }

        #endregion

        /// <summary>
        /// Assigns the Flag based on the result value and the ClinicalRange defined for it.
        /// </summary>
        /// <param name="clinicalRange">Clinical Range object used to determine Flag</param>
        /// <param name="result">Result object used to determine Flag</param>
        private ResultFlagNumeric FlagFromValues(ClinicalRangeNumericDTO clinicalRange, ResultStandardDTO result)
        {
            // DecimalResult.Value is read unguarded; the numeric refresh only calls this when
            // DecimalResult has a value. A "<" or ">" symbol on the valid run makes a value equal
            // to a bound count as beyond it. For example, normalFrom 10 with "<10" gives Low.
            if (clinicalRange == null)
            {
                return ResultFlagNumeric.Undefined;
            }

            decimal? normalFrom = clinicalRange.NormalFrom;
            decimal? normalTo = clinicalRange.NormalTo;
            decimal? criticalFrom = clinicalRange.CriticalFrom;
            decimal? criticalTo = clinicalRange.CriticalTo;
            decimal resultDecimal = result.DecimalResult.Value;

            switch (result.ResultType)
            {
                // Two-sided check: without both normal bounds the flag is Undefined.
                case ResultType.Text: // Numeric range
                    if (!normalFrom.HasValue || !normalTo.HasValue)
                    {
                        return ResultFlagNumeric.Undefined;
                    }

                    if (resultDecimal < normalFrom || (resultDecimal == normalFrom && result.ValidRun.Symbol == "<"))
                    {
                        if (criticalFrom.HasValue && (resultDecimal < criticalFrom || (resultDecimal == criticalFrom && result.ValidRun.Symbol == "<")))
                        {
                            return ResultFlagNumeric.CriticalLow;
                        }

                        return ResultFlagNumeric.Low;
                    }

                    if (resultDecimal > normalTo || (resultDecimal == normalTo && result.ValidRun.Symbol == ">"))
                    {
                        if (criticalTo.HasValue && (resultDecimal > criticalTo || (resultDecimal == criticalTo && result.ValidRun.Symbol == ">")))
                        {
                            return ResultFlagNumeric.CriticalHigh;
                        }

                        return ResultFlagNumeric.High;
                    }

                    return ResultFlagNumeric.Normal;

                // Only the lower bound is checked for Decimal, so a value above every bound is
                // still Normal.
                case ResultType.Decimal:
                    if (!normalFrom.HasValue)
                    {
                        return ResultFlagNumeric.Undefined;
                    }

                    if (resultDecimal < normalFrom || (resultDecimal == normalFrom && result.ValidRun.Symbol == "<"))
                    {
                        if (criticalFrom.HasValue && (resultDecimal < criticalFrom || (resultDecimal == criticalFrom && result.ValidRun.Symbol == "<")))
                        {
                            return ResultFlagNumeric.CriticalLow;
                        }

                        return ResultFlagNumeric.Low;
                    }

                    return ResultFlagNumeric.Normal;
                // Here a value equal to normalFrom counts as Low unless its symbol is ">". For
                // example, normalFrom 5 with a plain 5 gives Low, while ">5" gives Normal.
                case ResultType.PerCent:
                    if (!normalFrom.HasValue)
                    {
                        return ResultFlagNumeric.Undefined;
                    }

                    if (resultDecimal < normalFrom || (resultDecimal == normalFrom && (result.ValidRun.Symbol == "<"
                                                                                       || result.ValidRun.Symbol == ">="
                                                                                       || result.ValidRun.Symbol == "<="
                                                                                       || string.IsNullOrEmpty(result.ValidRun.Symbol))))
                    {
                        if (criticalFrom.HasValue && (resultDecimal < criticalFrom || (resultDecimal == criticalFrom && result.ValidRun.Symbol == "<")))
                        {
                            return ResultFlagNumeric.CriticalLow;
                        }

                        return ResultFlagNumeric.Low;
                    }

                    return ResultFlagNumeric.Normal;
                // Only the upper bound is checked for PerMil; a value below every bound is Normal.
                case ResultType.PerMil:
                    if (!normalTo.HasValue)
                    {
                        return ResultFlagNumeric.Undefined;
                    }

                    if (resultDecimal > normalTo || (resultDecimal == normalTo && result.ValidRun.Symbol == ">"))
                    {
                        if (criticalTo.HasValue && (resultDecimal > criticalTo || (resultDecimal == criticalTo && result.ValidRun.Symbol == ">")))
                        {
                            return ResultFlagNumeric.CriticalHigh;
                        }

                        return ResultFlagNumeric.High;
                    }

                    return ResultFlagNumeric.Normal;
                // A value equal to normalTo counts as High unless its symbol is "<". For example,
                // normalTo 100 with a plain 100 gives High.
                case ResultType.NumericRange:
                    if (!normalTo.HasValue)
                    {
                        return ResultFlagNumeric.Undefined;
                    }

                    if (resultDecimal > normalTo || (resultDecimal == normalTo && (result.ValidRun.Symbol == ">"
                                                                                   || result.ValidRun.Symbol == ">="
                                                                                   || result.ValidRun.Symbol == "<="
                                                                                   || string.IsNullOrEmpty(result.ValidRun.Symbol))))
                    {
                        if (criticalTo.HasValue && (resultDecimal > criticalTo || (resultDecimal == criticalTo && result.ValidRun.Symbol == ">")))
                        {
                            return ResultFlagNumeric.CriticalHigh;
                        }

                        return ResultFlagNumeric.High;
                    }

                    return ResultFlagNumeric.Normal;

                default:
                    return ResultFlagNumeric.Undefined;
            }
        }

        /// <summary>
        /// Assigns the Flag based on the result value and the ClinicalRange defined for it.
        /// </summary>
        /// <param name="clinicalRange">Clinical Range object used to determine Flag</param>
        /// <param name="result">Result object used to determine Flag</param>
        private ResultFlagNumeric FlagFromValues(ClinicalRangeTiterDTO clinicalRange, ResultStandardDTO result)
        {
            // Titers are compared by denominator as integers, so 1:64 counts as higher than 1:32.
            if (clinicalRange == null)
            {
                return ResultFlagNumeric.Undefined;
            }

            int resultInt = int.Parse(result.Result.Split(':')[1]);

            string normalSign = clinicalRange.NormalSign;
            int normal = int.Parse(clinicalRange.Normal.Split(':')[1]);

            string criticalSign = clinicalRange.CriticalSign;
            // The critical bound is optional; when it is missing, the flag from the normal check
            // is returned as is.
            int? critical = string.IsNullOrEmpty(clinicalRange.Critical)
                ? null
                : int.Parse(clinicalRange.Critical.Split(':')[1]);

            // An unrecognised normal sign leaves the flag Undefined. With a critical bound the
            // check below still runs, but a value that is not critical keeps Undefined.
            ResultFlagNumeric flag = ResultFlagNumeric.Undefined;

            switch (normalSign)
            {
                case "<":
                    // Example: sign "<" and normal 1:32 give Normal for 1:16 or "<1:32", and High
                    // for a plain 1:32 or 1:64.
                    flag = resultInt < normal || (resultInt == normal && result.ValidRun.Symbol == "<")
                        ? ResultFlagNumeric.Normal
                        : ResultFlagNumeric.High;
                    break;
                case "<=":
                    flag = resultInt <= normal ? ResultFlagNumeric.Normal : ResultFlagNumeric.High;
                    break;
                case ">":
                    flag = resultInt > normal || (resultInt == normal && result.ValidRun.Symbol == ">")
                        ? ResultFlagNumeric.Normal
                        : ResultFlagNumeric.Low;
                    break;
                case ">=":
                    flag = resultInt >= normal ? ResultFlagNumeric.Normal : ResultFlagNumeric.Low;
                    break;
            }

            //If Normal Flag, does not have to validate critical
            if (flag == ResultFlagNumeric.Normal || !critical.HasValue)
            {
                return flag;
            }

            // Only non-Normal flags reach here. For example, critical sign ">=" with 1:256 turns a
            // High 1:512 into CriticalHigh; an unknown critical sign returns Undefined.
            switch (criticalSign)
            {
                case "<":
                    if (resultInt < critical.Value || (resultInt == critical.Value && result.ValidRun.Symbol == "<"))
                    {
                        return ResultFlagNumeric.CriticalLow;
                    }
                    return flag;
                case "<=":
                    if (resultInt <= critical.Value)
                    {
                        return ResultFlagNumeric.CriticalLow;
                    }
                    return flag;
                case ">":
                    if (resultInt > critical.Value || (resultInt == critical.Value && result.ValidRun.Symbol == ">"))
                    {
                        return ResultFlagNumeric.CriticalHigh;
                    }
                    return flag;
                case ">=":
                    if (resultInt >= critical.Value)
                    {
                        return ResultFlagNumeric.CriticalHigh;
                    }
                    return flag;
                default:
                    return ResultFlagNumeric.Undefined;
            }
        }

        /// <summary>
        /// Resets only the valid run's flag, ReportAs and Cutoff. Reference range, unit and comment
        /// fields are left for each caller to handle.
        /// </summary>
        private void ClearResult(ResultStandardDTO result)
        {
            result.ValidRun.Flag = string.Empty;
            result.ValidRun.ReportAs = string.Empty;
            result.ValidRun.Cutoff = string.Empty;
        }
    }
}
