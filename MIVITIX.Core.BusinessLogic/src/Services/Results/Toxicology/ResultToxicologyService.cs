/*
 * Validates edits to toxicology test results and recomputes the values that depend on them before
 * saving. An edit either overwrites the result's valid run or appends a new one. The order's
 * non-canceled results are then reloaded with the edited instance swapped in, and PostEditResult
 * refreshes the clinical range, delta check and ratio values. Ratio updates can spread to other
 * results of the same order, because each recomputed ratio result goes through PostEditResult
 * again. Only results flagged by HasChanges are written back. UpdateResultValidRuns runs the same
 * steps per order when the valid run is switched, then updates each order's status.
 */
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Toxicology
{
    /// <summary>
    /// Each helper service used here is created and disposed inside the call that needs it, from
    /// the same connection string and configuration passed to the base class.
    /// </summary>
    public class ResultToxicologyService : ResultService
    {
        /// <summary>
        /// Created in the constructor, owned by this instance and released in Dispose.
        /// </summary>
        private readonly IDAOResultToxicology _dao;
        /// <summary>
        /// A titer must be "1:" followed by a positive integer with no leading zero. For example,
        /// "1:320" matches, while "1:0", "1:032" and "1:32 " do not, because the pattern is
        /// anchored at both ends.
        /// </summary>
        private readonly Regex _titerMask = new Regex(@"^1:[1-9][0-9]*$");

        public ResultToxicologyService(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            _dao = new DAOResultToxicology(connectionString, configuration);
        }

        public override void Dispose()
        {
            // The DAO is released before the base resources.
            _dao?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Returns false without changing anything when the DTO is not a toxicology result or the
        /// value fails Validate. EditValidRun must run first, so that the clinical range, delta
        /// check and ratio steps read the new value from the valid run.
        /// </summary>
        public override bool EditResult(ResultDTO result, string resultValue)
        {
            if (!(result is ResultToxicologyDTO resultToxicology))
            {
                return false;
            }

            if (!Validate(resultToxicology, resultValue))
            {
                return false;
            }

            EditValidRun(resultToxicology, resultValue);
            // Reloads the order's results and drops the stored copy of the edited result by Id.
            // Adding the in-memory instance back keeps one entry per Id, and ratio formulas then
            // see the new value instead of the saved one.
            var orderResult = _dao.GetResultsByOrder(resultToxicology.OrderId).Where(x => x.Status != TestStatus.Canceled).ToList();
            orderResult.RemoveAll(x => x.Id == resultToxicology.Id);
            orderResult.Add(resultToxicology);
            PostEditResult(resultToxicology, orderResult);
            // Besides the edited result, this may include ratio results that the cascade in
            // RefreshResultRatio rewrote.
            Save(orderResult.Where(x => x.HasChanges));

            return true;
        }


        /// <summary>
        /// Maps each result to the Id of the run that should become its valid run. Grouping by
        /// OrderId means each order is loaded, saved and has its status updated once. A result
        /// whose run Id is not found, or whose run value fails validation, stays in the list but is
        /// not refreshed.
        /// </summary>
        public void UpdateResultValidRuns(Dictionary<ResultDTO, int> resultValidRuns)
        {
            foreach (var orderGroup in resultValidRuns.Keys.GroupBy(x => x.OrderId))
            {
                var orderResults = _dao.GetResultsByOrder(orderGroup.Key).Where(x => x.Status != TestStatus.Canceled).ToList();

                foreach (var result in orderGroup)
                {
                    // The same swap as in EditResult, so later results in the group see the
                    // earlier ones' new valid runs.
                    orderResults.RemoveAll(x => x.Id == result.Id);
                    orderResults.Add(result as ResultToxicologyDTO);
                    if (UpdateValidRun(result as ResultToxicologyDTO, resultValidRuns[result]))
                    {
                        PostEditResult(result as ResultToxicologyDTO, orderResults);
                    }
                }

                Save(orderResults.Where(x => x.HasChanges));

                // Runs only after that order's changed results have been passed to Save.
                using (var orderService = new OrderService(_connectionString, _configuration))
                {
                    orderService.UpdateStatus(orderGroup.Key);
                }
            }
        }

        /// <summary>
        /// The three steps run in this order. RefreshResultRatio can call back into this method for
        /// dependent ratio results, so one edit can refresh a chain of results.
        /// </summary>
        public void PostEditResult(ResultToxicologyDTO result, IEnumerable<ResultToxicologyDTO> orderResults)
        {
            RefreshClinicalRange(result);
            RefreshDeltaCheck(result);
            RefreshResultRatio(result, orderResults);
        }

        private bool UpdateValidRun(ResultToxicologyDTO result, int validRunId)
        {
            // SingleOrDefault throws when two runs share the same Id, and yields null when none
            // does.
            var testRun = result.Runs.SingleOrDefault(x => x.Id == validRunId);
            // Validation uses the value already stored on the chosen run, not a new value.
            if (testRun == null || !Validate(result, testRun.Result)) return false;
            // Afterwards exactly one run carries IsTheOne.
            result.Runs.ForEach(x => x.IsTheOne = false);
            testRun.IsTheOne = true;
            return true;

        }

        /// <summary>
        /// When a valid run exists, its value is overwritten in place. Otherwise a new valid run is
        /// appended with RunNumber set to the count plus one; for example, two existing runs give
        /// run number 3.
        /// </summary>
        private void EditValidRun(ResultToxicologyDTO result, string resultValue)
        {
            if (result.ValidRun != null)
            {
                result.ValidRun.Result = resultValue;
            }
            else
            {
                result.Runs.Add(new TestRunDTO {IsTheOne = true, RunNumber = result.Runs.Count + 1, Result = resultValue});
            }
        }

        /// <summary>
        /// Appends a run flagged as valid, numbered one past the current run count.
        /// </summary>
        private void AddRun(ResultToxicologyDTO result, string resultValue)
        {
            result.Runs.Add(new TestRunDTO
            {
                IsTheOne = true,
                RunNumber = result.Runs.Count + 1,
                Result = resultValue
            });
        }

        public override IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds)
        {
            return _dao.GetResultById(resultIds);
        }

        /// <summary>
        /// TEXT results keep their range fields unchanged. Types other than ALPHANUMERIC and
        /// SPECIFIC_CUT_OFF get "N/A" for both the reference range and the unit.
        /// </summary>
        public void RefreshClinicalRange(ResultToxicologyDTO result)
        {
            if (result.ResultType == ResultType.TEXT)
            {
                return;
            }

            switch (result.ResultType)
            {
                case ResultType.ALPHANUMERIC:
                    RefreshClinicalRangeAlpha(result);
                    break;
                case ResultType.SPECIFIC_CUT_OFF:
                    RefreshClinicalRangeSpecificCutOff(result);
                    break;
                default:
                    result.ReferenceRange = result.MeasuringUnit = "N/A";
                    break;
            }
        }


        /// <summary>
        /// Copies the identifying fields and the valid run's value into a delta-check request. The
        /// valid run then stores the Id of the first matching delta check, or null when none
        /// matches.
        /// </summary>
        public void RefreshDeltaCheck(ResultToxicologyDTO result)
        {
            var run = result.ValidRun;
            var resultDelta = new ResultDeltaCheckDTO
            {
                Id = result.Id,
                TestId = result.TestId,
                OrderId = result.OrderId,
                Type = result.Type,
                ResultType = result.ResultType,
                Result = result.ValidRun.Result,
                OrderCollectionDate = result.OrderCollectionDate
            };

            run.DeltaCheckId = GetDeltaCheck(resultDelta)?.Id;
        }

        /// <summary>
        /// Acts only when the list holds results of exactly one order; an empty list gives zero
        /// distinct ids and returns. Finds the ratio tests that use the given result's test as a
        /// component and recomputes each ratio result present in this order.
        /// </summary>
        public void RefreshResultRatio(ResultDTO result, IEnumerable<ResultToxicologyDTO> orderResults)
        {
            var orderResultsLst = orderResults.ToList();
            var ordersId = orderResultsLst.Select(x => x.OrderId).Distinct();
            if (ordersId.Count() != 1)
            {
                return;
            }

            using (var ratioFormulaService = new RatioFormulaService(_connectionString, _configuration))
            {
                var ratioTestIds = ratioFormulaService.GetRatioFormulaByItemTest(result.TestId).Select(x => x.TestId).ToList();
                var ratioOrderResults = orderResultsLst.Where(x => ratioTestIds.Contains(x.TestId)).ToList();
                if (ratioOrderResults == null || !ratioOrderResults.Any())
                {
                    return;
                }

                foreach (var orderRes in ratioOrderResults)
                {
                    // GetRatioResult returns an empty string when it cannot compute a value.
                    // Validate accepts empty values, so in that case the ratio's valid run is set
                    // to empty.
                    var resultValue = GetRatioResult(orderRes, orderResultsLst);
                    if (Validate(orderRes, resultValue))
                    {
                        EditValidRun(orderRes, resultValue);
                        // If this ratio test is itself a component of another ratio, that ratio is
                        // refreshed next through this recursion.
                        PostEditResult(orderRes, orderResultsLst);
                    }
                }
            }
        }

        public bool HasDeltaCheck(ResultDeltaCheckDTO resultDeltaCheck)
        {
            return GetDeltaCheck(resultDeltaCheck) != null;
        }

        public void Save(IEnumerable<ResultToxicologyDTO> results)
        {
            _dao.Save(results);
        }

        /// <summary>
        /// Null or empty values always pass. A TITER must match the mask. TITER, ALPHANUMERIC and
        /// TEXT then pass with any content. Every other type must parse as a decimal and hit no
        /// active unreportable rule. For example, "64" fails as a TITER, while "1:64" passes.
        /// </summary>
        public bool Validate(ResultToxicologyDTO result, string resultValue)
        {
            //Los resultado vacios ya no se validan, se da por entendido que siempre son validos.
            if (string.IsNullOrEmpty(resultValue))
            {
                return true;
            }

            if (result.ResultType == ResultType.TITER && !_titerMask.IsMatch(resultValue))
            { 
                return false;
            }

            if (result.ResultType == ResultType.TITER || result.ResultType == ResultType.ALPHANUMERIC || result.ResultType == ResultType.TEXT)
            {
                return true;
            }

            return ValidateUnreportableResult(result, resultValue);
        }

        public bool ValidateUnreportableResult(ResultToxicologyDTO result, string resultValue)
        {
            // decimal.TryParse uses the current culture, so the accepted decimal separator depends
            // on it. A non-numeric value is rejected.
            if (!decimal.TryParse(resultValue, out var decimalValue))
            {
                return false;
            }

            using (var unreportableResultService = new UnreportableResultService(_connectionString, _configuration))
            {
                var unreportableResults = unreportableResultService.GetActiveUnreportableResultByTest(result.TestId).ToList();
                // Matching any single active rule rejects the value. For example, a Less rule with
                // value 0 rejects -1 but accepts 0.
                return !unreportableResults.Any(x => MatchUnreportableResults(x, decimalValue));
            }
        }

        /// <summary>
        /// Returns an empty string when the result is not a toxicology result, is not of RATIO
        /// type, uses the NPC formula, or has no configuration for its formula.
        /// </summary>
        public string GetRatioResult(ResultDTO result, IEnumerable<ResultToxicologyDTO> orderResults)
        {
            if (!(result is ResultToxicologyDTO ratioResult))
            {
                return string.Empty;
            }

            if (ratioResult.Type != TestType.RATIO)
            {
                return string.Empty;
            }

            if (ratioResult.RatioFormula == RatioFormula.NPC)
            {
                return string.Empty;
            }

            using (var ratioFormulaService = new RatioFormulaService(_connectionString, _configuration))
            using (var patientService = new PatientService(_connectionString, _configuration))
            {
                var ratioConfiguration = RatioFormulaService.GetRatioConfiguration(ratioResult.RatioFormula);
                if (ratioConfiguration == null)
                {
                    return string.Empty;
                }
                // Obtiene los test de componentes que tengan la fórmula pasada por parámetro y que tengan resultado
                var formulaItems = ratioFormulaService.GetRatioFormulaByTest(ratioResult.TestId).Where(x => x.RatioFormula == ratioResult.RatioFormula && x.FormulaItemTestId != null && x.Active).ToList();
                // These are the component tests that feed the formula.
                var formulaItemTestIds = formulaItems.Where(x => x.FormulaItemTestId != null).Select(x => x.FormulaItemTestId.Value).ToList();
                // Components are keyed by formula item name, taken from the first item that
                // matches the test. Only non-canceled results with a numeric value contribute. When
                // two results match the same item name, the first one is used.
                var compoResults = orderResults.ToList().Where(x => formulaItemTestIds.Contains(x.TestId) && x.Status != TestStatus.Canceled).Where(x => x.DecimalResult != null).GroupBy(t => formulaItems.First(c => c.FormulaItemTestId == t.TestId).FormulaItemName).ToDictionary(g => g.Key, g => g.First().DecimalResult.Value);

                // The patient's age in whole years and gender are passed as named inputs,
                // alongside the component values keyed by item name.
                var order = patientService.GetPatientByOrder(ratioResult.OrderId);
                var patientData = new Dictionary<string, string>
                {
                    {RatioFormulaService.PatientAge, order.Age.Years.ToString()},
                    {RatioFormulaService.PatientGender, order.Gender}
                };

                return RatioFormulaService.Evaluate(ratioConfiguration, compoResults, patientData);
            }
        }

        /// <summary>
        /// Without a decimal result, only the run-level fields are cleared, and the reference range
        /// and unit keep their earlier values. Otherwise the range and unit are emptied first, so a
        /// value with no matching cut-off leaves them blank.
        /// </summary>
        private void RefreshClinicalRangeSpecificCutOff(ResultToxicologyDTO result)
        {
            if (result.DecimalResult == null)
            {
                ClearResult(result);
                return;
            }

            using (var service = new ClinicalRangeSpecificCutOffService(_connectionString, _configuration))
            {
                result.ReferenceRange = result.MeasuringUnit = string.Empty;
                // Looks up the cut-off range that best fits the test and the numeric value.
                var clinicalRange = service.GetBestSpecificCutOffClinicalRange(result.TestId, result.DecimalResult);
                if (clinicalRange != null)
                {
                    result.ReferenceRange = clinicalRange.VirtualCutoffWithoutMeasuringUnit();
                    result.MeasuringUnit = clinicalRange.MeasuringUnit;
                    result.ClinicalRangeComment = clinicalRange.InternalComment;
                    result.ValidRun.SpecialResult = EnumHelper.ValueToString(clinicalRange.Result, true);
                    result.ValidRun.Flag = (clinicalRange.Flag.HasValue ? EnumHelper.ValueToString(clinicalRange.Flag.Value, true) : null) ?? string.Empty;
                    result.ValidRun.ReportAs = ClinicalRangeSpecificCutOffService.FormatResult(clinicalRange, result.DecimalResult.Value, result.ResultScale);
                    result.ValidRun.Cutoff = ClinicalRangeSpecificCutOffService.FormatCuttOff(clinicalRange, result.ResultScale);
                    // The prescription check compares the result category with whether the order's
                    // medications overlap the test's medications (see GetRxVerification).
                    result.ValidRun.ToxicologyVerificationValue = EnumHelper.ValueToString(GetRxVerification(result.OrderMedicationIds, result.TestMedicationIds, clinicalRange.Result), true);
                }
                else
                {
                    ClearResult(result);
                }
            }
        }

        /// <summary>
        /// The unit is always "N/A". The lookup key is the result-level SpecialResult, while the
        /// matched range writes the valid run's SpecialResult and ReportAs. An empty key clears the
        /// run fields but keeps the reference range. A key with no matching range clears both.
        /// </summary>
        private void RefreshClinicalRangeAlpha(ResultToxicologyDTO result)
        {
            result.MeasuringUnit = "N/A";
            if (string.IsNullOrEmpty(result.SpecialResult))
            {
                ClearResult(result);
                return;
            }

            using (var service = new ClinicalRangeAlphaService(_connectionString, _configuration))
            {
                var clinicalRange = service.GetBestAlphaClinicalRange(result.TestId, result.SpecialResult);
                if (clinicalRange != null)
                {
                    result.ValidRun.SpecialResult = clinicalRange.Result;
                    result.ValidRun.ReportAs = clinicalRange.Result;
                    result.ValidRun.Flag = EnumHelper.ValueToString(clinicalRange.Flag, true);
                    result.ReferenceRange = clinicalRange.ReferenceRange;
                    result.ClinicalRangeComment = clinicalRange.ReportComment;
                    // The range Id is formatted with the invariant culture, so the code does not
                    // vary with locale.
                    result.AlphaResultCode = clinicalRange.Id.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    ClearResult(result);
                    result.ReferenceRange = string.Empty;
                }
            }
        }

        /// <summary>
        /// The DAO returns the patient's previous result for the same test as a pair: Item1 is the
        /// value text and Item2 is its date. No previous result means no delta check.
        /// </summary>
        private DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO resultDeltaCheck)
        {
            var previousResult = _dao.GetPreviousOrderResultByPatient(resultDeltaCheck.OrderId, resultDeltaCheck.TestId);
            return previousResult == null ? null : GetDeltaCheck(resultDeltaCheck, previousResult.Item2, previousResult.Item1);
        }

        /// <summary>
        /// Only SPECIFIC_CUT_OFF results have delta checks. Every other type yields null.
        /// </summary>
        private DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO result, DateTime orderLastResultCreationDate, string previousResult)
        {
            switch (result.ResultType)
            {
                case ResultType.SPECIFIC_CUT_OFF:
                    return GetDeltaCheckToxicology(result, orderLastResultCreationDate, previousResult);
            }

            return null;
        }

        /// <summary>
        /// Needs both a current decimal result and a previous value that parses as a decimal. Delta
        /// definitions are tried from the newest EffectiveDate down, and the first match wins.
        /// </summary>
        private DeltaCheckDTO GetDeltaCheckToxicology(ResultDeltaCheckDTO result, DateTime previousOrderCreationDate, string previousResult)
        {
            if (!result.DecimalResult.HasValue || !decimal.TryParse(previousResult, out var lastResultCharge))
            {
                return null;
            }

            using (var deltaCheckService = new DeltaCheckService(_connectionString, _configuration))
            {
                var delta = deltaCheckService.GetByTest(result.TestId).ToList().OrderByDescending(t => t.EffectiveDate);
                foreach (var item in delta)
                {
                    if (Match(item, result.DecimalResult.Value, result.OrderCollectionDate, lastResultCharge, previousOrderCreationDate))
                    {
                        return item;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Determina si se cumplen los criterios de Delta check.
        /// </summary>
        private bool Match(DeltaCheckDTO delta, decimal currentResult, DateTime currentOrderCreationDate, decimal previousResult, DateTime previousOrderCreationDate)
        {
            // Se fija si el delta corre el día del resultado acutal
            var min = currentOrderCreationDate.Subtract(new TimeSpan(delta.Days, 0, 0, 0));
            var max = currentOrderCreationDate.Add(new TimeSpan(delta.Days, 0, 0, 0));
            // The window spans Days on each side of the current collection date, with both ends
            // included. With Days set to 30, a previous order 30 days earlier qualifies, and one
            // 31 days earlier does not.
            if (previousOrderCreationDate < min || previousOrderCreationDate > max)
            {
                return false;
            }

            // Obtiene la posible diferencia
            var diff = delta.IsPercent ? previousResult * (delta.DeltaValue / 100) : delta.DeltaValue;

            // Analiza si se cumple la diferencia esperada
            if (delta.IsMore)
            {
                // The current value must exceed the previous value by more than diff. For example,
                // 20 percent of a previous 50 gives diff 10: a current 61 matches (51 > 50), while
                // 60 does not (50 > 50 is false).
                return currentResult - diff > previousResult;
            }
            else
            {
                // The current value must fall below the previous value by more than diff. With a
                // previous 50 and diff 10, a current 39 matches (49 < 50), while 40 does not.
                return currentResult + diff < previousResult;
            }
        }

        /// <summary>
        /// An operator outside the five listed cases never matches, so it never marks a value
        /// unreportable.
        /// </summary>
        private bool MatchUnreportableResults(UnreportableResultDTO unreportableResult, decimal actualValue)
        {
            switch (unreportableResult.ComparisonOperator)
            {
                case ComparisonOperator.Less: return actualValue < unreportableResult.Value;
                case ComparisonOperator.Greater: return actualValue > unreportableResult.Value;
                case ComparisonOperator.Equal: return actualValue == unreportableResult.Value;
                case ComparisonOperator.LessEqual: return actualValue <= unreportableResult.Value;
                case ComparisonOperator.GreaterEqual: return actualValue >= unreportableResult.Value;
            }

            return false;
        }

        /// <summary>
        /// Positive results, and cases where neither side lists medications, give NoResult. When
        /// the order lists no medications (not prescribed), Negative gives Warning and anything
        /// else gives Error. When the order and test medications overlap (prescribed), Detected
        /// gives Warning and anything else gives Error. When the order lists medications but none
        /// overlap, Negative gives Warning and anything else gives Error.
        /// </summary>
        private ToxicologyRxVerification GetRxVerification(IEnumerable<int> orderMedicationIds, IEnumerable<int> testMedicationIds, SpecificCutResultType specialResult)
        {
            var retorno = ToxicologyRxVerification.NoResult;

            if (specialResult == SpecificCutResultType.Positive || (!orderMedicationIds.Any() && !testMedicationIds.Any()))
            {
                retorno = ToxicologyRxVerification.NoResult;
            }
            else
            {
                if (!orderMedicationIds.Any()) // NO recetado
                {
                    retorno = specialResult == SpecificCutResultType.Negative ? ToxicologyRxVerification.Warning : ToxicologyRxVerification.Error;
                }
                else
                {
                    if (orderMedicationIds.Any(t => testMedicationIds.Contains(t))) // SI recetado
                    {
                        retorno = specialResult == SpecificCutResultType.Detected ? ToxicologyRxVerification.Warning : ToxicologyRxVerification.Error;
                    }
                    else
                    {
                        retorno = specialResult == SpecificCutResultType.Negative ? ToxicologyRxVerification.Warning : ToxicologyRxVerification.Error;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Calcula el flag basado en los valores del rango clinico.
        /// Primero analiza los rangos normales y si el resultado esta por fuera de estos los rangos, el flag será alert.
        /// Si el alert no se cumple, analiza los rangos criticos y si el resultado esta por fuera de estos, el flag será critico.
        /// En caso de que no se cumpla ninguna de las 2 opciones anteriores, flag será in Range.
        /// </summary>
        /// <returns>Flag para el resultado seleccionado.</returns>
        private ResultFlagNumeric FlagFromValues(ClinicalRangeNumericDTO clinicalRange, ResultToxicologyDTO result)
        {
            // A value equal to a bound counts as outside it only when the run's Symbol points
            // outward. For GREATER_THAN with normal 10 to 20 and critical 5 to 30: 4 gives
            // CriticalFrom, 10 with "<" gives Alert, 10 with no symbol gives InRange, 25 gives
            // Warning, and 30 with ">" gives CriticalTo.
            if (clinicalRange == null)
            {
                return ResultFlagNumeric.NA;
            }

            var normalFrom = clinicalRange.NormalFrom;
            var normalTo = clinicalRange.NormalTo;
            var criticalFrom = clinicalRange.CriticalFrom;
            var criticalTo = clinicalRange.CriticalTo;
            var decimalResult = result.DecimalResult.Value;

            switch (result.ResultType)
            {
                case ResultType.GREATER_THAN:
                    if (normalFrom == null || normalTo == null)
                    {
                        return ResultFlagNumeric.NA;
                    }
                    //Rango Normal
                    if (decimalResult < normalFrom || (decimalResult == normalFrom && result.ValidRun.Symbol == "<"))
                    {
                        if (criticalFrom != null && (decimalResult < criticalFrom || (decimalResult == criticalFrom && result.ValidRun.Symbol == "<")))
                        {
                            return ResultFlagNumeric.CriticalFrom;
                        }
                        return ResultFlagNumeric.Alert;
                    }

                    //Rango Critico
                    if (decimalResult > normalTo || (decimalResult == normalTo && result.ValidRun.Symbol == ">"))
                    {
                        if (criticalTo != null && (decimalResult > criticalTo || (decimalResult == criticalTo && result.ValidRun.Symbol == ">")))
                        {
                            return ResultFlagNumeric.CriticalTo;
                        }
                        return ResultFlagNumeric.Warning;
                    }

                    return ResultFlagNumeric.InRange;
                    
                case ResultType.LOWER_THAN:
                    if (normalFrom == null)
                    {
                        return ResultFlagNumeric.NA;
                    }

                    //Rango Normal
                    if (decimalResult < normalFrom || (decimalResult == normalFrom && result.ValidRun.Symbol == "<"))
                    {
                        if (criticalFrom != null && (decimalResult < criticalFrom || (decimalResult == criticalFrom && result.ValidRun.Symbol == "<")))
                        {
                            return ResultFlagNumeric.CriticalFrom;
                        }
                        return ResultFlagNumeric.Alert;
                    }                 
                    return ResultFlagNumeric.InRange;
                // At exactly normalFrom, an empty symbol or "<", ">=" or "<=" counts as below.
                // Only other symbols, such as ">", stay in range. For example, with normalFrom 5,
                // a bare value of 5 gives Alert.
                case ResultType.NUMEREIC_WITH_DETECTION:
                    if (normalFrom == null)
                    {
                        return ResultFlagNumeric.NA;
                    }

                    //Rango Normal
                    if (decimalResult < normalFrom || (decimalResult == normalFrom && (result.ValidRun.Symbol == "<" || result.ValidRun.Symbol == ">=" || result.ValidRun.Symbol == "<=" || string.IsNullOrEmpty(result.ValidRun.Symbol))))
                    {
                        if (criticalFrom != null && (decimalResult < criticalFrom || (decimalResult == criticalFrom && result.ValidRun.Symbol == "<")))
                        {
                            return ResultFlagNumeric.CriticalFrom;
                        }
                        return ResultFlagNumeric.Alert;
                    }

                    return ResultFlagNumeric.InRange;
                case ResultType.GREATER_OR_EQUAL_THAN:
                    if (normalTo == null)
                    {
                        return ResultFlagNumeric.NA;
                    }
                    //Rango Critico
                    if (decimalResult > normalTo || (decimalResult == normalTo && result.ValidRun.Symbol == ">"))
                    {
                        if (criticalTo != null && (decimalResult > criticalTo || (decimalResult == criticalTo && result.ValidRun.Symbol == ">")))
                        {
                            return ResultFlagNumeric.CriticalTo;
                        }
                        return ResultFlagNumeric.Warning;
                    }

                    return ResultFlagNumeric.InRange;
                // At exactly normalTo, an empty symbol or ">", ">=" or "<=" counts as above, so a
                // bare value equal to normalTo gives Warning.
                case ResultType.NUMERIC_WITHOUT_DETECTION:
                    if (normalTo == null)
                    {
                        return ResultFlagNumeric.NA;
                    }
                    //Rango Critico
                    if (decimalResult > normalTo || (decimalResult == normalTo && (result.ValidRun.Symbol == ">" || result.ValidRun.Symbol == ">=" || result.ValidRun.Symbol == "<=" || string.IsNullOrEmpty(result.ValidRun.Symbol))))
                    {
                        if (criticalTo != null && (decimalResult > criticalTo || (decimalResult == criticalTo && result.ValidRun.Symbol == ">")))
                        {
                            return ResultFlagNumeric.CriticalTo;
                        }
                        return ResultFlagNumeric.Warning;
                    }
                    return ResultFlagNumeric.InRange;
            }

            return ResultFlagNumeric.NA;
        }

        /// <summary>
        /// Only the valid run's fields are cleared. The reference range, unit and clinical range
        /// comment keep their values.
        /// </summary>
        private void ClearResult(ResultToxicologyDTO result)
        {
            result.ValidRun.Flag = string.Empty;
            result.ValidRun.ReportAs = string.Empty;
            result.ValidRun.Cutoff = string.Empty;
            result.ValidRun.SpecialResult = string.Empty;
        }
    }

}
