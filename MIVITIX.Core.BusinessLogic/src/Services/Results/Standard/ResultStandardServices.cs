/*
 * Loads, edits, saves and reruns standard and ratio test results, and works out their clinical
 * range, flag, critical status, unreportable matches and delta checks. Editing one result runs
 * Validate, then EditValidRun, then PostEditResult. PostEditResult refreshes the clinical range,
 * optionally the delta check, and then recomputes the ratio results whose formula uses the edited
 * test, which can cascade through further ratios. Save writes result DTOs onto tracked
 * M2MOrderTest rows and then recomputes status for the affected orders. The static range and flag
 * helpers work on ResultClinicalRangeDTO, so the entry path and the critical-data check share
 * them.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using static MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeNumericService;
using static MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeOpenService;
using static MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeSpecificCutOffService;
using static MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeAlphaService;
using static MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges.ClinicalRangeTiterService;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Constants;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Standard
{
    /// <summary>
    /// _context and the order-level helpers called here, such as UpdateOrderStatus,
    /// UpdateOrderInternalComments, ClearResult on entities and the generic GetResultByOrderId,
    /// come from ResultServices. This class only adds the standard and ratio specific parts.
    /// </summary>
    public class ResultStandardServices : ResultServices, IResultStandardServices
    {
        #region Constructor

        public ResultStandardServices(string connectionString, SqlConfiguration configuration)
          : base(connectionString, configuration)
        {
        }

        #endregion Constructor

        #region Implementation IBasicOperationService<ResultHistoryStandardDTO>

        public IQueryable<ResultHistoryStandardDTO> GetAll()
        {
            // The query is deferred and the ProjectTo projection runs inside it, so callers can
            // filter or page before any row is loaded. Only rows whose test is Standard or Ratio
            // are included.
            return _context.GetRepository<M2MOrderTest>().GetAll()
                .Where(x => x.Test.Type == TestType.Standard || x.Test.Type == TestType.Ratio)
                .ProjectTo<ResultHistoryStandardDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        // History rows are read only, as in ResultToxicologyServices.
        public bool Add(ResultHistoryStandardDTO instance) => throw new NotSupportedException();

        public bool Edit(ResultHistoryStandardDTO instance) => throw new NotSupportedException();

        public bool Edit(IEnumerable<ResultHistoryStandardDTO> instance) => throw new NotSupportedException();

        public bool Validate(ResultHistoryStandardDTO entity, out List<string> messages, out Expression<Func<ResultHistoryStandardDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        public bool Validate<TProperty>(Expression<Func<ResultHistoryStandardDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<ResultHistoryStandardDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        #endregion Implementation IBasicOperationService<ResultHistoryStandardDTO>

        #region Implementation IResultStandardServices

        public void InsertStandardResults(IEnumerable<TestRunDTO> testRuns)
        {
            // Builds one new active TestRun per DTO and sends them all in a single bulk insert. Id
            // and IsTheOne are not copied. ResultEnteredDate comes from the DTO, while both
            // timestamps take DateTime.UtcNow as each row is built.
            _context
               .BulkInsertMultiple(
                   testRuns.Select(t => new TestRun
                   {
                       Active = true,
                       ParentId = t.ParentId,
                       RunNumber = t.RunNumber,
                       Result = t.Result,
                       Symbol = t.Symbol,
                       Flag = t.Flag,
                       Comments = t.Comments,
                       InstrumentId = t.InstrumentId,
                       ResultEnteredDate = t.ResultEnteredDate,
                       CreatedDate = DateTime.UtcNow,
                       LastModifiedDate = DateTime.UtcNow
                   }));
        }

        public void Save(IEnumerable<ResultStandardDTO> resultDtos)
        {
            // Save results
            var resultsInformed = resultDtos.Where(x => x.HasResult).ToList();

            UpdateResults(resultsInformed);

            // Mark order status
            // When has result symbol change, must recalculate the order status and some ratio tests
            // When some standard has a result and doesn't have any rerun and instrument was setted and had a different status than Result Entered
            // The status order must change to Result Entered
            var orderIds = resultsInformed
                .Where(x => x.HasResultSymbolFlagChange || x.Status == TestStatus.Pending && x.ValidRun.InstrumentId.HasValue)
                .Select(x => x.OrderId).Distinct().ToList();
            // && binds tighter than ||, so an order qualifies when a result, symbol or flag
            // changed, or when a result is Pending and its valid run has an instrument. For a
            // Pending result without a change, ValidRun must be non-null because its InstrumentId
            // is read. Distinct makes each order recalculate once, after UpdateResults has
            // committed.
            UpdateOrderStatus(orderIds);
        }

        public void SaveRuns(IEnumerable<TestRunDTO> runs)
        {
            // The runs are materialized once because UpdateRuns searches the collection by Id for
            // every entity it loads.
            UpdateRuns(runs.ToList());
        }

        /// <summary>
        /// Recomputes each ratio result in the order whose formula lists result's test as an item.
        /// A ratio whose new value fails validation keeps its old value, and its errors are added
        /// to validationResult. The other ratios are written and post-processed, and since
        /// PostEditResult calls back into this method with the ratio as the item, ratios built on
        /// ratios are updated in turn.
        /// </summary>
        public void RefreshResultRatioByFormulaItem(OrderResultEditableDTO order, ResultStandardEditableDTO result, ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            var standardResults = order.Results.Cast<ResultStandardEditableDTO>().ToList();
            // Count() != 1 also returns when the order has no results at all, so mixed or empty
            // result sets are never touched.
            if (standardResults.Select(x => x.OrderId).Distinct().Count() != 1)
            {
                return;
            }

            // The formula rows of every test in the order are pooled. Distinct drops repeats as
            // judged by the formula DTO's equality.
            var ratioTests = standardResults.SelectMany(x => x.Test.RatioFormulas).Distinct().ToList();
            // Each formula row links a ratio TestId to one FormulaItemTestId. Example: if ratio
            // test 7 has items 3 and 4, editing test 3 selects ratio id 7.
            var ratioTestIds = ratioTests.Where(x => x.FormulaItemTestId == result.TestId).Select(x => x.TestId).ToList();

            var ratioResults = standardResults.Where(x => ratioTestIds.Contains(x.TestId)).ToList();
            if (!ratioResults.Any())
            {
                return;
            }

            foreach (var ratioResult in ratioResults)
            {
                // An empty value always passes Validate, so a ratio that GetRatioResult cannot
                // compute is cleared rather than rejected.
                var resultValue = GetRatioResult(ratioResult, standardResults);
                if (!Validate(ratioResult, resultValue, setting, ref validationResult))
                {
                    continue;
                }

                EditValidRun(ratioResult, resultValue);
                PostEditResult(order, ratioResult, setting, ref validationResult);
            }
        }

        /// <summary>
        /// Recomputes one given ratio from the order's current operands instead of searching by
        /// formula item. It uses the same single-order guard and the same validate, write and
        /// post-process steps.
        /// </summary>
        public void RefreshResultRatio(OrderResultEditableDTO order, ResultStandardEditableDTO ratioResult,
            ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            var standardResults = order.Results.Cast<ResultStandardEditableDTO>().ToList();
            if (standardResults.Select(x => x.OrderId).Distinct().Count() != 1)
            {
                return;
            }

            // Confirms the ratio's own test is among the order's results. SingleOrDefault throws
            // if that test appears more than once.
            var operand = standardResults
                .SingleOrDefault(x => ratioResult.TestId == x.TestId);

            if (operand == null)
            {
                return;
            }

            var resultValue = GetRatioResult(ratioResult, standardResults);

            if (!Validate(ratioResult, resultValue, setting, ref validationResult))
            {
                return;
            }

            EditValidRun(ratioResult, resultValue);

            PostEditResult(order, ratioResult, setting, ref validationResult);
        }

        /// <summary>
        /// Entry point for a value typed into one result. Any exception, including the type check
        /// below, becomes an Exception entry with the message, so the caller always gets a
        /// ResultEntryValidationResult back. When validation fails, the value is not applied and
        /// nothing is refreshed.
        /// </summary>
        public ResultEntryValidationResult TryEditResult(OrderResultEditableDTO order, ResultEditableDTO result, string resultValue, ResultSetting setting)
        {
            var validationResult = new ResultEntryValidationResult();

            try
            {
                if (!(result is ResultStandardEditableDTO standardResult))
                {
                    throw new InvalidOperationException("The result parameter could not be converter to ResultStandardEditableDTO");
                }

                if (!Validate(standardResult, resultValue, setting, ref validationResult))
                {
                    return validationResult;
                }

                EditValidRun(standardResult, resultValue);

                PostEditResult(order, standardResult, setting, ref validationResult);
            }
            catch (Exception ex)
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.Exception, ex.Message));
            }

            return validationResult;
        }

        public void MarkForRerun(IEnumerable<int> resultIds, UpdatedResultAdditionalInfoDTO additionalInfo = null, LocationType origin = LocationType.ResultEntry, int? userId = null)
        {
            // Ids are sent in chunks of 1000 and the loaded rows are joined into one list. An
            // empty id list, or ids that match no rows, leave everything untouched.
            var results = resultIds.Split(1000).SelectMany(chunk => _context.GetRepository<M2MOrderTest>().GetById(chunk, false, 1000)).ToList();
            if (!results.Any())
            {
                return;
            }

            // MarkForReRun commits its changes before the order-level status and internal comments
            // are updated, once per distinct order.
            MarkForReRun(results, additionalInfo);

            var orderIds = results.Select(x => x.OrderId).Distinct().ToList();
            UpdateOrderStatus(orderIds);
            UpdateOrderInternalComments(orderIds, additionalInfo, origin, userId);
        }

        /// <summary>
        /// Reruns only the post-edit refresh on a result whose value is already set: clinical
        /// range, optional delta check and dependent ratios. It skips validation, and failures are
        /// reported the same way as in TryEditResult.
        /// </summary>
        public ResultEntryValidationResult PostAndUpdateResult(OrderResultEditableDTO order, ResultEditableDTO result, ResultSetting setting)
        {
            var validationResult = new ResultEntryValidationResult();

            try
            {
                if (!(result is ResultStandardEditableDTO standardResult))
                {
                    throw new InvalidOperationException("The result parameter could not be converter to ResultStandardEditableDTO");
                }

                PostEditResult(order, standardResult, setting, ref validationResult);
            }
            catch (Exception ex)
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.Exception, ex.Message));
            }

            return validationResult;
        }

        /// <summary>
        /// Returns up to four of the patient's newest results per test, only for Standard and Ratio
        /// tests and only with Id at or below maxResultId. The per-test groups are concatenated,
        /// newest first within each group.
        /// </summary>
        public IEnumerable<ResultHistoryStandardDTO> GetPreviousResultByPatient(int orderId, int patientId, IEnumerable<string> testCodes = null, int maxResultId = default)
        {
            // With testCodes the tests are looked up by code across the catalogue. Without them
            // the tests come from the rows on orderId.
            var testIds = testCodes != null
                ? _context.GetRepository<Test>().GetAll().Where(t => testCodes.Contains(t.Code)).Where(x => x.Type == TestType.Standard || x.Type == TestType.Ratio).Select(t => t.Id).ToArray()
                : _context.GetRepository<M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).Where(x => x.Test.Type == TestType.Standard || x.Test.Type == TestType.Ratio).Select(t => t.TestId).ToArray();

            if(maxResultId == 0)
            {
                // A maxResultId of 0 means no cap was given, so it becomes the largest row Id on
                // orderId. This keeps out results from later orders and keeps the current order's
                // own rows.
                maxResultId = _context.GetRepository<M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).Max(t => t.Id);
            }

            var results = new List<ResultHistoryStandardDTO>();
            foreach (var testId in testIds)
            {
                // One query runs per test id. A higher row Id is taken as a newer result when
                // ordering before Take(4).
                results.AddRange(_context.GetRepository<M2MOrderTest>().GetAll().Where(x => x.TestId == testId && x.Order.PatientId == patientId && x.Id <= maxResultId)
                .OrderByDescending(t => t.Id)
                .Take(4)
                    .ProjectTo<ResultHistoryStandardDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList());
            }

            return results;
        }

        #endregion Implementation IResultStandardServices

        #region Public Methods

        public void RefreshResultRatio(OrderResultEditableDTO order, ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            // Walks every result in the order that is not itself a ratio and refreshes the ratios
            // that use it as an item. A ratio with three operands is therefore recomputed three
            // times. The cast requires every non-ratio result to be a ResultStandardEditableDTO.
            var ratioResults = order.Results.Where(x => x.Type != TestType.Ratio).Cast<ResultStandardEditableDTO>().ToList();
            foreach (var ratioResult in ratioResults)
            {
                RefreshResultRatioByFormulaItem(order, ratioResult, setting, ref validationResult);
            }
        }

        /// <summary>
        /// Evaluates the ratio's configured formula over the decimal results of its operand tests,
        /// plus the patient's age in years and gender, and returns the value as a string. It
        /// returns an empty string for non-ratio results, for an unset formula and when no
        /// configuration exists for the formula.
        /// </summary>
        public string GetRatioResult(ResultStandardEditableDTO ratioResult, IEnumerable<ResultStandardEditableDTO> operandResults)
        {
            if (ratioResult.Type != TestType.Ratio)
            {
                return string.Empty;
            }

            if (ratioResult.RatioFormula == RatioFormula.NotSet)
            {
                return string.Empty;
            }

            var standardTestResults = operandResults.ToList();
            // Formula rows come from the RatioFormulas of the tests in operandResults. A formula
            // item is only known if some result in the list carries that row.
            var globalRatioTests = standardTestResults.SelectMany(x => x.Test.RatioFormulas).Distinct().ToList();

            var selectedRatioFormulaConfiguration = RatioFormulaService.GetRatioConfiguration(ratioResult.RatioFormula);
            if (selectedRatioFormulaConfiguration is null)
            {
                return string.Empty;
            }

            // Keeps the active rows of this ratio test with the same formula and a concrete item
            // test. Each row names one operand and the variable name it takes in the expression.
            var formulaItems = globalRatioTests.Where(x =>
                x.TestId == ratioResult.TestId &&
                    x.RatioFormula == ratioResult.RatioFormula &&
                    x.FormulaItemTestId.HasValue && x.Active).ToList();

            var formulaItemTestIds = formulaItems.Where(x => x.FormulaItemTestId.HasValue).Select(x => x.FormulaItemTestId.Value).ToList();

            // Excluded operands count as absent, as do operands that are not in the list.
            var currentTestOperandResults = standardTestResults
               .Where(x => formulaItemTestIds.Contains(x.TestId) && x.Status != TestStatus.Excluded).ToList();

            var notFound = formulaItemTestIds.Except(currentTestOperandResults.Select(x => x.TestId)).ToList();

            // Missing operands are looked up in the database, but only rows on the same order in
            // RulesRejected status. Example: items 3 and 4 with only test 3 present; if test 4 is
            // RulesRejected on the order, it is fetched and used.
            if (notFound.Any())
            {
                var orderId = standardTestResults.FirstOrDefault()?.OrderId ?? 0;
                var results = GetResultByOrderId(new[] { orderId }, x => x.Status == TestStatus.RulesRejected && notFound.Contains(x.TestId)).Cast<ResultStandardDTO>().ToList();

                // The fetched rows become minimal editable DTOs carrying the valid run and range
                // fields, just enough for their DecimalResult to feed the formula.
                currentTestOperandResults.AddRange(results.Select(x => new ResultStandardEditableDTO
                {
                    Id = x.Id,
                    ValidRun = x.ValidRun,
                    ReferenceRange = x.ReferenceRange,
                    MeasuringUnit = x.MeasuringUnit,
                    ClinicalRangeComment = x.ClinicalRangeComment,
                    AlphaResultCode = x.AlphaResultCode,
                    TestId = x.TestId,
                    TestCode = x.TestCode,
                    TestName = x.TestName
                }));
            }

            // Operand values are keyed by the formula item name that the formula expression refers
            // to. Operands without a decimal value are left out, so the evaluator sees the
            // variable as missing. When two operands match the same item name, e.g. the same test
            // added twice to an order, the first one is used.
            var ratios = currentTestOperandResults.Where(x => x.DecimalResult.HasValue).GroupBy(t => formulaItems.First(c => c.FormulaItemTestId == t.TestId).FormulaItemName).ToDictionary(g => g.Key, g => g.First().DecimalResult.Value);

            // The age passes as the Years value of PatientAge and the gender as its enum name.
            // Either one is null when the patient value is missing.
            Dictionary<string, string> contextValues = new()
            {
                { RatioFormulaService.PatientAge, ratioResult.PatientAge?.Years.ToString() },
                { RatioFormulaService.PatientGender, ratioResult.PatientGender?.ToString() }
            };

            return RatioFormulaService.Evaluate(selectedRatioFormulaConfiguration, ratios, contextValues);
        }

        public override IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds, Expression<Func<ResultDTO, bool>> filter = null)
        {
            // The ids are queried in chunks of 1000, each chunk as its own query when the lazy
            // sequence is enumerated. The optional filter is applied after projection, so it is
            // written against ResultDTO members, not entity members.
            return resultIds.Split(1000).SelectMany(chunk =>
            {
                if (filter == null)
                {
                    return _context.GetRepository<M2MOrderTest>().GetAll().Where(x => chunk.Contains(x.Id)).ProjectTo<ResultStandardDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                }

                return _context.GetRepository<M2MOrderTest>().GetAll().Where(x => chunk.Contains(x.Id)).ProjectTo<ResultStandardDTO>(DataAccessMapper.Instance.ConfigurationProvider).Where(filter);
            });
        }

        public override IEnumerable<ResultDTO> GetResultByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultDTO, bool>> filter = null)
        {
            // Narrows the shared order-based lookup to Standard and Ratio tests before the
            // caller's filter applies.
            Expression<Func<M2MOrderTest, bool>> additionalFilter = x => x.Test.Type == TestType.Standard || x.Test.Type == TestType.Ratio;
            return GetResultByOrderId<ResultStandardDTO>(orderIds, additionalFilter, filter);
        }

        public override IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId(IEnumerable<int> orderIds, Expression<Func<ResultReleaseDTO, bool>> filter = null)
        {
            // Release rows also exclude cancelled tests and tests without a valid run, since there
            // is nothing to release for them.
            Expression<Func<M2MOrderTest, bool>> additionalFilter = x => !x.Cancelled && x.ValidRunId.HasValue && (x.Test.Type == TestType.Standard || x.Test.Type == TestType.Ratio);
            return GetResultReleaseByOrderId<ResultReleaseStandardDTO>(orderIds, additionalFilter, filter);
        }

        public static bool HasCriticalData(ResultCriticalDataDTO result)
        {
            // The flag is recomputed from the given value and the test's ranges, and any stored
            // flag is ignored. ResultScale is not copied, so only the range text, not the flag,
            // depends on the DTO's default scale.
            var clinicalRangeResult = new ResultClinicalRangeDTO { ResultType = result.ResultType, Symbol = result.Symbol, Result = result.Result, Gender = result.Gender, Age = result.Age, ClinicalRanges = result.Test };

            RefreshClinicalRange(clinicalRangeResult);

            return HasCriticalData(result.ResultType, clinicalRangeResult.Flag);
        }

        /// <summary>
        /// A null or empty flag is never critical. Numeric-like and titer types read the flag as
        /// ResultFlagNumeric and count CriticalHigh and CriticalLow. Alpha reads it as
        /// ResultFlagAlpha and counts Critical. Every other type returns false.
        /// </summary>
        public static bool HasCriticalData(ResultType resultType, string flag)
        {
            if (string.IsNullOrEmpty(flag))
            {
                return false;
            }

            switch (resultType)
            {
                case ResultType.Numeric:
                case ResultType.NumericLessThan:
                case ResultType.NumericMoreThan:
                case ResultType.NumericNotEqualTo:
                case ResultType.Decimal:
                case ResultType.Titer:
                    {
                        var flagNumeric = EnumHelper.StringToValue<ResultFlagNumeric>(flag);
                        if (flagNumeric == ResultFlagNumeric.CriticalHigh || flagNumeric == ResultFlagNumeric.CriticalLow)
                        {
                            return true;
                        }

                        break;
                    }

                case ResultType.Alpha:
                    {
                        var flagAlpha = EnumHelper.StringToValue<ResultFlagAlpha>(flag);
                        if (flagAlpha == ResultFlagAlpha.Critical)
                        {
                            return true;
                        }

                        break;
                    }
            }

            return false;
        }

        public static IEnumerable<UnreportableResultDTO> MatchUnreportableResultRules(IEnumerable<UnreportableResultDTO> rules, string resultValue)
        {
            // The value is parsed with the current culture. A value that does not parse yields no
            // matches at all, rather than being reported as unreportable.
            if (!decimal.TryParse(resultValue, out var decimalValue))
            {
                yield break;
            }

            // validate with formula
            foreach (var unreportableResult in rules.Where(x => x.Active))
            {
                // The method is an iterator, so rules are only tested as the caller enumerates. A
                // caller taking FirstOrDefault stops at the first matching rule.
                if (UnreportableResultService.MatchUnreportableResults(unreportableResult, decimalValue))
                {
                    yield return unreportableResult;
                }
            }
        }

        public void UpdateRuns(IReadOnlyCollection<TestRunDTO> testRuns)
        {
            // Runs with Id 0 or without HasChanges are skipped, so this method never inserts new
            // runs. It only updates existing tracked ones.
            var runs = testRuns.Where(x => x.HasChanges && x.Id != 0);
            var entities = _context.GetRepository<TestRun>().GetById(runs.Select(x => x.Id), true, 1000).ToList();
            foreach (var run in entities)
            {
                // SingleOrDefault throws if two input runs share an Id.
                var testRun = testRuns.SingleOrDefault(x => x.Id == run.Id);
                if (testRun is null)
                {
                    continue;
                }

                if (testRun.HasCommentChange)
                {
                    run.Comments = testRun.Comments;
                }

                if (testRun.HasSymbolChange)
                {
                    run.Symbol = testRun.Symbol;
                }

                if (testRun.HasResultChange)
                {
                    run.Result = testRun.Result;
                }

                if (testRun.HasDeltaChange)
                {
                    run.DeltaCheckId = testRun.DeltaCheckId;
                }

                if (testRun.HasClinicalRangeChange)
                {
                    // These four derived fields travel together under one change flag, matching
                    // the fields RefreshClinicalRange produces together.
                    run.SpecialResult = testRun.SpecialResult;
                    run.Cutoff = testRun.Cutoff;
                    run.ReportAs = testRun.ReportAs;
                    run.Flag = testRun.Flag;
                }

                if (!testRun.HasActiveChange)
                {
                    continue;
                }

                run.Active = testRun.Active;
                // A null Parent makes the comparison false and skips the reset. Deactivating the
                // parent's valid run unlinks it, clears the parent's unit, range, alpha code and
                // range comment, and returns the parent to Pending. Reactivating a run later does
                // not restore it as the valid run.
                if (!run.Active && run.Parent?.ValidRunId == run.Id)
                {
                    run.IsTheOne = false;
                    run.Parent.ValidRun = null;
                    run.Parent.MeasuringUnit = string.Empty;
                    run.Parent.ReferenceRange = string.Empty;
                    run.Parent.AlphaResultCode = string.Empty;
                    run.Parent.ClinicalRangeComment = string.Empty;
                    run.Parent.Status = TestStatus.Pending;
                }
            }

            // All field changes made in the loop are persisted by this single call after it.
            _context.BulkCommit();
        }

        /// <summary>
        /// Copies what delta matching needs into a ResultDeltaCheckDTO, runs the match and stores
        /// the matched id, or null, back on the result. A result without a loaded Test is left
        /// untouched.
        /// </summary>
        protected void RefreshDeltaCheck(ResultStandardEditableDTO result)
        {
            if (result.Test == null)
            {
                return;
            }

            var standardResult = new ResultDeltaCheckDTO
            {
                TestId = result.Test.Id,
                Type = result.Type,
                ResultType = result.ResultType,
                DeltaChecks = result.Test.DeltaChecks,
                OrderId = result.OrderId,
                OrderCollectionDate = result.OrderCollectionDate,
                Result = result.Result
            };

            RefreshDeltaCheck(standardResult);

            result.DeltaCheckId = standardResult.DeltaCheckId;
        }

        #endregion Public Methods

        #region Protected Method

        private void ClearRatioResults(M2MOrderTest result, UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            // Clears each ratio result on the same order that uses this test as a formula item,
            // then recurses from each cleared ratio, so ratios built on ratios are cleared too.
            // result.Order.Tests must be reachable from the entity.
            var ratioFormulaService = new RatioFormulaService(_context);
            // Rows returned by the item-test lookup are filtered again in memory so that only rows
            // whose item is exactly this test remain.
            var ratioFormulas = ratioFormulaService.GetRatioFormulaByItemTest(result.TestId).ToList().Where(x => x.FormulaItemTestId == result.TestId);

            foreach (var ratioFormula in ratioFormulas)
            {
                // SingleOrDefault throws if the order holds the ratio test more than once.
                var res = result.Order.Tests.SingleOrDefault(x => x.TestId == ratioFormula.TestId);
                if (res is null)
                {
                    continue;
                }

                ClearResult(res, additionalInfo);

                ClearRatioResults(res, additionalInfo);
            }
        }

        private static void EditValidRun(ResultStandardEditableDTO result, string resultValue)
        {
            // Only the in-memory Result changes here. Flag, range, delta and dependent ratios stay
            // stale until PostEditResult runs, so the two are always called as a pair.
            result.Result = resultValue;
        }

        private void PostEditResult(OrderResultEditableDTO order, ResultStandardEditableDTO result, ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            // Order matters. The clinical range sets the flag for the new value first, the delta
            // check reads the same value, and the ratio refresh runs last so dependent ratios see
            // this result's new value.
            RefreshClinicalRange(result);

            if (setting.CheckDeltaChecks)
            {
                RefreshDeltaCheck(result);
            }

            RefreshResultRatioByFormulaItem(order, result, setting, ref validationResult);
        }

        #endregion Protected Method

        #region Private Methods

        /// <summary>
        /// Copies the editable result into a ResultClinicalRangeDTO, runs the type-specific refresh
        /// and copies the derived fields back. Symbol, Result, gender, age and scale are inputs
        /// only. SpecialResult is not copied in, so it comes back as whatever the new DTO holds
        /// unless the Alpha branch sets it.
        /// </summary>
        private static void RefreshClinicalRange(ResultStandardEditableDTO result)
        {
            if (result.Test == null)
            {
                return;
            }

            var standardResult = new ResultClinicalRangeDTO
            {
                ResultType = result.ResultType,
                ReferenceRange = result.ReferenceRange,
                MeasuringUnit = result.MeasuringUnit,
                Symbol = result.Symbol,
                Result = result.Result,
                Flag = result.Flag,
                ReportAs = result.ReportAs,
                CutOff = result.CutOff,
                Gender = result.PatientGender,
                Age = result.PatientAge,
                ResultScale = result.ResultScale,
                ClinicalRangeComment = result.ClinicalRangeComment,
                ClinicalRanges = result.Test
            };

            RefreshClinicalRange(standardResult);

            result.ReferenceRange = standardResult.ReferenceRange;
            result.MeasuringUnit = standardResult.MeasuringUnit;
            result.SpecialResult = standardResult.SpecialResult;
            result.Flag = standardResult.Flag;
            result.ReportAs = standardResult.ReportAs;
            result.CutOff = standardResult.CutOff;
            result.ClinicalRangeComment = standardResult.ClinicalRangeComment;
            result.AlphaResultCode = standardResult.AlphaResultCode;
        }

        private void UpdateResults(IReadOnlyCollection<ResultStandardDTO> results)
        {
            // One server time is taken for the whole call, so every run created here gets the same
            // ResultEnteredDate.
            var utcNow = _context.GetUTCServerTime();
            // Tracked rows are loaded for all DTO ids at once. Rows whose DTO has no ValidRun are
            // skipped, and a duplicate DTO Id makes SingleOrDefault throw.
            foreach (var m2mResult in _context.GetRepository<M2MOrderTest>().GetById(results.Select(x => x.Id), true, 1000).ToList())
            {
                var result = results.SingleOrDefault(x => x.Id == m2mResult.Id && x.ValidRun != null);
                if (result == null)
                {
                    continue;
                }

                // If valid run Id was 0 create a new run with the informed values
                if (result.ValidRun.Id == 0)
                {
                    // RunNumber is one more than the current run count: with runs 1 and 2 present,
                    // the new run gets 3. Every other run is then unmarked, so the new run is the
                    // only one with IsTheOne.
                    var run = new TestRun
                    {
                        ResultEnteredDate = utcNow,
                        RunNumber = m2mResult.Runs.Count + 1,
                        IsTheOne = true,
                        ParentId = result.Id
                    };

                    foreach (var value in m2mResult.Runs)
                    {
                        value.IsTheOne = false;
                    }

                    m2mResult.Runs.Add(run);
                }

                // A new run still has Id 0 before commit, so it is found by IsTheOne. An existing
                // run is found by the DTO's ValidRun Id, and First throws if the row has no run
                // with that Id.
                if (!m2mResult.ValidRunId.HasValue || m2mResult.ValidRunId.Value != result.ValidRun.Id)
                {
                    m2mResult.ValidRun = result.ValidRun.Id == 0
                        ? m2mResult.Runs.First(x => x.IsTheOne)
                        : m2mResult.Runs.First(x => x.Id == result.ValidRun.Id);
                }

                // Change the validRun instance according validRunId
                foreach (var value in m2mResult.Runs)
                {
                    // With a new run, ValidRun.Id is 0 while saved runs have non-zero Ids, so only
                    // the new run keeps IsTheOne.
                    value.IsTheOne = value.Id == m2mResult.ValidRun.Id;
                }

                m2mResult.ValidRun.Symbol = result.ValidRun.Symbol;
                m2mResult.ValidRun.Result = result.ValidRun.Result;
                m2mResult.ValidRun.SpecialResult = result.ValidRun.SpecialResult;
                m2mResult.ValidRun.ReportAs = result.ValidRun.ReportAs;
                m2mResult.ValidRun.Flag = result.ValidRun.Flag;
                m2mResult.ValidRun.Cutoff = result.ValidRun.Cutoff;
                // The run's Comments take the result-level Comments from the DTO, not a run-level
                // value.
                m2mResult.ValidRun.Comments = result.Comments;
                m2mResult.ValidRun.DeltaCheckId = result.ValidRun.DeltaCheckId;

                // Both additional-info parts are replaced with new objects built from the DTO, so
                // CriticalResultData and UpdatedResultAdditionalInfo must be non-null on every
                // saved DTO.
                m2mResult.CriticalResultData = new ResultAdditionalInfo
                {
                    Comments = result.CriticalResultData.Comments,
                    ProperlyLabeled = result.CriticalResultData.ProperlyLabeled,
                    ConfirmationReason = result.CriticalResultData.ConfirmationReason,
                    SpecimenIntegrity = result.CriticalResultData.SpecimenIntegrity
                };
                m2mResult.UpdatedResultAdditionalInfo = new UpdatedResultAdditionalInfo
                {
                    InternalComments = result.UpdatedResultAdditionalInfo.InternalComments,
                    ReportComments = result.UpdatedResultAdditionalInfo.ReportComments
                };
                m2mResult.MeasuringUnit = result.MeasuringUnit;
                m2mResult.ReferenceRange = result.ReferenceRange;
                m2mResult.AlphaResultCode = result.AlphaResultCode;
                m2mResult.Comments = result.Comments;
                m2mResult.ClinicalRangeComment = result.ClinicalRangeComment;

                // The status reset is skipped unless the result, symbol or flag changed, or the
                // row is Pending and is either a ratio or has a run with an instrument. Example: a
                // Pending standard result with no instrument and no change stays Pending.
                if (!result.HasResultSymbolFlagChange && (result.Type != TestType.Ratio || result.Status != TestStatus.Pending) && (result.Status != TestStatus.Pending || !m2mResult.ValidRun.InstrumentId.HasValue))
                {
                    continue;
                }

                // Force result status change to result entered
                m2mResult.MarkedForRerun = false;
                // Clearing the release and review state means a changed result has to be reviewed
                // and released again.
                m2mResult.Released = false;
                m2mResult.Reviewed = false;
                m2mResult.ReleasedDate = null;
                m2mResult.ReviewedDate = null;
                m2mResult.Status = TestStatus.ResultEntered;
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Each result is flagged and cleared. Its dependent ratios are cleared through
        /// ClearRatioResults but are not themselves flagged for rerun.
        /// </summary>
        protected override void MarkForReRun(IReadOnlyCollection<M2MOrderTest> results, UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            foreach (var result in results)
            {
                result.MarkedForRerun = true;
                ClearResult(result, additionalInfo);
                ClearRatioResults(result, additionalInfo);
            }

            _context.Commit();
        }

        public static void RefreshClinicalRange(ResultClinicalRangeDTO result)
        {
            // Without this return, Comment would reach the default case and be given N/A as range
            // and unit.
            if (result.ResultType == ResultType.Comment)
            {
                return;
            }

            switch (result.ResultType)
            {
                case ResultType.Numeric:
                case ResultType.NumericLessThan:
                case ResultType.NumericMoreThan:
                case ResultType.NumericNotEqualTo:
                case ResultType.Decimal:
                    {
                        RefreshClinicalRangeNumeric(result);
                        break;
                    }

                case ResultType.Titer:
                    {
                        RefreshClinicalRangeTiter(result);
                        break;
                    }

                case ResultType.Open:
                    {
                        RefreshClinicalRangeOpen(result);
                        break;
                    }

                case ResultType.Alpha:
                    {
                        RefreshClinicalRangeAlpha(result);
                        break;
                    }

                case ResultType.SpecificCutOff:
                    {
                        RefreshClinicalRangeSpecificCutOff(result);
                        break;
                    }

                default:
                    // Types without a case get N/A as both range and unit. Their flag and other
                    // derived fields keep their previous values.
                    result.ReferenceRange = result.MeasuringUnit = "N/A";
                    break;
            }
        }

        /// <summary>
        /// Computes only the reference range, unit and range comment, and leaves flag, report-as,
        /// cut-off and alpha code alone. Numeric, titer, open and cut-off types pick ranges the
        /// same way as the matching Refresh helper. The three values are written back together at
        /// the end.
        /// </summary>
        public static void RefreshUnitAndRange(ResultClinicalRangeDTO result)
        {
            if (result.ResultType == ResultType.Comment)
            {
                return;
            }

            var gender = result.Gender.GetValueOrDefault(Gender.Unknown);
            var referenceRange = result.ReferenceRange;
            var measuringUnit = result.MeasuringUnit;
            var clinicalRangeComment = result.ClinicalRangeComment;

            switch (result.ResultType)
            {
                case ResultType.Numeric:
                case ResultType.NumericLessThan:
                case ResultType.NumericMoreThan:
                case ResultType.NumericNotEqualTo:
                case ResultType.Decimal:
                    {
                        var clinicalRange = ClinicalRangeNumericService.GetBestNumericClinicalRange(result.ClinicalRanges.ClinicalRangesNumeric, gender, result.Age);
                        if (clinicalRange != null)
                        {
                            // A negative ResultScale means no scale and the range is formatted
                            // with 9 decimals. 0 and above are used as given.
                            referenceRange = clinicalRange.ToCustomString(result.ResultType, result.ResultScale >= 0 ? result.ResultScale : 9);
                            measuringUnit = clinicalRange.UnitOfMeasure;
                            clinicalRangeComment = clinicalRange.ReportComment;
                        }
                        else
                        {
                            // With no matching range, range and unit are blanked but the previous
                            // range comment is kept.
                            referenceRange = measuringUnit = string.Empty;
                        }

                        break;
                    }

                case ResultType.Titer:
                    {
                        var clinicalRange = ClinicalRangeTiterService.GetBestTiterClinicalRange(result.ClinicalRanges.ClinicalRangesTiter, gender, result.Age);
                        if (clinicalRange != null)
                        {
                            referenceRange = clinicalRange.NormalSign + clinicalRange.Normal;
                            measuringUnit = clinicalRange.UnitOfMeasure;
                            clinicalRangeComment = clinicalRange.ReportComment;
                        }
                        else
                        {
                            referenceRange = measuringUnit = string.Empty;
                        }

                        break;
                    }

                case ResultType.Open:
                    {
                        referenceRange = "N/A";
                        var clinicalRange = ClinicalRangeOpenService.GetBestOpenClinicalRange(result.ClinicalRanges.ClinicalRangesOpen);
                        // The open branch only takes a comment when a range exists. Otherwise the
                        // previous comment stays.
                        measuringUnit = clinicalRange != null ? clinicalRange.UnitOfMeasure : string.Empty;
                        if (clinicalRange != null)
                        {
                            clinicalRangeComment = clinicalRange.ReportComment;
                        }

                        break;
                    }

                case ResultType.Alpha:
                    {
                        measuringUnit = "N/A";
                        // No alpha range is looked up here. The existing range is kept, with null
                        // turned into an empty string.
                        referenceRange ??= string.Empty;
                        break;
                    }

                case ResultType.SpecificCutOff:
                    {
                        referenceRange = measuringUnit = string.Empty;
                        // An empty or unparsable result leaves resultValue at 0, the default
                        // TryParse gives its out value, and the cut-off range is chosen for 0.
                        decimal.TryParse(result.Result, out var resultValue);

                        var clinicalRange = ClinicalRangeSpecificCutOffService.GetBestSpecificCutOffClinicalRange(result.ClinicalRanges.ClinicalRangesSpecificCutOff, resultValue);
                        if (clinicalRange != null)
                        {
                            referenceRange = clinicalRange.VirtualCutoffWithoutMeasuringUnit();
                            measuringUnit = clinicalRange.MeasuringUnit;
                            clinicalRangeComment = clinicalRange.InternalComment;
                        }

                        break;
                    }

                default:
                    referenceRange = measuringUnit = "N/A";
                    break;
            }

            result.ReferenceRange = referenceRange;
            result.MeasuringUnit = measuringUnit;
            result.ClinicalRangeComment = clinicalRangeComment;
        }

        private static void RefreshClinicalRangeSpecificCutOff(ResultClinicalRangeDTO result)
        {
            // The range itself depends on the value. An unparsable value clears flag, report-as,
            // cut-off and code, but leaves range, unit and comment as they were.
            if (!decimal.TryParse(result.Result, out var resultValue))
            {
                ClearResult(result);
                return;
            }

            var clinicalRange = ClinicalRangeSpecificCutOffService.GetBestSpecificCutOffClinicalRange(result.ClinicalRanges.ClinicalRangesSpecificCutOff, resultValue);
            if (clinicalRange != null)
            {
                result.ReferenceRange = clinicalRange.VirtualCutoffWithoutMeasuringUnit();
                result.MeasuringUnit = clinicalRange.MeasuringUnit;
                result.ClinicalRangeComment = clinicalRange.InternalComment;
                // A range without a flag gives an empty Flag. Report-as and cut-off are formatted
                // from the same range at the result's scale.
                result.Flag = clinicalRange.Flag?.ValueToString() ?? string.Empty;
                result.ReportAs = FormatResult(clinicalRange, resultValue, result.ResultScale);
                result.CutOff = FormatCuttOff(clinicalRange, result.ResultScale);
            }
            else
            {
                result.MeasuringUnit = result.ClinicalRangeComment = result.ReferenceRange = string.Empty;
                ClearResult(result);
            }
        }

        private static void RefreshClinicalRangeAlpha(ResultClinicalRangeDTO result)
        {
            result.MeasuringUnit = "N/A";
            // The alpha range is chosen from the result text, and the unit is always N/A for
            // Alpha.
            var clinicalRange = ClinicalRangeAlphaService.GetBestAlphaClinicalRange(result.ClinicalRanges.ClinicalRangesAlpha, result.Result);
            if (clinicalRange != null)
            {
                result.ReferenceRange = clinicalRange.ReferenceRange;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                // The range Id becomes AlphaResultCode, written with the invariant culture.
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);
                if (!string.IsNullOrEmpty(result.Result))
                {
                    result.SpecialResult = clinicalRange.Result;
                    result.Flag = EnumHelper.ValueToString(clinicalRange.Flag, true);
                }
                else
                {
                    // With an empty result, range and comment are still shown, but ClearResult
                    // blanks the flag fields, including the AlphaResultCode just set.
                    // SpecialResult is left unchanged in this case.
                    ClearResult(result);
                }
            }
            else
            {
                ClearResult(result);
                result.ReferenceRange = result.ClinicalRangeComment = string.Empty;
            }
        }

        private static void RefreshClinicalRangeOpen(ResultClinicalRangeDTO result)
        {
            // Open results get no flag. Only the unit and comment come from the best open range,
            // and any existing flag, report-as and cut-off are left as they were.
            result.ReferenceRange = "N/A";
            var clinicalRange = ClinicalRangeOpenService.GetBestOpenClinicalRange(result.ClinicalRanges.ClinicalRangesOpen);
            if (clinicalRange != null)
            {
                result.MeasuringUnit = clinicalRange.UnitOfMeasure;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
            }
            else
            {
                result.MeasuringUnit = result.ClinicalRangeComment = string.Empty;
            }
        }

        private static void RefreshClinicalRangeTiter(ResultClinicalRangeDTO result)
        {
            var clinicalRange = ClinicalRangeTiterService.GetBestTiterClinicalRange(result.ClinicalRanges.ClinicalRangesTiter, result.Gender.GetValueOrDefault(Gender.Unknown), result.Age);
            if (clinicalRange != null)
            {
                // The range text is the sign followed by the normal text, so "<" and "1:32" give
                // "<1:32".
                result.ReferenceRange = clinicalRange.NormalSign + clinicalRange.Normal;
                result.MeasuringUnit = clinicalRange.UnitOfMeasure;
                result.ClinicalRangeComment = clinicalRange.ReportComment;

                if (!string.IsNullOrEmpty(result.Result))
                {
                    // The flag is only computed when a result exists. An empty result keeps the
                    // range but clears the derived fields.
                    result.Flag = FlagFromValues(result, clinicalRange).ValueToString();
                }
                else
                {
                    ClearResult(result);
                }
            }
            else
            {
                result.MeasuringUnit = result.ClinicalRangeComment = result.ReferenceRange = string.Empty;
                ClearResult(result);
            }
        }

        private static void RefreshClinicalRangeNumeric(ResultClinicalRangeDTO result)
        {
            var gender = result.Gender.GetValueOrDefault(Gender.Unknown);
            var clinicalRange = ClinicalRangeNumericService.GetBestNumericClinicalRange(result.ClinicalRanges.ClinicalRangesNumeric, gender, result.Age);
            if (clinicalRange != null)
            {
                result.ReferenceRange = clinicalRange.ToCustomString(result.ResultType, result.ResultScale >= 0 ? result.ResultScale : 9);
                result.MeasuringUnit = clinicalRange.UnitOfMeasure;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                // The flag is only computed for a result that parses as a decimal. An empty or
                // non-numeric result keeps the matched range, unit and comment but clears the
                // derived fields.
                if (!string.IsNullOrEmpty(result.Result) && decimal.TryParse(result.Result, out _))
                {
                    result.Flag = FlagFromValues(result, clinicalRange).ValueToString();
                }
                else
                {
                    ClearResult(result);
                }
            }
            else
            {
                result.MeasuringUnit = result.ClinicalRangeComment = result.ReferenceRange = string.Empty;
                ClearResult(result);
            }
        }

        private static ResultFlagNumeric FlagFromValues(ResultClinicalRangeDTO result, ClinicalRangeNumericDTO clinicalRange)
        {
            // The decimal result is compared with the range bounds. A missing bound that the type
            // needs gives NotSet. The entered Symbol decides ties on a bound.
            if (clinicalRange == null || !decimal.TryParse(result.Result, out var resultValue))
            {
                return ResultFlagNumeric.NotSet;
            }

            var normalFrom = clinicalRange.NormalFrom;
            var normalTo = clinicalRange.NormalTo;
            var criticalFrom = clinicalRange.CriticalFrom;
            var criticalTo = clinicalRange.CriticalTo;

            switch (result.ResultType)
            {
                case ResultType.Numeric:
                    {
                        if (!normalFrom.HasValue || !normalTo.HasValue)
                        {
                            return ResultFlagNumeric.NotSet;
                        }

                        // Example with normal 10 to 20 and critical from 5: 10 with "<" is Low, 10
                        // with no symbol is Normal, and 4 is CriticalLow. 5 with "<" is also
                        // CriticalLow.
                        if (resultValue < normalFrom || (resultValue == normalFrom && result.Symbol == "<"))
                        {
                            return criticalFrom.HasValue && (resultValue < criticalFrom || (resultValue == criticalFrom && result.Symbol == "<")) ? ResultFlagNumeric.CriticalLow : ResultFlagNumeric.Low;
                        }

                        // A value equal to the upper bound is Normal unless entered with ">". So
                        // 20 with ">" goes on to the High check, and without a critical-to bound
                        // it is High.
                        if (resultValue <= normalTo && (resultValue != normalTo || result.Symbol != ">"))
                        {
                            return ResultFlagNumeric.Normal;
                        }

                        return criticalTo.HasValue && (resultValue > criticalTo || (resultValue == criticalTo && result.Symbol == ">")) ? ResultFlagNumeric.CriticalHigh : ResultFlagNumeric.High;
                    }

                case ResultType.NumericLessThan:
                    {
                        // Only the lower bound is used. Anything not below it is Normal, so this
                        // type never returns High.
                        if (!normalFrom.HasValue)
                        {
                            return ResultFlagNumeric.NotSet;
                        }

                        if (resultValue < normalFrom || (resultValue == normalFrom && result.Symbol == "<"))
                        {
                            return criticalFrom.HasValue && (resultValue < criticalFrom || (resultValue == criticalFrom && result.Symbol == "<")) ? ResultFlagNumeric.CriticalLow : ResultFlagNumeric.Low;
                        }

                        return ResultFlagNumeric.Normal;
                    }

                case ResultType.NumericNotEqualTo:
                    {
                        if (!normalFrom.HasValue)
                        {
                            return ResultFlagNumeric.NotSet;
                        }

                        // On the bound itself, no symbol or "<", "<=" or ">=" counts as Low.
                        // Example with bound 10: 10 is Low and ">10" is Normal. The critical check
                        // still only treats "<" as below.
                        if (resultValue < normalFrom || (resultValue == normalFrom && (result.Symbol == "<" || result.Symbol == ">=" || result.Symbol == "<=" || string.IsNullOrEmpty(result.Symbol))))
                        {
                            return criticalFrom.HasValue && (resultValue < criticalFrom || (resultValue == criticalFrom && result.Symbol == "<")) ? ResultFlagNumeric.CriticalLow : ResultFlagNumeric.Low;
                        }

                        return ResultFlagNumeric.Normal;
                    }

                case ResultType.NumericMoreThan:
                    {
                        // Only the upper bound is used, so this type never returns Low.
                        if (!normalTo.HasValue)
                        {
                            return ResultFlagNumeric.NotSet;
                        }

                        if (resultValue > normalTo || (resultValue == normalTo && result.Symbol == ">"))
                        {
                            return criticalTo.HasValue && (resultValue > criticalTo || (resultValue == criticalTo && result.Symbol == ">")) ? ResultFlagNumeric.CriticalHigh : ResultFlagNumeric.High;
                        }

                        return ResultFlagNumeric.Normal;
                    }

                case ResultType.Decimal:
                    {
                        if (!normalTo.HasValue)
                        {
                            return ResultFlagNumeric.NotSet;
                        }

                        // On the bound itself, no symbol or ">", ">=" or "<=" counts as High.
                        // Example with bound 1.5: 1.5 is High and 1.4 is Normal.
                        if (resultValue > normalTo || (resultValue == normalTo && (result.Symbol == ">" || result.Symbol == ">=" || result.Symbol == "<=" || string.IsNullOrEmpty(result.Symbol))))
                        {
                            return criticalTo.HasValue && (resultValue > criticalTo || (resultValue == criticalTo && result.Symbol == ">")) ? ResultFlagNumeric.CriticalHigh : ResultFlagNumeric.High;
                        }

                        return ResultFlagNumeric.Normal;
                    }

                default:
                    return ResultFlagNumeric.NotSet;
            }
        }

        private static ResultFlagNumeric FlagFromValues(ResultClinicalRangeDTO result, ClinicalRangeTiterDTO clinicalRange)
        {
            if (clinicalRange == null)
            {
                return ResultFlagNumeric.NotSet;
            }

            // Titer results are stored as "1:N"; only the denominator N is compared. A result of
            // "1:64" against a normal of "<1:32" compares 64 with 32 and flags High. A result
            // without a whole-number denominator leaves the flag NotSet.
            var resultParts = result.Result.Split(':');
            if (resultParts.Length < 2 || !int.TryParse(resultParts[1], out var resultValue))
            {
                return ResultFlagNumeric.NotSet;
            }

            var normalSign = clinicalRange.NormalSign;
            // The normal and critical texts are split the same way, and their denominators are
            // parsed with int.Parse, which throws on any other form. An empty critical text means
            // there is no critical bound.
            var normalValue = int.Parse(clinicalRange.Normal.Split(':')[1]);
            var criticalSign = clinicalRange.CriticalSign;
            var criticalValue = string.IsNullOrEmpty(clinicalRange.Critical) ? null : (int?)int.Parse(clinicalRange.Critical.Split(':')[1]);

            var resultFlag = ResultFlagNumeric.NotSet;
            // The sign marks the normal side. With "<" or "<=", values beyond it are High; with
            // ">" or ">=", values beyond it are Low. Any other sign leaves NotSet.
            switch (normalSign)
            {
                case "<":
                    resultFlag = resultValue < normalValue || (resultValue == normalValue && result.Symbol == "<") ? ResultFlagNumeric.Normal : ResultFlagNumeric.High;
                    break;

                case "<=":
                    resultFlag = resultValue <= normalValue ? ResultFlagNumeric.Normal : ResultFlagNumeric.High;
                    break;

                case ">":
                    resultFlag = resultValue > normalValue || (resultValue == normalValue && result.Symbol == ">") ? ResultFlagNumeric.Normal : ResultFlagNumeric.Low;
                    break;

                case ">=":
                    resultFlag = resultValue >= normalValue ? ResultFlagNumeric.Normal : ResultFlagNumeric.Low;
                    break;
            }

            // A Normal result, or a range without a critical value, stops here. Example: normal
            // "<1:32" and critical ">1:128": 1:256 is High, then CriticalHigh; 1:64 stays High.
            if (resultFlag == ResultFlagNumeric.Normal || !criticalValue.HasValue)
            {
                return resultFlag;
            }

            switch (criticalSign)
            {
                case "<":
                    if (resultValue < criticalValue || (resultValue == criticalValue && result.Symbol == "<"))
                    {
                        return ResultFlagNumeric.CriticalLow;
                    }

                    break;

                case "<=":
                    if (resultValue <= criticalValue)
                    {
                        return ResultFlagNumeric.CriticalLow;
                    }

                    break;

                case ">":
                    if (resultValue > criticalValue || (resultValue == criticalValue && result.Symbol == ">"))
                    {
                        return ResultFlagNumeric.CriticalHigh;
                    }

                    break;

                case ">=":
                    if (resultValue >= criticalValue)
                    {
                        return ResultFlagNumeric.CriticalHigh;
                    }

                    break;

                default:
                    // An unrecognised critical sign returns NotSet, even when the normal
                    // comparison gave High or Low.
                    return ResultFlagNumeric.NotSet;
            }

            return resultFlag;
        }

        private static void ClearResult(ResultClinicalRangeDTO result)
        {
            // Only the flag-related derived fields are blanked. Range, unit, comment and
            // SpecialResult are left for the caller to set.
            result.Flag = string.Empty;
            result.ReportAs = string.Empty;
            result.CutOff = string.Empty;
            result.AlphaResultCode = string.Empty;
        }

        public static ResultEntryValidationResult Validate(ResultStandardEditableDTO result, string resultValue, ResultSetting setting)
        {
            var validationResult = new ResultEntryValidationResult();
            // Gives callers without an accumulator a fresh result object holding just this value's
            // errors.
            Validate(result, resultValue, setting, ref validationResult);

            return validationResult;
        }

        public static bool Validate(ResultStandardEditableDTO result, string resultValue, ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            // An empty value always passes, which is how a result is cleared. Otherwise every
            // check runs and all failures are added to validationResult, which the caller shares
            // across several results.
            if (string.IsNullOrEmpty(resultValue))
            {
                return true;
            }

            var isValid = true;

            // titer mask validation
            if (result.ResultType == ResultType.Titer && !_titerMask.IsMatch(resultValue))
            {
                // The mask needs "1:" and a whole number without a leading zero: "1:64" passes,
                // "1:064" and "64" fail.
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.TiterMask, string.Empty));
                isValid = false;
            }

            // unreportable results validation
            if (setting.CheckUnreportableResults &&
                result.ResultType != ResultType.Alpha &&
                !ValidateUnreportableResult(result, resultValue, out var alertMessage))
            {
                // Alpha results skip this check, and only values that parse as decimals can match
                // a rule.
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.UnreportableResult, alertMessage));
                isValid = false;
            }

            // critical result additional data validation
            if (setting.AllowCriticalAdditionalInfo && !ValidationCriticalResult(result, resultValue))
            {
                // With AllowCriticalAdditionalInfo on, any value whose recomputed flag is critical
                // adds a CriticalResult error and fails validation.
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.CriticalResult, string.Empty));
                isValid = false;
            }

            // released result changes validation
            if (result.Type != TestType.Ratio && !ValidationReleasedChanges(result, resultValue))
            {
                // Ratio results are exempt, so a recomputed ratio may change after release. Other
                // results reject a value that IsSameResult does not accept once Released is set.
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.ReleasedChanged, string.Empty));
                isValid = false;
            }

            return isValid;
        }

        public static bool ValidationCriticalResult(ResultStandardEditableDTO result, string resultValue)
        {
            var criticalResult = new ResultCriticalDataDTO
            {
                ResultType = result.ResultType,
                Symbol = result.Symbol,
                Result = resultValue,
                Gender = result.PatientGender,
                Age = result.PatientAge,
                ResultScale = result.ResultScale,
                Test = result.Test
            };

            // Returns true when the value is not critical. The flag is computed from the new
            // value, not from the stored result.
            return !HasCriticalData(criticalResult);
        }

        public static bool ValidationReleasedChanges(ResultStandardEditableDTO result, string resultValue)
        {
            // A released result only accepts a value that IsSameResult treats as equal to the
            // current one.
            return !result.Released || result.IsSameResult(resultValue);
        }

        /// <summary>
        /// Returns true when no active rule matches. alertMessage then stays empty; otherwise it
        /// carries the first matching rule's message. Non-decimal values and tests without rules
        /// pass. result.Test must be loaded.
        /// </summary>
        public static bool ValidateUnreportableResult(ResultStandardEditableDTO result, string resultValue, out string alertMessage)
        {
            alertMessage = string.Empty;
            if (!decimal.TryParse(resultValue, out var decimalValue))
            {
                return true;
            }

            if (result.Test.UnreportableResults == null)
            {
                return true;
            }

            var matchedResults = MatchUnreportableResultRules(result.Test.UnreportableResults.Where(x => x.Active), resultValue).FirstOrDefault();
            alertMessage = matchedResults?.AlertMessage ?? string.Empty;

            return matchedResults is null;
        }

        public void RefreshDeltaCheck(ResultDeltaCheckDTO result)
        {
            if (result.DeltaChecks == null || !result.DeltaChecks.Any(x => x.Active))
            {
                // With no active rules the id is cleared without any query, so removing the rules
                // also removes an earlier match.
                result.DeltaCheckId = null;
                return;
            }

            var deltaCheck = GetDeltaCheck(result);
            result.DeltaCheckId = deltaCheck?.Id;
        }

        private DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO resultDeltaCheck)
        {
            // A missing earlier result gives no delta check. Otherwise the previous result text
            // and its order date feed the type-specific match.
            var orderLastResultByPatient = GetPreviousOrderResultByPatient(resultDeltaCheck.OrderId, resultDeltaCheck.TestId);
            if (orderLastResultByPatient != null)
            {
                return GetDeltaCheck(resultDeltaCheck, orderLastResultByPatient.Item2, orderLastResultByPatient.Item1);
            }

            return null;
        }

        private static DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO result, DateTime orderLastResultCreationDate, string previousResult)
        {
            // Only numeric-like and titer types support delta checks. Every other type gets null.
            switch (result.ResultType)
            {
                case ResultType.Numeric:
                case ResultType.NumericLessThan:
                case ResultType.NumericMoreThan:
                case ResultType.NumericNotEqualTo:
                case ResultType.Decimal:
                    return GetDeltaCheckStandard(result, orderLastResultCreationDate, previousResult);

                case ResultType.Titer:
                    return GetDeltaCheckTiter(result, orderLastResultCreationDate, previousResult);

                default:
                    return null;
            }
        }

        private static DeltaCheckDTO GetDeltaCheckStandard(ResultDeltaCheckDTO result, DateTime previousOrderCreationDate, string previousResult)
        {
            var resultValue = result.DecimalResult;
            // Both the current decimal result and the previous text must parse, so a previous
            // special-only result gives no match.
            if (!resultValue.HasValue || !decimal.TryParse(previousResult, out var previousResultValue))
            {
                return null;
            }

            // Active rules are tried newest EffectiveDate first, and the first that
            // DeltaCheckService.Match accepts wins. It is given the current value and collection
            // date with the previous value and date.
            return result.DeltaChecks.Where(x => x.Active).ToList().OrderByDescending(t => t.EffectiveDate).FirstOrDefault(deltaCheck => DeltaCheckService.Match(deltaCheck, resultValue.Value, result.OrderCollectionDate, previousResultValue, previousOrderCreationDate));
        }

        private static DeltaCheckDTO GetDeltaCheckTiter(ResultDeltaCheckDTO result, DateTime previousOrderCreationDate, string previousResult)
        {
            // An empty current result returns null. A previous result with no part after the colon
            // gives null to TryParse, so that also returns null.
            if (string.IsNullOrEmpty(result.Result))
            {
                return null;
            }

            // Only the titer denominators of the current and previous results are compared.
            if (!decimal.TryParse(result.Result.Split(':')[1], out var resultValue) || !decimal.TryParse(previousResult?.Split(':').ElementAtOrDefault(1), out var previousResultValue))
            {
                return null;
            }

            return result.DeltaChecks.Where(x => x.Active).ToList().OrderByDescending(t => t.EffectiveDate).FirstOrDefault(deltaCheck => DeltaCheckService.Match(deltaCheck, resultValue, result.OrderCollectionDate, previousResultValue, previousOrderCreationDate));
        }

        private Tuple<string, DateTime> GetPreviousOrderResultByPatient(int orderId, int testId)
        {
            // Finds the patient's newest earlier order, by Id below orderId, that has a valid run
            // for this test holding a result or a special result. That run's Result is returned
            // with the order's CreationDate, or OrderDate when CreationDate is null.
            var patientId = _context.GetRepository<Order>().GetById(orderId).PatientId;

            var results = _context
                .GetRepository<Order>()
                .GetAll(false)
                .Where(x => x.PatientId == patientId && x.Id < orderId && x.Tests.Any(t => t.TestId == testId && t.ValidRunId != null && (!string.IsNullOrEmpty(t.ValidRun.Result) || !string.IsNullOrEmpty(t.ValidRun.SpecialResult))))
                .OrderByDescending(x => x.Id)
                .Select(x => new
                {
                    TestResult = x.Tests.FirstOrDefault(t => t.TestId == testId).ValidRun.Result,
                    CreationDate = x.CreationDate.HasValue ? x.CreationDate.Value : x.OrderDate
                })
                .FirstOrDefault();

            // The returned Result can be empty when only SpecialResult was set. The delta helpers
            // then fail to parse it and return null.
            return results == null ? null : new Tuple<string, DateTime>(results.TestResult, results.CreationDate);
        }

        /// <summary>
        /// Static, so one instance is shared by every Validate call.
        /// </summary>
        private static readonly Regex _titerMask = new Regex("^1:[1-9][0-9]*$");
        #endregion Private Methods
    }
}
