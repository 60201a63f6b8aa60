/*
 * Reads, edits and stores results of ratio and toxicology tests, and exports orders to an
 * instrument batch. An on-screen edit goes TryEditResult, then Validate, then EditValidRun, then
 * PostEditResult. PostEditResult refreshes the clinical range and delta check, then recomputes
 * every ratio that uses the edited test as a formula item. That ratio goes through the same steps,
 * so a change flows down a chain of ratios. Edits change only the editable DTOs; Save and SaveRuns
 * later copy them onto the tracked M2MOrderTest and TestRun rows and commit once. The static
 * clinical range helpers work on ResultClinicalRangeDTO and are shared by the edit path and by
 * HasCriticalData.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Toxicology
{
    /// <summary>
    /// Uses the inherited _context and result queries, narrowed here to tests whose type is Ratio
    /// or Toxicology.
    /// </summary>
    public class ResultToxicologyServices : ResultServices, IResultToxicologyServices
    {
        public ResultToxicologyServices(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// The generic add, edit and validate members throw NotSupportedException; writes in this
        /// class go through Save, SaveRuns and UpdateRuns.
        /// </summary>
        public bool Add(ResultHistoryToxicologyDTO instance)
        {
            throw new NotSupportedException();
        }

        public bool Edit(ResultHistoryToxicologyDTO instance)
        {
            throw new NotSupportedException();
        }

        public bool Edit(IEnumerable<ResultHistoryToxicologyDTO> instance)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The query stays an IQueryable, and ProjectTo builds the DTO mapping into the query
        /// itself, so callers can still filter or page it before it runs.
        /// </summary>
        public IQueryable<ResultHistoryToxicologyDTO> GetAll()
        {
            return _context.GetRepository<M2MOrderTest>().GetAll()
                                                         .Where(x => x.Test.Type == TestType.Ratio || x.Test.Type == TestType.Toxicology)
                                                         .ProjectTo<ResultHistoryToxicologyDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(ResultHistoryToxicologyDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<ResultHistoryToxicologyDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<ResultHistoryToxicologyDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<ResultHistoryToxicologyDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Persists edited results and then re-evaluates the orders they belong to.
        /// </summary>
        public void Save(IEnumerable<ResultToxicologyDTO> resultDtos)
        {
            // Results without a value are dropped here, so they neither update rows nor trigger an
            // order status update.
            var results = resultDtos.Where(x => x.HasResult).ToList();
            UpdateResults(results);

            // An order is re-evaluated when one of its results changed result, symbol or flag, or
            // when it is still Unprocessed but its valid run came from an instrument. Distinct
            // makes an order with several such results update only once.
            var orderIds = results
                .Where(x => x.HasResultSymbolFlagChange || (x.Status == TestStatus.Unprocessed && x.ValidRun.InstrumentId.HasValue))
                .Select(x => x.OrderId)
                .Distinct()
                .ToList();
            // Runs after UpdateResults has committed, so the order status is worked out from the
            // saved result rows.
            UpdateOrderStatus(orderIds);
        }

        public void SaveRuns(IEnumerable<TestRunDTO> runs)
        {
            // Materialized because UpdateRuns enumerates the collection several times.
            UpdateRuns(runs.ToList());
        }

        /// <summary>
        /// Recomputes every ratio result whose formula uses the given result's test as an item. For
        /// example, a ratio R = A / B is recomputed when A or B is edited. Only results already on
        /// the order's screen are considered.
        /// </summary>
        public void RefreshResultRatioByFormulaItem(OrderResultEditableDTO order, ResultToxicologyEditableDTO result, ref ResultEntryValidationResult validationResult)
        {
            // Cast throws InvalidCastException if the order holds any result that is not a
            // ResultToxicologyEditableDTO.
            var results = order.Results.Cast<ResultToxicologyEditableDTO>().ToList();
            // Stops when the results are empty (count 0) or span more than one order, because a
            // ratio may only combine results of a single order.
            if (results.Select(x => x.OrderId).Distinct().Count() != 1)
                return;

            var testFormulas = results.SelectMany(x => x.Test.RatioFormulas).Distinct().ToList();

            // Reverse lookup: formula rows whose item is the edited test give the ratio tests to
            // recompute.
            var ratioTestIds = testFormulas.Where(x => x.FormulaItemTestId == result.TestId).Select(x => x.TestId).ToList();

            var ratioResults = results.Where(x => ratioTestIds.Contains(x.TestId)).ToList();
            if (!ratioResults.Any())
                return;

            foreach (var ratioResult in ratioResults)
            {
                // Each ratio is recomputed from the current in-memory values of all results in the
                // order, including the one just edited.
                var resultValue = GetRatioResult(ratioResult, results);

                // A ratio value that fails validation is not stored; the ratio keeps its old value
                // and the errors accumulate in validationResult.
                if (Validate(ratioResult, resultValue, ref validationResult))
                {
                    EditValidRun(ratioResult, resultValue);
                    // PostEditResult recurses into RefreshResultRatioByFormulaItem for this ratio,
                    // so ratios that use this ratio as an item are refreshed as well.
                    PostEditResult(order, ratioResult, ref validationResult);
                }
            }
        }

        /// <summary>
        /// Recomputes a single ratio result from its operands in the same order and runs the
        /// post-edit steps on it.
        /// </summary>
        public void RefreshResultRatio(OrderResultEditableDTO order, ResultToxicologyEditableDTO ratioResult, ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            var results = order.Results.Cast<ResultToxicologyEditableDTO>().ToList();
            if (results.Select(x => x.OrderId).Distinct().Count() != 1)
                return;

            // Returns without change when the ratio's test is not among the order's results;
            // SingleOrDefault throws if that test appears more than once.
            if (results.SingleOrDefault(x => ratioResult.TestId == x.TestId) == null)
                return;

            var resultValue = GetRatioResult(ratioResult, results);

            // On failed validation the errors are already recorded in validationResult and the old
            // value stays.
            if (!Validate(ratioResult, resultValue, ref validationResult))
                return;

            EditValidRun(ratioResult, resultValue);
            PostEditResult(order, ratioResult, ref validationResult);
        }

        /// <summary>
        /// Refreshes all ratios by walking the non-ratio results as formula items. A ratio with two
        /// items is recomputed once for each item, and the last pass sees all current values.
        /// </summary>
        public void RefreshResultRatio(OrderResultEditableDTO order, ResultSetting setting, ref ResultEntryValidationResult validationResult)
        {
            foreach (var result in order.Results.Where(x => x.Type != TestType.Ratio).Cast<ResultToxicologyEditableDTO>())
            {
                RefreshResultRatioByFormulaItem(order, result, ref validationResult);
            }
        }

        /// <summary>
        /// Applies a typed-in value to one result and reports problems through the returned object
        /// instead of throwing.
        /// </summary>
        public ResultEntryValidationResult TryEditResult(OrderResultEditableDTO order, ResultEditableDTO result, string resultValue)
        {
            var validationResult = new ResultEntryValidationResult();
            try
            {
                // A result of another type raises an exception, and the catch below turns it into
                // an Exception error entry.
                if (!(result is ResultToxicologyEditableDTO editedResult))
                    throw new InvalidOperationException($"The result parameter could not be converter to {nameof(ResultToxicologyEditableDTO)}");

                // Validation failure returns before the value is stored. An empty value always
                // passes, so it clears the result.
                if (!Validate(editedResult, resultValue, ref validationResult))
                    return validationResult;

                EditValidRun(editedResult, resultValue);
                PostEditResult(order, editedResult, ref validationResult);
            }
            catch (Exception ex)
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.Exception, ex.Message));
            }

            return validationResult;
        }

        /// <summary>
        /// Runs the post-edit refresh steps on a result without changing its value.
        /// </summary>
        public ResultEntryValidationResult PostAndUpdateResult(OrderResultEditableDTO order, ResultEditableDTO result)
        {
            var validationResult = new ResultEntryValidationResult();
            try
            {
                if (!(result is ResultToxicologyEditableDTO editedResult))
                    throw new InvalidOperationException($"The result parameter could not be converter to {nameof(ResultToxicologyEditableDTO)}");

                PostEditResult(order, editedResult, ref validationResult);
            }
            catch (Exception ex)
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.Exception, ex.Message));
            }

            return validationResult;
        }

        /// <summary>
        /// Builds the next batch file name: a local date stamp plus a sequence number, which is one
        /// more than the number of instrument files created since the start of the current UTC day.
        /// </summary>
        public string GetExportFilename()
        {
            DateTime minDate = DateTime.UtcNow.Date;
            var batchNumber = _context.GetRepository<InstrumentFile>()
                                      .GetAll(false)
                                      .Count(m => m.CreationDate >= minDate);

            // With 2 files already made today the suffix is 03. The "00" format pads to at least
            // two digits, so a 100th file gives 100.
            return $"BATCH_{DateTime.Now:MMddyy}_{batchNumber + 1:00}.csv";
        }

        /// <summary>
        /// Records an export of the given orders and returns the batch text, one line per order.
        /// The method does not write to filePath; it stores that path on the new InstrumentFile
        /// record.
        /// </summary>
        public string ExportOrders(IEnumerable<int> orderIds, string filePath, string instrumentCode, int? userId, string machineName)
        {
            StringBuilder result = new StringBuilder();
            // An unknown instrument code gives 0 here through FirstOrDefault.
            var instrumentId = _context.GetRepository<Instrument>().GetAll(false).Where(m => m.Code == instrumentCode).Select(m => m.Id).FirstOrDefault();
            InstrumentFile exportedFile = new InstrumentFile
            {
                EmployeeId = userId,
                CreationDate = DateTime.UtcNow,
                MachineName = machineName,
                Path = filePath,
                InstrumentId = instrumentId,
            };

            // Order ids are split into groups of up to 1000 ids, and each group is loaded through
            // GetById.
            foreach (var orders in orderIds.Split(1000).SelectMany(chunk => _context.GetRepository<Order>().GetById(chunk, false, 1000)))
            {
                // Each export starts a new run of the order. The incremented value goes both into
                // the link row and into the output line.
                orders.Run++;

                //Create De relationship.
                var M2MOrder = new M2MOrderInstrumentFile()
                {
                    InstrumentFile = exportedFile,
                    OrderId = orders.Id,
                    OrderRun = orders.Run
                };
                // Link rows reference the exportedFile object itself, so they are tied to it when
                // everything is committed together below.
                _context.Insert(M2MOrder);
                // An order with code X whose Run goes from 1 to 2 produces the line "X-02".
                result.AppendLine($"{orders.CodeValue}-{orders.Run:00}");
            }

            _context.Insert(exportedFile);
            // The links, the file record and the run increments are saved in one bulk commit at
            // the end.
            _context.BulkCommit(true);
            return result.ToString();
        }

        /// <summary>
        /// Returns up to four most recent ratio or toxicology results per test for a patient. With
        /// no test codes, the tests are those of the given order; with codes, they are the matching
        /// tests.
        /// </summary>
        public IEnumerable<ResultHistoryToxicologyDTO> GetPreviousResultByPatient(int orderId, int patientId, IEnumerable<string> testCodes = null, int maxResultId = 0)
        {
            var testIds = testCodes == null
                ? _context.GetRepository<M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).Where(x => x.Test.Type == TestType.Ratio || x.Test.Type == TestType.Toxicology).Select(t => t.TestId).ToArray()
                : _context.GetRepository<Test>().GetAll().Where(t => testCodes.Contains(t.Code)).Where(x => x.Type == TestType.Ratio || x.Type == TestType.Toxicology).Select(t => t.Id).ToArray();

            // A maxResultId of 0 means "up to this order": the highest result id in the order is
            // used, so the current order's results can appear in the history.
            if (maxResultId == 0)
            {
                maxResultId = _context.GetRepository<M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).Max(t => t.Id);
            }

            var results = new List<ResultHistoryToxicologyDTO>();
            foreach (var testId in testIds)
            {
                // One query per test: newest results first by id, no higher than maxResultId,
                // limited to 4, projected to DTOs. The lists of all tests are joined one after
                // another.
                results.AddRange(_context.GetRepository<M2MOrderTest>().GetAll()
                                         .Where(x => x.TestId == testId && x.Order.PatientId == patientId && x.Id <= maxResultId)
                                         .OrderByDescending(t => t.Id).Take(4)
                                         .ProjectTo<ResultHistoryToxicologyDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                                         .ToList());
            }

            return results;
        }

        /// <summary>
        /// Computes a ratio's value as a string from the operand results of its order. Returns an
        /// empty string for non-ratio tests, for the NoRatio formula, or when no configuration
        /// exists for the formula.
        /// </summary>
        public string GetRatioResult(ResultToxicologyEditableDTO ratioResult, IEnumerable<ResultToxicologyEditableDTO> operandResults)
        {
            if (ratioResult.Type != TestType.Ratio)
                return string.Empty;

            if (ratioResult.RatioFormula == RatioFormula.NoRatio)
                return string.Empty;

            // Materialized once because the operands are scanned several times below.
            var resultList = operandResults.ToList();
            var formulaItems = resultList
                .SelectMany(x => x.Test.RatioFormulas).Distinct().ToList();

            var ratioConfiguration = RatioFormulaService.GetRatioConfiguration(ratioResult.RatioFormula);
            if (ratioConfiguration == null)
                return string.Empty;

            // Only active formula rows of this ratio test and this formula that name an item test
            // count as operands.
            var formulaConfiguration = formulaItems.Where(x => x.TestId == ratioResult.TestId
                                                               && x.RatioFormula == ratioResult.RatioFormula
                                                               && x.FormulaItemTestId.HasValue
                                                               && x.Active).ToList();
            var formulaItemTestIds = formulaConfiguration.Where(x => x.FormulaItemTestId.HasValue).Select(x => x.FormulaItemTestId.Value).ToList();

            // Printed results are not used as operands.
            var results = resultList
                .Where(x => formulaItemTestIds.Contains(x.TestId)
                            && x.Status != TestStatus.Printed)
                .ToList();

            // Items with no usable result on screen are looked up in the database. Only Released
            // results of the same order qualify.
            var notFound = formulaItemTestIds.Except(results.Select(x => x.TestId)).ToList();
            if (notFound.Any())
            {
                // The order id comes from the first operand result, and 0 when the list is empty.
                var orderId = resultList.FirstOrDefault()?.OrderId ?? 0;

                var missingTestIds = GetResultByOrderId(new[] { orderId }, x => x.Status == TestStatus.Released && notFound.Contains(x.TestId))
                    .Cast<ResultToxicologyDTO>().ToList();

                // Database results become editable DTOs carrying only the fields shown, so they
                // can join the on-screen operands.
                results.AddRange(missingTestIds.Select(x => new ResultToxicologyEditableDTO
                {
                    Id = x.Id,
                    ValidRun = x.ValidRun,
                    ReferenceRange = x.ReferenceRange,
                    MeasuringUnit = x.MeasuringUnit,
                    CutOff = x.CutOff,
                    ClinicalRangeComment = x.ClinicalRangeComment,
                    AlphaResultCode = x.AlphaResultCode,
                    TestId = x.TestId,
                    TestCode = x.TestCode,
                    TestName = x.TestName
                }));
            }

            // Operands are keyed by the formula item name, and results without a decimal value are
            // left out. For example, items A=12.5 and B=2.5 reach Evaluate as {A:12.5, B:2.5}. When
            // two results match the same item name, e.g. the same test added twice, the first is used.
            var operands = results.Where(x => x.DecimalResult.HasValue).GroupBy(t => formulaConfiguration.First(c => c.FormulaItemTestId == t.TestId).FormulaItemName).ToDictionary(g => g.Key, g => g.First().DecimalResult.Value);
            // Age in whole years and gender are passed as formula variables; an unknown value is
            // passed as null.
            var vars = new Dictionary<string, string>
            {
                {RatioFormulaService.PatientAge, ratioResult.PatientAge?.Years.ToString()},
                {RatioFormulaService.PatientGender, ratioResult.PatientGender?.ToString()}
            };

            // The evaluated string is what the callers store as the ratio's result through
            // EditValidRun.
            return RatioFormulaService.Evaluate(ratioConfiguration, operands, vars);
        }

        /// <summary>
        /// Loads results by id in groups of up to 1000 ids, each group queried separately. The
        /// filter applies after projection, so it is written against DTO properties. Queries run
        /// only when the returned sequence is enumerated.
        /// </summary>
        public override IEnumerable<ResultDTO> GetResultById(IEnumerable<int> resultIds, global::System.Linq.Expressions.Expression<Func<ResultDTO, bool>> filter = null)
        {
            return resultIds.Split(1000).SelectMany(chunk =>
            {
                if (filter == null)
                {
                    var result = _context.GetRepository<M2MOrderTest>().GetAll()
                                         .Where(x => chunk.Contains(x.Id))
                                         .ProjectTo<ResultToxicologyDTO>(DataAccessMapper.Instance.ConfigurationProvider);
                    return result;
                }

                return _context.GetRepository<M2MOrderTest>().GetAll()
                               .Where(x => chunk.Contains(x.Id))
                               .ProjectTo<ResultToxicologyDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                               .Where(filter);
            });
        }

        /// <summary>
        /// Narrows the base query to ratio and toxicology tests and returns them as
        /// ResultToxicologyDTO.
        /// </summary>
        public override IEnumerable<ResultDTO> GetResultByOrderId(IEnumerable<int> orderIds, global::System.Linq.Expressions.Expression<Func<ResultDTO, bool>> filter = null)
        {
            global::System.Linq.Expressions.Expression<Func<M2MOrderTest, bool>> m2mOrderFilter = x => x.Test.Type == TestType.Ratio || x.Test.Type == TestType.Toxicology;
            return GetResultByOrderId<ResultToxicologyDTO>(orderIds, m2mOrderFilter, filter);
        }

        public override IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId(IEnumerable<int> orderIds, global::System.Linq.Expressions.Expression<Func<ResultReleaseDTO, bool>> filter = null)
        {
            // Only results that are not cancelled and have a valid run can be released.
            global::System.Linq.Expressions.Expression<Func<M2MOrderTest, bool>> m2mOrderFilter = x => x.Cancelled == false
                                                                                              && x.ValidRunId.HasValue
                                                                                              && (x.Test.Type == TestType.Ratio
                                                                                                       || x.Test.Type == TestType.Toxicology);
            return GetResultReleaseByOrderId<ResultReleaseToxicologyDTO>(orderIds, m2mOrderFilter, filter);
        }

        /// <summary>
        /// Decides whether a value is critical by running the clinical range refresh on a copy and
        /// checking the resulting flag.
        /// </summary>
        public static bool HasCriticalData(ResultCriticalDataDTO result)
        {
            var resultClinicalRange = new ResultClinicalRangeDTO
            {
                ResultType = result.ResultType,
                Symbol = result.Symbol,
                Result = result.Result,
                Gender = result.Gender,
                Age = result.Age,
                ClinicalRanges = result.Test
            };

            RefreshClinicalRange(resultClinicalRange);

            return HasCriticalData(result.ResultType, resultClinicalRange.Flag);
        }

        /// <summary>
        /// An empty flag is never critical.
        /// </summary>
        public static bool HasCriticalData(ResultType resultType, string flag)
        {
            if (string.IsNullOrEmpty(flag))
                return false;

            switch (resultType)
            {
                case ResultType.Cutoff:
                case ResultType.Toxicology:
                case ResultType.Numeric:
                case ResultType.Ratio:
                case ResultType.ISE:
                case ResultType.FreeText:
                    {
                        // For numeric-like result types the flag string is read as
                        // ResultFlagNumeric, and both Critical and CriticalThresholdValue count.
                        // Types not listed, such as Special, fall through to false.
                        var value = flag.StringToValue<ResultFlagNumeric>();

                        if (value == ResultFlagNumeric.Critical || value == ResultFlagNumeric.CriticalThresholdValue)
                            return true;
                        break;
                    }
                case ResultType.Alpha:
                    {
                        // Alpha flags use their own enum, where only Critical counts.
                        if (flag.StringToValue<ResultFlagAlpha>() == ResultFlagAlpha.Critical)
                            return true;
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Yields the active unreportable result rules that match a value. It runs lazily, so rules
        /// are checked only as the caller enumerates.
        /// </summary>
        public static IEnumerable<UnreportableResultDTO> MatchUnreportableResultRules(IEnumerable<UnreportableResultDTO> rules, string resultValue)
        {
            // A value that does not parse as a decimal under the current culture matches no rule.
            if (!decimal.TryParse(resultValue, out var decimalValue))
                yield break;

            foreach (var rule in rules.Where(x => x.Active))
            {
                if (UnreportableResultService.MatchUnreportableResults(rule, decimalValue))
                    yield return rule;
            }
        }

        /// <summary>
        /// Clears every ratio result in the same order that uses this test as a formula item. It
        /// recurses, so a ratio built on that ratio is cleared too.
        /// </summary>
        private void ClearRatioResults(M2MOrderTest result, UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            var ratioFormulaService = new RatioFormulaService(_context);
            // Rows are loaded first and the item test filter is then applied in memory.
            var ratioFormulas = ratioFormulaService.GetRatioFormulaByItemTest(result.TestId).ToList()
                                                   .Where(x => x.FormulaItemTestId == result.TestId);

            foreach (var ratioFormula in ratioFormulas)
            {
                // SingleOrDefault throws if the ratio test appears twice in the order; a ratio
                // test absent from the order is skipped.
                var ratioResult = result.Order.Tests.SingleOrDefault(x => x.TestId == ratioFormula.TestId);
                if (ratioResult != null)
                {
                    ClearResult(ratioResult, additionalInfo);
                    ClearRatioResults(ratioResult, additionalInfo);
                }
            }
        }

        /// <summary>
        /// Blanks the computed outcome fields. ReferenceRange, MeasuringUnit and
        /// ClinicalRangeComment are left for callers to clear when needed.
        /// </summary>
        private static void ClearResult(ResultClinicalRangeDTO result)
        {
            result.SpecialResult = string.Empty;
            result.Flag = string.Empty;
            result.ReportAs = string.Empty;
            result.CutOff = string.Empty;
            result.AlphaResultCode = string.Empty;
        }

        /// <summary>
        /// Changes only the DTO's result text; nothing is stored until Save.
        /// </summary>
        private static void EditValidRun(ResultToxicologyEditableDTO result, string resultValue)
        {
            result.Result = resultValue;
        }

        /// <summary>
        /// The order of the steps matters. The clinical range is refreshed first so flag and report
        /// fields match the new value. Then the delta check runs, and last the dependent ratios,
        /// which read this result's value.
        /// </summary>
        private void PostEditResult(OrderResultEditableDTO order, ResultToxicologyEditableDTO result, ref ResultEntryValidationResult validationResult)
        {
            RefreshClinicalRange(result);
            RefreshDeltaCheck(result);
            RefreshResultRatioByFormulaItem(order, result, ref validationResult);
        }

        /// <summary>
        /// Without a Test there are no ranges to apply, so the result is left unchanged.
        /// </summary>
        private static void RefreshClinicalRange(ResultToxicologyEditableDTO result)
        {
            if (result.Test == null)
                return;

            // The editable result is copied into a clinical range DTO so the static refresh logic
            // can be shared. Symbol, ResultScale and the medication lists are inputs only and are
            // not copied back.
            var toRefresh = new ResultClinicalRangeDTO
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
                ClinicalRanges = result.Test,
                OrderMedications = result.OrderMedications,
                Medications = result.Medications
            };

            RefreshClinicalRange(toRefresh);

            result.ReferenceRange = toRefresh.ReferenceRange;
            result.MeasuringUnit = toRefresh.MeasuringUnit;
            result.SpecialResult = toRefresh.SpecialResult;
            result.Flag = toRefresh.Flag;
            result.ReportAs = toRefresh.ReportAs;
            result.CutOff = toRefresh.CutOff;
            result.ClinicalRangeComment = toRefresh.ClinicalRangeComment;
            result.AlphaResultCode = toRefresh.AlphaResultCode;
            result.RxVerification = toRefresh.RxVerification;
        }

        /// <summary>
        /// Copies edited result DTOs onto the tracked M2MOrderTest rows, creating a new run where
        /// needed, and commits all of them at once.
        /// </summary>
        private void UpdateResults(IReadOnlyCollection<ResultToxicologyDTO> results)
        {
            // The server time is read once, so every run created in this call shares the same
            // entry time.
            var serverDateTime = _context.GetUTCServerTime();

            foreach (var m2mResult in _context.GetRepository<M2MOrderTest>().GetById(results.Select(x => x.Id), true, 1000).ToList())
            {
                {
                    // Only a DTO with a ValidRun is applied. SingleOrDefault throws if two DTOs
                    // share the same Id.
                    var result = results.SingleOrDefault(x => x.Id == m2mResult.Id && x.ValidRun != null);
                    if (result == null) continue;
                        // A ValidRun Id of 0 means a new run. It gets the next run number (3 when
                        // two runs exist) and becomes the only run marked IsTheOne.
                        if (result.ValidRun.Id == 0)
                        {
                            var newTestRun = new TestRun
                            {
                                ResultEnteredDate = serverDateTime,
                                RunNumber = m2mResult.Runs.Count + 1,
                                IsTheOne = true,
                                ParentId = result.Id,
                            };

                            foreach (var run in m2mResult.Runs)
                            {
                                run.IsTheOne = false;
                            }

                            m2mResult.Runs.Add(newTestRun);
                        }

                        // The valid run pointer moves only when it differs. First throws if the
                        // chosen run Id is not among this result's runs.
                        if (!m2mResult.ValidRunId.HasValue || m2mResult.ValidRunId.Value != result.ValidRun.Id)
                        {
                            m2mResult.ValidRun = result.ValidRun.Id == 0 ? m2mResult.Runs.First(x => x.IsTheOne) : m2mResult.Runs.First(x => x.Id == result.ValidRun.Id);
                        }

                        // IsTheOne is recomputed from the valid run's Id. A run not yet saved
                        // still has Id 0 at this point, so it is the one matched.
                        foreach (var run in m2mResult.Runs)
                        {
                            run.IsTheOne = run.Id == m2mResult.ValidRun.Id;
                        }

                        m2mResult.ValidRun.Result = result.ValidRun.Result;
                        m2mResult.ValidRun.SpecialResult = result.ValidRun.SpecialResult;
                        m2mResult.ValidRun.ReportAs = result.ValidRun.ReportAs;
                        m2mResult.ValidRun.Flag = result.ValidRun.Flag;
                        m2mResult.ValidRun.Cutoff = result.ValidRun.Cutoff;
                        m2mResult.ValidRun.ToxicologyVerificationValue = result.ValidRun.ToxicologyVerificationValue;
                        m2mResult.ValidRun.Comments = result.Comments;
                        m2mResult.ValidRun.DeltaCheckId = result.ValidRun.DeltaCheckId;
                        // Both additional info objects are replaced whole, so CriticalResultData
                        // and UpdatedResultAdditionalInfo on the DTO must not be null.
                        m2mResult.CriticalResultData = new Domain.Data.ComplexTypes.ResultAdditionalInfo
                        {
                            Comments = result.CriticalResultData.Comments,
                            ProperlyLabeled = result.CriticalResultData.ProperlyLabeled,
                            ConfirmationReason = result.CriticalResultData.ConfirmationReason,
                            SpecimenIntegrity = result.CriticalResultData.SpecimenIntegrity,
                        };
                        m2mResult.UpdatedResultAdditionalInfo = new Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo
                        {
                            InternalComments = result.UpdatedResultAdditionalInfo.InternalComments,
                            ReportComments = result.UpdatedResultAdditionalInfo.ReportComments
                        };
                        m2mResult.MeasuringUnit = result.MeasuringUnit;
                        m2mResult.ReferenceRange = result.ReferenceRange;
                        m2mResult.AlphaResultCode = result.AlphaResultCode;
                        m2mResult.Comments = result.Comments;
                        m2mResult.ClinicalRangeComment = result.ClinicalRangeComment;

                        // Release state is reset when result, symbol or flag changed, or when the
                        // result is Unprocessed and either its type is Chemistry or its valid run
                        // has an instrument. All other rows keep their status.
                        if (!result.HasResultSymbolFlagChange && ((result.Type != TestType.Chemistry || result.Status != TestStatus.Unprocessed) && (result.Status != TestStatus.Unprocessed || !m2mResult.ValidRun.InstrumentId.HasValue)))
                            continue;

                        // A changed result loses its review and release and goes back to Enter, so
                        // it must be reviewed and released again.
                        m2mResult.MarkedForRerun = false;
                        m2mResult.Released = false;
                        m2mResult.Reviewed = false;
                        m2mResult.ReleasedDate = null;
                        m2mResult.ReviewedDate = null;
                        m2mResult.Status = TestStatus.Enter;
                }
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Applies changes to existing runs. Only runs with HasChanges and a non-zero Id are
        /// loaded; runs with Id 0 are not created here. Each change flag copies only its own group
        /// of fields.
        /// </summary>
        public void UpdateRuns(IReadOnlyCollection<TestRunDTO> testRuns)
        {
            var results = testRuns.Where(x => x.HasChanges && x.Id != 0);
            foreach (var run in _context.GetRepository<TestRun>().GetById(results.Select(x => x.Id), true, 1000).ToList())
            {
                // Searches all given runs, not only the changed ones; a duplicate Id throws.
                var result = testRuns.SingleOrDefault(x => x.Id == run.Id);
                if (result == null) continue;

                if (result.HasCommentChange)
                    run.Comments = result.Comments;

                if (result.HasSymbolChange)
                    run.Symbol = result.Symbol;

                if (result.HasResultChange)
                    run.Result = result.Result;

                if (result.HasDeltaChange)
                    run.DeltaCheckId = result.DeltaCheckId;

                if (result.HasClinicalRangeChange)
                {
                    run.SpecialResult = result.SpecialResult;
                    run.Cutoff = result.Cutoff;
                    run.ReportAs = result.ReportAs;
                    run.Flag = result.Flag;
                    run.ToxicologyVerificationValue = result.ToxicologyVerificationValue;
                }

                if (result.HasActiveChange)
                {
                    run.Active = result.Active;
                    // Deactivating the run that is its parent's valid run detaches it. The parent
                    // goes back to Unprocessed, with unit, range, alpha code and comment cleared.
                    // Deactivating any other run only sets Active.
                    if (!run.Active && run.Parent?.ValidRunId == run.Id)
                    {
                        run.IsTheOne = false;
                        run.Parent.ValidRun = null;
                        run.Parent.MeasuringUnit = string.Empty;
                        run.Parent.ReferenceRange = string.Empty;
                        run.Parent.AlphaResultCode = string.Empty;
                        run.Parent.ClinicalRangeComment = string.Empty;
                        run.Parent.Status = TestStatus.Unprocessed;
                    }
                }
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Works out the delta check for an edited result and stores its id on the DTO only. A
        /// result without a Test is left unchanged.
        /// </summary>
        protected void RefreshDeltaCheck(ResultToxicologyEditableDTO result)
        {
            if (result.Test == null)
                return;

            var toRefresh = new ResultDeltaCheckDTO
            {
                TestId = result.Test.Id,
                Type = result.Type,
                ResultType = result.ResultType,
                DeltaChecks = result.Test.DeltaChecks,
                OrderId = result.OrderId,
                OrderCollectionDate = result.OrderCollectionDate,
                Result = result.Result
            };

            RefreshDeltaCheck(toRefresh);

            result.DeltaCheckId = toRefresh.DeltaCheckId;
        }

        /// <summary>
        /// Marks each result for rerun, clears it along with its dependent ratio results, and
        /// commits once after the loop.
        /// </summary>
        protected override void MarkForReRun(IReadOnlyCollection<M2MOrderTest> results, UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            foreach (var result in results)
            {
                result.MarkedForRerun = true;
                ClearResult(result, additionalInfo);
                ClearRatioResults(result, additionalInfo);
            }

            _context.Commit(true);
        }

        /// <summary>
        /// Special results are left untouched. Alpha and SpecificCutOff get their ranges and
        /// outcome computed. Every other type only has range and unit set to "N/A", and its flag
        /// and report fields keep their previous values.
        /// </summary>
        public static void RefreshClinicalRange(ResultClinicalRangeDTO result)
        {
            if (result.ResultType == ResultType.Special)
                return;

            switch (result.ResultType)
            {
                case ResultType.Alpha:
                    RefreshClinicalRangeAlpha(result);
                    break;
                case ResultType.SpecificCutOff:
                    RefreshClinicalRangeSpecificCutOff(result);
                    break;
                default:
                    result.ReferenceRange = result.MeasuringUnit = "N/A";
                    break;
            }
        }

        /// <summary>
        /// Fills in range, unit and comment for display without using the result value. For
        /// SpecificCutOff the best range is picked with a null value.
        /// </summary>
        public static void RefreshUnitAndRange(ResultClinicalRangeDTO result)
        {
            if (result.ResultType == ResultType.Special)
                return;

            var referenceRange = result.ReferenceRange;
            var unit = result.MeasuringUnit;
            var comment = result.ClinicalRangeComment;

            switch (result.ResultType)
            {
                case ResultType.Alpha:
                    {
                        unit = "N/A";
                        // Alpha keeps its current range, with null turned into an empty string.
                        referenceRange ??= string.Empty;
                        break;
                    }
                case ResultType.SpecificCutOff:
                    {
                        // When no cut-off range is found, range and unit end up empty but the
                        // existing comment is kept.
                        referenceRange = unit = string.Empty;
                        var clinicalRange = ClinicalRangeSpecificCutOffService.GetBestSpecificCutOffClinicalRange(result.ClinicalRanges.ClinicalRangesSpecificCutOff, null);
                        if (clinicalRange != null)
                        {
                            referenceRange = clinicalRange.VirtualCutoffWithoutMeasuringUnit();
                            unit = clinicalRange.MeasuringUnit;
                            comment = clinicalRange.InternalComment;
                        }
                        break;
                    }
                default:
                    referenceRange = unit = "N/A";
                    break;
            }

            result.ReferenceRange = referenceRange;
            result.MeasuringUnit = unit;
            result.ClinicalRangeComment = comment;
        }

        /// <summary>
        /// Computes the outcome of a specific cut-off result from the best range for its numeric
        /// value, then works out RxVerification.
        /// </summary>
        private static void RefreshClinicalRangeSpecificCutOff(ResultClinicalRangeDTO result)
        {
            // A non-numeric or empty result clears the outcome fields. RxVerification then becomes
            // InadequateData because SpecialResult is empty.
            if (!decimal.TryParse(result.Result, out var decimalResult))
            {
                ClearResult(result);
                CalculateRxVerification(result);
                return;
            }

            var clinicalRange = ClinicalRangeSpecificCutOffService.GetBestSpecificCutOffClinicalRange(result.ClinicalRanges.ClinicalRangesSpecificCutOff, decimalResult);
            if (clinicalRange != null)
            {
                result.ReferenceRange = clinicalRange.VirtualCutoffWithoutMeasuringUnit();
                result.MeasuringUnit = clinicalRange.MeasuringUnit;
                result.ClinicalRangeComment = clinicalRange.InternalComment;

                result.SpecialResult = clinicalRange.Result.ValueToString(true);
                // A range with no flag gives an empty flag string, never null.
                result.Flag = (clinicalRange.Flag.HasValue ? EnumHelper.ValueToString(clinicalRange.Flag.Value, true) : null) ?? string.Empty;
                result.ReportAs = ClinicalRangeSpecificCutOffService.FormatResult(clinicalRange, decimalResult, result.ResultScale);
                result.CutOff = ClinicalRangeSpecificCutOffService.FormatCuttOff(clinicalRange, result.ResultScale);
            }
            else
            {
                // With no matching range, range, unit and comment are blanked as well, unlike the
                // non-numeric case above.
                result.MeasuringUnit = result.ReferenceRange = result.ClinicalRangeComment = string.Empty;
                ClearResult(result);
            }

            CalculateRxVerification(result);
        }

        /// <summary>
        /// Compares the specimen outcome with the medications. A SpecialResult that is neither
        /// positive nor negative gives Negative in every branch past the first two.
        /// </summary>
        private static void CalculateRxVerification(ResultClinicalRangeDTO result)
        {
            var positive = result.SpecialResult == SpecificCutResultType.Positive.ValueToString(true);
            var negative = result.SpecialResult == SpecificCutResultType.Negative.ValueToString(true);

            // An empty outcome cannot be checked against medications.
            if (string.IsNullOrEmpty(result.SpecialResult))
            {
                result.RxVerification = ToxicologyRxVerification.InadequateData;
                return;
            }

            // When neither list has entries there is nothing to compare, so the result is
            // InadequateData. Both lists must be non-null.
            if (!result.OrderMedications.Any() && !result.Medications.Any())
            {
                result.RxVerification = ToxicologyRxVerification.InadequateData;
                return;
            }

            // With no order medications, the verification follows the outcome directly: a Positive
            // specimen gives Positive.
            if (!result.OrderMedications.Any())
            {
                result.RxVerification = positive ? ToxicologyRxVerification.Positive : ToxicologyRxVerification.Negative;
                return;
            }

            // When an order medication is in Medications, the mapping is inverted. For example,
            // order medication X listed in Medications with a Negative specimen gives Positive,
            // and a Positive specimen gives Negative.
            if (result.OrderMedications.Any(t => result.Medications.Contains(t)))
            {
                result.RxVerification = negative ? ToxicologyRxVerification.Positive : ToxicologyRxVerification.Negative;
                return;
            }

            // Order medications exist but none are in Medications, so the verification follows the
            // outcome directly.
            result.RxVerification = positive ? ToxicologyRxVerification.Positive : ToxicologyRxVerification.Negative;
        }

        /// <summary>
        /// Finds the best alpha range for the entered ReportAs text. The unit is always "N/A".
        /// </summary>
        private static void RefreshClinicalRangeAlpha(ResultClinicalRangeDTO result)
        {
            result.MeasuringUnit = "N/A";

            var clinicalRange = ClinicalRangeAlphaService.GetBestAlphaClinicalRange(result.ClinicalRanges.ClinicalRangesAlpha, result.ReportAs);
            if (clinicalRange != null)
            {
                result.ReferenceRange = clinicalRange.ReferenceRange;
                result.ClinicalRangeComment = clinicalRange.ReportComment;
                result.AlphaResultCode = clinicalRange.Id.ToString(CultureInfo.InvariantCulture);

                // With an empty ReportAs, ClearResult also blanks the AlphaResultCode just set, so
                // only range and comment remain from the found range.
                if (!string.IsNullOrEmpty(result.ReportAs))
                {
                    result.SpecialResult = clinicalRange.Result;
                    result.Flag = clinicalRange.Flag.ValueToString(true);
                }
                else
                    ClearResult(result);
            }
            else
            {
                // No matching range clears the outcome, the range and the comment.
                ClearResult(result);
                result.ReferenceRange = result.ClinicalRangeComment = string.Empty;
            }
        }

        /// <summary>
        /// Returns the collected errors; the boolean outcome is dropped because HasErrors carries
        /// it.
        /// </summary>
        public static ResultEntryValidationResult Validate(ResultToxicologyEditableDTO result, string resultValue)
        {
            var validationResult = new ResultEntryValidationResult();
            _ = Validate(result, resultValue, ref validationResult);
            return validationResult;
        }

        /// <summary>
        /// Runs every check without stopping at the first failure, so all errors are collected. An
        /// empty value is always valid.
        /// </summary>
        public static bool Validate(ResultToxicologyEditableDTO result, string resultValue, ref ResultEntryValidationResult validationResult)
        {
            if (string.IsNullOrEmpty(resultValue))
                return true;

            var isValid = true;

            // Unreportable value rules are skipped for Alpha results.
            if (result.ResultType != ResultType.Alpha && !ValidateUnreportableResult(result, resultValue, out var message))
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.UnreportableResult, message));
                isValid = false;
            }

            // A critical value is reported with an empty message.
            if (!ValidationCriticalResult(result, resultValue))
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.CriticalResult, string.Empty));
                isValid = false;
            }

            // Ratio results are not checked against release, so a recomputed ratio may differ from
            // its released value without this error.
            if (result.Type != TestType.Ratio && !ValidationReleasedChanges(result, resultValue))
            {
                validationResult.HasErrors = true;
                validationResult.Errors.Add((ResultEntryValidationResult.ResultEntryValidationError.ReleasedChanged, string.Empty));
                isValid = false;
            }

            return isValid;
        }

        public static ResultEntryValidationResult Validate(ResultToxicologyEditableDTO result, string resultValue, ResultSetting setting)
        {
            var validationResult = new ResultEntryValidationResult();
            _ = Validate(result, resultValue, ref validationResult);
            return validationResult;
        }

        /// <summary>
        /// Returns false when the test allows critical additional info and the new value would be
        /// critical. Tests that do not allow it always pass.
        /// </summary>
        public static bool ValidationCriticalResult(ResultToxicologyEditableDTO result, string resultValue)
        {
            if (!result.AllowCriticalAdditionalInfo)
                return true;

            var resultCriticalData = new ResultCriticalDataDTO()
            {
                ResultType = result.ResultType,
                Symbol = result.Symbol,
                Result = resultValue,
                Gender = result.PatientGender,
                Age = result.PatientAge,
                ResultScale = result.ResultScale,
                Test = result.Test
            };

            return !HasCriticalData(resultCriticalData);
        }

        /// <summary>
        /// A released result passes only when the new value counts as the same result under
        /// IsSameResult.
        /// </summary>
        public static bool ValidationReleasedChanges(ResultToxicologyEditableDTO result, string resultValue)
        {
            if (!result.Released)
                return true;

            if (result.IsSameResult(resultValue))
                return true;

            return false;
        }

        /// <summary>
        /// Returns false with the first matching rule's alert message when the value hits an active
        /// unreportable rule. A non-numeric value or a test without rules always passes.
        /// </summary>
        public static bool ValidateUnreportableResult(ResultToxicologyEditableDTO result, string resultValue, out string alertMessage)
        {
            alertMessage = string.Empty;

            if (!decimal.TryParse(resultValue, out var decimalValue))
                return true;

            if (result.Test.UnreportableResults == null)
                return true;

            var unreportale = MatchUnreportableResultRules(result.Test.UnreportableResults, resultValue).FirstOrDefault();

            alertMessage = unreportale?.AlertMessage ?? string.Empty;

            return unreportale == null;
        }

        /// <summary>
        /// A result can be released only with a valid run that holds a Result for SpecificCutOff
        /// tests or a SpecialResult for Alpha tests. Every other result type returns false.
        /// </summary>
        protected override bool ValidateRelease(M2MOrderTest m2MOrderTest)
        {
            return m2MOrderTest.ValidRun != null && ((m2MOrderTest.Test.ResultType == ResultType.SpecificCutOff && !string.IsNullOrEmpty(m2MOrderTest.ValidRun.Result)) ||
                                                     (m2MOrderTest.Test.ResultType == ResultType.Alpha && !string.IsNullOrEmpty(m2MOrderTest.ValidRun.SpecialResult)));
        }

        /// <summary>
        /// With no active delta checks the id is cleared without querying the database.
        /// </summary>
        public void RefreshDeltaCheck(ResultDeltaCheckDTO result)
        {
            if (result.DeltaChecks == null || !result.DeltaChecks.Any(x => x.Active))
            {
                result.DeltaCheckId = null;
                return;
            }

            result.DeltaCheckId = GetDeltaCheck(result)?.Id;
        }

        /// <summary>
        /// Item1 of the tuple is the previous result text and Item2 is the date of that earlier
        /// order.
        /// </summary>
        private DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO resultDeltaCheck)
        {
            var previousOrderPatientResult = GetPreviousOrderResultByPatient(resultDeltaCheck.OrderId, resultDeltaCheck.TestId);
            return previousOrderPatientResult != null
                ? GetDeltaCheck(resultDeltaCheck, previousOrderPatientResult.Item2, previousOrderPatientResult.Item1)
                : null;
        }

        /// <summary>
        /// Only SpecificCutOff results are delta checked; other types yield null.
        /// </summary>
        private static DeltaCheckDTO GetDeltaCheck(ResultDeltaCheckDTO result, DateTime orderLastResultCreationDate, string previousResult)
        {
            return result.ResultType == ResultType.SpecificCutOff
                ? GetDeltaCheckStandard(result, orderLastResultCreationDate, previousResult)
                : null;
        }

        private static DeltaCheckDTO GetDeltaCheckStandard(ResultDeltaCheckDTO result, DateTime previousOrderCreationDate, string previousResult)
        {
            // Both the current and the previous result must be numeric; otherwise no delta check
            // applies.
            if (!result.DecimalResult.HasValue ||
                !decimal.TryParse(previousResult, out var previousResultValue))
            {
                return null;
            }

            // Active checks are tried newest effective date first, in memory, and the first one
            // that matches the pair of values and dates wins.
            return result.DeltaChecks
                         .Where(x => x.Active)
                         .ToList()
                         .OrderByDescending(t => t.EffectiveDate)
                         .FirstOrDefault(deltaCheck => DeltaCheckService.Match(deltaCheck,
                                                                               result.DecimalResult.Value,
                                                                               result.OrderCollectionDate,
                                                                               previousResultValue,
                                                                               previousOrderCreationDate));
        }

        /// <summary>
        /// Finds the latest earlier order of the same patient that has a valid run with a result or
        /// special result for the test. Earlier means a lower order Id.
        /// </summary>
        private Tuple<string, DateTime> GetPreviousOrderResultByPatient(int orderId, int testId)
        {
            var patientId = _context.GetRepository<Order>().GetById(orderId).PatientId;

            // Returns only the valid run's Result. When only SpecialResult is set, the text may be
            // empty, and the numeric parse in GetDeltaCheckStandard then gives no delta check. The
            // date uses CreationDate when present, otherwise OrderDate.
            var previousResult = _context.GetRepository<Order>().GetAll(false)
                           .Where(x => x.PatientId == patientId && x.Id < orderId && x.Tests.Any(t => t.TestId == testId && t.ValidRunId.HasValue && (!string.IsNullOrEmpty(t.ValidRun.Result) || !string.IsNullOrEmpty(t.ValidRun.SpecialResult))))
                           .OrderByDescending(x => x.Id)
                           .Select(x => new
                           {
                               TestResult = x.Tests.FirstOrDefault(t => t.TestId == testId).ValidRun.Result,
                               CreationDate = x.CreationDate.HasValue ? x.CreationDate.Value : x.OrderDate
                           })
                           .FirstOrDefault();

            return previousResult == null ? null : new Tuple<string, DateTime>(previousResult.TestResult, previousResult.CreationDate);
        }
    }
}
